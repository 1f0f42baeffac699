namespace MidaNor
{
    partial class frmScanner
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
            this.lblScanName = new System.Windows.Forms.Label();
            this.cmbSource = new System.Windows.Forms.ComboBox();
            this.lblRes = new System.Windows.Forms.Label();
            this.txtRes = new System.Windows.Forms.TextBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.chkDuplex = new System.Windows.Forms.CheckBox();
            this.chkSmartTH = new System.Windows.Forms.CheckBox();
            this.chkBlank = new System.Windows.Forms.CheckBox();
            this.lblBlank = new System.Windows.Forms.Label();
            this.txtBlank = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblScanName
            // 
            this.lblScanName.Location = new System.Drawing.Point(12, 15);
            this.lblScanName.Name = "lblScanName";
            this.lblScanName.Size = new System.Drawing.Size(90, 13);
            this.lblScanName.TabIndex = 0;
            this.lblScanName.Text = "שם סורק:";
            // 
            // cmbSource
            // 
            this.cmbSource.FormattingEnabled = true;
            this.cmbSource.Location = new System.Drawing.Point(108, 12);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(300, 21);
            this.cmbSource.TabIndex = 1;
            // 
            // lblRes
            // 
            this.lblRes.Location = new System.Drawing.Point(12, 42);
            this.lblRes.Name = "lblRes";
            this.lblRes.Size = new System.Drawing.Size(90, 13);
            this.lblRes.TabIndex = 2;
            this.lblRes.Text = "רזולוציה:";
            // 
            // txtRes
            // 
            this.txtRes.Location = new System.Drawing.Point(108, 39);
            this.txtRes.Name = "txtRes";
            this.txtRes.Size = new System.Drawing.Size(71, 20);
            this.txtRes.TabIndex = 3;
            // 
            // lblColor
            // 
            this.lblColor.Location = new System.Drawing.Point(12, 68);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(90, 13);
            this.lblColor.TabIndex = 4;
            this.lblColor.Text = "צבע:";
            // 
            // cmbColor
            // 
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.Items.AddRange(new object[] {
            "שחור לבן",
            "אפור",
            "צבע"});
            this.cmbColor.Location = new System.Drawing.Point(108, 65);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(150, 21);
            this.cmbColor.TabIndex = 5;
            // 
            // chkDuplex
            // 
            this.chkDuplex.Location = new System.Drawing.Point(12, 96);
            this.chkDuplex.Name = "chkDuplex";
            this.chkDuplex.Size = new System.Drawing.Size(120, 17);
            this.chkDuplex.TabIndex = 6;
            this.chkDuplex.Text = "סריקה דו צדדית";
            // 
            // chkSmartTH
            // 
            this.chkSmartTH.Location = new System.Drawing.Point(138, 96);
            this.chkSmartTH.Name = "chkSmartTH";
            this.chkSmartTH.Size = new System.Drawing.Size(120, 17);
            this.chkSmartTH.TabIndex = 7;
            this.chkSmartTH.Text = "סף חכם";
            // 
            // chkBlank
            // 
            this.chkBlank.Location = new System.Drawing.Point(12, 122);
            this.chkBlank.Name = "chkBlank";
            this.chkBlank.Size = new System.Drawing.Size(120, 17);
            this.chkBlank.TabIndex = 8;
            this.chkBlank.Text = "זיהוי דף ריק";
            this.chkBlank.CheckedChanged += new System.EventHandler(this.chkBlank_CheckedChanged);
            // 
            // lblBlank
            // 
            this.lblBlank.Location = new System.Drawing.Point(138, 123);
            this.lblBlank.Name = "lblBlank";
            this.lblBlank.Size = new System.Drawing.Size(90, 13);
            this.lblBlank.TabIndex = 9;
            this.lblBlank.Text = "סף דף ריק:";
            // 
            // txtBlank
            // 
            this.txtBlank.Location = new System.Drawing.Point(234, 120);
            this.txtBlank.Name = "txtBlank";
            this.txtBlank.Size = new System.Drawing.Size(71, 20);
            this.txtBlank.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(252, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "אישור";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(333, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "בטל";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmScanner
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 187);
            this.Controls.Add(this.lblScanName);
            this.Controls.Add(this.cmbSource);
            this.Controls.Add(this.lblRes);
            this.Controls.Add(this.txtRes);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.cmbColor);
            this.Controls.Add(this.chkDuplex);
            this.Controls.Add(this.chkSmartTH);
            this.Controls.Add(this.chkBlank);
            this.Controls.Add(this.lblBlank);
            this.Controls.Add(this.txtBlank);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScanner";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "הגדרות סורק";
            this.Load += new System.EventHandler(this.frmScanner_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblScanName;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.Label lblRes;
        private System.Windows.Forms.TextBox txtRes;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.CheckBox chkDuplex;
        private System.Windows.Forms.CheckBox chkSmartTH;
        private System.Windows.Forms.CheckBox chkBlank;
        private System.Windows.Forms.Label lblBlank;
        private System.Windows.Forms.TextBox txtBlank;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
