/*
 * A form that gathers conversion options, lets the user pick GeoTIFF files, and feeds them one by
 * one to a single cGPMBatch built from those options. Because one batch serves every file, any
 * state it keeps, such as the running total, carries from one file to the next. After each file,
 * the rain and running-total statistics the batch exposes are shown in two labels and the file
 * name is logged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HMS.MW4.COMMON;
using HMS_SRA;
using VelveVio;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// The method used before 2016.1.31: one cGPMBatch takes each chosen file through clip, UTM, resampling,
    /// statistics, running total and ASC in a single pass.
    /// </summary>
    public class frmOld : Form
    {
        private Label label1;
        private TextBox txtFolder;
        private Label label2;
        private ComboBox cmbZone;
        private Label label3;
        private NumericUpDown numEPSG;
        private Label label4;
        private ComboBox cmbResamplingMethod;
        private Label label5;
        private NumericUpDown numCellsize;
        private CheckBox chkASC;
        private CheckBox chkCalcSUMAVG;
        private CheckBox chkAccum;
        private Button butRun;
        private Label lblRain;
        private Label lblRainAccum;
        private OpenFileDialog openFileDialog1;

        public frmOld()
        {
            this.InitializeComponent();
            // The combo boxes hold the exact enum names, which butRun_Click parses back with
            // Enum.Parse; the DropDownList style keeps the user from typing any other text.
            this.cmbZone.Items.AddRange(Enum.GetNames(typeof(cGRID.ClipZoneWellKnown)));
            this.cmbZone.SelectedIndex = 0;
            this.cmbResamplingMethod.Items.AddRange(Enum.GetNames(typeof(cGRID.ResamplingMethod)));
            // Index 1 preselects the second name of ResamplingMethod in declared order.
            this.cmbResamplingMethod.SelectedIndex = 1;
        }

        /// <summary>
        /// Files are taken in name order, which is time order, because each running total builds on the last.
        /// An empty work folder becomes the folder of the first file.
        /// </summary>
        private void butRun_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Filter = "TIF Files (.tif)|*.tif";
            this.openFileDialog1.InitialDirectory = this.txtFolder.Text;
            this.openFileDialog1.FileName = "";

            DialogResult oDialogResult = this.openFileDialog1.ShowDialog();
            if (oDialogResult != DialogResult.OK)
                return;

            string[] fileEntries = this.openFileDialog1.FileNames;
            Array.Sort(fileEntries);
            if (this.txtFolder.Text == "")
                this.txtFolder.Text = Path.GetDirectoryName(fileEntries[0]);

            cGRID.ClipZoneWellKnown myZone = (cGRID.ClipZoneWellKnown)Enum.Parse(typeof(cGRID.ClipZoneWellKnown), this.cmbZone.Text);
            cGRID.ResamplingMethod rm = (cGRID.ResamplingMethod)Enum.Parse(typeof(cGRID.ResamplingMethod), this.cmbResamplingMethod.Text);
            // The decimal values of the numeric boxes are cast to int; their ranges (1 to 99999
            // and 1 to 50000) are set in InitializeComponent. chkAccum is passed both to the
            // constructor and to every ConvertFile_Batch call.
            cGPMBatch oBatch = new cGPMBatch(this.txtFolder.Text, (int)this.numEPSG.Value, rm, (int)this.numCellsize.Value, myZone,
                this.chkASC.Checked, this.chkCalcSUMAVG.Checked, this.chkAccum.Checked);

            for (int i = 0; i < fileEntries.Length; ++i)
            {
                oBatch.ConvertFile_Batch(fileEntries[i], this.chkAccum.Checked);
                // AVG is shown with one decimal, so 12.345 gives "AVG:12.3", and MAX is shown in
                // its default format.
                this.lblRain.Text = string.Format("AVG:{0:F1}   MAX:{1}", oBatch.RainGRID_AVG, oBatch.RainGRID_MAX);
                this.lblRainAccum.Text = string.Format("AVG:{0:F1}   MAX:{1}", oBatch.AccumGRID_AVG, oBatch.AccumGRID_MAX);
                // The loop runs on the UI thread, so DoEvents is what lets the labels repaint
                // between files.
                Application.DoEvents();
                clsUtils.logMSG("old " + fileEntries[i]);
            }
            MessageBox.Show(this, "변환 완료");
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtFolder = new TextBox();
            this.label2 = new Label();
            this.cmbZone = new ComboBox();
            this.label3 = new Label();
            this.numEPSG = new NumericUpDown();
            this.label4 = new Label();
            this.cmbResamplingMethod = new ComboBox();
            this.label5 = new Label();
            this.numCellsize = new NumericUpDown();
            this.chkASC = new CheckBox();
            this.chkCalcSUMAVG = new CheckBox();
            this.chkAccum = new CheckBox();
            this.butRun = new Button();
            this.lblRain = new Label();
            this.lblRainAccum = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)this.numEPSG).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numCellsize).BeginInit();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.Text = "Work Folder";
            this.txtFolder.Location = new System.Drawing.Point(118, 12);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(300, 21);
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.Text = "Zone";
            this.cmbZone.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbZone.Location = new System.Drawing.Point(118, 39);
            this.cmbZone.Name = "cmbZone";
            this.cmbZone.Size = new System.Drawing.Size(150, 20);
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.Text = "Target EPSG";
            this.numEPSG.Location = new System.Drawing.Point(118, 66);
            this.numEPSG.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numEPSG.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEPSG.Name = "numEPSG";
            this.numEPSG.Size = new System.Drawing.Size(150, 21);
            this.numEPSG.Value = new decimal(new int[] { 32652, 0, 0, 0 });
            this.label4.Location = new System.Drawing.Point(12, 96);
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.Text = "Resampling";
            this.cmbResamplingMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbResamplingMethod.Location = new System.Drawing.Point(118, 93);
            this.cmbResamplingMethod.Name = "cmbResamplingMethod";
            this.cmbResamplingMethod.Size = new System.Drawing.Size(150, 20);
            this.label5.Location = new System.Drawing.Point(12, 123);
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.Text = "Cell Size (m)";
            this.numCellsize.Location = new System.Drawing.Point(118, 120);
            this.numCellsize.Maximum = new decimal(new int[] { 50000, 0, 0, 0 });
            this.numCellsize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCellsize.Name = "numCellsize";
            this.numCellsize.Size = new System.Drawing.Size(150, 21);
            this.numCellsize.Value = new decimal(new int[] { 50000, 0, 0, 0 });
            this.chkASC.AutoSize = true;
            this.chkASC.Checked = true;
            this.chkASC.Location = new System.Drawing.Point(12, 150);
            this.chkASC.Name = "chkASC";
            this.chkASC.Text = "ASC";
            this.chkCalcSUMAVG.AutoSize = true;
            this.chkCalcSUMAVG.Checked = true;
            this.chkCalcSUMAVG.Location = new System.Drawing.Point(118, 150);
            this.chkCalcSUMAVG.Name = "chkCalcSUMAVG";
            this.chkCalcSUMAVG.Text = "SUM/AVG";
            this.chkAccum.AutoSize = true;
            this.chkAccum.Checked = true;
            this.chkAccum.Location = new System.Drawing.Point(224, 150);
            this.chkAccum.Name = "chkAccum";
            this.chkAccum.Text = "Accum";
            this.butRun.Location = new System.Drawing.Point(12, 178);
            this.butRun.Name = "butRun";
            this.butRun.Size = new System.Drawing.Size(100, 23);
            this.butRun.Text = "Run";
            this.butRun.UseVisualStyleBackColor = true;
            this.butRun.Click += new EventHandler(this.butRun_Click);
            this.lblRain.Location = new System.Drawing.Point(118, 183);
            this.lblRain.Name = "lblRain";
            this.lblRain.Size = new System.Drawing.Size(150, 16);
            this.lblRainAccum.Location = new System.Drawing.Point(274, 183);
            this.lblRainAccum.Name = "lblRainAccum";
            this.lblRainAccum.Size = new System.Drawing.Size(150, 16);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 214);
            this.Controls.AddRange(new Control[] { this.label1, this.txtFolder, this.label2, this.cmbZone, this.label3, this.numEPSG,
                this.label4, this.cmbResamplingMethod, this.label5, this.numCellsize, this.chkASC, this.chkCalcSUMAVG, this.chkAccum,
                this.butRun, this.lblRain, this.lblRainAccum });
            this.Name = "frmOld";
            this.Text = "GPM Converter (2016.1.31 이전 방식)";
            ((System.ComponentModel.ISupportInitialize)this.numEPSG).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numCellsize).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
