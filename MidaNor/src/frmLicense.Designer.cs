namespace MidaNor
{
    partial class frmLicense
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblOrigCode = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtOrigCode = new System.Windows.Forms.TextBox();
            this.btnLicense = new System.Windows.Forms.Button();
            this.lblNewCode = new System.Windows.Forms.Label();
            this.txtNewCode = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lstUsers = new System.Windows.Forms.ListBox();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblUsersCnt = new System.Windows.Forms.Label();
            this.txtUsersCnt = new System.Windows.Forms.TextBox();
            this.txtCurUser = new System.Windows.Forms.TextBox();
            this.lblCurUser = new System.Windows.Forms.Label();
            this.chkWriteToLog = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(12, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(334, 81);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "label1";
            // 
            // lblOrigCode
            // 
            this.lblOrigCode.AutoSize = true;
            this.lblOrigCode.Location = new System.Drawing.Point(7, 104);
            this.lblOrigCode.Name = "lblOrigCode";
            this.lblOrigCode.Size = new System.Drawing.Size(73, 13);
            this.lblOrigCode.TabIndex = 8;
            this.lblOrigCode.Text = "Original Code:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(10, 510);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtOrigCode
            // 
            this.txtOrigCode.Location = new System.Drawing.Point(106, 101);
            this.txtOrigCode.Name = "txtOrigCode";
            this.txtOrigCode.Size = new System.Drawing.Size(241, 20);
            this.txtOrigCode.TabIndex = 9;
            // 
            // btnLicense
            // 
            this.btnLicense.Location = new System.Drawing.Point(257, 163);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(90, 23);
            this.btnLicense.TabIndex = 12;
            this.btnLicense.Text = "License New";
            this.btnLicense.UseVisualStyleBackColor = true;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click_1);
            // 
            // lblNewCode
            // 
            this.lblNewCode.AutoSize = true;
            this.lblNewCode.Location = new System.Drawing.Point(7, 130);
            this.lblNewCode.Name = "lblNewCode";
            this.lblNewCode.Size = new System.Drawing.Size(60, 13);
            this.lblNewCode.TabIndex = 10;
            this.lblNewCode.Text = "New Code:";
            // 
            // txtNewCode
            // 
            this.txtNewCode.Location = new System.Drawing.Point(106, 127);
            this.txtNewCode.Name = "txtNewCode";
            this.txtNewCode.Size = new System.Drawing.Size(241, 20);
            this.txtNewCode.TabIndex = 11;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(10, 163);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(129, 23);
            this.btnSend.TabIndex = 15;
            this.btnSend.Text = "Send license by EMail";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // lstUsers
            // 
            this.lstUsers.FormattingEnabled = true;
            this.lstUsers.Location = new System.Drawing.Point(10, 258);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(241, 212);
            this.lstUsers.TabIndex = 16;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Location = new System.Drawing.Point(258, 258);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(89, 23);
            this.btnAddUser.TabIndex = 17;
            this.btnAddUser.Text = "Add User";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.Location = new System.Drawing.Point(258, 287);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Size = new System.Drawing.Size(89, 23);
            this.btnDeleteUser.TabIndex = 18;
            this.btnDeleteUser.Text = "Delete User";
            this.btnDeleteUser.UseVisualStyleBackColor = true;
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(91, 510);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblUsersCnt
            // 
            this.lblUsersCnt.Location = new System.Drawing.Point(7, 222);
            this.lblUsersCnt.Name = "lblUsersCnt";
            this.lblUsersCnt.Size = new System.Drawing.Size(138, 23);
            this.lblUsersCnt.TabIndex = 21;
            this.lblUsersCnt.Text = "Count of users:";
            // 
            // txtUsersCnt
            // 
            this.txtUsersCnt.Enabled = false;
            this.txtUsersCnt.Location = new System.Drawing.Point(257, 219);
            this.txtUsersCnt.Name = "txtUsersCnt";
            this.txtUsersCnt.Size = new System.Drawing.Size(89, 20);
            this.txtUsersCnt.TabIndex = 22;
            // 
            // txtCurUser
            // 
            this.txtCurUser.Enabled = false;
            this.txtCurUser.Location = new System.Drawing.Point(257, 193);
            this.txtCurUser.Name = "txtCurUser";
            this.txtCurUser.Size = new System.Drawing.Size(90, 20);
            this.txtCurUser.TabIndex = 24;
            // 
            // lblCurUser
            // 
            this.lblCurUser.Location = new System.Drawing.Point(7, 196);
            this.lblCurUser.Name = "lblCurUser";
            this.lblCurUser.Size = new System.Drawing.Size(138, 23);
            this.lblCurUser.TabIndex = 23;
            this.lblCurUser.Text = "Current User:";
            // 
            // chkWriteToLog
            // 
            this.chkWriteToLog.AutoSize = true;
            this.chkWriteToLog.Location = new System.Drawing.Point(10, 476);
            this.chkWriteToLog.Name = "chkWriteToLog";
            this.chkWriteToLog.Size = new System.Drawing.Size(88, 17);
            this.chkWriteToLog.TabIndex = 25;
            this.chkWriteToLog.Text = "Write To Log";
            this.chkWriteToLog.UseVisualStyleBackColor = true;
            // 
            // frmLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(359, 545);
            this.ControlBox = false;
            this.Controls.Add(this.chkWriteToLog);
            this.Controls.Add(this.txtCurUser);
            this.Controls.Add(this.lblCurUser);
            this.Controls.Add(this.txtUsersCnt);
            this.Controls.Add(this.lblUsersCnt);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDeleteUser);
            this.Controls.Add(this.btnAddUser);
            this.Controls.Add(this.lstUsers);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblOrigCode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtOrigCode);
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.lblNewCode);
            this.Controls.Add(this.txtNewCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLicense";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enter License Key";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmLicense_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblOrigCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtOrigCode;
        private System.Windows.Forms.Button btnLicense;
        private System.Windows.Forms.Label lblNewCode;
        private System.Windows.Forms.TextBox txtNewCode;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.ListBox lstUsers;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Button btnDeleteUser;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblUsersCnt;
        private System.Windows.Forms.TextBox txtUsersCnt;
        private System.Windows.Forms.TextBox txtCurUser;
        private System.Windows.Forms.Label lblCurUser;
        private System.Windows.Forms.CheckBox chkWriteToLog;
    }
}
