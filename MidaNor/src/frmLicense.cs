/*
 * Shows and edits the licence state of the program. It reads a licence key from config.xml beside
 * the executable and an .ini configuration file chosen by the caller or through a file dialog.
 * Construction reads the .ini file, picks the licensee identifier and passes it to
 * Global.CheckLicense. The Load event then applies the language, mirrors the layout and fills the
 * status text, the key box and the user list. The buttons save a new key, email the licence
 * details, edit the pipe-separated user list that the licence's Devices count caps, or close the
 * form. Before closing, the Cancel button checks the stored key and the block flag. The add,
 * delete and OK handlers call Load on tmpLicense, so they rely on GetLicenseMessage having created
 * it during the Load event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace MidaNor
{
    public partial class frmLicense : Form
    {
        /// <summary>
        /// Picks Hebrew texts and right-to-left layout when true; it is set here and assigned
        /// nowhere else in this class, and btnCancel_Click declares its own local of the same name.
        /// </summary>
        bool bHeb = true ; 
        /// <summary>
        /// Reads attributes of the executing assembly, the one holding this code, which can differ
        /// from the program's entry assembly.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }
        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        /// <summary>
        /// Like the getters that follow, this takes only the first matching attribute and gives an
        /// empty string when there is none.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }
        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        } 
        /// <summary>
        /// Licence parsed from the stored key; created in GetLicenseMessage and btnSend_Click and
        /// loaded again by the add, delete and OK handlers before they read Devices.
        /// </summary>
        private LicenseUtility tmpLicense;
        private bool m_bUser ; 
        /// <summary>
        /// m_sRegName holds the licensee identifier read from the .ini file, m_sOwner the name of
        /// the field it came from, and m_sFilePath the .ini path; loadLicense fills all three.
        /// </summary>
        private string m_sRegName = "", m_sOwner = "", m_sFilePath = "";
  
        private string prodName = "ValmeRix";

 
        /// <summary>
        /// Becomes true in loadLicense when the configuration has a non-empty scanner source name,
        /// which switches the identifier to the licence number field.
        /// </summary>
        bool bOneERP = false;
		/// <summary>
		/// Asks for the .ini file before the form is built; if the dialog is cancelled, filepath
		/// stays empty and loadLicense reports the missing configuration file.
		/// </summary>
		public frmLicense()
		{
            string filepath = string.Empty;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = Application.StartupPath;
                openFileDialog.Filter = "ini files (*.ini)|*.ini";
                // Puts the process current directory back after the dialog closes, so later
                // relative paths are not affected by the folder the user browsed to.
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filepath = openFileDialog.FileName;
                }
            }
          
            // loadLicense runs before InitializeComponent, while no controls exist yet, so it must
            // only touch fields and show message boxes.
            loadLicense(filepath, true);
            InitializeComponent();
		}

        /// <summary>
        /// Reads the .ini file through Configure, chooses between the licence number and the
        /// registration name as identifier, and passes that value together with its field name to
        /// Global.CheckLicense.
        /// </summary>
        private void loadLicense(string sFilePath, bool bUser)
        {
            m_sFilePath = sFilePath;
            if (!File.Exists(m_sFilePath))
            {
                MessageBox.Show("Missing configuration file");
                Close();
            }

            Configure conf = new Configure(m_sFilePath);
           
            // Any non-empty scanner source name selects the licence number mode; for example, with
            // that field set, m_sRegName takes conf._LicenseNum and m_sOwner becomes "LicenseNum".
            if (conf._ScannerSourceName.Length > 0)
            {
                bOneERP = true;
            }
            if (bOneERP)
            {
                m_sRegName = conf._LicenseNum;
                m_sOwner = "LicenseNum";
            }
            else
            {
                m_sRegName = conf._Regname;
                m_sOwner = "REGNAME";
            }
            if (m_sRegName.Length == 0)
            {
                MessageBox.Show("Missing Company Name");
                Close();
            }
            m_bUser = bUser;
            // CheckLicense gets both the value and the name of the field it was read from.
            Global.CheckLicense(m_sRegName, m_sOwner);
        }

        /// <summary>
        /// Used by callers that already know the .ini path; bUser is only stored.
        /// </summary>
        public frmLicense( string sFilePath, bool bUser)
        {          
            loadLicense(sFilePath, bUser);
            InitializeComponent();
        }
        /// <summary>
        /// Builds the status text for lblDescription, fills the key, current user and user count
        /// boxes, and can add the current Windows user to the stored list and save config.xml. Any
        /// exception comes back as text prefixed with the method name, so it shows in the label
        /// instead of reaching the Load handler.
        /// </summary>
        private string GetLicenseMessage()
        {
            try
            {
                string currentLockey = GetCurrentLicenseKey();

                txtOrigCode.Text = currentLockey;
                tmpLicense = new LicenseUtility();
                string szMessageToPrint = "";
          

                // Every method here uses this config.xml beside the executable for the key, the
                // users and the log flag; it is separate from the .ini file.
                string filePath = Application.StartupPath + "\\config.xml";
                SerializableData config = null;
                string blockCode = "";

                if (File.Exists(filePath))
                {
                    config = SerializableData.DeserializeFromXML(filePath);
                    blockCode = config.licenseData._Preview;
                }
                // Left unchecked when config.xml does not exist.
                chkWriteToLog.Checked = config != null && config.WriteToLog == 1;

                // A missing block code counts as "0"; only "1" marks the program as blocked in the
                // test below.
                if (blockCode == null || blockCode == "") blockCode = "0";

                // An empty key or a block code of "1" gives the expired message without parsing
                // any key.
                if (currentLockey == null || currentLockey == "" || blockCode == "1")
                {
                    if (bHeb == false)
                    {
                     szMessageToPrint = "License expired." + Environment.NewLine + "Please contact you " + prodName + " vendor to purchase a license.";
                    }
                    else
                    {
                        szMessageToPrint = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                    }
                }
                else
                {
                    tmpLicense.Load(currentLockey);

                    // Devices from the key is the most users the list may hold; this box is
                    // overwritten with the "used/maximum" form further down.
                    txtUsersCnt.Text =  tmpLicense.Devices.ToString();

                    // Stored users are joined with '|'; empty entries, such as those from "a||b"
                    // or an empty string, are left out of the list. For example "alice|bob" gives
                    // two items.
                    string[] arr = config.licenseData._Users.Split('|');
                    bool bSet = false;
                    string user = Environment.UserName;
                    txtCurUser.Text = user;
                    lstUsers.Items.Clear();
                    foreach (string usr in arr)
                    {
                        if (usr == user)
                            bSet = true;
                        if (usr.Length > 0)
                            lstUsers.Items.Add(usr);
                    }
                    // The current user is added only when not listed and a seat is free; with
                    // Devices 3 and two users listed it is added and config.xml is saved, while
                    // with three listed nothing is added or saved.
                    if (bSet == false && lstUsers.Items.Count < tmpLicense.Devices)
                    {
                        lstUsers.Items.Add(user);
                        string[] allUsers = new string[lstUsers.Items.Count];
                        lstUsers.Items.CopyTo(allUsers, 0);
                        config.licenseData._Users = string.Join("|", allUsers);
                        SerializableData.SerializeToXML(config, filePath);
                    }
                    // Shows used against allowed, for example "2/3".
                    txtUsersCnt.Text = lstUsers.Items.Count + "/" + tmpLicense.Devices;
                
                    // UnlimitedTime marks a key with no expiry, so it is excluded before the date
                    // comparison.
                    if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime && tmpLicense.ExpiredDate < DateTime.Now)
                    {
                        if (bHeb == false)
                        {
                            szMessageToPrint = "License expired. Please contact you " + prodName + " vendor to purchase a license.";
                        }
                        else
                        {
                            szMessageToPrint = "רישיון פג תוקף. על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                        }
                    }
                    else if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Counts calendar days and ignores the time of day; a key expiring on the
                        // 10th read on the 7th gives 3, and one expiring later today gives 0.
                        int iDaysleft = Convert.ToInt32((tmpLicense.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
                        if (bHeb == false)
                        {
                            szMessageToPrint = "You have " + iDaysleft.ToString() + " days left in your evaluation period." + Environment.NewLine
                                             + "During evaluation period, all modules are available." + Environment.NewLine
                                             + "To purchase a permanent license, please contact your " + prodName + " vendor.";
                        }
                        else
                        {
                            szMessageToPrint = "נותרו לך " + iDaysleft.ToString()+ " ימים בתקופת ההערכה שלך. " + Environment.NewLine + "על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה";
                        }
                    }
                    else if (tmpLicense.ExpiredDate == LicenseUtility.UnlimitedTime)
                    {
                        if (bHeb == false)
                        {
                            szMessageToPrint = "The " + prodName + " is licensed";
                        }
                        else
                        {
                            szMessageToPrint = "תוכנת " + prodName + " מורשית לשימוש";
                        }
                    }
                }
            
                return szMessageToPrint;
            }
            catch (Exception ex)
            {
                return "frmLicense.GetLicenseMessage : " + ex.Message;
            }
        }

        /// <summary>
        /// Texts and mirroring are applied first, then the message, which needs the controls
        /// InitializeComponent has created.
        /// </summary>
        private void frmLicense_Load(object sender, EventArgs e)
        {
            switch_language();
            SetRTL(true);
            lblDescription.Text = GetLicenseMessage();
        }

        private void SetRTL(bool setRTL)
        {
            // Starts the recursive walk at the form itself.
            ApplyRTL(setRTL, this);
        }

        /// <summary>
        /// Walks the whole control tree depth first; any exception is shown in a message box and
        /// ends the walk at that level.
        /// </summary>
        private void ApplyRTL(bool setRTL, Control startControl)
        {
            try
            {
                    // Only children of a Panel or GroupBox are moved. The form's own children are
                    // laid out through RightToLeftLayout in the designer. The move happens
                    // whatever setRTL is, so calling this again flips the controls back rather than
                    // restoring left-to-right.
                    if (startControl is Panel || startControl is GroupBox)
                    {
                        foreach (Control control in startControl.Controls)
                        {
                            // For example, in a parent 200 wide, a child 50 wide at X 10 moves to
                            // X 140.
                            control.Location = CalculateRTL(control.Location, startControl.Size, control.Size);

                            if (setRTL)
                            {
                                control.RightToLeft = RightToLeft.Yes;
                            }
                            else
                            {
                                control.RightToLeft = RightToLeft.No;
                            }
                        }
                    }
                // Recurses into every child, the ones just moved included, so nested panels are
                // mirrored relative to their own parent.
                foreach (Control control in startControl.Controls)
                {
                    ApplyRTL(setRTL, control);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the X position across the parent's width and keeps Y; applying it twice gives
        /// back the first position.
        /// </summary>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }


        /// <summary>
        /// Sets the form title and the texts of the buttons, labels and check box in the language
        /// chosen by bHeb, and sets RightToLeft on most of those controls.
        /// </summary>
        private void switch_language()
        {
            if(bHeb == true){
                this.Text = "הקלד קוד רישיון";
                lblOrigCode.RightToLeft = RightToLeft.Yes;
                lblNewCode.RightToLeft = RightToLeft.Yes;
                btnLicense.RightToLeft = RightToLeft.Yes;
                btnCancel.RightToLeft = RightToLeft.Yes;
                btnOK.RightToLeft = RightToLeft.Yes;
                btnAddUser.RightToLeft = RightToLeft.Yes;
                btnDeleteUser.RightToLeft = RightToLeft.Yes;
                lblUsersCnt.RightToLeft = RightToLeft.Yes;
                txtUsersCnt.RightToLeft = RightToLeft.Yes;
              

                this.lblOrigCode.Text = "קוד מקורי";
                this.lblNewCode.Text = "קוד חדש";
                this.btnLicense.Text = "רישיון חדש";
                this.btnCancel.Text = "סגור";
                this.btnSend.Text = "שלח רישיון באימייל";
                this.btnOK.Text = "אישור";
                this.btnAddUser.Text = "הוסף משתמש";
                this.btnDeleteUser.Text = "הסר משתמש";
                this.lblUsersCnt.Text = "כמות משתמשים ברישיון";
                this.lblCurUser.Text = "שם משתמש נוכחי";
                this.chkWriteToLog.Text = "לכתוב ללוג";
            }
            else  
            {
                lblOrigCode.RightToLeft = RightToLeft.No;
                lblNewCode.RightToLeft = RightToLeft.No;
                btnLicense.RightToLeft = RightToLeft.No;
                btnCancel.RightToLeft = RightToLeft.No;
                btnOK.RightToLeft = RightToLeft.No;
                btnAddUser.RightToLeft = RightToLeft.No;
                btnDeleteUser.RightToLeft = RightToLeft.No;
                lblUsersCnt.RightToLeft = RightToLeft.No;
                txtUsersCnt.RightToLeft = RightToLeft.No;
               

                this.Text = "Enter License key";
                this.lblOrigCode.Text = "Original Code:";
                this.lblNewCode.Text = "New Code:";
                this.btnLicense.Text = "License New";
                this.btnCancel.Text = "Close";
                this.btnSend.Text = "Send license by EMail";
                this.btnOK.Text = "OK";
                this.btnAddUser.Text = "Add User";
                this.btnDeleteUser.Text = "Delete User";
                this.lblUsersCnt.Text = "Count of users : ";
                this.lblCurUser.Text = "Current User";
                this.chkWriteToLog.Text  = "Write To Log";

            }
        }

        
        /// <summary>
        /// Returns 0 when the key cannot be parsed, when it has expired, or on any exception, and
        /// otherwise returns the licence's Devices count. The key is written to config.xml before
        /// the expiry test, so a parseable but expired key still replaces the stored one.
        /// </summary>
        public int SaveNewLicenseKey(string sLicenseKey)
        {
            try
            {
                LicenseUtility license = new LicenseUtility();

                if (license.Load(sLicenseKey) == false)
                {
                    return 0;
                }

                string filePath = Application.StartupPath + "\\config.xml";
                SerializableData config = null;
                if (File.Exists(filePath))
                {
                    config = SerializableData.DeserializeFromXML(filePath);
                }
                else
                {
                    // A missing config.xml is replaced by a new object, which the call below then
                    // writes out.
                    config = new SerializableData();
                }
             
                config.licenseData._SN = sLicenseKey;
                SerializableData.SerializeToXML(config,filePath);
                if (license.ExpiredDate != LicenseUtility.UnlimitedTime && license.ExpiredDate < DateTime.Now)
                {
                    return 0;
                }
                return license.Devices;
            }
            catch(Exception)
            {
                return 0;
            }

        }
       
        /// <summary>
        /// Lets the form close only when a stored key exists, the block code is not "1" and the key
        /// has not expired; otherwise it warns and closes only if the user picks Cancel in the
        /// message box.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string currentLockey = GetCurrentLicenseKey();

            LicenseUtility license = new LicenseUtility();
            // An empty block code is stored as "0", but the local stays empty, so the "1" test
            // below is false on that run.
            string blockCode = Global.GetPreview();
            if (blockCode == null || blockCode == "")
            {
                Global.SetPreview("0");
            }
            // This local hides the field, so this handler always shows the Hebrew warning.
            bool bHeb = true;
            if (currentLockey == null || currentLockey == "" || blockCode == "1")
            {
                DialogResult Drslt;
                if (bHeb)
                {
                    Drslt = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה",
                                                                         prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                                                         MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                }
                else
                {
                    Drslt = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.",
                        prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                                                         MessageBoxOptions.DefaultDesktopOnly);
                }
                if (Drslt == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    // The designer gives this button DialogResult.Cancel, which would end a modal
                    // dialog; setting None keeps the form open so a key can still be entered.
                    DialogResult = DialogResult.None;
                }
                return;
            }

            // The same expiry test as GetLicenseMessage, with UnlimitedTime meaning no expiry.
            license.Load(currentLockey);
            if (license.ExpiredDate != LicenseUtility.UnlimitedTime && license.ExpiredDate < DateTime.Now)
            {
                DialogResult Drslt;
                if (bHeb)
                {
                     Drslt = MessageBox.Show("לקוח יקר, התוכנה נחסמה לשימוש, יש להקליד קוד רישיון חוקי על מנת להשתמש בתוכנה",
                                                              prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                                              MessageBoxOptions.DefaultDesktopOnly | MessageBoxOptions.RtlReading);
                }
                else
                {
                    Drslt = MessageBox.Show("Dear customer, the application you use is blocked. Please insert a valid license code to continue use.",
                        prodName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                                              MessageBoxOptions.DefaultDesktopOnly);
                }
                if (Drslt == DialogResult.Cancel)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
                return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns the key stored in config.xml, or an empty string, after writing a log line, when
        /// the file is missing, the key is empty or reading fails.
        /// </summary>
        string GetCurrentLicenseKey()
        {
            try
            {
                string filePath = Application.StartupPath + "\\config.xml";
                string currentLockey = "";
                if (File.Exists(filePath))
                {
                    currentLockey = SerializableData.DeserializeFromXML(filePath).licenseData._SN;
                }
                if (currentLockey == null || currentLockey == "")
                {
                    Global.Write2Log("frmLicense.GetCurrentLicenseKey : License Key is empty");
                    return "";
                }
                return currentLockey;
            }
            catch (Exception ex)
            {
                Global.Write2Log("frmLicense.GetCurrentLicenseKey : " + ex.Message);
                return "";
            }

        }
        /// <summary>
        /// Checks that a key was typed, stores it through SaveNewLicenseKey and closes with OK. A
        /// result of 0 covers invalid and expired keys alike, and both show the same message.
        /// </summary>
        private void btnLicense_Click_1(object sender, EventArgs e)
        {

            LicenseUtility license = new LicenseUtility();
            string sCurrentLicenseKey = txtNewCode.Text;
            if (sCurrentLicenseKey.Length == 0)
            {
                MessageBox.Show("Missing License Key");
                txtNewCode.Focus();
                return;
            }
            if (SaveNewLicenseKey(sCurrentLicenseKey) == 0)
            {
                MessageBox.Show("License expired!");
                return;
            }
            // Clears the block flag; otherwise a block code of "1" would keep the new key treated
            // as blocked.
            Global.SetPreview("0");
            txtOrigCode.Text = sCurrentLicenseKey;
            // Rebuilds the status and user list from the key just saved.
            lblDescription.Text = GetLicenseMessage();
            MessageBox.Show("License successfully entered!");
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds a right-to-left HTML body with the licence state, asks for contact details in
        /// frmDetails, adds the machine name, Windows user name and key, and sends it through
        /// EmailUtility.SendLicense, showing whether sending succeeded.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string currentLockey = GetCurrentLicenseKey();

            tmpLicense = new LicenseUtility();

            string body = "";

            tmpLicense.Load(currentLockey);
            body = "<div dir=\"RTL\">";
            // A key with an expiry gives the days left, counted as in GetLicenseMessage; an
            // unlimited one gives a short approved line.
            if (tmpLicense.ExpiredDate != LicenseUtility.UnlimitedTime)
            {
                int iDaysleft = Convert.ToInt32((tmpLicense.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
                body += "<p dir=\"RTL\" style=\"text-align: right;\">נותרו לך <span dir=\"LTR\">" + iDaysleft.ToString() + "</span> ימים בתקופת ההערכה שלך.</p>";
                body += "<p dir=\"RTL\" style=\"text-align: right;\">על מנת לרכוש רישיון קבוע לתוכנה, פנה למפיץ התוכנה</p>";
            }
            else if (tmpLicense.ExpiredDate == LicenseUtility.UnlimitedTime)
            {
                body += "<p dir=\"RTL\" style=\"text-align: right;\">רישיון מאושר</p>";
            }
            frmDetails f = new frmDetails();
            if (bHeb)
            {
                f.RightToLeft = RightToLeft.Yes;
            }
            else
            {
                f.RightToLeft = RightToLeft.No; 
            }
         
            // Only OK goes on; cancelling the details dialog returns without sending, and empty
            // fields are left out of the body.
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                if (f._Company.Length > 0)
                {
                    body += "<p dir=\"RTL\" style=\"text-align: right;\">שם חברה: <span dir=\"RTL\">" + f._Company + "</span></p>";
                }
                if (f._Name.Length > 0)
                {
                    body += "<p dir=\"RTL\" style=\"text-align: right;\">שם מלא: <span dir=\"RTL\">" + f._Name + "</span></p>";
                }
                if (f._Phone.Length > 0)
                {
                    body += "<p dir=\"RTL\" style=\"text-align: right;\">מס טלפון: <span dir=\"RTL\">" + f._Phone + "</span></p>";
                }
                if (f._Email.Length > 0)
                {
                    // The address is used both as the link target and as the shown text.
                    body += "<p dir=\"RTL\" style=\"text-align: right;\">אימייל: <a href=\"" + f._Email + "\"><span dir=\"LTR\" style=\"font-family: calibri,sans-serif;\">" + f._Email + "</span></a></p>";
                }
            }
            else
            {
                return;
            }
            body += "<p dir=\"RTL\" style=\"text-align: right;\">שם מחשב: <span dir=\"RTL\">" + Environment.MachineName + "</span></p>";
            body += "<p dir=\"RTL\" style=\"text-align: right;\">שם משתמש: <span dir=\"RTL\">" + Environment.UserName + "</span></p>";
            body += "<p dir=\"RTL\" style=\"text-align: right;\">קוד רישיון: <span dir=\"LTR\">" + currentLockey + "</span></p>";
            body += "</div>";

            if (EmailUtility.SendLicense(body, f._Name,f._Company))
            {
                MessageBox.Show("Email successfully sent");
            }
            else
            {
                MessageBox.Show("Failed to send Email");
            }

        }

        /// <summary>
        /// Builds a modal prompt in code; value supplies the starting text and gets the box's text
        /// back whatever button closed the form. Only '*' turns on password masking.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value, char passChar = ' ')
        {
            Form form = new Form();
            form.TopMost = true;
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            if (passChar == '*') textBox.PasswordChar = passChar;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // The width is the larger of 300 and the label's right edge plus 10; a label ending at
            // 200 gives 300, one ending at 350 gives 360.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Escape triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Adds a name only while the list holds fewer users than Devices allows and rejects names
        /// already listed; the change stays in the list until btnOK_Click saves it.
        /// </summary>
        private void btnAddUser_Click(object sender, EventArgs e)
        {
            string currentLockey = GetCurrentLicenseKey();
            tmpLicense.Load(currentLockey);
            if (lstUsers.Items.Count < tmpLicense.Devices)
            {
                string user = "";
                // The prompt starts empty; an empty name can be added, though GetLicenseMessage
                // drops empty entries on the next load.
                if(InputBox("הוסף משתמש", "הקלד שם משתמש:",ref user) == DialogResult.OK)
                {
                    if (lstUsers.Items.Contains(user))
                    {
                        MessageBox.Show("שם משתמש כבר קיים");
                        return;
                    }
                    lstUsers.Items.Add(user);
                    txtUsersCnt.Text = lstUsers.Items.Count + "/" + tmpLicense.Devices;
                }            
            }
        }

        /// <summary>
        /// Removes the selected name from the list only; config.xml is written by btnOK_Click, and
        /// a message asks for a selection when none is made.
        /// </summary>
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            string currentLockey = GetCurrentLicenseKey();
            tmpLicense.Load(currentLockey);
            if (lstUsers.SelectedIndex >= 0)
            {
                lstUsers.Items.RemoveAt(lstUsers.SelectedIndex);
                txtUsersCnt.Text = lstUsers.Items.Count + "/" + tmpLicense.Devices;
            }
            else
                MessageBox.Show("סמן שם משתמש");
        }

        /// <summary>
        /// Writes the current list, joined with '|', and the log check box into config.xml,
        /// creating the file when missing, then closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string currentLockey = GetCurrentLicenseKey();
            tmpLicense.Load(currentLockey);

            string filePath = System.Windows.Forms.Application.StartupPath + "\\config.xml";
            SerializableData config = null;
            if (File.Exists(filePath))
            {
                config = SerializableData.DeserializeFromXML(filePath);
            }
            else
            {
                config = new SerializableData();
            }
            string[] allUsers = new string[lstUsers.Items.Count];
            lstUsers.Items.CopyTo(allUsers, 0);
            config.licenseData._Users = string.Join("|", allUsers);
            // Stored as 1 or 0; GetLicenseMessage ticks the box only for 1.
            config.WriteToLog = chkWriteToLog.Checked ? 1 : 0;
            SerializableData.SerializeToXML(config, filePath);
            Close();
        }
    }
}
