namespace VelveVio
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butOld = new System.Windows.Forms.Button();
            this.butNew = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // butOld
            // 
            this.butOld.Location = new System.Drawing.Point(21, 35);
            this.butOld.Name = "butOld";
            this.butOld.Size = new System.Drawing.Size(161, 23);
            this.butOld.TabIndex = 0;
            this.butOld.Text = "2016.1.31 이전 방식";
            this.butOld.UseVisualStyleBackColor = true;
            this.butOld.Click += new System.EventHandler(this.butOld_Click);
            // 
            // butNew
            // 
            this.butNew.Location = new System.Drawing.Point(21, 64);
            this.butNew.Name = "butNew";
            this.butNew.Size = new System.Drawing.Size(161, 23);
            this.butNew.TabIndex = 1;
            this.butNew.Text = "2016.1.31 이후 방식";
            this.butNew.UseVisualStyleBackColor = true;
            this.butNew.Click += new System.EventHandler(this.butNew_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(216, 126);
            this.Controls.Add(this.butNew);
            this.Controls.Add(this.butOld);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button butOld;
        private System.Windows.Forms.Button butNew;
    }
}
