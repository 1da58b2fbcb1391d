/*
 * Runs a four-stage batch pipeline for raster TIF files from one WinForms window. The stages are:
 * clip chosen files to a named zone, reproject them from EPSG:4326 to a chosen WGS84 UTM zone,
 * resample them to a cell size, and chain them through cGRID.AddGRID into running output grids.
 * Each stage writes to its own output folder, which defaults to a timestamped subfolder of its
 * input. Clip, UTM and Resample copy that folder into the next stage's input box, and editing the
 * clip output box clears every later output box. Side buttons make ASC copies, apply a text
 * expression to grids, write a CSV of values at shapefile points, and guess the lon/lat layout
 * from one file. The raster work itself happens in cGRID, clsUtils and MapWinGIS; the handlers
 * only build paths, loop over dialog selections and report progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HMS.MW4.COMMON;
using VelveVio.Properties;
using MapWinGIS;
using WindowsFormsApplication1;

namespace VelveVio
{
    public class frmNew : Form
    {
        private TextBox txtRefSHP;
        private Label label6;
        private Label lblRainAccum;
        private Label lblRain;
        private MWLite.Symbology.LegendControl.Legend legend2;
        private AxMapWinGIS.AxMap axMap2;
        private CheckBox chkCalcSUMAVG;
        private MWLite.Symbology.LegendControl.Legend legend1;
        /// <summary>
        /// Checked by default in the designer; when checked, the Accum handler clears both maps and
        /// draws every input and running output on them.
        /// </summary>
        private CheckBox chkMapDisplay;
        private ComboBox cmbResamplingMethod;
        private Label label5;
        private ComboBox cmbUTM;
        private Label label4;
        private ComboBox cmbZone;
        private Label label3;
        private ToolStripProgressBar toolStripProgressBar2;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Its first item is toolStripStatusLabel1, so the handlers' statusStrip1.Items[0] is that
        /// label and shows the current file's name.
        /// </summary>
        private StatusStrip statusStrip1;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Target cell size for the Resample stage. The designer caps it at 50000 and starts it at
        /// 500, and the Load handler then raises it to that cap.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private TextBox txtInpFolder_Cut;
        private AxMapWinGIS.AxMap axMap1;
        private Button butCLIP;
        private Label label8;
        private TextBox txtOutFolder_Clip;
        /// <summary>
        /// One dialog shared by every button. Each handler resets Multiselect, Filter,
        /// InitialDirectory and FileName before showing it, so nothing carries over from the
        /// previous use.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private Button butUTM;
        private GroupBox groupBox1;
        private Label label9;
        private TextBox txtOutFolder_UTM;
        private Label label10;
        /// <summary>
        /// Holds the UTM stage input, which the Clip handler fills. The ASC, CSV and Function
        /// buttons also use it as the dialog's starting folder.
        /// </summary>
        private TextBox txtInpFolder_UTM;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label11;
        private TextBox txtOutFolder_Resam;
        private Label label12;
        private TextBox txtInpFolder_Resam;
        private Button butResam;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private Label label7;
        private TextBox txtOutFolder_Accum;
        private Label label13;
        private TextBox txtInpFolder_Accum;
        private Button butAccum;
        private Button butASC;
        private Button butCSV;
        private TextBox txtPointSHP;
        private Label label14;
        private TextBox txtFunction;
        private Label label15;
        private Button butFunction;
        private TextBox txtField;
        private Button butOld;
        private GroupBox groupBox6;
        /// <summary>
        /// The three radio buttons sit inside groupBox6, so at most one can be checked. None is
        /// checked at start; the user or the Auto button must pick one before Clip will run.
        /// </summary>
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Button butAuto;
        /// <summary>
        /// Stays null unless designer code assigns it, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components = null;

        public frmNew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Logs the map control and GDAL versions at startup. A failure to create GlobalSettings is
        /// logged and rethrown, so the form does not finish loading.
        /// </summary>
        private void frmNew_Load(object sender, EventArgs e)
        {
            clsUtils.logMSG("App start");
            clsUtils.logMSG(this.axMap1.ProductVersion.ToString());
            clsUtils.logMSG(this.axMap1.VersionNumber);
            try
            {
                IGlobalSettings mwGS = new GlobalSettingsClass();
                clsUtils.logMSG(mwGS.GdalVersion);
            }
            catch (Exception ex)
            {
                clsUtils.logMSG("MapWinGIS.IGlobalSettings mwGS = new MapWinGIS.GlobalSettings(); fail");
                throw ex;
            }

            // Each of the four persisted settings falls back to a built-in default when empty.
            // Only these four values survive between runs; the output folder boxes always start
            // blank.
            if (Settings.Default.path1 == "")
                this.txtInpFolder_Cut.Text = "C:\\tmp\\GPM\\3hr_20150720_test";
            else
                this.txtInpFolder_Cut.Text = Settings.Default.path1;
            if (Settings.Default.path_ref == "")
                this.txtRefSHP.Text = "E:\\보존_이거DISK에서\\map_data\\worldmap\\gadm\\PRK_adm_shp\\PRK_adm0_52n.shp";
            else
                this.txtRefSHP.Text = Settings.Default.path_ref;
            if (Settings.Default.path_point == "")
                this.txtPointSHP.Text = "C:\\tmp\\GPM\\point\\test_point201601.shp";
            else
                this.txtPointSHP.Text = Settings.Default.path_point;
            if (Settings.Default.field_target == "")
                this.txtField.Text = "UTMASOS_ID";
            else
                this.txtField.Text = Settings.Default.field_target;

            this.txtFunction.Text = "2*X + 3";

            // This overrides the designer value of 500. 50000 equals the control's Maximum; any
            // larger value would throw ArgumentOutOfRangeException.
            this.numericUpDown1.Value = 50000;

            this.cmbZone.Items.Add("KOREA");
            this.cmbZone.Items.Add("South KOREA");
            this.cmbZone.Items.Add("Philippines");
            this.cmbZone.Items.Add("Morocco");
            this.cmbZone.Items.Add("KOREA Typhoon");
            // Index 0 selects "KOREA". The strings below must match the case labels in
            // butCLIP_Click once lowercased, or the zone falls to Unknown.
            this.cmbZone.SelectedIndex = 0;


            this.cmbUTM.Items.Add("WGS84_UTM 28N");
            this.cmbUTM.Items.Add("WGS84_UTM 29N");
            this.cmbUTM.Items.Add("WGS84_UTM 30N");
            this.cmbUTM.Items.Add("WGS84_UTM 50N");
            this.cmbUTM.Items.Add("WGS84_UTM 51N");
            this.cmbUTM.Items.Add("WGS84_UTM 52N");
            this.cmbUTM.Items.Add("WGS84_UTM 53N");
            // Index 1 selects "WGS84_UTM 29N". Each string here must match a case in butUTM_Click
            // exactly, because that switch is case-sensitive.
            this.cmbUTM.SelectedIndex = 1;

            cmbResamplingMethod.Items.Add("near");
            cmbResamplingMethod.Items.Add("bilinear");
            cmbResamplingMethod.Items.Add("cubic");
            cmbResamplingMethod.Items.Add("cubicspline");
            cmbResamplingMethod.Items.Add("lanczos");
            cmbResamplingMethod.Items.Add("average");
            cmbResamplingMethod.Items.Add("mode");
            cmbResamplingMethod.Items.Add("max");
            cmbResamplingMethod.Items.Add("min");
            cmbResamplingMethod.Items.Add("med");
            cmbResamplingMethod.Items.Add("q1");
            cmbResamplingMethod.Items.Add("q3");
            // Index 1 selects "bilinear". The Resample handler passes the lowercased text on
            // unchanged.
            cmbResamplingMethod.SelectedIndex = 1;
        }

        /// <summary>
        /// Clips each chosen TIF to the selected zone. Input in a non-normal layout, or with a name
        /// starting "3B42RT.2015", is first written as a WGS84 copy; the clip then runs on that
        /// copy.
        /// </summary>
        private void butCLIP_Click(object sender, EventArgs e)
        {
            cGRID.ClipZoneWellKnown clipZoneWellKnown;

            // The comparison is on lowercased text, so typed variants in any letter case match.
            // "custom" is not among the list items added at load and can only be reached by typing
            // it into the combo box.
            switch (this.cmbZone.Text.ToLower())
            {
                case "korea":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.korea;
                    break;
                case "south korea":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.southkorea;
                    break;
                case "philippines":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.phili;
                    break;
                case "morocco":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.moroco;
                    break;
                case "korea typhoon":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.koreatypoon;
                    break;
                case "custom":
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.Custom;
                    break;
                default:
                    clipZoneWellKnown = cGRID.ClipZoneWellKnown.Unknown;
                    break;
            }

            cGRID.LonLatType lonLatType;
            if (this.radioButton1.Checked)
                lonLatType = cGRID.LonLatType.normal;
            else if (this.radioButton2.Checked)
                lonLatType = cGRID.LonLatType.type_3600_1800;
            else if (this.radioButton3.Checked)
                lonLatType = cGRID.LonLatType.vertical;
            else
                lonLatType = cGRID.LonLatType.unknown;

            // An unrecognised zone name ends the click without any message or file work.
            if (clipZoneWellKnown == cGRID.ClipZoneWellKnown.Unknown)
            {

            }
            else if (lonLatType == cGRID.LonLatType.unknown)
            {
                MessageBox.Show("Inpout TIF에 대한 Lon/Lat Type이 필수적으로 지정되어야 함");
            }
            else
            {
                // A trailing backslash is added so that the default output path built next becomes
                // a subfolder of the input folder.
                if (!this.txtInpFolder_Cut.Text.EndsWith("\\"))
                    this.txtInpFolder_Cut.Text = this.txtInpFolder_Cut.Text + "\\";
                // The timestamp has minute resolution, so two runs in the same minute reuse the
                // same default folder names.
                string strTimestamp = DateTime.Now.ToString("yyMMdd_HHmm");
                // Filling this box fires txtOutFolder_Clip_TextChanged, which blanks the UTM,
                // Resample and Accum output boxes so that each gets a fresh default.
                if (this.txtOutFolder_Clip.Text == "") this.txtOutFolder_Clip.Text = this.txtInpFolder_Cut.Text + "Clip_" + this.cmbZone.Text + "_" + strTimestamp;

                if (!Directory.Exists(this.txtOutFolder_Clip.Text))
                    Directory.CreateDirectory(this.txtOutFolder_Clip.Text);
                if (!Directory.Exists(this.txtOutFolder_Clip.Text))
                    return;

                // The input folder is persisted only after the output folder exists, and before
                // the file dialog, so it is saved even if the dialog is cancelled.
                Settings.Default.path1 = this.txtInpFolder_Cut.Text;
                Settings.Default.Save();

                this.openFileDialog1.Multiselect = true;
                this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
                this.openFileDialog1.InitialDirectory = this.txtInpFolder_Cut.Text;
                this.openFileDialog1.FileName = "";

                DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
                if (oDialogResult != DialogResult.OK)
                    return;

                // Intermediate WGS84 copies go here. The folder is only created when a conversion
                // is needed, because "normal" input is read in place; a 3B42RT.2015 file, which is
                // always converted, creates it below.
                string CommonPath = this.txtInpFolder_Cut.Text + "\\WGS84_" + strTimestamp;
                if (lonLatType != cGRID.LonLatType.normal)
                {
                    if (!Directory.Exists(CommonPath))
                        Directory.CreateDirectory(CommonPath);
                }

                string[] fileEntries = this.openFileDialog1.FileNames;
                for (int i = 0; i < fileEntries.Length; ++i)
                {
                    string strFileInp = fileEntries[i];
                    // Outputs keep the input file name, so rerunning into the same folder writes
                    // to the same output names.
                    string strFileOut = this.txtOutFolder_Clip.Text + "\\" + Path.GetFileName(strFileInp);

                    // Defaults to a converted copy in CommonPath. For normal input that is not a
                    // 3B42RT.2015 file it is replaced below by the original path.
                    string strFileInpWGS84 = CommonPath + "\\" + Path.GetFileName(strFileInp);
                    if (Path.GetFileName(strFileInp).StartsWith("3B42RT.2015"))
                    {
                        Directory.CreateDirectory(CommonPath);
                        cGRID.GRID_TMPA201507_to_WGS84(strFileInp, strFileInpWGS84);
                    }
                    else{
                        if (lonLatType == cGRID.LonLatType.normal)
                        {
                            strFileInpWGS84 = strFileInp;
                        }
                        else
                        {
                            cGRID.GRID_GPM201708_to_WGS84(strFileInp, strFileInpWGS84, lonLatType);
                        }
                    }

                    // The grid opened here is the WGS84 version, whether that is the converted
                    // copy or the original. ExtractGRID writes strFileOut and returns an open
                    // grid, and both grids are closed before the next file.
                    Grid mwGridInp = new GridClass();
                    mwGridInp.Open(strFileInpWGS84, GridDataType.UnknownDataType, true, GridFileType.UseExtension, null);
                    Grid mwOut = cGRID.ExtractGRID(mwGridInp, clipZoneWellKnown, strFileOut);
                    mwGridInp.Close();
                    mwOut.Close();

                    this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                    // Progress is measured before the current file counts as done. With 4 files
                    // the bar shows 0, 25, 50 and 75 and never reaches 100; it is then reset to 0.
                    int intPerc = (int)(100.0 * i / fileEntries.Length);
                    this.toolStripProgressBar1.Value = intPerc;
                    this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                    this.toolStripProgressBar1.AutoToolTip = true;
                    GC.Collect();

                    clsUtils.logMSG("cut " + strFileInp);
                }
                this.toolStripProgressBar1.Value = 0;

                // This passes the clip results to the UTM stage as its input folder.
                this.txtInpFolder_UTM.Text = this.txtOutFolder_Clip.Text;
                MessageBox.Show(this, "변환 완료");
            }
        }

        /// <summary>
        /// Reprojects each chosen TIF from geographic WGS84 to the selected UTM zone, writing files
        /// of the same name into the UTM output folder.
        /// </summary>
        private void butUTM_Click(object sender, EventArgs e)
        {
            if (this.txtOutFolder_UTM.Text == "")
                this.txtOutFolder_UTM.Text = this.txtInpFolder_UTM.Text + "\\" + this.cmbUTM.Text + "_" + DateTime.Now.ToString("yyMMdd_HHmm");
            // The output folder is created before the zone text is checked, so an unrecognised
            // zone still leaves an empty folder behind.
            if (!Directory.Exists(this.txtOutFolder_UTM.Text))
                Directory.CreateDirectory(this.txtOutFolder_UTM.Text);

            int nEpsg;
            // The codes follow the EPSG pattern for WGS84 UTM north zones: 326 followed by the
            // two-digit zone number. For example, "WGS84_UTM 52N" gives 32652.
            switch (this.cmbUTM.Text)
            {
                case "WGS84_UTM 28N":
                    nEpsg = 32628;
                    break;
                case "WGS84_UTM 29N":
                    nEpsg = 32629;
                    break;
                case "WGS84_UTM 30N":
                    nEpsg = 32630;
                    break;
                case "WGS84_UTM 50N":
                    nEpsg = 32650;
                    break;
                case "WGS84_UTM 51N":
                    nEpsg = 32651;
                    break;
                case "WGS84_UTM 52N":
                    nEpsg = 32652;
                    break;
                case "WGS84_UTM 53N":
                    nEpsg = 32653;
                    break;
                default:
                    nEpsg = -1;
                    break;
            }

            if (!Directory.Exists(this.txtOutFolder_UTM.Text))
                return;
            if (nEpsg == -1)
                return;

            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
            this.openFileDialog1.InitialDirectory = this.txtInpFolder_UTM.Text;
            this.openFileDialog1.FileName = "";

            DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
            if (oDialogResult != DialogResult.OK)
                return;

            string[] fileEntries = this.openFileDialog1.FileNames;
            for (int i = 0; i < fileEntries.Length; ++i)
            {
                string strFileInp = fileEntries[i];
                string strFileOut = this.txtOutFolder_UTM.Text + "\\" + Path.GetFileName(strFileInp);

                // The source is EPSG:4326, geographic WGS84. Both projections are exported as
                // proj4 strings, and those strings are what ConvertRasterSRS receives.
                GeoProjection input = new GeoProjectionClass();
                GeoProjection output = new GeoProjectionClass();
                input.ImportFromEPSG(4326);
                output.ImportFromEPSG(nEpsg);
                string strinput = input.ExportToProj4();
                string strOuput = output.ExportToProj4();

                bool boolResult = clsUtils.ConvertRasterSRS(strFileInp, strFileOut, strinput, strOuput);

                // The first failure stops the loop. The completion message below still appears and
                // the Resample input box is still filled.
                if (!boolResult)
                {
                    MessageBox.Show(this, strFileInp + " 변환 오류. 이후과정 중단 합니다.");
                    break;
                }

                this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                int intPerc = (int)(100.0 * i / fileEntries.Length);
                this.toolStripProgressBar1.Value = intPerc;
                this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                this.toolStripProgressBar1.AutoToolTip = true;
                GC.Collect();

                clsUtils.logMSG("utm src" + strFileInp);
                clsUtils.logMSG("utm tar" + strFileOut);


            }
            this.toolStripProgressBar1.Value = 0;
            this.txtInpFolder_Resam.Text = this.txtOutFolder_UTM.Text;
            MessageBox.Show(this, "변환 완료");
        }

        /// <summary>
        /// Resamples each chosen TIF to the cell size in numericUpDown1 with the chosen method. The
        /// default folder name includes the cell size; a value of 500 gives "Resam_500_" followed
        /// by the timestamp.
        /// </summary>
        private void butResam_Click(object sender, EventArgs e)
        {
            if (this.txtOutFolder_Resam.Text == "")
                this.txtOutFolder_Resam.Text = this.txtInpFolder_Resam.Text + "\\Resam_" + this.numericUpDown1.Value.ToString() + "_"
                    + DateTime.Now.ToString("yyMMdd_HHmm");
            if (!Directory.Exists(this.txtOutFolder_Resam.Text))
                Directory.CreateDirectory(this.txtOutFolder_Resam.Text);

            // The method is checked for emptiness only after the output folder has already been
            // created.
            string method = this.cmbResamplingMethod.Text.ToLower();

            if (!Directory.Exists(this.txtOutFolder_Resam.Text))
                return;
            if (method == "")
                return;

            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
            this.openFileDialog1.InitialDirectory = this.txtInpFolder_Resam.Text;
            this.openFileDialog1.FileName = "";

            DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
            if (oDialogResult != DialogResult.OK)
                return;

            string[] fileEntries = this.openFileDialog1.FileNames;
            for (int i = 0; i < fileEntries.Length; ++i)
            {
                string strFileInp = fileEntries[i];
                string strFileOut = this.txtOutFolder_Resam.Text + "\\" + Path.GetFileName(strFileInp);

                // The cell size is passed as text, and the call's result is not read. Success is
                // judged only by whether the output file exists afterwards.
                clsUtils.ExecuteGridResampling(strFileInp, method,
                    this.numericUpDown1.Value.ToString(), strFileOut);

                // A missing output stops the whole batch at that file.
                if (!File.Exists(strFileOut))
                {
                    MessageBox.Show("결과 파일 생성 오류");
                    break;
                }

                this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                int intPerc = (int)(100.0 * i / fileEntries.Length);
                this.toolStripProgressBar1.Value = intPerc;
                this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                this.toolStripProgressBar1.AutoToolTip = true;
                GC.Collect();

                clsUtils.logMSG("Resam " + strFileInp);
            }
            this.toolStripProgressBar1.Value = 0;
            this.txtInpFolder_Accum.Text = this.txtOutFolder_Resam.Text;
            MessageBox.Show(this, "변환 완료");
        }

        /// <summary>
        /// Chains the chosen grids in sorted name order. Each output file is built by cGRID.AddGRID
        /// from the previous output and the current input, and can optionally be drawn on the two
        /// maps with its statistics.
        /// </summary>
        private void butAccum_Click(object sender, EventArgs e)
        {
            // The reference shapefile path is saved before the dialog, so it persists even if the
            // user cancels.
            Settings.Default.path_ref = this.txtRefSHP.Text;
            Settings.Default.Save();

            if (this.txtOutFolder_Accum.Text == "")
                this.txtOutFolder_Accum.Text = this.txtInpFolder_Accum.Text + "\\Accum_"
                    + DateTime.Now.ToString("yyMMdd_HHmm");
            if (!Directory.Exists(this.txtOutFolder_Accum.Text))
                Directory.CreateDirectory(this.txtOutFolder_Accum.Text);
            if (!Directory.Exists(this.txtOutFolder_Accum.Text))
                return;

            this.openFileDialog1.Multiselect = true;
            // Unlike the earlier stages, ASC files are also accepted here.
            this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif|ASC Files (.asc)|*.asc";
            this.openFileDialog1.InitialDirectory = this.txtInpFolder_Accum.Text;
            this.openFileDialog1.FileName = "";

            DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
            if (oDialogResult != DialogResult.OK)
                return;

            bool boolExistShapefile = false;
            if (this.chkMapDisplay.Checked)
            {
                // Both maps are emptied and their background tiles turned off, so only the
                // reference outline and this run's grids are drawn.
                this.axMap1.RemoveAllLayers();
                this.axMap2.RemoveAllLayers();
                this.axMap1.TileProvider = tkTileProvider.ProviderNone;
                this.axMap2.TileProvider = tkTileProvider.ProviderNone;

                string strshapefile = this.txtRefSHP.Text;
                boolExistShapefile = File.Exists(strshapefile);
                // A missing reference shapefile is skipped silently; later grids are then drawn
                // without an outline.
                if (boolExistShapefile)
                {
                    int intShpLayer1 = this.axMap1.AddLayerFromFilename(strshapefile, tkFileOpenStrategy.fosVectorLayer, true);
                    int intShpLayer2 = this.axMap2.AddLayerFromFilename(strshapefile, tkFileOpenStrategy.fosVectorLayer, true);
                    this.axMap1.set_ShapeLayerDrawFill(intShpLayer1, false);
                    this.axMap2.set_ShapeLayerDrawFill(intShpLayer2, false);
                }

                this.axMap1.Refresh();
                this.axMap1.Redraw2(tkRedrawType.RedrawSkipDataLayers);
            }

            // The first AddGRID call receives an empty string as the previous output. From then on
            // each call receives the output written in the iteration before.
            string strPrevMapWindowAccum = "";
            string[] fileEntries = this.openFileDialog1.FileNames;
            // The chaining depends on this order: output k is built from output k-1. Sorting by
            // full path makes the files combine in name order, not in the order they were clicked.
            Array.Sort(fileEntries);
            try
            {
                for (int i = 0; i < fileEntries.Length; ++i)
                {
                    string strMapWindowInput = fileEntries[i];

                    // Each chained output takes its input's file name. For example, the third
                    // output is named after the third sorted input and is built from the first
                    // three inputs.
                    string strMapWindowAccum = this.txtOutFolder_Accum.Text + "\\" + Path.GetFileName(strMapWindowInput);

                    cGRID.AddGRID(strPrevMapWindowAccum, strMapWindowInput, strMapWindowAccum);

                    strPrevMapWindowAccum = strMapWindowAccum;

                    double max1;
                    double avg1;
                    // Statistics are read from both the raw input and the chained output. The
                    // checkbox value, true by default, is passed as a flag to the statistics call.
                    cGRID.Get_Stat_from_MapWinGIS_Grid(strMapWindowInput, this.chkCalcSUMAVG.Checked,
                                                       out max1, out avg1);

                    double max2;
                    double avg2;
                    {
                        cGRID.Get_Stat_from_MapWinGIS_Grid(strMapWindowAccum, this.chkCalcSUMAVG.Checked,
                                                           out max2, out avg2);
                    }

                    if (this.chkMapDisplay.Checked)
                    {

                        {
                            // Locking the map delays drawing until the new layer, colour scheme
                            // and layer order are all set.
                            this.axMap1.LockWindow(tkLockMode.lmLock);
                            // Inputs use a fixed colour scheme argument, while the chained map
                            // below scales its scheme with the running maximum.
                            GridColorScheme mwGridColorScheme = cGPM_Common.makeGCS(10, 10);
                            int pos = this.axMap1.AddLayerFromFilename(strMapWindowInput, tkFileOpenStrategy.fosRgbImage, true);
                            this.axMap1.SetImageLayerColorScheme(pos, mwGridColorScheme);
                            if (boolExistShapefile)
                                this.axMap1.MoveLayerTop(1);

                            // The map zooms only to the first file's layer, so later layers appear
                            // in the same view.
                            if (i == 0)
                                this.axMap1.ZoomToLayer(pos);

                            this.axMap1.LockWindow(tkLockMode.lmUnlock);
                            lblRain.Text = string.Format("AVG:{0:F1}   MAX:{1}", avg1, max1);
                        }

                        {
                            this.axMap2.LockWindow(tkLockMode.lmLock);
                            // The colour scheme scales with the running total's maximum: max2 = 2500
                            // gives (int)2500/10/10 = 25. Below 100 this is 0.
                            GridColorScheme mwGridColorScheme = cGPM_Common.makeGCS(10, (int)max2 / 10 / 10);
                            int pos = this.axMap2.AddLayerFromFilename(strMapWindowAccum, tkFileOpenStrategy.fosRgbImage, true);
                            this.axMap2.SetImageLayerColorScheme(pos, mwGridColorScheme);
                            if (boolExistShapefile)
                                this.axMap2.MoveLayerTop(1);
                            if (i == 0)
                                this.axMap2.ZoomToLayer(pos);
                            this.axMap2.LockWindow(tkLockMode.lmUnlock);
                            lblRainAccum.Text = string.Format("AVG:{0:F1}   MAX:{1}", avg2, max2);
                        }
                    }

                    this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strMapWindowInput);
                    int intPerc = (int)(100.0 * i / fileEntries.Length);
                    this.toolStripProgressBar1.Value = intPerc;
                    this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                    this.toolStripProgressBar1.AutoToolTip = true;
                    // DoEvents lets the status text, progress bar and maps repaint during this
                    // long loop, which runs on the UI thread.
                    Application.DoEvents();
                    long memory = GC.GetTotalMemory(true);
                    // GetTotalMemory(true) collects before measuring, and the value logged is in
                    // megabytes: 52428800 bytes gives 50.0.
                    double memoryMB = memory / 1024.0 / 1024.0;
                    clsUtils.logMSG("Accum, memory(GB), " + strMapWindowInput + "," + memoryMB.ToString("F1"));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                throw;
            }
            finally
            {
                this.toolStripProgressBar1.Value = 0;
                MessageBox.Show(this, "변환 완료");
            }
        }

        /// <summary>
        /// Writes an ASC next to each chosen TIF with the same base name. An existing ASC of that
        /// name is replaced by ConvertRasterToASC.
        /// </summary>
        private void butASC_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
            // The dialog starts in the UTM stage's input folder, not in this stage's output
            // folder.
            this.openFileDialog1.InitialDirectory = this.txtInpFolder_UTM.Text;
            this.openFileDialog1.FileName = "";

            DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
            if (oDialogResult != DialogResult.OK)
                return;

            string[] fileEntries = this.openFileDialog1.FileNames;
            for (int i = 0; i < fileEntries.Length; ++i)
            {
                string strFileInp = fileEntries[i];
                // Only the extension changes: "rain.tif" becomes "rain.ASC" in the same folder.
                string strFileOut = Path.ChangeExtension(strFileInp, "ASC");
                clsUtils.ConvertRasterToASC(strFileInp, strFileOut);

                this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                int intPerc = (int)(100.0 * i / fileEntries.Length);
                this.toolStripProgressBar1.Value = intPerc;
                this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                this.toolStripProgressBar1.AutoToolTip = true;
                GC.Collect();
            }
            this.toolStripProgressBar1.Value = 0;
            MessageBox.Show(this, "변환 완료");
        }

        /// <summary>
        /// Any edit to the clip output box, whether typed or set by the Clip handler, blanks the
        /// later output boxes so that each stage builds a new timestamped default.
        /// </summary>
        private void txtOutFolder_Clip_TextChanged(object sender, EventArgs e)
        {
            this.txtOutFolder_UTM.Text = "";
            this.txtOutFolder_Resam.Text = "";
            this.txtOutFolder_Accum.Text = "";
        }

        /// <summary>
        /// Writes one CSV for a point shapefile. A header row lists the chosen field's value for
        /// each point in shape order; then GetValuefromGRID_and_PointShp is called for each chosen
        /// grid with the same CSV path. Exceptions are logged and shown, and are not rethrown.
        /// </summary>
        private void butCSV_Click(object sender, EventArgs e)
        {
            try
            {
                clsUtils.logMSG("butCSV_Click 시작");
                GC.Collect();
                clsUtils.logMSG("GC.Collect 후");
                // The point path and field name are saved before the existence check, so even a
                // wrong path is remembered.
                Settings.Default.path_point = this.txtPointSHP.Text;
                Settings.Default.field_target = this.txtField.Text;
                Settings.Default.Save();
                clsUtils.logMSG("Properties.Settings.Default.Save 직후");
                if (!File.Exists(this.txtPointSHP.Text))
                {
                    MessageBox.Show("SHP file does not Exist");
                    return;
                }

                // ChangeExtension adds its own dot, so "pts.shp" becomes "pts.yyMMdd_HHmm.CSV"
                // beside the shapefile, with the timestamp filled in.
                string strFilenameNew = Path.ChangeExtension(this.txtPointSHP.Text, DateTime.Now.ToString("yyMMdd_HHmm") + ".CSV");
                clsUtils.logMSG("strFilenameNew:" + strFilenameNew);

                this.openFileDialog1.Multiselect = true;
                this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif|ASC Files (.asc)|*.asc";
                this.openFileDialog1.InitialDirectory = this.txtInpFolder_UTM.Text;
                clsUtils.logMSG("openFileDialog1.InitialDirectory = this.txtInpFolder_UTM.Text; 직후");
                this.openFileDialog1.FileName = "";

                DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
                clsUtils.logMSG("DialogResult oDialogResult = this.openFileDialog1.ShowDialog(); 직후");
                if (oDialogResult != DialogResult.OK)
                    return;

                string[] fileEntries = this.openFileDialog1.FileNames;
                clsUtils.logMSG("openFileDialog1.FileName.Length" + this.openFileDialog1.FileName.Length);
                Shapefile shpfilePoint = new ShapefileClass();
                clsUtils.logMSG("shpfilePoint.Open(txtPointSHP.Text); open 직전");
                shpfilePoint.Open(this.txtPointSHP.Text, null);
                clsUtils.logMSG("shpfilePoint.Open(txtPointSHP.Text); open 직후");
                string strTargetField = this.txtField.Text;
                // If the field name is not found, the index returned here is what get_CellValue
                // receives below.
                int intFieldID = shpfilePoint.get_FieldIndexByName(strTargetField);
                clsUtils.logMSG("shpfilePoint.FieldIndexByName[strTargetField] : " + intFieldID);
                string strPrint = "filename";
                clsUtils.logMSG("shpfilePoint.NumShapes : " + shpfilePoint.NumShapes);
                // For three points whose field values are A, B and C, the header is
                // "filename,A,B,C". It is written with no line ending.
                for (int j = 0; j <= shpfilePoint.NumShapes - 1; j++)
                {
                    strPrint = strPrint + "," + shpfilePoint.get_CellValue(intFieldID, j);
                }
                shpfilePoint.Close();

                // AppendAllText creates the file if needed and otherwise appends to it, so a rerun
                // in the same minute adds to the same CSV.
                File.AppendAllText(strFilenameNew, strPrint, Encoding.UTF8);

                clsUtils.logMSG("end loop");

                for (int i = 0; i < fileEntries.Length; ++i)
                {
                    GC.Collect();
                    string strFileInp = fileEntries[i];

                    cGRID.GetValuefromGRID_and_PointShp(strFileInp, this.txtPointSHP.Text, strFilenameNew);
                    this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                    int intPerc = (int)(100.0 * i / fileEntries.Length);
                    this.toolStripProgressBar1.Value = intPerc;
                    this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                    this.toolStripProgressBar1.AutoToolTip = true;
                    Application.DoEvents();
                    GC.Collect();
                }
                this.toolStripProgressBar1.Value = 0;
                MessageBox.Show(this, strFilenameNew + " 생성 완료");
            }
            catch (Exception ex)
            {
                clsUtils.logMSG(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Applies the expression in txtFunction, set to "2*X + 3" at load, to each chosen TIF
        /// through cGRID.CalcGRID. Results are written beside each input, and exceptions are logged
        /// and shown.
        /// </summary>
        private void butFunction_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtFunction.Text == "")
                    return;

                this.openFileDialog1.Multiselect = true;
                this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
                this.openFileDialog1.InitialDirectory = this.txtInpFolder_UTM.Text;
                this.openFileDialog1.FileName = "";

                DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
                if (oDialogResult != DialogResult.OK)
                    return;

                string strTimestamp = DateTime.Now.ToString("yyMMdd_HHmm");
                string[] fileEntries = this.openFileDialog1.FileNames;
                clsUtils.logMSG("fileEntries.Length : " + fileEntries.Length);

                for (int i = 0; i < fileEntries.Length; ++i)
                {
                    string strFileInp = fileEntries[i];
                    // ChangeExtension inserts a dot before the new text, so "rain.tif" becomes
                    // "rain._Function_" plus the timestamp plus ".tif".
                    string strFileOut = Path.ChangeExtension(strFileInp, "_Function_" + strTimestamp + Path.GetExtension(strFileInp));

                    cGRID.CalcGRID(strFileInp, strFileOut, this.txtFunction.Text);


                    this.statusStrip1.Items[0].Text = Path.GetFileNameWithoutExtension(strFileInp);
                    int intPerc = (int)(100.0 * i / fileEntries.Length);
                    this.toolStripProgressBar1.Value = intPerc;
                    this.toolStripProgressBar1.ToolTipText = intPerc.ToString() + "%";
                    this.toolStripProgressBar1.AutoToolTip = true;
                    GC.Collect();
                }
                this.toolStripProgressBar1.Value = 0;
                MessageBox.Show(this, "변환 완료");
            }
            catch (Exception ex)
            {
                clsUtils.logMSG(ex.ToString());
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Opens frmOld modally. Forms shown with ShowDialog are not disposed on close, so it is
        /// disposed here explicitly. The button is hidden in the designer.
        /// </summary>
        private void butOld_Click(object sender, EventArgs e)
        {
            frmOld frmOld = new frmOld();
            frmOld.ShowDialog();
            frmOld.Dispose();
        }

        /// <summary>
        /// Double-clicking the form background runs MakeSTL with fixed input and output paths,
        /// independent of every text box.
        /// </summary>
        private void frmNew_DoubleClick(object sender, EventArgs e)
        {
            cSTL oSTL = new cSTL();
            oSTL.MakeSTL(@"C:\KGIS_Sample\v20151117\DEM\kunhar\FillSink.tif", @"c:\tmp\stl\test_div40.stl");
        }

        /// <summary>
        /// Guesses the lon/lat layout from the first TIF in the clip input folder and checks the
        /// matching radio button. Only one file is examined, and Directory.GetFiles does not
        /// guarantee which file comes first.
        /// </summary>
        private void butAuto_Click(object sender, EventArgs e)
        {
            try
            {
                if(!Directory.Exists(this.txtInpFolder_Cut.Text))
                {
                    MessageBox.Show(this, this.txtInpFolder_Cut.Text + "가 미존재");
                    return;
                }
                string[] fileTIF = Directory.GetFiles(this.txtInpFolder_Cut.Text, "*.tif");
                if(fileTIF.Length == 0)
                {
                    MessageBox.Show(this, this.txtInpFolder_Cut.Text + " 에 tif이 없음");
                    return;
                }

                string strTif1 = fileTIF[0];
                string MSG = "";
                // checkOneFile fills MSG, and that text is shown for the three recognised layouts.
                // For an unknown layout it is replaced by a fixed message and no radio button
                // changes.
                cGRID.LonLatType lonLatType = cGRID.checkOneFile(strTif1, ref MSG);
                switch (lonLatType)
                {
                    case cGRID.LonLatType.normal:
                        this.radioButton1.Checked = true;
                        break;
                    case cGRID.LonLatType.type_3600_1800:
                        this.radioButton2.Checked = true;
                        break;
                    case cGRID.LonLatType.vertical:
                        this.radioButton3.Checked = true;
                        break;
                    case cGRID.LonLatType.unknown:
                    default:
                        MSG = "GPM Data의 유형을 자동 판단할 수 없습니다.";
                        break;
                }
                MessageBox.Show(this, MSG);
            }
            catch(Exception)
            {
                MessageBox.Show(this, "GPM Data의 유형을 자동 판단할 수 없습니다.");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It builds every control, positions it, and wires the
        /// handlers: each button's Click, the clip output box's TextChanged, and the form's Load
        /// and DoubleClick. Several controls start hidden, including the reference SHP box and its
        /// label, both checkboxes, both legends, both maps and the Old App button. The hidden maps
        /// and checkboxes still work in code. The status strip's item order fixes which item
        /// Items[0] refers to, and the radio buttons are placed in groupBox6 so that they exclude
        /// each other.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNew));
            this.txtRefSHP = new TextBox();
            this.label6 = new Label();
            this.lblRainAccum = new Label();
            this.lblRain = new Label();
            this.legend2 = new MWLite.Symbology.LegendControl.Legend();
            this.chkCalcSUMAVG = new CheckBox();
            this.legend1 = new MWLite.Symbology.LegendControl.Legend();
            this.chkMapDisplay = new CheckBox();
            this.cmbResamplingMethod = new ComboBox();
            this.label5 = new Label();
            this.cmbUTM = new ComboBox();
            this.label4 = new Label();
            this.cmbZone = new ComboBox();
            this.label3 = new Label();
            this.toolStripProgressBar2 = new ToolStripProgressBar();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.label2 = new Label();
            this.label1 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.txtInpFolder_Cut = new TextBox();
            this.butCLIP = new Button();
            this.label8 = new Label();
            this.txtOutFolder_Clip = new TextBox();
            this.openFileDialog1 = new OpenFileDialog();
            this.butUTM = new Button();
            this.groupBox1 = new GroupBox();
            this.label9 = new Label();
            this.txtOutFolder_UTM = new TextBox();
            this.label10 = new Label();
            this.txtInpFolder_UTM = new TextBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.label11 = new Label();
            this.txtOutFolder_Resam = new TextBox();
            this.label12 = new Label();
            this.txtInpFolder_Resam = new TextBox();
            this.butResam = new Button();
            this.groupBox4 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.label7 = new Label();
            this.txtOutFolder_Accum = new TextBox();
            this.label13 = new Label();
            this.txtInpFolder_Accum = new TextBox();
            this.butAccum = new Button();
            this.butASC = new Button();
            this.axMap2 = new AxMapWinGIS.AxMap();
            this.axMap1 = new AxMapWinGIS.AxMap();
            this.butCSV = new Button();
            this.txtPointSHP = new TextBox();
            this.label14 = new Label();
            this.txtFunction = new TextBox();
            this.label15 = new Label();
            this.butFunction = new Button();
            this.txtField = new TextBox();
            this.butOld = new Button();
            this.groupBox6 = new GroupBox();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.butAuto = new Button();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)this.numericUpDown1).BeginInit();
            ((ISupportInitialize)this.axMap2).BeginInit();
            ((ISupportInitialize)this.axMap1).BeginInit();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRefSHP
            // 
            this.txtRefSHP.Location = new Point(147, 317);
            this.txtRefSHP.Name = "txtRefSHP";
            this.txtRefSHP.Size = new Size(177, 21);
            this.txtRefSHP.TabIndex = 52;
            this.txtRefSHP.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(36, 317);
            this.label6.Name = "label6";
            this.label6.Size = new Size(98, 12);
            this.label6.TabIndex = 51;
            this.label6.Text = "reference SHP:  ";
            this.label6.TextAlign = ContentAlignment.MiddleRight;
            this.label6.Visible = false;
            // 
            // lblRainAccum
            // 
            this.lblRainAccum.AutoSize = true;
            this.lblRainAccum.Location = new Point(239, 501);
            this.lblRainAccum.Name = "lblRainAccum";
            this.lblRainAccum.Size = new Size(29, 12);
            this.lblRainAccum.TabIndex = 50;
            this.lblRainAccum.Text = "......";
            // 
            // lblRain
            // 
            this.lblRain.AutoSize = true;
            this.lblRain.Location = new Point(9, 501);
            this.lblRain.Name = "lblRain";
            this.lblRain.Size = new Size(29, 12);
            this.lblRain.TabIndex = 49;
            this.lblRain.Text = "......";
            // 
            // legend2
            // 
            this.legend2.BackColor = Color.White;
            this.legend2.Location = new Point(929, 50);
            this.legend2.Map = null;
            this.legend2.Name = "legend2";
            this.legend2.SelectedColor = Color.FromArgb(240, 240, 240);
            this.legend2.SelectedLayer = -1;
            this.legend2.ShowGroupFolders = true;
            this.legend2.ShowLabels = false;
            this.legend2.Size = new Size(40, 204);
            this.legend2.TabIndex = 48;
            this.legend2.Visible = false;
            // 
            // chkCalcSUMAVG
            // 
            this.chkCalcSUMAVG.AutoSize = true;
            this.chkCalcSUMAVG.Checked = true;
            this.chkCalcSUMAVG.CheckState = CheckState.Checked;
            this.chkCalcSUMAVG.Location = new Point(346, 321);
            this.chkCalcSUMAVG.Name = "chkCalcSUMAVG";
            this.chkCalcSUMAVG.Size = new Size(110, 16);
            this.chkCalcSUMAVG.TabIndex = 45;
            this.chkCalcSUMAVG.Text = "Calc SUM,AVG";
            this.chkCalcSUMAVG.UseVisualStyleBackColor = true;
            this.chkCalcSUMAVG.Visible = false;
            // 
            // legend1
            // 
            this.legend1.BackColor = Color.White;
            this.legend1.Location = new Point(872, 50);
            this.legend1.Map = null;
            this.legend1.Name = "legend1";
            this.legend1.SelectedColor = Color.FromArgb(240, 240, 240);
            this.legend1.SelectedLayer = -1;
            this.legend1.ShowGroupFolders = true;
            this.legend1.ShowLabels = false;
            this.legend1.Size = new Size(40, 208);
            this.legend1.TabIndex = 43;
            this.legend1.Visible = false;
            // 
            // chkMapDisplay
            // 
            this.chkMapDisplay.AutoSize = true;
            this.chkMapDisplay.Checked = true;
            this.chkMapDisplay.CheckState = CheckState.Checked;
            this.chkMapDisplay.Location = new Point(480, 321);
            this.chkMapDisplay.Name = "chkMapDisplay";
            this.chkMapDisplay.Size = new Size(95, 16);
            this.chkMapDisplay.TabIndex = 42;
            this.chkMapDisplay.Text = "Map Display";
            this.chkMapDisplay.UseVisualStyleBackColor = true;
            this.chkMapDisplay.Visible = false;
            // 
            // cmbResamplingMethod
            // 
            this.cmbResamplingMethod.FormattingEnabled = true;
            this.cmbResamplingMethod.Location = new Point(490, 224);
            this.cmbResamplingMethod.Name = "cmbResamplingMethod";
            this.cmbResamplingMethod.Size = new Size(177, 20);
            this.cmbResamplingMethod.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(345, 227);
            this.label5.Name = "label5";
            this.label5.Size = new Size(130, 12);
            this.label5.TabIndex = 40;
            this.label5.Text = "Resampling Method : ";
            this.label5.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbUTM
            // 
            this.cmbUTM.FormattingEnabled = true;
            this.cmbUTM.Location = new Point(147, 127);
            this.cmbUTM.Name = "cmbUTM";
            this.cmbUTM.Size = new Size(177, 20);
            this.cmbUTM.TabIndex = 38;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(88, 130);
            this.label4.Name = "label4";
            this.label4.Size = new Size(44, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "UTM : ";
            this.label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cmbZone
            // 
            this.cmbZone.FormattingEnabled = true;
            this.cmbZone.Location = new Point(147, 34);
            this.cmbZone.Name = "cmbZone";
            this.cmbZone.Size = new Size(177, 20);
            this.cmbZone.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(60, 34);
            this.label3.Name = "label3";
            this.label3.Size = new Size(72, 12);
            this.label3.TabIndex = 35;
            this.label3.Text = "Clip Zone : ";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // toolStripProgressBar2
            // 
            this.toolStripProgressBar2.Name = "toolStripProgressBar2";
            this.toolStripProgressBar2.Size = new Size(100, 16);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(11, 17);
            this.toolStripStatusLabel2.Text = " ";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripStatusLabel1,
                this.toolStripProgressBar1,
                this.toolStripStatusLabel2,
                this.toolStripProgressBar2});
            this.statusStrip1.Location = new Point(0, 520);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1027, 22);
            this.statusStrip1.TabIndex = 34;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(71, 224);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 12);
            this.label2.TabIndex = 33;
            this.label2.Text = "Cellsize : ";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "Input Data Folder : ";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(147, 222);
            this.numericUpDown1.Maximum = new decimal(new int[] { 50000, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(177, 21);
            this.numericUpDown1.TabIndex = 31;
            this.numericUpDown1.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // txtInpFolder_Cut
            // 
            this.txtInpFolder_Cut.Location = new Point(147, 7);
            this.txtInpFolder_Cut.Name = "txtInpFolder_Cut";
            this.txtInpFolder_Cut.Size = new Size(591, 21);
            this.txtInpFolder_Cut.TabIndex = 30;
            // 
            // butCLIP
            // 
            this.butCLIP.Location = new Point(770, 7);
            this.butCLIP.Name = "butCLIP";
            this.butCLIP.Size = new Size(75, 76);
            this.butCLIP.TabIndex = 55;
            this.butCLIP.Text = "1. CLIP";
            this.butCLIP.UseVisualStyleBackColor = true;
            this.butCLIP.Click += new EventHandler(this.butCLIP_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(11, 63);
            this.label8.Name = "label8";
            this.label8.Size = new Size(121, 12);
            this.label8.TabIndex = 57;
            this.label8.Text = "Output Data Folder : ";
            this.label8.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtOutFolder_Clip
            // 
            this.txtOutFolder_Clip.Location = new Point(147, 60);
            this.txtOutFolder_Clip.Name = "txtOutFolder_Clip";
            this.txtOutFolder_Clip.Size = new Size(591, 21);
            this.txtOutFolder_Clip.TabIndex = 56;
            this.txtOutFolder_Clip.TextChanged += new EventHandler(this.txtOutFolder_Clip_TextChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // butUTM
            // 
            this.butUTM.Location = new Point(770, 98);
            this.butUTM.Name = "butUTM";
            this.butUTM.Size = new Size(75, 76);
            this.butUTM.TabIndex = 58;
            this.butUTM.Text = "2. UTM";
            this.butUTM.UseVisualStyleBackColor = true;
            this.butUTM.Click += new EventHandler(this.butUTM_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(13, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(844, 10);
            this.groupBox1.TabIndex = 59;
            this.groupBox1.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(11, 156);
            this.label9.Name = "label9";
            this.label9.Size = new Size(121, 12);
            this.label9.TabIndex = 63;
            this.label9.Text = "Output Data Folder : ";
            this.label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtOutFolder_UTM
            // 
            this.txtOutFolder_UTM.Location = new Point(147, 153);
            this.txtOutFolder_UTM.Name = "txtOutFolder_UTM";
            this.txtOutFolder_UTM.Size = new Size(591, 21);
            this.txtOutFolder_UTM.TabIndex = 62;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(20, 103);
            this.label10.Name = "label10";
            this.label10.Size = new Size(112, 12);
            this.label10.TabIndex = 61;
            this.label10.Text = "Input Data Folder : ";
            this.label10.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtInpFolder_UTM
            // 
            this.txtInpFolder_UTM.Location = new Point(147, 100);
            this.txtInpFolder_UTM.Name = "txtInpFolder_UTM";
            this.txtInpFolder_UTM.Size = new Size(591, 21);
            this.txtInpFolder_UTM.TabIndex = 60;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new Point(13, 180);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(844, 10);
            this.groupBox2.TabIndex = 60;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new Point(13, 485);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(844, 10);
            this.groupBox3.TabIndex = 61;
            this.groupBox3.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(11, 252);
            this.label11.Name = "label11";
            this.label11.Size = new Size(121, 12);
            this.label11.TabIndex = 67;
            this.label11.Text = "Output Data Folder : ";
            this.label11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtOutFolder_Resam
            // 
            this.txtOutFolder_Resam.Location = new Point(147, 249);
            this.txtOutFolder_Resam.Name = "txtOutFolder_Resam";
            this.txtOutFolder_Resam.Size = new Size(591, 21);
            this.txtOutFolder_Resam.TabIndex = 66;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(20, 199);
            this.label12.Name = "label12";
            this.label12.Size = new Size(112, 12);
            this.label12.TabIndex = 65;
            this.label12.Text = "Input Data Folder : ";
            this.label12.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtInpFolder_Resam
            // 
            this.txtInpFolder_Resam.Location = new Point(147, 196);
            this.txtInpFolder_Resam.Name = "txtInpFolder_Resam";
            this.txtInpFolder_Resam.Size = new Size(591, 21);
            this.txtInpFolder_Resam.TabIndex = 64;
            // 
            // butResam
            // 
            this.butResam.Location = new Point(770, 196);
            this.butResam.Name = "butResam";
            this.butResam.Size = new Size(75, 76);
            this.butResam.TabIndex = 68;
            this.butResam.Text = "3. Resample";
            this.butResam.UseVisualStyleBackColor = true;
            this.butResam.Click += new EventHandler(this.butResam_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new Point(14, 276);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(844, 10);
            this.groupBox4.TabIndex = 61;
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new Point(14, 370);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(844, 10);
            this.groupBox5.TabIndex = 69;
            this.groupBox5.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(11, 346);
            this.label7.Name = "label7";
            this.label7.Size = new Size(121, 12);
            this.label7.TabIndex = 73;
            this.label7.Text = "Output Data Folder : ";
            this.label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtOutFolder_Accum
            // 
            this.txtOutFolder_Accum.Location = new Point(147, 343);
            this.txtOutFolder_Accum.Name = "txtOutFolder_Accum";
            this.txtOutFolder_Accum.Size = new Size(591, 21);
            this.txtOutFolder_Accum.TabIndex = 72;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(20, 293);
            this.label13.Name = "label13";
            this.label13.Size = new Size(112, 12);
            this.label13.TabIndex = 71;
            this.label13.Text = "Input Data Folder : ";
            this.label13.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtInpFolder_Accum
            // 
            this.txtInpFolder_Accum.Location = new Point(147, 290);
            this.txtInpFolder_Accum.Name = "txtInpFolder_Accum";
            this.txtInpFolder_Accum.Size = new Size(591, 21);
            this.txtInpFolder_Accum.TabIndex = 70;
            // 
            // butAccum
            // 
            this.butAccum.Location = new Point(770, 292);
            this.butAccum.Name = "butAccum";
            this.butAccum.Size = new Size(75, 76);
            this.butAccum.TabIndex = 74;
            this.butAccum.Text = "4. Accum";
            this.butAccum.UseVisualStyleBackColor = true;
            this.butAccum.Click += new EventHandler(this.butAccum_Click);
            // 
            // butASC
            // 
            this.butASC.Location = new Point(770, 454);
            this.butASC.Name = "butASC";
            this.butASC.Size = new Size(88, 26);
            this.butASC.TabIndex = 75;
            this.butASC.Text = "Make ASC";
            this.butASC.UseVisualStyleBackColor = true;
            this.butASC.Click += new EventHandler(this.butASC_Click);
            // 
            // axMap2
            // 
            this.axMap2.Enabled = true;
            this.axMap2.Location = new Point(241, 501);
            this.axMap2.Name = "axMap2";
            this.axMap2.OcxState = ((AxHost.State)(resources.GetObject("axMap2.OcxState")));
            this.axMap2.Size = new Size(215, 176);
            this.axMap2.TabIndex = 47;
            this.axMap2.Visible = false;
            // 
            // axMap1
            // 
            this.axMap1.Enabled = true;
            this.axMap1.Location = new Point(10, 501);
            this.axMap1.Name = "axMap1";
            this.axMap1.OcxState = ((AxHost.State)(resources.GetObject("axMap1.OcxState")));
            this.axMap1.Size = new Size(215, 176);
            this.axMap1.TabIndex = 28;
            this.axMap1.Visible = false;
            // 
            // butCSV
            // 
            this.butCSV.Location = new Point(770, 390);
            this.butCSV.Name = "butCSV";
            this.butCSV.Size = new Size(88, 26);
            this.butCSV.TabIndex = 76;
            this.butCSV.Text = "Make CSV";
            this.butCSV.UseVisualStyleBackColor = true;
            this.butCSV.Click += new EventHandler(this.butCSV_Click);
            // 
            // txtPointSHP
            // 
            this.txtPointSHP.Location = new Point(147, 394);
            this.txtPointSHP.Name = "txtPointSHP";
            this.txtPointSHP.Size = new Size(408, 21);
            this.txtPointSHP.TabIndex = 78;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(61, 397);
            this.label14.Name = "label14";
            this.label14.Size = new Size(73, 12);
            this.label14.TabIndex = 77;
            this.label14.Text = "Point SHP:  ";
            this.label14.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtFunction
            // 
            this.txtFunction.Location = new Point(147, 427);
            this.txtFunction.Name = "txtFunction";
            this.txtFunction.Size = new Size(591, 21);
            this.txtFunction.TabIndex = 80;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(65, 429);
            this.label15.Name = "label15";
            this.label15.Size = new Size(69, 12);
            this.label15.TabIndex = 79;
            this.label15.Text = "Function :  ";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // butFunction
            // 
            this.butFunction.Location = new Point(770, 422);
            this.butFunction.Name = "butFunction";
            this.butFunction.Size = new Size(75, 26);
            this.butFunction.TabIndex = 81;
            this.butFunction.Text = "Function";
            this.butFunction.UseVisualStyleBackColor = true;
            this.butFunction.Click += new EventHandler(this.butFunction_Click);
            // 
            // txtField
            // 
            this.txtField.Location = new Point(561, 394);
            this.txtField.Name = "txtField";
            this.txtField.Size = new Size(177, 21);
            this.txtField.TabIndex = 82;
            // 
            // butOld
            // 
            this.butOld.Location = new Point(770, 505);
            this.butOld.Name = "butOld";
            this.butOld.Size = new Size(75, 23);
            this.butOld.TabIndex = 83;
            this.butOld.Text = "Old App.";
            this.butOld.UseVisualStyleBackColor = true;
            this.butOld.Visible = false;
            this.butOld.Click += new EventHandler(this.butOld_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.butAuto);
            this.groupBox6.Controls.Add(this.radioButton3);
            this.groupBox6.Controls.Add(this.radioButton2);
            this.groupBox6.Controls.Add(this.radioButton1);
            this.groupBox6.Location = new Point(863, 1);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(116, 131);
            this.groupBox6.TabIndex = 84;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Lon/Lat Type";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(6, 63);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new Size(105, 16);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "0~1800,0~3600";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(6, 40);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(105, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "0~3600,0~1800";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new Point(6, 18);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(68, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Normal ";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // butAuto
            // 
            this.butAuto.Location = new Point(20, 91);
            this.butAuto.Name = "butAuto";
            this.butAuto.Size = new Size(75, 23);
            this.butAuto.TabIndex = 86;
            this.butAuto.Text = "Auto";
            this.butAuto.UseVisualStyleBackColor = true;
            this.butAuto.Click += new EventHandler(this.butAuto_Click);
            // 
            // frmNew
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1027, 542);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.butOld);
            this.Controls.Add(this.txtField);
            this.Controls.Add(this.butFunction);
            this.Controls.Add(this.txtFunction);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtPointSHP);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.butCSV);
            this.Controls.Add(this.butASC);
            this.Controls.Add(this.butAccum);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtOutFolder_Accum);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtInpFolder_Accum);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.butResam);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtOutFolder_Resam);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtInpFolder_Resam);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtOutFolder_UTM);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtInpFolder_UTM);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.butUTM);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtOutFolder_Clip);
            this.Controls.Add(this.butCLIP);
            this.Controls.Add(this.txtRefSHP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblRainAccum);
            this.Controls.Add(this.lblRain);
            this.Controls.Add(this.legend2);
            this.Controls.Add(this.axMap2);
            this.Controls.Add(this.chkCalcSUMAVG);
            this.Controls.Add(this.legend1);
            this.Controls.Add(this.chkMapDisplay);
            this.Controls.Add(this.cmbResamplingMethod);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbUTM);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbZone);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.txtInpFolder_Cut);
            this.Controls.Add(this.axMap1);
            this.Name = "frmNew";
            this.Text = "ALTATIA GPM Converter 2018";
            this.Load += new EventHandler(this.frmNew_Load);
            this.DoubleClick += new EventHandler(this.frmNew_DoubleClick);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize)this.numericUpDown1).EndInit();
            ((ISupportInitialize)this.axMap2).EndInit();
            ((ISupportInitialize)this.axMap1).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
