/*
 * Loads the digital-signing settings for two independent signature slots from config.xml in the
 * startup folder and shows them on two mirrored tab pages. The user edits them there and writes
 * them back with OK, Apply or Ctrl+S. Both constructors build the designer controls, turn on
 * right-to-left, mirror child positions inside containers, replace the captions with Hebrew text,
 * and then call LoadSignSettings to fill the controls from the file. Each save path rereads the
 * file into config, lets SaveSignSettings overwrite fields from the controls, and serializes only
 * when that returns true. The sign-type radio buttons enable or disable the SmartSign and
 * direct-sign groups of their own tab, and the test buttons call SignUtility.SignTest on a chosen
 * PDF.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace MidaNor
{
	public partial class frmConfig : Form
	{
		/// <summary>
		/// Set only by the second constructor; it must name an existing file, which is then handed
		/// to Configure.
		/// </summary>
		private string m_sFilePath = "";
        /// <summary>
        /// Copied from Configure._Regname; an empty value makes the second constructor close the
        /// form before any settings are loaded.
        /// </summary>
        private string m_sRegName = "";
        /// <summary>
        /// Fixed literal passed together with the registration name to Global.CheckLicense.
        /// </summary>
        private string m_sOwner = "";
        /// <summary>
        /// Settings object shared by load and save. OK and Apply replace it with a fresh read of
        /// the file before SaveSignSettings writes into it, so fields that the save branch does not
        /// touch keep their on-disk values.
        /// </summary>
        private SerializableData config;
        /// <summary>
        /// Holds the bUser argument of the second constructor.
        /// </summary>
        private bool m_bUser;
        /// <summary>
        /// Static and computed once per process; LoadSignSettings, btnOK_Click and btnApply_Click
        /// all read and write this one path.
        /// </summary>
        private static string sConfigPath = Application.StartupPath + "\\config.xml";

        /// <summary>
        /// Unlike the other constructor, this path makes no file or license check.
        /// InitializeComponent has to run first because every later step reads or writes designer
        /// controls.
        /// </summary>
        public frmConfig()
		{
            InitializeComponent();
            switch_language();
            SetRTL(true);
            refreshControls();
            LoadSignSettings();
        }

        public frmConfig(string sFilePath, bool bUser)
        {
            InitializeComponent();
            m_sFilePath = sFilePath;
            // On a missing file the constructor shows a message, calls Close and returns early, so
            // right-to-left, captions and saved settings are never applied. The caller still
            // receives the object.
            if (!System.IO.File.Exists(m_sFilePath))
            {
                MessageBox.Show("Missing configuration file");
                Close();
                return;
            }
            Configure Config = new Configure(m_sFilePath);
            m_sRegName = Config._Regname;
            // Assigned before the emptiness check below, so the owner value is set even when the
            // form then closes.
            m_sOwner = "REGNAME";
            if (m_sRegName.Length == 0)
            {
                MessageBox.Show("Missing Company Name");
                Close();
                return;
            }
            m_bUser = bUser;
            // The return value, if any, is not used here; the constructor goes on to build the
            // form regardless.
            Global.CheckLicense(m_sRegName, m_sOwner);
            switch_language();
            SetRTL(true);
            refreshControls();
            LoadSignSettings();
        }

        private void grScan_Enter(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// The flag is passed down to ApplyRTL but never tested there, so each call mirrors the
		/// layout. Calling it twice would swap every control back to its original position.
		/// </summary>
		private void SetRTL(bool setRTL)
		{
			ApplyRTL(setRTL, this);
		}

		/// <summary>
		/// Repositions only the direct children of a Panel or GroupBox, each relative to that
		/// container's own size, and then recurses into every child. TabPage derives from Panel, so
		/// the contents of both tabs are mirrored as well. Top-level form buttons are left to the
		/// form's RightToLeftLayout.
		/// </summary>
		private void ApplyRTL(Boolean setRTL, Control startControl)
		{
			if ((startControl is Panel || startControl is GroupBox ))
			{
				foreach (Control c in startControl.Controls)
				{
					c.Location = CalculateRTL(c.Location, startControl.Size, c.Size);
				}
			}

			foreach (Control c in startControl.Controls)
			{
				ApplyRTL(setRTL, c);
			}
		}

		/// <summary>
		/// Reflects a child horizontally inside its parent and keeps Y. For example, grImage at X
		/// 600 with width 435 inside grDigSign of width 1068 moves to 1068 - 435 - 600 = 33.
		/// </summary>
		private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
		{
			return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
		}

		private void switch_language()
		{
            // Overrides the designer's RightToLeft.No at run time. Together with the designer's
            // RightToLeftLayout = true, this mirrors the form's own layout, and child controls
            // that inherit RightToLeft follow it.
            this.RightToLeft = RightToLeft.Yes;
        }

		private void frmConfig_Load(object sender, EventArgs e)
		{
            try
            {
                // Fits the window to the bottom row of buttons plus 40 pixels. At designer scale
                // that is 887 + 35 + 40 = 962, and this replaces the height derived from
                // ClientSize.
                this.Height = btnApply.Top + btnApply.Height + 40;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.GetType().Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Fills tab one and then tab two from config. The whole body sits in one try, so an
        /// exception part way through leaves every later control at its designer default and only
        /// shows a message.
        /// </summary>
        private void LoadSignSettings()
        {
            try
            {
                if (System.IO.File.Exists(sConfigPath))
                {
                    // Reads the file when present. Otherwise a new SerializableData supplies
                    // whatever defaults its constructor sets.
                    config = SerializableData.DeserializeFromXML(sConfigPath);
                }
                else
                {
                    config = new SerializableData();
                }

                chkDigitalSign.Checked = config.signData._AutoSign;

                txtCardName.Text = config.signData._SSCard;
                txtServerName.Text = config.signData._SSServer;
                txtSignPort.Text = config.signData._SSPort.ToString();

                // Lists the DNS name of each certificate in the current user's personal store.
                // FindString matches items that start with the given text, ignoring case, so a
                // name that is a prefix of an item already listed is not added.
                cmbCertificate.Items.Clear();
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);

                X509Certificate2Enumerator enumerator = store.Certificates.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    string strSubject = enumerator.Current.GetNameInfo(X509NameType.DnsName, false);
                    if (cmbCertificate.FindString(strSubject) == -1)
                        cmbCertificate.Items.Add(strSubject);
                }
                // Assigning Text shows the saved name even if it is not in the list, because the
                // default DropDown style accepts free text. SaveSignSettings later stores whatever
                // Text holds.
                cmbCertificate.Text = config.signData._Certificate;


                // Decrypts with the same key string that SaveSignSettings uses when encrypting, so
                // the two calls must stay in step.
                txtPin.Text = CryptUtility.Decrypt(config.signData._PIN, "PIN_KEY_PLACEHOLDER");
                chkVisible.Checked = config.signData._Visible;
                // The image and placement groups follow the saved visibility flag here. No shown
                // handler updates them when chkVisible changes afterwards.
                grImage.Enabled = grSign.Enabled = chkVisible.Checked;
                txtLeft.Text = config.signData._Left.ToString();
                txtTop.Text = config.signData._Top.ToString();
                txtWidth.Text = config.signData._Width.ToString();
                txtHeight.Text = config.signData._Height.ToString();
                chkRTL.Checked = config.signData._RTL;
                // Page encoding, mirrored by SaveSignSettings: a positive number is a specific
                // page, a negative one means the last page, and zero means all pages. For example,
                // a stored 4 checks rdoPage and puts "4" in txtPage, while -1 checks rdoLastPage
                // and disables txtPage.
                if (config.signData._Page > 0)
                {
                    rdoPage.Checked = true;
                    txtPage.Enabled = true;
                    txtPage.Text = config.signData._Page.ToString();
                }
                else if (config.signData._Page < 0)
                {
                    rdoLastPage.Checked = true;
                    txtPage.Enabled = false;
                }
                else
                {
                    rdoAllPages.Checked = true;
                    txtPage.Enabled = false;
                }
                txtReason.Text = config.signData._Reason;
                txtLoc.Text = config.signData._Location;
                txtInfo.Text = config.signData._Information;
                txtBy.Text = config.signData._By;
                chkDate.Checked = config.signData._Date;
                txtImage.Text = config.signData._ImagePath;
                // ImageView encoding: 1 is image and text, -1 is image only, 0 is background. Any
                // other stored value sets all three radios to unchecked.
                rdoWithText.Checked = config.signData._ImageView == 1;
                rdoNoText.Checked = config.signData._ImageView == -1;
                rdoBG.Checked = config.signData._ImageView == 0;
                // Bitmap built from a path keeps that file open while the image is shown.
                // StretchImage is used here, whereas the browse button switches to Zoom.
                if (System.IO.File.Exists(config.signData._ImagePath))
                {
                    Bitmap bmp = new Bitmap(config.signData._ImagePath);
                    picImage.SizeMode = PictureBoxSizeMode.StretchImage;
                    picImage.Image = bmp;
                }
                // SignType encoding: 0 is none, 1 is SmartSign, 2 is direct signing. Checking a
                // radio also fires its CheckedChanged handler, and the Enabled assignments that
                // follow fix the final state. For any other value no radio is checked and both
                // groups keep their designer Enabled state.
                if (config.signData._SignType == 0)
                {
                    rdoNone.Checked = true;
                    grDigSign.Enabled = false;
                    grSmartSign.Enabled = false;
                }
                else if (config.signData._SignType == 1)
                {
                    rdoSmartSign.Checked = true;
                    grDigSign.Enabled = false;
                    grSmartSign.Enabled = true;
                }
                else if (config.signData._SignType == 2)
                {
                    rdoDirectSign.Checked = true;
                    grDigSign.Enabled = true;
                    grSmartSign.Enabled = false;
                }
                // Both method radios end up enabled whatever the stored type is.
                rdoDirectSign.Enabled = true;
                rdoSmartSign.Enabled = true;

                // Second slot, loaded by the same rules from the fields ending in 2.
                chkDigitalSign2.Checked = config.signData._AutoSign2;
                txtCardName2.Text = config.signData._SSCard2;
                txtServerName2.Text = config.signData._SSServer2;
                txtSignPort2.Text = config.signData._SSPort2.ToString();

                cmbCertificate2.Items.Clear();
                // Reuses the store object opened for tab one and enumerates its certificates a
                // second time for the second combo box.
                store.Open(OpenFlags.ReadOnly);

                enumerator = store.Certificates.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    string strSubject = enumerator.Current.GetNameInfo(X509NameType.DnsName, false);
                    if (cmbCertificate2.FindString(strSubject) == -1)
                        cmbCertificate2.Items.Add(strSubject);
                }
                cmbCertificate2.Text = config.signData._Certificate2;


                // Uses the same key as the first slot's PIN.
                txtPin2.Text = CryptUtility.Decrypt(config.signData._PIN2, "PIN_KEY_PLACEHOLDER");
                chkVisible2.Checked = config.signData._Visible2;
                grImage2.Enabled = grSign2.Enabled = chkVisible2.Checked;
                txtLeft2.Text = config.signData._Left2.ToString();
                txtTop2.Text = config.signData._Top2.ToString();
                txtWidth2.Text = config.signData._Width2.ToString();
                txtHeight2.Text = config.signData._Height2.ToString();
                chkRTL2.Checked = config.signData._RTL2;
                if (config.signData._Page2 > 0)
                {
                    rdoPage2.Checked = true;
                    txtPage2.Enabled = true;
                    txtPage2.Text = config.signData._Page2.ToString();
                }
                else if (config.signData._Page2 < 0)
                {
                    rdoLastPage2.Checked = true;
                    txtPage2.Enabled = false;
                }
                else
                {
                    rdoAllPages2.Checked = true;
                    txtPage2.Enabled = false;
                }
                txtReason2.Text = config.signData._Reason2;
                txtLoc2.Text = config.signData._Location2;
                txtInfo2.Text = config.signData._Information2;
                txtBy2.Text = config.signData._By2;
                chkDate2.Checked = config.signData._Date2;
                txtImage2.Text = config.signData._ImagePath2;
                rdoWithText2.Checked = config.signData._ImageView2 == 1;
                rdoNoText2.Checked = config.signData._ImageView2 == -1;
                rdoBG2.Checked = config.signData._ImageView2 == 0;
                if (System.IO.File.Exists(config.signData._ImagePath2))
                {
                    Bitmap bmp = new Bitmap(config.signData._ImagePath2);
                    picImage2.SizeMode = PictureBoxSizeMode.StretchImage;
                    picImage2.Image = bmp;
                }
                // rdoNone2, rdoSmartSign2 and rdoDirectSign2 sit on Sign2, so they form a group
                // separate from the tab-one radios on Sign1.
                if (config.signData._SignType2 == 0)
                {
                    rdoNone2.Checked = true;
                    grDigSign2.Enabled = false;
                    grSmartSign2.Enabled = false;
                }
                else if (config.signData._SignType2 == 1)
                {
                    rdoSmartSign2.Checked = true;
                    grDigSign2.Enabled = false;
                    grSmartSign2.Enabled = true;
                }
                else if (config.signData._SignType2 == 2)
                {
                    rdoDirectSign2.Checked = true;
                    grDigSign2.Enabled = true;
                    grSmartSign2.Enabled = false;
                }
                rdoDirectSign2.Enabled = true;
                rdoSmartSign2.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure in either tab, including a bad XML file, an unreadable image or a
                // store error, ends up here.
                MessageBox.Show("ConfigForm::LoadSignSettings Error : " + ex.Message);
            }
        }

        /// <summary>
        /// Copies control values into config but does not write the file; callers serialize only on
        /// true. For each slot, only the branch for the selected sign type writes its fields. With
        /// SmartSign chosen, for example, the certificate, PIN and placement fields keep whatever
        /// config held.
        /// </summary>
        private bool SaveSignSettings()
        {
            try
            {
                // Stored for every sign type, including none.
                config.signData._AutoSign = chkDigitalSign.Checked;
                if (rdoSmartSign.Checked)
                {
                    config.signData._SignType = 1;
                    config.signData._SSCard = txtCardName.Text;
                    config.signData._SSServer = txtServerName.Text;
                    // Convert.ToInt32 throws on empty, non-numeric or out-of-range text. Fields
                    // assigned before the throw stay changed in config, which OK and Apply then do
                    // not save.
                    config.signData._SSPort = Convert.ToInt32(txtSignPort.Text);
                }
                else if (rdoDirectSign.Checked)
                {
                    config.signData._SignType = 2;
                    config.signData._Certificate = cmbCertificate.Text;
                    // The stored PIN is the encrypted form; LoadSignSettings decrypts it with the
                    // same key.
                    config.signData._PIN = CryptUtility.Encrypt(txtPin.Text, "PIN_KEY_PLACEHOLDER");
                    config.signData._Visible = chkVisible.Checked;
                    config.signData._Left = Convert.ToInt32(txtLeft.Text);
                    config.signData._Top = Convert.ToInt32(txtTop.Text);
                    config.signData._Width = Convert.ToInt32(txtWidth.Text);
                    config.signData._Height = Convert.ToInt32(txtHeight.Text);
                    config.signData._RTL = chkRTL.Checked;
                    // Inverse of the load encoding. Typing "0" in txtPage is read back next time
                    // as all pages, and "-3" as last page.
                    if (rdoPage.Checked)
                    {
                        config.signData._Page = Convert.ToInt32(txtPage.Text);
                    }
                    else if (rdoLastPage.Checked)
                    {
                        config.signData._Page = -1;
                    }
                    else if (rdoAllPages.Checked)
                    {
                        config.signData._Page = 0;
                    }
                    config.signData._Reason = txtReason.Text;
                    config.signData._Location = txtLoc.Text;
                    config.signData._Information = txtInfo.Text;
                    config.signData._By = txtBy.Text;
                    config.signData._Date = chkDate.Checked;
                    config.signData._ImagePath = txtImage.Text;
                    // If none of the three image radios is checked, _ImageView keeps its previous
                    // value.
                    if (rdoWithText.Checked)
                    {
                        config.signData._ImageView = 1;
                    }
                    else if (rdoNoText.Checked)
                    {
                        config.signData._ImageView = -1;
                    }
                    else if (rdoBG.Checked)
                    {
                        config.signData._ImageView = 0;
                    }
                }
                else
                {
                    // With None selected only the type is written; that slot's other fields stay
                    // as they were in config.
                    config.signData._SignType = 0;
                }

                // Second slot, saved by the same rules into the fields ending in 2.
                config.signData._AutoSign2 = chkDigitalSign2.Checked;
                if (rdoSmartSign2.Checked)
                {
                    config.signData._SignType2 = 1;
                    config.signData._SSCard2 = txtCardName2.Text;
                    config.signData._SSServer2 = txtServerName2.Text;
                    config.signData._SSPort2 = Convert.ToInt32(txtSignPort2.Text);
                }
                else if (rdoDirectSign2.Checked)
                {
                    config.signData._SignType2 = 2;
                    config.signData._Certificate2 = cmbCertificate2.Text;
                    config.signData._PIN2 = CryptUtility.Encrypt(txtPin2.Text, "PIN_KEY_PLACEHOLDER");
                    config.signData._Visible2 = chkVisible2.Checked;
                    config.signData._Left2 = Convert.ToInt32(txtLeft2.Text);
                    config.signData._Top2 = Convert.ToInt32(txtTop2.Text);
                    config.signData._Width2 = Convert.ToInt32(txtWidth2.Text);
                    config.signData._Height2 = Convert.ToInt32(txtHeight2.Text);
                    config.signData._RTL2 = chkRTL2.Checked;
                    if (rdoPage2.Checked)
                    {
                        config.signData._Page2 = Convert.ToInt32(txtPage2.Text);
                    }
                    else if (rdoLastPage2.Checked)
                    {
                        config.signData._Page2 = -1;
                    }
                    else if (rdoAllPages2.Checked)
                    {
                        config.signData._Page2 = 0;
                    }
                    config.signData._Reason2 = txtReason2.Text;
                    config.signData._Location2 = txtLoc2.Text;
                    config.signData._Information2 = txtInfo2.Text;
                    config.signData._By2 = txtBy2.Text;
                    config.signData._Date2 = chkDate2.Checked;
                    config.signData._ImagePath2 = txtImage2.Text;
                    if (rdoWithText2.Checked)
                    {
                        config.signData._ImageView2 = 1;
                    }
                    else if (rdoNoText2.Checked)
                    {
                        config.signData._ImageView2 = -1;
                    }
                    else if (rdoBG2.Checked)
                    {
                        config.signData._ImageView2 = 0;
                    }
                }
                else
                {
                    config.signData._SignType2 = 0;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any conversion or encryption error in either slot lands here. Tab-one fields
                // assigned before the error stay changed in config, but the callers return without
                // writing the file.
                MessageBox.Show("Failed to Save Configuration : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces the designer's English captions with Hebrew text for the form, the OK, Cancel
        /// and Apply buttons, and both tabs. The About and License buttons keep their designer
        /// text.
        /// </summary>
        private void refreshControls()
		{
			btnCancel.Text = "בטל";
			btnOK.Text = "אישור";
            btnApply.Text = "החל";
            this.Text = "הגדרות חתימה דיגיטלית";
            Sign1.Text = "חתימה ראשונה";
            btnTestSign.Text = "חתום";
            chkDate.Text = "תאריך חתימה";
            chkRTL.Text = "כיוון טקסט מימין לשמאל";
            chkDigitalSign.Text = "בצע חתימה בעת סריקה עם ברקודים";
            chkVisible.Text = "חתימה גלויה";
            lblBy.Text = "נחתם על ידי:";
            lblCardName.Text = "שם כרטיס:";
            lblCertificate.Text = "תעודה:";
            lblHeight.Text = "גובה:";
            lblImage.Text = "נתיב קובץ תמונה:";
            lblInfo.Text = "מידע התקשרות:";
            lblLeft.Text = "משמאל:";
            lblLoc.Text = "מקום החתימה:";
            lblPin.Text = "סיסמה:";
            lblReason.Text = "סיבת החתימה:";
            lblServerName.Text = "שם שרת:";
            lblSignPort.Text = "ערוץ:";
            lblTop.Text = "מלמעלה:";
            lblWidth.Text = "רוחב:";
            rdoAllPages.Text = "חתימה בכל הדפים";
            rdoBG.Text = "תמונה כרקע";
            rdoLastPage.Text = "חתימה בעמוד אחרון";
            rdoNoText.Text = "תמונה בלבד";
            rdoPage.Text = "חתימה בעמוד:";
            rdoWithText.Text = "תמונה וטקסט";
            lblTest.Text = "נתיב לקובץ PDF:";

            Sign2.Text = "חתימה שנייה";
            btnTestSign2.Text = "חתום";
            chkDate2.Text = "תאריך חתימה";
            chkRTL2.Text = "כיוון טקסט מימין לשמאל";
            chkDigitalSign2.Text = "בצע חתימה בעת סריקה עם ברקודים";
            chkVisible2.Text = "חתימה גלויה";
            lblBy2.Text = "נחתם על ידי:";
            lblCardName2.Text = "שם כרטיס:";
            lblCertificate2.Text = "תעודה:";
            lblHeight2.Text = "גובה:";
            lblImage2.Text = "נתיב קובץ תמונה:";
            lblInfo2.Text = "מידע התקשרות:";
            lblLeft2.Text = "משמאל:";
            lblLoc2.Text = "מקום החתימה:";
            lblPin2.Text = "סיסמה:";
            lblReason2.Text = "סיבת החתימה:";
            lblServerName2.Text = "שם שרת:";
            lblSignPort2.Text = "ערוץ:";
            lblTop2.Text = "מלמעלה:";
            lblWidth2.Text = "רוחב:";
            rdoAllPages2.Text = "חתימה בכל הדפים";
            rdoBG2.Text = "תמונה כרקע";
            rdoLastPage2.Text = "חתימה בעמוד אחרון";
            rdoNoText2.Text = "תמונה בלבד";
            rdoPage2.Text = "חתימה בעמוד:";
            rdoWithText2.Text = "תמונה וטקסט";
            lblTest2.Text = "נתיב לקובץ PDF:";
        }
        
        /// <summary>
        /// Rereads the file so that config starts from the saved state rather than from an earlier
        /// Apply or load. The reads and writes here sit outside any try block, so a file error is
        /// not caught in this method. The form stays open when SaveSignSettings fails.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
		{
            if (System.IO.File.Exists(sConfigPath))
            {
                config = SerializableData.DeserializeFromXML(sConfigPath);
            }
            else
            {
                config = new SerializableData();
            }
            if (!SaveSignSettings())
                return;
            SerializableData.SerializeToXML(config, sConfigPath);

            Close();
        }

        /// <summary>
        /// Shows the chosen image in the preview and records its path. If the Bitmap constructor
        /// throws, the old image and path stay and only the message appears.
        /// </summary>
        private void btnImage_Click(object sender, EventArgs e)
        {
            try
            {
                //open file dialog   
                OpenFileDialog open_dialog = new OpenFileDialog();

                //image filters  
                open_dialog.Title = "Open Image";
                // The final "All Files" choice allows any file; a non-image then fails in the
                // Bitmap constructor and is reported by the catch.
                open_dialog.Filter = "JPEG Files (*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF|BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE|GIF Files (*.GIF)|*.GIF|TIFF Files (*.TIF;*.TIFF)|*.TIF;*.TIFF|PNG Files (*.PNG)|*.PNG|All Files (*.*)|*.*";
                if (open_dialog.ShowDialog() == DialogResult.OK)
                {
                    picImage.SizeMode = PictureBoxSizeMode.Zoom;
                    // The previous image is disposed only after the new one is assigned, so the
                    // picture box never holds a disposed image.
                    Image old = picImage.Image;
                    picImage.Image = new Bitmap(open_dialog.FileName);
                    if (old != null)
                        old.Dispose();
                    txtImage.Text = open_dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void chkDate_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkRTL_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, but anything already written by Apply stays on disk.
            Close();
        }

        /// <summary>
        /// Runs when rdoSmartSign is checked and when it is unchecked, each time setting the
        /// SmartSign group and the direct-sign group to opposite states.
        /// </summary>
        private void rdoSmartSign_CheckedChanged(object sender, EventArgs e)
        {
            grSmartSign.Enabled = rdoSmartSign.Checked;
            grDigSign.Enabled = !rdoSmartSign.Checked;
        }

        /// <summary>
        /// Counterpart of rdoSmartSign_CheckedChanged for the direct-sign radio, with the two
        /// groups swapped.
        /// </summary>
        private void rdoDirectSign_CheckedChanged(object sender, EventArgs e)
        {
            grDigSign.Enabled = rdoDirectSign.Checked;
            grSmartSign.Enabled = !rdoDirectSign.Checked;
        }

        private void rdoDirectSign_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opened modally, so this form waits until frmAbout closes.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            frmAbout f = new frmAbout();
            f.ShowDialog();
        }

        /// <summary>
        /// Global.CheckSigningState must pass before any signing attempt; otherwise only the
        /// license message is shown. The first tab passes true to SignTest and the second tab
        /// passes false, and the returned bool selects the success or failure message.
        /// </summary>
        private void btnTestSign_Click(object sender, EventArgs e)
        {
            if (Global.CheckSigningState())
            {
                if (SignUtility.SignTest(txtTest.Text, true))
                {
                    MessageBox.Show("המסמך נחתם בהצלחה");
                }
                else
                {
                    MessageBox.Show("החתימה נכשלה", "חתימה דיגיטלית", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("הרשיון אינו כולל חתימה דיגיטלית");
            }
        }

        /// <summary>
        /// Only fills txtTest with the chosen path; nothing is signed until btnTestSign is clicked.
        /// </summary>
        private void btnBrowseTest_Click(object sender, EventArgs e)
        {
            try
            {
                //open file dialog   
                OpenFileDialog open_dialog = new OpenFileDialog();

                open_dialog.Title = "Open PDF file";
                open_dialog.Filter = "PDF Files (*.PDF)|*.PDF";
                if (open_dialog.ShowDialog() == DialogResult.OK)
                {
                    txtTest.Text = open_dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnLicense_Click(object sender, EventArgs e)
        {
            // Shown modally, like frmAbout.
            frmLicense f = new frmLicense();
            f.ShowDialog();
        }

        private void sourceListBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lblTest_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tab-two counterpart of btnBrowseTest_Click, writing into txtTest2.
        /// </summary>
        private void btnBrowseTest2_Click(object sender, EventArgs e)
        {
            try
            {
                //open file dialog   
                OpenFileDialog open_dialog = new OpenFileDialog();

                open_dialog.Title = "Open PDF file";
                open_dialog.Filter = "PDF Files (*.PDF)|*.PDF";
                if (open_dialog.ShowDialog() == DialogResult.OK)
                {
                    txtTest2.Text = open_dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Tab-two counterpart of btnImage_Click, using picImage2 and txtImage2 with the same
        /// dispose order.
        /// </summary>
        private void btnImage2_Click(object sender, EventArgs e)
        {
            try
            {
                //open file dialog   
                OpenFileDialog open_dialog = new OpenFileDialog();

                //image filters  
                open_dialog.Title = "Open Image";
                open_dialog.Filter = "JPEG Files (*.JPG;*.JPEG;*.JPE;*.JFIF)|*.JPG;*.JPEG;*.JPE;*.JFIF|BMP Files (*.BMP;*.DIB;*.RLE)|*.BMP;*.DIB;*.RLE|GIF Files (*.GIF)|*.GIF|TIFF Files (*.TIF;*.TIFF)|*.TIF;*.TIFF|PNG Files (*.PNG)|*.PNG|All Files (*.*)|*.*";
                if (open_dialog.ShowDialog() == DialogResult.OK)
                {
                    picImage2.SizeMode = PictureBoxSizeMode.Zoom;
                    Image old = picImage2.Image;
                    picImage2.Image = new Bitmap(open_dialog.FileName);
                    if (old != null)
                        old.Dispose();
                    txtImage2.Text = open_dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Tab-two counterpart of rdoSmartSign_CheckedChanged, working on grSmartSign2 and
        /// grDigSign2.
        /// </summary>
        private void rdoSmartSign2_CheckedChanged(object sender, EventArgs e)
        {
            grSmartSign2.Enabled = rdoSmartSign2.Checked;
            grDigSign2.Enabled = !rdoSmartSign2.Checked;
        }

        /// <summary>
        /// Tab-two counterpart of rdoDirectSign_CheckedChanged.
        /// </summary>
        private void rdoDirectSign2_CheckedChanged(object sender, EventArgs e)
        {
            grDigSign2.Enabled = rdoDirectSign2.Checked;
            grSmartSign2.Enabled = !rdoDirectSign2.Checked;
        }

        private void chkDigitalSign_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cmbCertificate_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void rdoWithText_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same flow as btnTestSign_Click, but passes txtTest2 and false to SignTest.
        /// </summary>
        private void btnTestSign2_Click(object sender, EventArgs e)
        {
            if (Global.CheckSigningState())
            {
                if (SignUtility.SignTest(txtTest2.Text, false))
                {
                    MessageBox.Show("המסמך נחתם בהצלחה");
                }
                else
                {
                    MessageBox.Show("החתימה נכשלה", "חתימה דיגיטלית", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show("הרשיון אינו כולל חתימה דיגיטלית");
            }
        }

        /// <summary>
        /// Checking None disables both groups on tab one; unchecking it enables both until the
        /// newly checked radio's handler sets them.
        /// </summary>
        private void rdoNone_CheckedChanged(object sender, EventArgs e)
        {
            grDigSign.Enabled = !rdoNone.Checked;
            grSmartSign.Enabled = !rdoNone.Checked;
        }

        /// <summary>
        /// Tab-two counterpart of rdoNone_CheckedChanged.
        /// </summary>
        private void rdoNone2_CheckedChanged(object sender, EventArgs e)
        {
            grDigSign2.Enabled = !rdoNone2.Checked;
            grSmartSign2.Enabled = !rdoNone2.Checked;
        }

        /// <summary>
        /// Same steps as btnOK_Click without closing, so the form stays open after a successful
        /// write and can be saved again.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(sConfigPath))
            {
                config = SerializableData.DeserializeFromXML(sConfigPath);
            }
            else
            {
                config = new SerializableData();
            }
            if (!SaveSignSettings())
                return;
            SerializableData.SerializeToXML(config, sConfigPath);
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form receives the key before the focused
        /// control. Ctrl+S then acts like OK: it saves and closes the form.
        /// </summary>
        private void frmConfig_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                btnOK.PerformClick();
            }
        }

        private void frmConfig_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
