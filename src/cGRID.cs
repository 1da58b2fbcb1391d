/*
 * Converts, clips, combines and samples raster grids through MapWinGIS. The conversion helpers
 * copy the source file and then either rewrite the header's cell size and lower-left cell center,
 * or, for the 1800 by 3600 layout, build a new float grid with rows and columns swapped.
 * checkOneFile classifies a file into the LonLatType that GRID_GPM201708_to_WGS84 switches on.
 * ExtractGRID cuts a fixed zone into a GeoTIFF, AddGRID sums two grids cell by cell, CalcGRID
 * applies a per-cell expression through DataTable.Compute, and GetValuefromGRID_and_PointShp
 * appends point samples to a CSV. All methods are static and share no state.
 */
using System;
using System.Text;
using System.IO;

using HMS.MW4.COMMON;
using System.Diagnostics;
using System.Data;
using MapWinGIS;

namespace VelveVio
{
    public class cGRID
    {
        /// <summary>
        /// Layouts returned by checkOneFile: normal is 3600 columns by 1800 rows with a cell size
        /// that formats as 0.1, and type_3600_1800 has the same counts with a cell size that
        /// formats as 1.0. vertical is 1800 columns by 3600 rows at any cell size, and unknown
        /// covers everything else, including a file that fails to open.
        /// </summary>
        public enum LonLatType
        {
            normal,
            type_3600_1800,
            vertical, // 시계방향으로 돌아가고 50,39 50-39 연속이 불가능.전세계가 1800,3600에 담김
            unknown, // 다른그리드중 하나
        };

        /// <summary>
        /// Zones handled by ExtractGRID. Custom, Unknown and northkorea have no case there, so all
        /// bounds stay 0 and the output is a single cell copied from column 0, row 0.
        /// </summary>
        public enum ClipZoneWellKnown
        {
            korea,
            southkorea,
            northkorea,
            japan,
            phili,
            moroco,
            koreatypoon,
            Custom,
            Unknown,
        }

        /// <summary>
        /// Each member except Unknown matches a GDAL resampling method name; getGdalMethodString
        /// turns it into that text.
        /// </summary>
        public enum ResamplingMethod
        {
            near    ,
            bilinear,
            cubic,
            cubicspline,
            lanczos,
            average,
            mode    ,
            max     ,
            min ,
            med ,
            q1  ,
            q3  ,
            Unknown
        };

        /// <summary>
        /// Returns the lowercase name for each member. Unknown, or any value outside the enum,
        /// falls to the default and returns "?", which is not a method name.
        /// </summary>
        static public string getGdalMethodString(ResamplingMethod rm)
        {
            switch (rm)
            {
                case ResamplingMethod.near: return "near";
                case ResamplingMethod.bilinear: return "bilinear";
                case ResamplingMethod.cubic: return "cubic";
                case ResamplingMethod.cubicspline: return "cubicspline";
                case ResamplingMethod.lanczos: return "lanczos";
                case ResamplingMethod.average: return "average";
                case ResamplingMethod.mode: return "mode";
                case ResamplingMethod.max: return "max";
                case ResamplingMethod.min: return "min";
                case ResamplingMethod.med: return "med";
                case ResamplingMethod.q1: return "q1";
                case ResamplingMethod.q3: return "q3";
                default: return "?";
            }
        }

