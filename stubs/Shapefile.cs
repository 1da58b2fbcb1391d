// Replacement for MapWinGIS's Shapefile, Shape and Point (a Windows COM library). The first layer's
// features and field names are read through GDAL's OGR when the file is opened.
using System;
using System.Collections.Generic;

namespace MapWinGIS
{
    public class Shape
    {
        /// <summary>
        /// Nested, so that it does not clash with System.Drawing.Point in files that use both namespaces.
        /// </summary>
        public class Point
        {
            public double x { get; set; }
            public double y { get; set; }
        }

        internal List<Point> Points = new List<Point>();

        public Point get_Point(int PointIndex)
        {
            return Points[PointIndex];
        }
    }

    public class Shapefile
    {
        private List<Shape> m_shapes = new List<Shape>();
        private List<string[]> m_cells = new List<string[]>();
        private List<string> m_fieldNames = new List<string>();

        public int NumShapes
        {
            get { return m_shapes.Count; }
        }

        public bool Open(string ShapefileName, object cBack)
        {
            Close();
            IntPtr ds = Gdal.OpenVector(ShapefileName);
            if (ds == IntPtr.Zero)
                return false;
            IntPtr layer = Gdal.GDALDatasetGetLayer(ds, 0);
            IntPtr defn = Gdal.OGR_L_GetLayerDefn(layer);
            int nField = Gdal.OGR_FD_GetFieldCount(defn);
            for (int i = 0; i < nField; i++)
                m_fieldNames.Add(Gdal.Text(Gdal.OGR_Fld_GetNameRef(Gdal.OGR_FD_GetFieldDefn(defn, i))));
            IntPtr feature;
            while ((feature = Gdal.OGR_L_GetNextFeature(layer)) != IntPtr.Zero)
            {
                string[] cells = new string[nField];
                for (int i = 0; i < nField; i++)
                    cells[i] = Gdal.Text(Gdal.OGR_F_GetFieldAsString(feature, i));
                Shape shape = new Shape();
                AddPoints(shape, Gdal.OGR_F_GetGeometryRef(feature));
                m_cells.Add(cells);
                m_shapes.Add(shape);
                Gdal.OGR_F_Destroy(feature);
            }
            Gdal.GDALClose(ds);
            return true;
        }

        public Shape get_Shape(int ShapeIndex)
        {
            return m_shapes[ShapeIndex];
        }

        /// <summary>
        /// -1 when the field is not there.
        /// </summary>
        public int get_FieldIndexByName(string FieldName)
        {
            return m_fieldNames.IndexOf(FieldName);
        }

        /// <summary>
        /// The field's value as text; null for a field or shape that is not there.
        /// </summary>
        public object get_CellValue(int FieldIndex, int ShapeIndex)
        {
            if (ShapeIndex < 0 || ShapeIndex >= m_cells.Count)
                return null;
            string[] cells = m_cells[ShapeIndex];
            return FieldIndex >= 0 && FieldIndex < cells.Length ? cells[FieldIndex] : null;
        }

        public bool Close()
        {
            m_fieldNames.Clear();
            m_shapes.Clear();
            m_cells.Clear();
            return true;
        }

        private static void AddPoints(Shape shape, IntPtr geom)
        {
            if (geom == IntPtr.Zero)
                return;
            int nPoint = Gdal.OGR_G_GetPointCount(geom);
            for (int i = 0; i < nPoint; i++)
                shape.Points.Add(new Shape.Point { x = Gdal.OGR_G_GetX(geom, i), y = Gdal.OGR_G_GetY(geom, i) });
            for (int i = 0; i < Gdal.OGR_G_GetGeometryCount(geom); i++)
                AddPoints(shape, Gdal.OGR_G_GetGeometryRef(geom, i));
        }
    }

    public class ShapefileClass : Shapefile
    {
    }
}
