namespace MidaNor
{
    partial class frmConfig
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grDigSign = new System.Windows.Forms.GroupBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.grImage = new System.Windows.Forms.GroupBox();
            this.rdoNoText = new System.Windows.Forms.RadioButton();
            this.rdoWithText = new System.Windows.Forms.RadioButton();
            this.rdoBG = new System.Windows.Forms.RadioButton();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btnImage = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.grSign = new System.Windows.Forms.GroupBox();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.txtBy = new System.Windows.Forms.TextBox();
            this.lblBy = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtLoc = new System.Windows.Forms.TextBox();
            this.lblLoc = new System.Windows.Forms.Label();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.rdoAllPages = new System.Windows.Forms.RadioButton();
            this.rdoLastPage = new System.Windows.Forms.RadioButton();
            this.rdoPage = new System.Windows.Forms.RadioButton();
            this.chkRTL = new System.Windows.Forms.CheckBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtTop = new System.Windows.Forms.TextBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblPin = new System.Windows.Forms.Label();
            this.cmbCertificate = new System.Windows.Forms.ComboBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.grSmartSign = new System.Windows.Forms.GroupBox();
            this.txtSignPort = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtCardName = new System.Windows.Forms.TextBox();
            this.lblSignPort = new System.Windows.Forms.Label();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblCardName = new System.Windows.Forms.Label();
            this.rdoSmartSign = new System.Windows.Forms.RadioButton();
            this.rdoDirectSign = new System.Windows.Forms.RadioButton();
            this.chkDigitalSign = new System.Windows.Forms.CheckBox();
            this.btnBrowseTest = new System.Windows.Forms.Button();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.btnTestSign = new System.Windows.Forms.Button();
            this.tabSign = new System.Windows.Forms.TabControl();
            this.Sign1 = new System.Windows.Forms.TabPage();
            this.rdoNone = new System.Windows.Forms.RadioButton();
            this.Sign2 = new System.Windows.Forms.TabPage();
            this.rdoNone2 = new System.Windows.Forms.RadioButton();
            this.btnTestSign2 = new System.Windows.Forms.Button();
            this.btnBrowseTest2 = new System.Windows.Forms.Button();
            this.txtTest2 = new System.Windows.Forms.TextBox();
            this.lblTest2 = new System.Windows.Forms.Label();
            this.chkDigitalSign2 = new System.Windows.Forms.CheckBox();
            this.rdoDirectSign2 = new System.Windows.Forms.RadioButton();
            this.rdoSmartSign2 = new System.Windows.Forms.RadioButton();
            this.grSmartSign2 = new System.Windows.Forms.GroupBox();
            this.txtSignPort2 = new System.Windows.Forms.TextBox();
            this.txtServerName2 = new System.Windows.Forms.TextBox();
            this.txtCardName2 = new System.Windows.Forms.TextBox();
            this.lblSignPort2 = new System.Windows.Forms.Label();
            this.lblServerName2 = new System.Windows.Forms.Label();
            this.lblCardName2 = new System.Windows.Forms.Label();
            this.grDigSign2 = new System.Windows.Forms.GroupBox();
            this.chkVisible2 = new System.Windows.Forms.CheckBox();
            this.grImage2 = new System.Windows.Forms.GroupBox();
            this.rdoNoText2 = new System.Windows.Forms.RadioButton();
            this.rdoWithText2 = new System.Windows.Forms.RadioButton();
            this.rdoBG2 = new System.Windows.Forms.RadioButton();
            this.picImage2 = new System.Windows.Forms.PictureBox();
            this.btnImage2 = new System.Windows.Forms.Button();
            this.txtImage2 = new System.Windows.Forms.TextBox();
            this.lblImage2 = new System.Windows.Forms.Label();
            this.grSign2 = new System.Windows.Forms.GroupBox();
            this.chkDate2 = new System.Windows.Forms.CheckBox();
            this.txtBy2 = new System.Windows.Forms.TextBox();
            this.lblBy2 = new System.Windows.Forms.Label();
            this.txtInfo2 = new System.Windows.Forms.TextBox();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.txtLoc2 = new System.Windows.Forms.TextBox();
            this.lblLoc2 = new System.Windows.Forms.Label();
            this.txtReason2 = new System.Windows.Forms.TextBox();
            this.lblReason2 = new System.Windows.Forms.Label();
            this.txtPage2 = new System.Windows.Forms.TextBox();
            this.rdoAllPages2 = new System.Windows.Forms.RadioButton();
            this.rdoLastPage2 = new System.Windows.Forms.RadioButton();
            this.rdoPage2 = new System.Windows.Forms.RadioButton();
            this.chkRTL2 = new System.Windows.Forms.CheckBox();
            this.txtHeight2 = new System.Windows.Forms.TextBox();
            this.lblHeight2 = new System.Windows.Forms.Label();
            this.txtTop2 = new System.Windows.Forms.TextBox();
            this.lblTop2 = new System.Windows.Forms.Label();
            this.txtWidth2 = new System.Windows.Forms.TextBox();
            this.lblWidth2 = new System.Windows.Forms.Label();
            this.txtLeft2 = new System.Windows.Forms.TextBox();
            this.lblLeft2 = new System.Windows.Forms.Label();
            this.txtPin2 = new System.Windows.Forms.TextBox();
            this.lblPin2 = new System.Windows.Forms.Label();
            this.cmbCertificate2 = new System.Windows.Forms.ComboBox();
            this.lblCertificate2 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnLicense = new System.Windows.Forms.Button();
            this.grDigSign.SuspendLayout();
            this.grImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.grSign.SuspendLayout();
            this.grSmartSign.SuspendLayout();
            this.tabSign.SuspendLayout();
            this.Sign1.SuspendLayout();
            this.Sign2.SuspendLayout();
            this.grSmartSign2.SuspendLayout();
            this.grDigSign2.SuspendLayout();
            this.grImage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage2)).BeginInit();
            this.grSign2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(816, 887);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 35);
            this.btnOK.TabIndex = 24;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(936, 887);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 35);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grDigSign
            // 
            this.grDigSign.Controls.Add(this.chkVisible);
            this.grDigSign.Controls.Add(this.grImage);
            this.grDigSign.Controls.Add(this.grSign);
            this.grDigSign.Controls.Add(this.txtPin);
            this.grDigSign.Controls.Add(this.lblPin);
            this.grDigSign.Controls.Add(this.cmbCertificate);
            this.grDigSign.Controls.Add(this.lblCertificate);
            this.grDigSign.Location = new System.Drawing.Point(30, 153);
            this.grDigSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDigSign.Name = "grDigSign";
            this.grDigSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDigSign.Size = new System.Drawing.Size(1068, 571);
            this.grDigSign.TabIndex = 35;
            this.grDigSign.TabStop = false;
            // 
            // chkVisible
            // 
            this.chkVisible.AutoSize = true;
            this.chkVisible.Location = new System.Drawing.Point(870, 525);
            this.chkVisible.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.Size = new System.Drawing.Size(165, 24);
            this.chkVisible.TabIndex = 23;
            this.chkVisible.Text = "Signature is visible";
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // grImage
            // 
            this.grImage.Controls.Add(this.rdoNoText);
            this.grImage.Controls.Add(this.rdoWithText);
            this.grImage.Controls.Add(this.rdoBG);
            this.grImage.Controls.Add(this.picImage);
            this.grImage.Controls.Add(this.btnImage);
            this.grImage.Controls.Add(this.txtImage);
            this.grImage.Controls.Add(this.lblImage);
            this.grImage.Location = new System.Drawing.Point(600, 29);
            this.grImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage.Name = "grImage";
            this.grImage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage.Size = new System.Drawing.Size(435, 482);
            this.grImage.TabIndex = 24;
            this.grImage.TabStop = false;
            // 
            // rdoNoText
            // 
            this.rdoNoText.Checked = true;
            this.rdoNoText.Location = new System.Drawing.Point(12, 415);
            this.rdoNoText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoNoText.Name = "rdoNoText";
            this.rdoNoText.Size = new System.Drawing.Size(415, 26);
            this.rdoNoText.TabIndex = 21;
            this.rdoNoText.TabStop = true;
            this.rdoNoText.Text = "Image With No Text";
            this.rdoNoText.UseVisualStyleBackColor = true;
            // 
            // rdoWithText
            // 
            this.rdoWithText.Location = new System.Drawing.Point(12, 382);
            this.rdoWithText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoWithText.Name = "rdoWithText";
            this.rdoWithText.Size = new System.Drawing.Size(415, 26);
            this.rdoWithText.TabIndex = 20;
            this.rdoWithText.Text = "Image And Text";
            this.rdoWithText.UseVisualStyleBackColor = true;
            this.rdoWithText.CheckedChanged += new System.EventHandler(this.rdoWithText_CheckedChanged);
            // 
            // rdoBG
            // 
            this.rdoBG.Location = new System.Drawing.Point(12, 446);
            this.rdoBG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBG.Name = "rdoBG";
            this.rdoBG.Size = new System.Drawing.Size(415, 26);
            this.rdoBG.TabIndex = 22;
            this.rdoBG.Text = "Image As Background";
            this.rdoBG.UseVisualStyleBackColor = true;
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(12, 100);
            this.picImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(294, 269);
            this.picImage.TabIndex = 9;
            this.picImage.TabStop = false;
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(388, 55);
            this.btnImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(39, 35);
            this.btnImage.TabIndex = 18;
            this.btnImage.Text = "...";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // txtImage
            // 
            this.txtImage.Location = new System.Drawing.Point(12, 60);
            this.txtImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(366, 26);
            this.txtImage.TabIndex = 19;
            // 
            // lblImage
            // 
            this.lblImage.Location = new System.Drawing.Point(9, 28);
            this.lblImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(147, 20);
            this.lblImage.TabIndex = 6;
            this.lblImage.Text = "Image File Path:";
            // 
            // grSign
            // 
            this.grSign.Controls.Add(this.chkDate);
            this.grSign.Controls.Add(this.txtBy);
            this.grSign.Controls.Add(this.lblBy);
            this.grSign.Controls.Add(this.txtInfo);
            this.grSign.Controls.Add(this.lblInfo);
            this.grSign.Controls.Add(this.txtLoc);
            this.grSign.Controls.Add(this.lblLoc);
            this.grSign.Controls.Add(this.txtReason);
            this.grSign.Controls.Add(this.lblReason);
            this.grSign.Controls.Add(this.txtPage);
            this.grSign.Controls.Add(this.rdoAllPages);
            this.grSign.Controls.Add(this.rdoLastPage);
            this.grSign.Controls.Add(this.rdoPage);
            this.grSign.Controls.Add(this.chkRTL);
            this.grSign.Controls.Add(this.txtHeight);
            this.grSign.Controls.Add(this.lblHeight);
            this.grSign.Controls.Add(this.txtTop);
            this.grSign.Controls.Add(this.lblTop);
            this.grSign.Controls.Add(this.txtWidth);
            this.grSign.Controls.Add(this.lblWidth);
            this.grSign.Controls.Add(this.txtLeft);
            this.grSign.Controls.Add(this.lblLeft);
            this.grSign.Location = new System.Drawing.Point(18, 129);
            this.grSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign.Name = "grSign";
            this.grSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign.Size = new System.Drawing.Size(555, 420);
            this.grSign.TabIndex = 5;
            this.grSign.TabStop = false;
            // 
            // chkDate
            // 
            this.chkDate.Location = new System.Drawing.Point(24, 382);
            this.chkDate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(196, 26);
            this.chkDate.TabIndex = 16;
            this.chkDate.Text = "Sign Date";
            this.chkDate.UseVisualStyleBackColor = true;
            this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
            // 
            // txtBy
            // 
            this.txtBy.Location = new System.Drawing.Point(230, 326);
            this.txtBy.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBy.Name = "txtBy";
            this.txtBy.Size = new System.Drawing.Size(272, 26);
            this.txtBy.TabIndex = 15;
            // 
            // lblBy
            // 
            this.lblBy.Location = new System.Drawing.Point(24, 331);
            this.lblBy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBy.Name = "lblBy";
            this.lblBy.Size = new System.Drawing.Size(196, 20);
            this.lblBy.TabIndex = 23;
            this.lblBy.Text = "Signed By:";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(230, 285);
            this.txtInfo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(272, 26);
            this.txtInfo.TabIndex = 14;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(24, 289);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(196, 20);
            this.lblInfo.TabIndex = 21;
            this.lblInfo.Text = "Contact Information:";
            // 
            // txtLoc
            // 
            this.txtLoc.Location = new System.Drawing.Point(230, 243);
            this.txtLoc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLoc.Name = "txtLoc";
            this.txtLoc.Size = new System.Drawing.Size(272, 26);
            this.txtLoc.TabIndex = 13;
            // 
            // lblLoc
            // 
            this.lblLoc.Location = new System.Drawing.Point(24, 248);
            this.lblLoc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoc.Name = "lblLoc";
            this.lblLoc.Size = new System.Drawing.Size(196, 20);
            this.lblLoc.TabIndex = 19;
            this.lblLoc.Text = "Signing Location:";
            // 
            // txtReason
            // 
            this.txtReason.Location = new System.Drawing.Point(230, 202);
            this.txtReason.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new System.Drawing.Size(272, 26);
            this.txtReason.TabIndex = 12;
            // 
            // lblReason
            // 
            this.lblReason.Location = new System.Drawing.Point(24, 206);
            this.lblReason.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(196, 20);
            this.lblReason.TabIndex = 17;
            this.lblReason.Text = "Signing Reason:";
            // 
            // txtPage
            // 
            this.txtPage.Location = new System.Drawing.Point(279, 115);
            this.txtPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(86, 26);
            this.txtPage.TabIndex = 9;
            // 
            // rdoAllPages
            // 
            this.rdoAllPages.Location = new System.Drawing.Point(276, 154);
            this.rdoAllPages.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoAllPages.Name = "rdoAllPages";
            this.rdoAllPages.Size = new System.Drawing.Size(226, 26);
            this.rdoAllPages.TabIndex = 11;
            this.rdoAllPages.TabStop = true;
            this.rdoAllPages.Text = "Signature on All Pages";
            this.rdoAllPages.UseVisualStyleBackColor = true;
            // 
            // rdoLastPage
            // 
            this.rdoLastPage.Location = new System.Drawing.Point(9, 154);
            this.rdoLastPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoLastPage.Name = "rdoLastPage";
            this.rdoLastPage.Size = new System.Drawing.Size(226, 26);
            this.rdoLastPage.TabIndex = 10;
            this.rdoLastPage.TabStop = true;
            this.rdoLastPage.Text = "Signature on Last Page";
            this.rdoLastPage.UseVisualStyleBackColor = true;
            // 
            // rdoPage
            // 
            this.rdoPage.Checked = true;
            this.rdoPage.Location = new System.Drawing.Point(9, 117);
            this.rdoPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoPage.Name = "rdoPage";
            this.rdoPage.Size = new System.Drawing.Size(226, 26);
            this.rdoPage.TabIndex = 8;
            this.rdoPage.TabStop = true;
            this.rdoPage.Text = "Signature on Page";
            this.rdoPage.UseVisualStyleBackColor = true;
            // 
            // chkRTL
            // 
            this.chkRTL.Location = new System.Drawing.Point(230, 382);
            this.chkRTL.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRTL.Name = "chkRTL";
            this.chkRTL.Size = new System.Drawing.Size(316, 26);
            this.chkRTL.TabIndex = 17;
            this.chkRTL.Text = "RightToLeft Text Direction";
            this.chkRTL.UseVisualStyleBackColor = true;
            this.chkRTL.CheckedChanged += new System.EventHandler(this.chkRTL_CheckedChanged);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(400, 63);
            this.txtHeight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(68, 26);
            this.txtHeight.TabIndex = 7;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(302, 68);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 20);
            this.lblHeight.TabIndex = 10;
            this.lblHeight.Text = "Height:";
            // 
            // txtTop
            // 
            this.txtTop.Location = new System.Drawing.Point(400, 22);
            this.txtTop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTop.Name = "txtTop";
            this.txtTop.Size = new System.Drawing.Size(68, 26);
            this.txtTop.TabIndex = 5;
            // 
            // lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(298, 26);
            this.lblTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(93, 20);
            this.lblTop.TabIndex = 8;
            this.lblTop.Text = "Top:";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(114, 63);
            this.txtWidth.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(68, 26);
            this.txtWidth.TabIndex = 6;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(25, 68);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(81, 26);
            this.lblWidth.TabIndex = 6;
            this.lblWidth.Text = "Width:";
            // 
            // txtLeft
            // 
            this.txtLeft.Location = new System.Drawing.Point(114, 22);
            this.txtLeft.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(68, 26);
            this.txtLeft.TabIndex = 4;
            // 
            // lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(24, 26);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(81, 20);
            this.lblLeft.TabIndex = 4;
            this.lblLeft.Text = "Left:";
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(134, 88);
            this.txtPin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPin.Name = "txtPin";
            this.txtPin.PasswordChar = '*';
            this.txtPin.Size = new System.Drawing.Size(438, 26);
            this.txtPin.TabIndex = 3;
            // 
            // lblPin
            // 
            this.lblPin.Location = new System.Drawing.Point(18, 92);
            this.lblPin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPin.Name = "lblPin";
            this.lblPin.Size = new System.Drawing.Size(106, 20);
            this.lblPin.TabIndex = 2;
            this.lblPin.Text = "Card PIN:";
            // 
            // cmbCertificate
            // 
            this.cmbCertificate.FormattingEnabled = true;
            this.cmbCertificate.Location = new System.Drawing.Point(134, 46);
            this.cmbCertificate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbCertificate.Name = "cmbCertificate";
            this.cmbCertificate.Size = new System.Drawing.Size(438, 28);
            this.cmbCertificate.TabIndex = 2;
            this.cmbCertificate.SelectedIndexChanged += new System.EventHandler(this.cmbCertificate_SelectedIndexChanged);
            // 
            // lblCertificate
            // 
            this.lblCertificate.Location = new System.Drawing.Point(18, 51);
            this.lblCertificate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificate.Name = "lblCertificate";
            this.lblCertificate.Size = new System.Drawing.Size(106, 20);
            this.lblCertificate.TabIndex = 0;
            this.lblCertificate.Text = "Certificate:";
            // 
            // grSmartSign
            // 
            this.grSmartSign.Controls.Add(this.txtSignPort);
            this.grSmartSign.Controls.Add(this.txtServerName);
            this.grSmartSign.Controls.Add(this.txtCardName);
            this.grSmartSign.Controls.Add(this.lblSignPort);
            this.grSmartSign.Controls.Add(this.lblServerName);
            this.grSmartSign.Controls.Add(this.lblCardName);
            this.grSmartSign.Location = new System.Drawing.Point(30, 53);
            this.grSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign.Name = "grSmartSign";
            this.grSmartSign.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign.Size = new System.Drawing.Size(1068, 94);
            this.grSmartSign.TabIndex = 36;
            this.grSmartSign.TabStop = false;
            // 
            // txtSignPort
            // 
            this.txtSignPort.Location = new System.Drawing.Point(819, 35);
            this.txtSignPort.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSignPort.Name = "txtSignPort";
            this.txtSignPort.Size = new System.Drawing.Size(180, 26);
            this.txtSignPort.TabIndex = 5;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(442, 35);
            this.txtServerName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(276, 26);
            this.txtServerName.TabIndex = 4;
            // 
            // txtCardName
            // 
            this.txtCardName.Location = new System.Drawing.Point(122, 35);
            this.txtCardName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.Size = new System.Drawing.Size(152, 26);
            this.txtCardName.TabIndex = 3;
            // 
            // lblSignPort
            // 
            this.lblSignPort.AutoSize = true;
            this.lblSignPort.Location = new System.Drawing.Point(766, 40);
            this.lblSignPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignPort.Name = "lblSignPort";
            this.lblSignPort.Size = new System.Drawing.Size(42, 20);
            this.lblSignPort.TabIndex = 2;
            this.lblSignPort.Text = "Port:";
            // 
            // lblServerName
            // 
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(326, 40);
            this.lblServerName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(105, 20);
            this.lblServerName.TabIndex = 1;
            this.lblServerName.Text = "Server Name:";
            // 
            // lblCardName
            // 
            this.lblCardName.AutoSize = true;
            this.lblCardName.Location = new System.Drawing.Point(16, 42);
            this.lblCardName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCardName.Name = "lblCardName";
            this.lblCardName.Size = new System.Drawing.Size(93, 20);
            this.lblCardName.TabIndex = 0;
            this.lblCardName.Text = "Card Name:";
            // 
            // rdoSmartSign
            // 
            this.rdoSmartSign.Location = new System.Drawing.Point(35, 24);
            this.rdoSmartSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoSmartSign.Name = "rdoSmartSign";
            this.rdoSmartSign.Size = new System.Drawing.Size(114, 26);
            this.rdoSmartSign.TabIndex = 37;
            this.rdoSmartSign.Text = "SmartSign";
            this.rdoSmartSign.UseVisualStyleBackColor = true;
            this.rdoSmartSign.CheckedChanged += new System.EventHandler(this.rdoSmartSign_CheckedChanged);
            // 
            // rdoDirectSign
            // 
            this.rdoDirectSign.Location = new System.Drawing.Point(185, 24);
            this.rdoDirectSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoDirectSign.Name = "rdoDirectSign";
            this.rdoDirectSign.Size = new System.Drawing.Size(152, 26);
            this.rdoDirectSign.TabIndex = 40;
            this.rdoDirectSign.Text = "SPS Direct Sign";
            this.rdoDirectSign.UseVisualStyleBackColor = true;
            this.rdoDirectSign.CheckedChanged += new System.EventHandler(this.rdoDirectSign_CheckedChanged);
            // 
            // chkDigitalSign
            // 
            this.chkDigitalSign.AutoSize = true;
            this.chkDigitalSign.Location = new System.Drawing.Point(875, 26);
            this.chkDigitalSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDigitalSign.Name = "chkDigitalSign";
            this.chkDigitalSign.Size = new System.Drawing.Size(222, 24);
            this.chkDigitalSign.TabIndex = 42;
            this.chkDigitalSign.Text = "Automatic digital signature";
            this.chkDigitalSign.UseVisualStyleBackColor = true;
            this.chkDigitalSign.CheckedChanged += new System.EventHandler(this.chkDigitalSign_CheckedChanged);
            // 
            // btnBrowseTest
            // 
            this.btnBrowseTest.Location = new System.Drawing.Point(937, 735);
            this.btnBrowseTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnBrowseTest.Name = "btnBrowseTest";
            this.btnBrowseTest.Size = new System.Drawing.Size(39, 35);
            this.btnBrowseTest.TabIndex = 44;
            this.btnBrowseTest.Text = "...";
            this.btnBrowseTest.UseVisualStyleBackColor = true;
            this.btnBrowseTest.Click += new System.EventHandler(this.btnBrowseTest_Click);
            // 
            // txtTest
            // 
            this.txtTest.Location = new System.Drawing.Point(192, 738);
            this.txtTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(734, 26);
            this.txtTest.TabIndex = 45;
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(30, 742);
            this.lblTest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(147, 20);
            this.lblTest.TabIndex = 43;
            this.lblTest.Text = "Image File Path:";
            this.lblTest.Click += new System.EventHandler(this.lblTest_Click);
            // 
            // btnTestSign
            // 
            this.btnTestSign.Location = new System.Drawing.Point(985, 735);
            this.btnTestSign.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestSign.Name = "btnTestSign";
            this.btnTestSign.Size = new System.Drawing.Size(112, 35);
            this.btnTestSign.TabIndex = 46;
            this.btnTestSign.Text = "OK";
            this.btnTestSign.UseVisualStyleBackColor = true;
            this.btnTestSign.Click += new System.EventHandler(this.btnTestSign_Click);
            // 
            // tabSign
            // 
            this.tabSign.Controls.Add(this.Sign1);
            this.tabSign.Controls.Add(this.Sign2);
            this.tabSign.Location = new System.Drawing.Point(36, 35);
            this.tabSign.Name = "tabSign";
            this.tabSign.RightToLeftLayout = true;
            this.tabSign.SelectedIndex = 0;
            this.tabSign.Size = new System.Drawing.Size(1141, 841);
            this.tabSign.TabIndex = 47;
            // 
            // Sign1
            // 
            this.Sign1.Controls.Add(this.rdoNone);
            this.Sign1.Controls.Add(this.grSmartSign);
            this.Sign1.Controls.Add(this.btnTestSign);
            this.Sign1.Controls.Add(this.btnBrowseTest);
            this.Sign1.Controls.Add(this.txtTest);
            this.Sign1.Controls.Add(this.grDigSign);
            this.Sign1.Controls.Add(this.lblTest);
            this.Sign1.Controls.Add(this.rdoSmartSign);
            this.Sign1.Controls.Add(this.chkDigitalSign);
            this.Sign1.Controls.Add(this.rdoDirectSign);
            this.Sign1.Location = new System.Drawing.Point(4, 29);
            this.Sign1.Name = "Sign1";
            this.Sign1.Padding = new System.Windows.Forms.Padding(3);
            this.Sign1.Size = new System.Drawing.Size(1133, 808);
            this.Sign1.TabIndex = 0;
            this.Sign1.Text = "First Sign";
            this.Sign1.UseVisualStyleBackColor = true;
            // 
            // rdoNone
            // 
            this.rdoNone.Location = new System.Drawing.Point(367, 24);
            this.rdoNone.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoNone.Name = "rdoNone";
            this.rdoNone.Size = new System.Drawing.Size(114, 26);
            this.rdoNone.TabIndex = 57;
            this.rdoNone.Text = "None";
            this.rdoNone.UseVisualStyleBackColor = true;
            this.rdoNone.CheckedChanged += new System.EventHandler(this.rdoNone_CheckedChanged);
            // 
            // Sign2
            // 
            this.Sign2.Controls.Add(this.rdoNone2);
            this.Sign2.Controls.Add(this.btnTestSign2);
            this.Sign2.Controls.Add(this.btnBrowseTest2);
            this.Sign2.Controls.Add(this.txtTest2);
            this.Sign2.Controls.Add(this.lblTest2);
            this.Sign2.Controls.Add(this.chkDigitalSign2);
            this.Sign2.Controls.Add(this.rdoDirectSign2);
            this.Sign2.Controls.Add(this.rdoSmartSign2);
            this.Sign2.Controls.Add(this.grSmartSign2);
            this.Sign2.Controls.Add(this.grDigSign2);
            this.Sign2.Location = new System.Drawing.Point(4, 29);
            this.Sign2.Name = "Sign2";
            this.Sign2.Padding = new System.Windows.Forms.Padding(3);
            this.Sign2.Size = new System.Drawing.Size(1133, 808);
            this.Sign2.TabIndex = 1;
            this.Sign2.Text = "Second Sign";
            this.Sign2.UseVisualStyleBackColor = true;
            // 
            // rdoNone2
            // 
            this.rdoNone2.Location = new System.Drawing.Point(367, 24);
            this.rdoNone2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoNone2.Name = "rdoNone2";
            this.rdoNone2.Size = new System.Drawing.Size(114, 26);
            this.rdoNone2.TabIndex = 56;
            this.rdoNone2.Text = "None";
            this.rdoNone2.UseVisualStyleBackColor = true;
            this.rdoNone2.CheckedChanged += new System.EventHandler(this.rdoNone2_CheckedChanged);
            // 
            // btnTestSign2
            // 
            this.btnTestSign2.Location = new System.Drawing.Point(985, 735);
            this.btnTestSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTestSign2.Name = "btnTestSign2";
            this.btnTestSign2.Size = new System.Drawing.Size(112, 35);
            this.btnTestSign2.TabIndex = 55;
            this.btnTestSign2.Text = " ";
            this.btnTestSign2.UseVisualStyleBackColor = true;
            this.btnTestSign2.Click += new System.EventHandler(this.btnTestSign2_Click);
            // 
            // btnBrowseTest2
            // 
            this.btnBrowseTest2.Location = new System.Drawing.Point(937, 735);
            this.btnBrowseTest2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnBrowseTest2.Name = "btnBrowseTest2";
            this.btnBrowseTest2.Size = new System.Drawing.Size(39, 35);
            this.btnBrowseTest2.TabIndex = 53;
            this.btnBrowseTest2.Text = "...";
            this.btnBrowseTest2.UseVisualStyleBackColor = true;
            this.btnBrowseTest2.Click += new System.EventHandler(this.btnBrowseTest2_Click);
            // 
            // txtTest2
            // 
            this.txtTest2.Location = new System.Drawing.Point(192, 738);
            this.txtTest2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTest2.Name = "txtTest2";
            this.txtTest2.Size = new System.Drawing.Size(734, 26);
            this.txtTest2.TabIndex = 54;
            // 
            // lblTest2
            // 
            this.lblTest2.Location = new System.Drawing.Point(30, 742);
            this.lblTest2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTest2.Name = "lblTest2";
            this.lblTest2.Size = new System.Drawing.Size(147, 20);
            this.lblTest2.TabIndex = 52;
            this.lblTest2.Text = "Image File Path:";
            // 
            // chkDigitalSign2
            // 
            this.chkDigitalSign2.AutoSize = true;
            this.chkDigitalSign2.Location = new System.Drawing.Point(876, 26);
            this.chkDigitalSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDigitalSign2.Name = "chkDigitalSign2";
            this.chkDigitalSign2.Size = new System.Drawing.Size(222, 24);
            this.chkDigitalSign2.TabIndex = 51;
            this.chkDigitalSign2.Text = "Automatic digital signature";
            this.chkDigitalSign2.UseVisualStyleBackColor = true;
            // 
            // rdoDirectSign2
            // 
            this.rdoDirectSign2.Location = new System.Drawing.Point(185, 24);
            this.rdoDirectSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoDirectSign2.Name = "rdoDirectSign2";
            this.rdoDirectSign2.Size = new System.Drawing.Size(152, 26);
            this.rdoDirectSign2.TabIndex = 50;
            this.rdoDirectSign2.Text = "SPS Direct Sign";
            this.rdoDirectSign2.UseVisualStyleBackColor = true;
            this.rdoDirectSign2.CheckedChanged += new System.EventHandler(this.rdoDirectSign2_CheckedChanged);
            // 
            // rdoSmartSign2
            // 
            this.rdoSmartSign2.Location = new System.Drawing.Point(35, 24);
            this.rdoSmartSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoSmartSign2.Name = "rdoSmartSign2";
            this.rdoSmartSign2.Size = new System.Drawing.Size(114, 26);
            this.rdoSmartSign2.TabIndex = 49;
            this.rdoSmartSign2.Text = "SmartSign";
            this.rdoSmartSign2.UseVisualStyleBackColor = true;
            this.rdoSmartSign2.CheckedChanged += new System.EventHandler(this.rdoSmartSign2_CheckedChanged);
            // 
            // grSmartSign2
            // 
            this.grSmartSign2.Controls.Add(this.txtSignPort2);
            this.grSmartSign2.Controls.Add(this.txtServerName2);
            this.grSmartSign2.Controls.Add(this.txtCardName2);
            this.grSmartSign2.Controls.Add(this.lblSignPort2);
            this.grSmartSign2.Controls.Add(this.lblServerName2);
            this.grSmartSign2.Controls.Add(this.lblCardName2);
            this.grSmartSign2.Location = new System.Drawing.Point(30, 53);
            this.grSmartSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign2.Name = "grSmartSign2";
            this.grSmartSign2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSmartSign2.Size = new System.Drawing.Size(1068, 94);
            this.grSmartSign2.TabIndex = 48;
            this.grSmartSign2.TabStop = false;
            // 
            // txtSignPort2
            // 
            this.txtSignPort2.Location = new System.Drawing.Point(819, 35);
            this.txtSignPort2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtSignPort2.Name = "txtSignPort2";
            this.txtSignPort2.Size = new System.Drawing.Size(180, 26);
            this.txtSignPort2.TabIndex = 5;
            // 
            // txtServerName2
            // 
            this.txtServerName2.Location = new System.Drawing.Point(442, 35);
            this.txtServerName2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtServerName2.Name = "txtServerName2";
            this.txtServerName2.Size = new System.Drawing.Size(276, 26);
            this.txtServerName2.TabIndex = 4;
            // 
            // txtCardName2
            // 
            this.txtCardName2.Location = new System.Drawing.Point(122, 35);
            this.txtCardName2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtCardName2.Name = "txtCardName2";
            this.txtCardName2.Size = new System.Drawing.Size(152, 26);
            this.txtCardName2.TabIndex = 3;
            // 
            // lblSignPort2
            // 
            this.lblSignPort2.AutoSize = true;
            this.lblSignPort2.Location = new System.Drawing.Point(766, 40);
            this.lblSignPort2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSignPort2.Name = "lblSignPort2";
            this.lblSignPort2.Size = new System.Drawing.Size(42, 20);
            this.lblSignPort2.TabIndex = 2;
            this.lblSignPort2.Text = "Port:";
            // 
            // lblServerName2
            // 
            this.lblServerName2.AutoSize = true;
            this.lblServerName2.Location = new System.Drawing.Point(326, 40);
            this.lblServerName2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblServerName2.Name = "lblServerName2";
            this.lblServerName2.Size = new System.Drawing.Size(105, 20);
            this.lblServerName2.TabIndex = 1;
            this.lblServerName2.Text = "Server Name:";
            // 
            // lblCardName2
            // 
            this.lblCardName2.AutoSize = true;
            this.lblCardName2.Location = new System.Drawing.Point(16, 42);
            this.lblCardName2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCardName2.Name = "lblCardName2";
            this.lblCardName2.Size = new System.Drawing.Size(93, 20);
            this.lblCardName2.TabIndex = 0;
            this.lblCardName2.Text = "Card Name:";
            // 
            // grDigSign2
            // 
            this.grDigSign2.Controls.Add(this.chkVisible2);
            this.grDigSign2.Controls.Add(this.grImage2);
            this.grDigSign2.Controls.Add(this.grSign2);
            this.grDigSign2.Controls.Add(this.txtPin2);
            this.grDigSign2.Controls.Add(this.lblPin2);
            this.grDigSign2.Controls.Add(this.cmbCertificate2);
            this.grDigSign2.Controls.Add(this.lblCertificate2);
            this.grDigSign2.Location = new System.Drawing.Point(30, 153);
            this.grDigSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDigSign2.Name = "grDigSign2";
            this.grDigSign2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grDigSign2.Size = new System.Drawing.Size(1068, 571);
            this.grDigSign2.TabIndex = 47;
            this.grDigSign2.TabStop = false;
            // 
            // chkVisible2
            // 
            this.chkVisible2.AutoSize = true;
            this.chkVisible2.Location = new System.Drawing.Point(870, 525);
            this.chkVisible2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkVisible2.Name = "chkVisible2";
            this.chkVisible2.Size = new System.Drawing.Size(165, 24);
            this.chkVisible2.TabIndex = 23;
            this.chkVisible2.Text = "Signature is visible";
            this.chkVisible2.UseVisualStyleBackColor = true;
            // 
            // grImage2
            // 
            this.grImage2.Controls.Add(this.rdoNoText2);
            this.grImage2.Controls.Add(this.rdoWithText2);
            this.grImage2.Controls.Add(this.rdoBG2);
            this.grImage2.Controls.Add(this.picImage2);
            this.grImage2.Controls.Add(this.btnImage2);
            this.grImage2.Controls.Add(this.txtImage2);
            this.grImage2.Controls.Add(this.lblImage2);
            this.grImage2.Location = new System.Drawing.Point(600, 29);
            this.grImage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage2.Name = "grImage2";
            this.grImage2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grImage2.Size = new System.Drawing.Size(435, 482);
            this.grImage2.TabIndex = 24;
            this.grImage2.TabStop = false;
            // 
            // rdoNoText2
            // 
            this.rdoNoText2.Checked = true;
            this.rdoNoText2.Location = new System.Drawing.Point(30, 415);
            this.rdoNoText2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoNoText2.Name = "rdoNoText2";
            this.rdoNoText2.Size = new System.Drawing.Size(397, 26);
            this.rdoNoText2.TabIndex = 21;
            this.rdoNoText2.TabStop = true;
            this.rdoNoText2.Text = "Image With No Text";
            this.rdoNoText2.UseVisualStyleBackColor = true;
            // 
            // rdoWithText2
            // 
            this.rdoWithText2.Location = new System.Drawing.Point(30, 382);
            this.rdoWithText2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoWithText2.Name = "rdoWithText2";
            this.rdoWithText2.Size = new System.Drawing.Size(397, 26);
            this.rdoWithText2.TabIndex = 20;
            this.rdoWithText2.Text = "Image And Text";
            this.rdoWithText2.UseVisualStyleBackColor = true;
            // 
            // rdoBG2
            // 
            this.rdoBG2.Location = new System.Drawing.Point(30, 446);
            this.rdoBG2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoBG2.Name = "rdoBG2";
            this.rdoBG2.Size = new System.Drawing.Size(397, 26);
            this.rdoBG2.TabIndex = 22;
            this.rdoBG2.Text = "Image As Background";
            this.rdoBG2.UseVisualStyleBackColor = true;
            // 
            // picImage2
            // 
            this.picImage2.Location = new System.Drawing.Point(12, 100);
            this.picImage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.picImage2.Name = "picImage2";
            this.picImage2.Size = new System.Drawing.Size(294, 269);
            this.picImage2.TabIndex = 9;
            this.picImage2.TabStop = false;
            // 
            // btnImage2
            // 
            this.btnImage2.Location = new System.Drawing.Point(388, 55);
            this.btnImage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImage2.Name = "btnImage2";
            this.btnImage2.Size = new System.Drawing.Size(39, 35);
            this.btnImage2.TabIndex = 18;
            this.btnImage2.Text = "...";
            this.btnImage2.UseVisualStyleBackColor = true;
            this.btnImage2.Click += new System.EventHandler(this.btnImage2_Click);
            // 
            // txtImage2
            // 
            this.txtImage2.Location = new System.Drawing.Point(12, 60);
            this.txtImage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtImage2.Name = "txtImage2";
            this.txtImage2.Size = new System.Drawing.Size(366, 26);
            this.txtImage2.TabIndex = 19;
            // 
            // lblImage2
            // 
            this.lblImage2.Location = new System.Drawing.Point(9, 28);
            this.lblImage2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImage2.Name = "lblImage2";
            this.lblImage2.Size = new System.Drawing.Size(147, 20);
            this.lblImage2.TabIndex = 6;
            this.lblImage2.Text = "Image File Path:";
            // 
            // grSign2
            // 
            this.grSign2.Controls.Add(this.chkDate2);
            this.grSign2.Controls.Add(this.txtBy2);
            this.grSign2.Controls.Add(this.lblBy2);
            this.grSign2.Controls.Add(this.txtInfo2);
            this.grSign2.Controls.Add(this.lblInfo2);
            this.grSign2.Controls.Add(this.txtLoc2);
            this.grSign2.Controls.Add(this.lblLoc2);
            this.grSign2.Controls.Add(this.txtReason2);
            this.grSign2.Controls.Add(this.lblReason2);
            this.grSign2.Controls.Add(this.txtPage2);
            this.grSign2.Controls.Add(this.rdoAllPages2);
            this.grSign2.Controls.Add(this.rdoLastPage2);
            this.grSign2.Controls.Add(this.rdoPage2);
            this.grSign2.Controls.Add(this.chkRTL2);
            this.grSign2.Controls.Add(this.txtHeight2);
            this.grSign2.Controls.Add(this.lblHeight2);
            this.grSign2.Controls.Add(this.txtTop2);
            this.grSign2.Controls.Add(this.lblTop2);
            this.grSign2.Controls.Add(this.txtWidth2);
            this.grSign2.Controls.Add(this.lblWidth2);
            this.grSign2.Controls.Add(this.txtLeft2);
            this.grSign2.Controls.Add(this.lblLeft2);
            this.grSign2.Location = new System.Drawing.Point(18, 129);
            this.grSign2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign2.Name = "grSign2";
            this.grSign2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grSign2.Size = new System.Drawing.Size(555, 420);
            this.grSign2.TabIndex = 5;
            this.grSign2.TabStop = false;
            // 
            // chkDate2
            // 
            this.chkDate2.Location = new System.Drawing.Point(24, 382);
            this.chkDate2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkDate2.Name = "chkDate2";
            this.chkDate2.Size = new System.Drawing.Size(196, 26);
            this.chkDate2.TabIndex = 16;
            this.chkDate2.Text = "Sign Date";
            this.chkDate2.UseVisualStyleBackColor = true;
            // 
            // txtBy2
            // 
            this.txtBy2.Location = new System.Drawing.Point(230, 326);
            this.txtBy2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtBy2.Name = "txtBy2";
            this.txtBy2.Size = new System.Drawing.Size(272, 26);
            this.txtBy2.TabIndex = 15;
            // 
            // lblBy2
            // 
            this.lblBy2.Location = new System.Drawing.Point(24, 331);
            this.lblBy2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBy2.Name = "lblBy2";
            this.lblBy2.Size = new System.Drawing.Size(196, 20);
            this.lblBy2.TabIndex = 23;
            this.lblBy2.Text = "Signed By:";
            // 
            // txtInfo2
            // 
            this.txtInfo2.Location = new System.Drawing.Point(230, 285);
            this.txtInfo2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtInfo2.Name = "txtInfo2";
            this.txtInfo2.Size = new System.Drawing.Size(272, 26);
            this.txtInfo2.TabIndex = 14;
            // 
            // lblInfo2
            // 
            this.lblInfo2.Location = new System.Drawing.Point(24, 289);
            this.lblInfo2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInfo2.Name = "lblInfo2";
            this.lblInfo2.Size = new System.Drawing.Size(196, 20);
            this.lblInfo2.TabIndex = 21;
            this.lblInfo2.Text = "Contact Information:";
            // 
            // txtLoc2
            // 
            this.txtLoc2.Location = new System.Drawing.Point(230, 243);
            this.txtLoc2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLoc2.Name = "txtLoc2";
            this.txtLoc2.Size = new System.Drawing.Size(272, 26);
            this.txtLoc2.TabIndex = 13;
            // 
            // lblLoc2
            // 
            this.lblLoc2.Location = new System.Drawing.Point(24, 248);
            this.lblLoc2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLoc2.Name = "lblLoc2";
            this.lblLoc2.Size = new System.Drawing.Size(196, 20);
            this.lblLoc2.TabIndex = 19;
            this.lblLoc2.Text = "Signing Location:";
            // 
            // txtReason2
            // 
            this.txtReason2.Location = new System.Drawing.Point(230, 202);
            this.txtReason2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtReason2.Name = "txtReason2";
            this.txtReason2.Size = new System.Drawing.Size(272, 26);
            this.txtReason2.TabIndex = 12;
            // 
            // lblReason2
            // 
            this.lblReason2.Location = new System.Drawing.Point(24, 206);
            this.lblReason2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReason2.Name = "lblReason2";
            this.lblReason2.Size = new System.Drawing.Size(196, 20);
            this.lblReason2.TabIndex = 17;
            this.lblReason2.Text = "Signing Reason:";
            // 
            // txtPage2
            // 
            this.txtPage2.Location = new System.Drawing.Point(279, 115);
            this.txtPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPage2.Name = "txtPage2";
            this.txtPage2.Size = new System.Drawing.Size(86, 26);
            this.txtPage2.TabIndex = 9;
            // 
            // rdoAllPages2
            // 
            this.rdoAllPages2.Location = new System.Drawing.Point(276, 154);
            this.rdoAllPages2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoAllPages2.Name = "rdoAllPages2";
            this.rdoAllPages2.Size = new System.Drawing.Size(226, 26);
            this.rdoAllPages2.TabIndex = 11;
            this.rdoAllPages2.TabStop = true;
            this.rdoAllPages2.Text = "Signature on All Pages";
            this.rdoAllPages2.UseVisualStyleBackColor = true;
            // 
            // rdoLastPage2
            // 
            this.rdoLastPage2.Location = new System.Drawing.Point(9, 154);
            this.rdoLastPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoLastPage2.Name = "rdoLastPage2";
            this.rdoLastPage2.Size = new System.Drawing.Size(226, 26);
            this.rdoLastPage2.TabIndex = 10;
            this.rdoLastPage2.TabStop = true;
            this.rdoLastPage2.Text = "Signature on Last Page";
            this.rdoLastPage2.UseVisualStyleBackColor = true;
            // 
            // rdoPage2
            // 
            this.rdoPage2.Checked = true;
            this.rdoPage2.Location = new System.Drawing.Point(9, 117);
            this.rdoPage2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoPage2.Name = "rdoPage2";
            this.rdoPage2.Size = new System.Drawing.Size(226, 26);
            this.rdoPage2.TabIndex = 8;
            this.rdoPage2.TabStop = true;
            this.rdoPage2.Text = "Signature on Page";
            this.rdoPage2.UseVisualStyleBackColor = true;
            // 
            // chkRTL2
            // 
            this.chkRTL2.Location = new System.Drawing.Point(230, 382);
            this.chkRTL2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chkRTL2.Name = "chkRTL2";
            this.chkRTL2.Size = new System.Drawing.Size(316, 26);
            this.chkRTL2.TabIndex = 17;
            this.chkRTL2.Text = "RightToLeft Text Direction";
            this.chkRTL2.UseVisualStyleBackColor = true;
            // 
            // txtHeight2
            // 
            this.txtHeight2.Location = new System.Drawing.Point(400, 63);
            this.txtHeight2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtHeight2.Name = "txtHeight2";
            this.txtHeight2.Size = new System.Drawing.Size(68, 26);
            this.txtHeight2.TabIndex = 7;
            // 
            // lblHeight2
            // 
            this.lblHeight2.Location = new System.Drawing.Point(302, 68);
            this.lblHeight2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHeight2.Name = "lblHeight2";
            this.lblHeight2.Size = new System.Drawing.Size(90, 20);
            this.lblHeight2.TabIndex = 10;
            this.lblHeight2.Text = "Height:";
            // 
            // txtTop2
            // 
            this.txtTop2.Location = new System.Drawing.Point(400, 22);
            this.txtTop2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtTop2.Name = "txtTop2";
            this.txtTop2.Size = new System.Drawing.Size(68, 26);
            this.txtTop2.TabIndex = 5;
            // 
            // lblTop2
            // 
            this.lblTop2.Location = new System.Drawing.Point(298, 26);
            this.lblTop2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTop2.Name = "lblTop2";
            this.lblTop2.Size = new System.Drawing.Size(93, 20);
            this.lblTop2.TabIndex = 8;
            this.lblTop2.Text = "Top:";
            // 
            // txtWidth2
            // 
            this.txtWidth2.Location = new System.Drawing.Point(114, 63);
            this.txtWidth2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtWidth2.Name = "txtWidth2";
            this.txtWidth2.Size = new System.Drawing.Size(68, 26);
            this.txtWidth2.TabIndex = 6;
            // 
            // lblWidth2
            // 
            this.lblWidth2.Location = new System.Drawing.Point(24, 66);
            this.lblWidth2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWidth2.Name = "lblWidth2";
            this.lblWidth2.Size = new System.Drawing.Size(81, 26);
            this.lblWidth2.TabIndex = 6;
            this.lblWidth2.Text = "Width:";
            // 
            // txtLeft2
            // 
            this.txtLeft2.Location = new System.Drawing.Point(114, 22);
            this.txtLeft2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLeft2.Name = "txtLeft2";
            this.txtLeft2.Size = new System.Drawing.Size(68, 26);
            this.txtLeft2.TabIndex = 4;
            // 
            // lblLeft2
            // 
            this.lblLeft2.Location = new System.Drawing.Point(24, 26);
            this.lblLeft2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLeft2.Name = "lblLeft2";
            this.lblLeft2.Size = new System.Drawing.Size(81, 20);
            this.lblLeft2.TabIndex = 4;
            this.lblLeft2.Text = "Left:";
            // 
            // txtPin2
            // 
            this.txtPin2.Location = new System.Drawing.Point(134, 88);
            this.txtPin2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtPin2.Name = "txtPin2";
            this.txtPin2.PasswordChar = '*';
            this.txtPin2.Size = new System.Drawing.Size(438, 26);
            this.txtPin2.TabIndex = 3;
            // 
            // lblPin2
            // 
            this.lblPin2.Location = new System.Drawing.Point(18, 92);
            this.lblPin2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPin2.Name = "lblPin2";
            this.lblPin2.Size = new System.Drawing.Size(106, 20);
            this.lblPin2.TabIndex = 2;
            this.lblPin2.Text = "Card PIN:";
            // 
            // cmbCertificate2
            // 
            this.cmbCertificate2.FormattingEnabled = true;
            this.cmbCertificate2.Location = new System.Drawing.Point(134, 46);
            this.cmbCertificate2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbCertificate2.Name = "cmbCertificate2";
            this.cmbCertificate2.Size = new System.Drawing.Size(438, 28);
            this.cmbCertificate2.TabIndex = 2;
            // 
            // lblCertificate2
            // 
            this.lblCertificate2.Location = new System.Drawing.Point(18, 51);
            this.lblCertificate2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCertificate2.Name = "lblCertificate2";
            this.lblCertificate2.Size = new System.Drawing.Size(106, 20);
            this.lblCertificate2.TabIndex = 0;
            this.lblCertificate2.Text = "Certificate:";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(1058, 887);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(112, 35);
            this.btnApply.TabIndex = 48;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(36, 887);
            this.btnAbout.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(112, 35);
            this.btnAbout.TabIndex = 49;
            this.btnAbout.Text = "אודות";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnLicense
            // 
            this.btnLicense.Location = new System.Drawing.Point(156, 887);
            this.btnLicense.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(112, 35);
            this.btnLicense.TabIndex = 50;
            this.btnLicense.Text = "רישיון";
            this.btnLicense.UseVisualStyleBackColor = true;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 936);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.tabSign);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ValmeRix Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmConfig_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmConfig_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmConfig_KeyPress);
            this.grDigSign.ResumeLayout(false);
            this.grDigSign.PerformLayout();
            this.grImage.ResumeLayout(false);
            this.grImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.grSign.ResumeLayout(false);
            this.grSign.PerformLayout();
            this.grSmartSign.ResumeLayout(false);
            this.grSmartSign.PerformLayout();
            this.tabSign.ResumeLayout(false);
            this.Sign1.ResumeLayout(false);
            this.Sign1.PerformLayout();
            this.Sign2.ResumeLayout(false);
            this.Sign2.PerformLayout();
            this.grSmartSign2.ResumeLayout(false);
            this.grSmartSign2.PerformLayout();
            this.grDigSign2.ResumeLayout(false);
            this.grDigSign2.PerformLayout();
            this.grImage2.ResumeLayout(false);
            this.grImage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage2)).EndInit();
            this.grSign2.ResumeLayout(false);
            this.grSign2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grDigSign;
        private System.Windows.Forms.CheckBox chkVisible;
        private System.Windows.Forms.GroupBox grImage;
        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.GroupBox grSign;
        private System.Windows.Forms.CheckBox chkDate;
        private System.Windows.Forms.TextBox txtBy;
        private System.Windows.Forms.Label lblBy;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtLoc;
        private System.Windows.Forms.Label lblLoc;
        private System.Windows.Forms.TextBox txtReason;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtPage;
        private System.Windows.Forms.RadioButton rdoAllPages;
        private System.Windows.Forms.RadioButton rdoLastPage;
        private System.Windows.Forms.RadioButton rdoPage;
        private System.Windows.Forms.CheckBox chkRTL;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtTop;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtLeft;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblPin;
        private System.Windows.Forms.ComboBox cmbCertificate;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.RadioButton rdoNoText;
        private System.Windows.Forms.RadioButton rdoWithText;
        private System.Windows.Forms.RadioButton rdoBG;
        private System.Windows.Forms.GroupBox grSmartSign;
        private System.Windows.Forms.RadioButton rdoSmartSign;
        private System.Windows.Forms.TextBox txtSignPort;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.TextBox txtCardName;
        private System.Windows.Forms.Label lblSignPort;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblCardName;
        private System.Windows.Forms.RadioButton rdoDirectSign;
        private System.Windows.Forms.CheckBox chkDigitalSign;
        private System.Windows.Forms.Button btnBrowseTest;
        private System.Windows.Forms.TextBox txtTest;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Button btnTestSign;
        private System.Windows.Forms.TabControl tabSign;
        private System.Windows.Forms.TabPage Sign1;
        private System.Windows.Forms.TabPage Sign2;
        private System.Windows.Forms.Button btnTestSign2;
        private System.Windows.Forms.Button btnBrowseTest2;
        private System.Windows.Forms.TextBox txtTest2;
        private System.Windows.Forms.Label lblTest2;
        private System.Windows.Forms.CheckBox chkDigitalSign2;
        private System.Windows.Forms.RadioButton rdoDirectSign2;
        private System.Windows.Forms.RadioButton rdoSmartSign2;
        private System.Windows.Forms.GroupBox grSmartSign2;
        private System.Windows.Forms.TextBox txtSignPort2;
        private System.Windows.Forms.TextBox txtServerName2;
        private System.Windows.Forms.TextBox txtCardName2;
        private System.Windows.Forms.Label lblSignPort2;
        private System.Windows.Forms.Label lblServerName2;
        private System.Windows.Forms.Label lblCardName2;
        private System.Windows.Forms.GroupBox grDigSign2;
        private System.Windows.Forms.CheckBox chkVisible2;
        private System.Windows.Forms.GroupBox grImage2;
        private System.Windows.Forms.RadioButton rdoNoText2;
        private System.Windows.Forms.RadioButton rdoWithText2;
        private System.Windows.Forms.RadioButton rdoBG2;
        private System.Windows.Forms.PictureBox picImage2;
        private System.Windows.Forms.Button btnImage2;
        private System.Windows.Forms.TextBox txtImage2;
        private System.Windows.Forms.Label lblImage2;
        private System.Windows.Forms.GroupBox grSign2;
        private System.Windows.Forms.CheckBox chkDate2;
        private System.Windows.Forms.TextBox txtBy2;
        private System.Windows.Forms.Label lblBy2;
        private System.Windows.Forms.TextBox txtInfo2;
        private System.Windows.Forms.Label lblInfo2;
        private System.Windows.Forms.TextBox txtLoc2;
        private System.Windows.Forms.Label lblLoc2;
        private System.Windows.Forms.TextBox txtReason2;
        private System.Windows.Forms.Label lblReason2;
        private System.Windows.Forms.TextBox txtPage2;
        private System.Windows.Forms.RadioButton rdoAllPages2;
        private System.Windows.Forms.RadioButton rdoLastPage2;
        private System.Windows.Forms.RadioButton rdoPage2;
        private System.Windows.Forms.CheckBox chkRTL2;
        private System.Windows.Forms.TextBox txtHeight2;
        private System.Windows.Forms.Label lblHeight2;
        private System.Windows.Forms.TextBox txtTop2;
        private System.Windows.Forms.Label lblTop2;
        private System.Windows.Forms.TextBox txtWidth2;
        private System.Windows.Forms.Label lblWidth2;
        private System.Windows.Forms.TextBox txtLeft2;
        private System.Windows.Forms.Label lblLeft2;
        private System.Windows.Forms.TextBox txtPin2;
        private System.Windows.Forms.Label lblPin2;
        private System.Windows.Forms.ComboBox cmbCertificate2;
        private System.Windows.Forms.Label lblCertificate2;
        private System.Windows.Forms.RadioButton rdoNone;
        private System.Windows.Forms.RadioButton rdoNone2;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.Button btnLicense;
    }
}