        /// <summary>
        /// Opens the file into memory with its data type taken from the file, delegates to the Grid
        /// overload, and then closes the grid. The results come back only through the two out
        /// values.
        /// </summary>
        static public void Get_Stat_from_MapWinGIS_Grid(string oGridFile,
                                                        bool bCalcSumAVG,
                                                        out double dblMax_out, out double dblAVG_out)
        {
            MapWinGIS.Grid oGrid = new MapWinGIS.Grid();
            oGrid.Open(oGridFile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
            Get_Stat_from_MapWinGIS_Grid(oGrid, bCalcSumAVG, out dblMax_out, out dblAVG_out);
            oGrid.Close();
        }

        /// <summary>
        /// Scans every cell row by row and skips cells equal to the header's nodata value. The
        /// maximum is taken over the remaining cells, and the average is their sum divided by their
        /// count. Example: a 2 by 2 grid holding one nodata cell and the values 1, 2 and 6 gives
        /// max 6 and avg 3. With bCalcSumAVG false the sum stays 0, so the average reports 0.
        /// </summary>
        static public void Get_Stat_from_MapWinGIS_Grid(MapWinGIS.Grid oGrid,
                                                        bool bCalcSumAVG, 
                                                        out double dblMax_out, out double dblAVG_out)
        {
            // Starting at Double.MinValue lets the first valid cell become the maximum even when
            // it is negative. If every cell is nodata, Double.MinValue is returned.
            double dblMax = Double.MinValue;
            double dblSum = 0;

            int nRow = oGrid.Header.NumberRows;
            int nCol = oGrid.Header.NumberCols;

            object nodataValue = oGrid.Header.NodataValue;
            int nCountNoData = 0;
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    // get_Value takes the column first, then the row.
                    object numberObj = oGrid.get_Value(j, i);
                    // Object.Equals compares boxed values, so a cell matches nodata only when both
                    // are boxed as the same type with the same value.
                    if (Object.Equals(numberObj, nodataValue))//(nodata)
                    {
                        nCountNoData++;
                    }
                    else
                    {
                        // The unboxing cast needs the cell boxed as a double; any other boxed type
                        // throws InvalidCastException.
                        double number = (double)numberObj;
                        if (bCalcSumAVG)
                        {
                            dblSum += number;
                        }
                        if (number > dblMax)
                        {
                            dblMax = number;
                        }
                    }
                }
            }
            double dblAVG = 0;
            // Prevents division by zero when the grid is empty or every cell is nodata.
            if (nRow * nCol - nCountNoData == 0)
            {
                dblAVG = 0;
            }
            else
            {
                dblAVG = dblSum / ((nRow * nCol) - nCountNoData);
            }
            dblMax_out = dblMax;
            dblAVG_out = dblAVG;

            // Writes one log line in the form file,max,value,avg,value.
            clsUtils.logMSG(oGrid.Filename + ",max," + dblMax + ",avg,"+ dblAVG);
        }



        /// <summary>
        /// Writes strNewfile in the layout chosen by lonlat_of_this_file. For unknown, nothing is
        /// written. File.Copy without overwrite throws IOException when strNewfile already exists,
        /// so the target must be absent.
        /// </summary>
        static public void GRID_GPM201708_to_WGS84(string strfile, string strNewfile, LonLatType lonlat_of_this_file)
        {
            if (lonlat_of_this_file == LonLatType.vertical)
            {
                File.Copy(strfile, strNewfile);

                MapWinGIS.Grid oldGrid = new MapWinGIS.Grid();
                oldGrid.Open(strfile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
                // These header changes affect only the opened source in memory; they serve as the
                // cell size and origin copied into the new header.
                oldGrid.Header.dX = 0.1;
                oldGrid.Header.dY = 0.1;
                oldGrid.Header.XllCenter = -179.95;
                oldGrid.Header.YllCenter = -89.95;

                MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
                MapWinGIS.GridHeader newHeader = new MapWinGIS.GridHeader();
                newHeader.dX = oldGrid.Header.dX;
                newHeader.dY = oldGrid.Header.dY;
                newHeader.GeoProjection = oldGrid.Header.GeoProjection;
                newHeader.NodataValue = -9999;
                newHeader.XllCenter = oldGrid.Header.XllCenter;
                newHeader.YllCenter = oldGrid.Header.YllCenter;
                // Counts swap, so a source of 1800 columns by 3600 rows becomes 3600 columns by
                // 1800 rows.
                newHeader.NumberCols = oldGrid.Header.NumberRows;
                newHeader.NumberRows = oldGrid.Header.NumberCols;

                // The new grid stores floats with nodata -9999, and every cell is initialized to
                // -9999 before the copy below.
                newGrid.CreateNew(strNewfile, newHeader, MapWinGIS.GridDataType.FloatDataType, -9999, true, MapWinGIS.GridFileType.UseExtension, null);

                // The loop bounds are fixed at 1800 columns by 3600 rows, the size checkOneFile
                // reports as vertical; the header counts are not used here.
                for (int oldCol = 0; oldCol < 1800; oldCol++)
                {
                    for (int oldRow = 0; oldRow < 3600; oldRow++)
                    {
                        // Old column c at row r lands at new column r, row 1799 - c. Example: old
                        // column 10, row 20 goes to new column 20, row 1789.
                        newGrid.set_Value(oldRow,  1800 - oldCol-1, oldGrid.get_Value(oldCol, oldRow));
                    }
                }

                newGrid.Save(null, MapWinGIS.GridFileType.UseExtension, null);
                // Both grids are closed only after the new one has been saved.
                oldGrid.Close();
                newGrid.Close();
            }
            else if (lonlat_of_this_file == LonLatType.type_3600_1800)
            {
                // Only the copy's header is patched, so cell values stay as they are. With 0.1
                // cells and a lower-left center of -179.95, -89.95, the 3600 columns span -180 to
                // 180 and the 1800 rows span -90 to 90.
                File.Copy(strfile, strNewfile);
                MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
                newGrid.Open(strNewfile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
                newGrid.Header.dX = 0.1;
                newGrid.Header.dY = 0.1;
                newGrid.Header.XllCenter = -179.95;
                newGrid.Header.YllCenter = -89.95;
                newGrid.Save(null, MapWinGIS.GridFileType.UseExtension, null);
                newGrid.Close();
            }
            else if (lonlat_of_this_file == LonLatType.normal)
            {
                // A normal file already has the target layout, so a plain copy is enough.
                File.Copy(strfile, strNewfile);
            }
        }


        /// <summary>
        /// Copies the file, then sets 0.25 cells with a lower-left center of -179.875, -59.875, so
        /// the west edge is -180 and the south edge -60. The north edge follows from the row count
        /// in the file, and the layout is not checked.
        /// </summary>
        static public void GRID_TMPA201507_to_WGS84(string strfile, string strNewfile)
        {
            File.Copy(strfile, strNewfile);
            MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
            newGrid.Open(strNewfile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
            newGrid.Header.dX = 0.25;
            newGrid.Header.dY = 0.25;
            newGrid.Header.XllCenter = -179.875;
            newGrid.Header.YllCenter = -59.875;
            newGrid.Save(null, MapWinGIS.GridFileType.UseExtension, null);
            newGrid.Close();
        }

        /// <summary>
        /// Turns each zone's two corner coordinates into cell indices with ProjToCell and copies
        /// that inclusive block into a new short-typed GeoTIFF with nodata -9999. The block's
        /// bottom-left cell center becomes the new lower-left center. The new grid is saved and
        /// returned still open, so the caller must close it.
        /// </summary>
        static public MapWinGIS.Grid ExtractGRID(MapWinGIS.Grid originalGrid, cGRID.ClipZoneWellKnown cz, string strNewfile)
        {
            MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
            
            MapWinGIS.GridHeader newHeader = new MapWinGIS.GridHeader();
            // Copying the header keeps the source's cell size, projection and nodata; only the
            // counts and the lower-left center change below.
            newHeader.CopyFrom(originalGrid.Header);

            int nRow = originalGrid.Header.NumberRows;
            int nCol = originalGrid.Header.NumberCols;

            Debug.WriteLine(newHeader.XllCenter);
            Debug.WriteLine(newHeader.YllCenter);

            int minC = 0;
            int maxC = 0;
            int minR = 0;
            int maxR = 0;

            double x, y;
            switch (cz)
            {
                // Row indices grow downward, so the first, lower-left point gives minC and the
                // bottom row maxR, and the second, upper-right point gives maxC and the top row
                // minR.
                case ClipZoneWellKnown.southkorea:;
                    int col,row;
                    originalGrid.ProjToCell(124.9, 32.7, out col, out row);

                    int maxCol, maxRow;
                    originalGrid.ProjToCell(131.1, 38.9, out maxCol, out maxRow);

                    minC = col;
                    maxC = maxCol;
                    maxR = row;
                    minR = maxRow;
                    break;

                case ClipZoneWellKnown.korea:
                    int col2, row2;
                    originalGrid.ProjToCell(123.35, 32.25, out col2, out row2);

                    int maxCol2, maxRow2;
                    originalGrid.ProjToCell(131.35, 43.65, out maxCol2, out maxRow2);

                    minC = col2;
                    maxC = maxCol2;
                    maxR = row2;
                    minR = maxRow2;
                    break;

                // This zone uses fixed cell indices instead of coordinates, with rows counted from
                // the bottom. With 1800 rows, minR is 1800 - 1193 = 607 and maxR is 1800 - 1130 =
                // 670.
                case ClipZoneWellKnown.japan:
                    originalGrid.CellToProj(3134, 607,out x,out y);
                    originalGrid.CellToProj(3215, 670, out x, out y);
                    minC = 3134;
                    maxC = 3215;
                    minR = nRow - 1193;
                    maxR = nRow - 1130;
                    break;

                case ClipZoneWellKnown.phili:
                    int col3, row3;
                    originalGrid.ProjToCell(116.9, 5, out col3, out row3);

                    int maxCol3, maxRow3;
                    originalGrid.ProjToCell(126.6, 19.4, out maxCol3, out maxRow3);

                    minC = col3;
                    maxC = maxCol3;
                    maxR = row3;
                    minR = maxRow3;
                    break;

                    case ClipZoneWellKnown.moroco:
                    int col4, row4;
                    originalGrid.ProjToCell(-13, 27, out col4, out row4);

                    int maxCol4, maxRow4;
                    originalGrid.ProjToCell(-1, 36, out maxCol4, out maxRow4);

                    minC = col4;
                    maxC = maxCol4;
                    maxR = row4;
                    minR = maxRow4;
                    break;

                case ClipZoneWellKnown.koreatypoon:
                    int col5, row5;
                    originalGrid.ProjToCell(90, 5, out col5, out row5);

                    int maxCol5, maxRow5;
                    originalGrid.ProjToCell(140, 46, out maxCol5, out maxRow5);

                    minC = col5;
                    maxC = maxCol5;
                    maxR = row5;
                    minR = maxRow5;
                    break;
            }

            // Bounds are inclusive, hence the +1: columns 10 through 19 give 10 columns.
            newHeader.NumberCols = maxC - minC + 1;
            newHeader.NumberRows = maxR - minR + 1;

            // Column minC, row maxR is the block's bottom-left cell, and its center becomes the
            // new lower-left center.
            originalGrid.CellToProj(minC, maxR, out x, out y);
            newHeader.XllCenter = x;
            newHeader.YllCenter = y;

            Debug.WriteLine(newHeader.XllCenter);
            Debug.WriteLine(newHeader.YllCenter);
            Debug.WriteLine(newHeader.NumberCols);
            Debug.WriteLine(newHeader.NumberRows);

            newGrid.CreateNew(strNewfile, newHeader, GridDataType.ShortDataType, -9999, true, GridFileType.GeoTiff, null);

            for(int r = minR; r <= maxR; r++)
            {
                for (int c = minC; c <= maxC; c++)
                {
                    // Each cell is written at its offset inside the block, so source cell (minC,
                    // minR) lands at (0, 0). The unboxing cast needs cells boxed as doubles.
                    double number = (double)originalGrid.get_Value(c,r);
                    newGrid.set_Value(c-minC, r-minR, number);
                }
            }

            newGrid.Save(strNewfile, GridFileType.GeoTiff, null);

            return newGrid;
        }

                 /// <summary>
                 /// Sums two grids cell by cell into a short GeoTIFF at strNewfile and returns
                 /// Save's result. Grid 1 supplies the header, size and nodata, and grid 2 is read
                 /// at the same indices, so both should have the same dimensions. If grid 1's file
                 /// does not exist, an in-memory grid with grid 2's header, filled with nodata, is
                 /// used, so the output equals grid 2 with negatives set to 0.
                 /// </summary>
                 static public bool AddGRID(string strGRIDfile1, string strGRIDfile2, string strNewfile)
        {
            MapWinGIS.Grid oGrid1 = new MapWinGIS.Grid();

            MapWinGIS.Grid oGrid2 = new MapWinGIS.Grid();
            oGrid2.Open(strGRIDfile2, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);

            if (File.Exists(strGRIDfile1))
            {
                oGrid1.Open(strGRIDfile1 , MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
            }
            else
            {
                MapWinGIS.GridHeader header = new MapWinGIS.GridHeader();
                header.CopyFrom(oGrid2.Header);
                // An empty filename keeps this grid in memory only; its initial value is the
                // nodata value, so every cell reads as nodata.
                oGrid1.CreateNew("", header, MapWinGIS.GridDataType.ShortDataType, header.NodataValue, true, MapWinGIS.GridFileType.GeoTiff, null);
                oGrid1.Header.NodataValue = oGrid2.Header.NodataValue;
            }
            
            MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
            MapWinGIS.GridHeader newHeader = new MapWinGIS.GridHeader();
            newHeader.CopyFrom(oGrid1.Header);

            newGrid.CreateNew(strNewfile, newHeader, MapWinGIS.GridDataType.ShortDataType, oGrid1.Header.NodataValue, true, MapWinGIS.GridFileType.GeoTiff, null);
            newGrid.Header.NodataValue = oGrid1.Header.NodataValue;

            int nRow = newHeader.NumberRows;
            int nCol = newHeader.NumberCols;

            object grid1NoVal = oGrid1.Header.NodataValue;
            object grid2NoVal = oGrid2.Header.NodataValue;

            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                   
                    // A nodata cell leaves its value at 0, so it adds nothing to the sum.
                    short val1 = 0;
                    short val2 = 0;

                    object numberObj1 = oGrid1.get_Value(j, i);
                    object numberObj2 = oGrid2.get_Value(j, i);
                    // A raw -99999 in grid 2 is replaced with the int -9999 before the nodata
                    // comparison.
                    if (System.Convert.ToInt32(numberObj2) == -99999)
                    {
                        numberObj2 = -9999;
                    }
                    try
                    {
                        if (Object.Equals(numberObj1, grid1NoVal))//(nodata)
                        {
                            // 해당 셀은 NoData이다. 이 셀가지고 아무 행동안함.
                        }
                        else
                        {
                            // Convert.ToInt16 rounds fractional values and throws
                            // OverflowException outside -32768..32767. Any exception is logged and
                            // rethrown, which stops the whole sum.
                            val1 = System.Convert.ToInt16(numberObj1);
                        }

                        if (Object.Equals(numberObj2, grid2NoVal))//(nodata)
                        {
                            // 해당 셀은 NoData이다. 이 셀가지고 아무 행동안함.
                        }
                        else
                        {
                            val2 = System.Convert.ToInt16(numberObj2);
                        }

                        // Negatives are set to 0, so -5 and 7 write 7, and a cell that is nodata
                        // in both grids writes 0 rather than nodata.
                        if (val1 < 0)
                        { 
                            val1 = 0;
                        }
                        if (val2 < 0)
                        { 
                            val2 = 0;
                        }
                        newGrid.set_Value(j, i, val1 + val2);
                    }
                    catch (Exception ex)
                    {
                        clsUtils.logMSG(ex.ToString());
                        throw ex;
                    }
                }
            }
            bool ress = newGrid.Save(strNewfile, MapWinGIS.GridFileType.GeoTiff, null);
            oGrid1.Close();
            oGrid2.Close();
            newGrid.Close();
            return ress;
        }


        /// <summary>
        /// Appends one CSV line: a newline, the grid path, then a comma and a value for each shape
        /// in order, sampled at the cell under the shape's first point. Nodata cells write 0. It
        /// returns true whenever no exception escapes.
        /// </summary>
        static public bool GetValuefromGRID_and_PointShp(string strGRIDfile1, string strSHPfile, string strNewCSVfile)
        {
            MapWinGIS.Shapefile oShp = new MapWinGIS.Shapefile();
            oShp.Open(strSHPfile, null);

            // This append uses AppendAllText's default encoding, while the values below are
            // appended as UTF-8.
            File.AppendAllText(strNewCSVfile, Environment.NewLine + strGRIDfile1);


            MapWinGIS.Grid oGrid1 = new MapWinGIS.Grid();
            if (File.Exists(strGRIDfile1))
            {
                oGrid1.Open(strGRIDfile1, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
            }

            object grid1NoVal = oGrid1.Header.NodataValue;

            for (int i = 0; i <= oShp.NumShapes - 1; i++)
            {
                MapWinGIS.Shape oShape = oShp.get_Shape(i);

                int r,c;
                // ProjToCell returns the column first, then the row.
                oGrid1.ProjToCell(oShape.get_Point(0).x, oShape.get_Point(0).y,out c, out r);

                short val1 = 0;

                object numberObj1 = oGrid1.get_Value(c, r);
                try
                {
                    if (Object.Equals(numberObj1, grid1NoVal))//(nodata)
                    {
                        // 해당 셀은 NoData이다. 이 셀가지고 아무 행동안함.
                    }
                    else
                    {
                        // The value is converted to short, so fractions are rounded and
                        // out-of-range values throw.
                        val1 = System.Convert.ToInt16(numberObj1);
                    }

                    File.AppendAllText(strNewCSVfile, "," + val1.ToString(),System.Text.Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    clsUtils.logMSG(ex.ToString());
                    throw ex;
                }
            }
            oShp.Close();
            oGrid1.Close();
            return true;
        }
        /// <summary>
        /// Evaluates an expression for every cell into a double grid that uses grid 1's header and
        /// nodata. strFunction is upper-cased, every X is replaced by the cell value as an integer,
        /// and DataTable.Compute evaluates the text. Example: "x*2+1" becomes "X*2+1", and a cell
        /// of 4 becomes "4*2+1", giving 9. Nodata cells are evaluated as 0.
        /// </summary>
        static public bool CalcGRID(string strGRIDfile1, string strNewfile, string strFunction)
        {
            clsUtils.logMSG("CalcGRID : " + strGRIDfile1);

            MapWinGIS.Grid oGrid1 = new MapWinGIS.Grid();

            clsUtils.logMSG("MapWinGIS.Grid Grid1 = new MapWinGIS.Grid(); 직후");

            if (File.Exists(strGRIDfile1))
            {
                oGrid1.Open(strGRIDfile1, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);
            }


            MapWinGIS.Grid newGrid = new MapWinGIS.Grid();
            MapWinGIS.GridHeader newHeader = new MapWinGIS.GridHeader();
            newHeader.CopyFrom(oGrid1.Header);

            newGrid.CreateNew(strNewfile, newHeader, MapWinGIS.GridDataType.DoubleDataType, oGrid1.Header.NodataValue, true, MapWinGIS.GridFileType.GeoTiff, null);
            newGrid.Header.NodataValue = oGrid1.Header.NodataValue;

            int nRow = newHeader.NumberRows;
            int nCol = newHeader.NumberCols;

            object grid1NoVal = oGrid1.Header.NodataValue;

            
            // One empty DataTable is reused only as the evaluator for Compute; it holds no data.
            System.Data.DataTable dt = new System.Data.DataTable();

            // After upper-casing, a lower-case x also counts as the variable, and every letter X
            // in the text is replaced, not only a standalone variable.
            strFunction = strFunction.ToUpper();

            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    
                    short val1 = 0;

                    object numberObj1 = oGrid1.get_Value(j, i);
                    try
                    {
                        if (Object.Equals(numberObj1, grid1NoVal))//(nodata)
                        {
                            // 해당 셀은 NoData이다. 이 셀가지고 아무 행동안함.
                        }
                        else
                        {
                            // Values become short first, so fractions are rounded and values
                            // outside the short range throw.
                            val1 = System.Convert.ToInt16(numberObj1);
                        }

                        string strCalcVal = strFunction.Replace("X", val1.ToString());
                        object vResult = dt.Compute(strCalcVal, "");
                        // The result is parsed from its text form, so a result that is not
                        // numeric, such as a boolean from a comparison, throws.
                        double valNew = Double.Parse(vResult.ToString());


                        newGrid.set_Value(j, i,  valNew);
                    }
                    catch (Exception ex)
                    {
                        clsUtils.logMSG(ex.ToString());
                        throw ex;
                    }
                }
            }
            Boolean resSave;
            // The output type follows the case-insensitive extension, .tif or .asc. Any other
            // extension throws, but only after every cell has been computed.
            if (Path.GetExtension(strNewfile).ToLower() == ".tif")
            {
                 resSave = newGrid.Save(strNewfile, MapWinGIS.GridFileType.GeoTiff, null);
            }
            else if (Path.GetExtension(strNewfile).ToLower() == ".asc")
            {
                 resSave = newGrid.Save(strNewfile, MapWinGIS.GridFileType.Ascii, null);
            }
            else
            {
                throw new Exception("File Type");
            }
            oGrid1.Close();
            newGrid.Close();
            return resSave;
        }

        /// <summary>
        /// Opens the file, writes a Korean message into strMSG with the lower-left cell center,
        /// column and row counts and cell size, and classifies the layout. Cell sizes are compared
        /// as text formatted to one decimal, so 0.1 and 0.14 both read "0.1". Any exception returns
        /// unknown, and strMSG keeps its old value if the failure comes before the message is
        /// built.
        /// </summary>
        static public LonLatType checkOneFile(string strFile, ref string strMSG)
        {
            try
            {
                MapWinGIS.Grid oGrid1 = new MapWinGIS.Grid();
                oGrid1.Open(strFile, MapWinGIS.GridDataType.UnknownDataType, true, MapWinGIS.GridFileType.UseExtension, null);

                int nCol = oGrid1.Header.NumberCols;
                int nRow = oGrid1.Header.NumberRows;
                double dbcell = oGrid1.Header.dX;
                double dhcell = oGrid1.Header.dY;

                string strCellX = dbcell.ToString("F1");
                string strCellY = dhcell.ToString("F1");

                strMSG = string.Format("사용자가 입력한 입력 자료의{0}좌하단 CELL의 Center 좌표는 {1},{2} 이며,{0}열의 갯수는 {3} {0}행의 갯수는 {4}.  {0}셀간격({5} , {6})로 인식됩니다.", Environment.NewLine, oGrid1.Header.XllCenter , oGrid1.Header.YllCenter , nCol , nRow , strCellX, strCellY );
                oGrid1.Close();

                // Dimensions and cell size are checked together for the 3600 by 1800 cases.
                // vertical depends only on the counts, so any cell size passes.
                if (nCol == 3600 && nRow == 1800 && strCellX=="0.1")
                {
                    return LonLatType.normal;
                }
                else if (nCol == 3600 && nRow == 1800 && strCellX == "1.0")
                {
                    return LonLatType.type_3600_1800;
                }
                else if (nCol == 1800 && nRow == 3600)
                {
                    return LonLatType.vertical;
                }
                else
                {
                    return LonLatType.unknown;
                }
            }
            catch (Exception)
            {
                return LonLatType.unknown;
            }
        }

    }
}
