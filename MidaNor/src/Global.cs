/*
 * Settings and license state live in a config.xml beside the executable, and timestamped lines are
 * appended to a log file next to the program when the config enables logging. Every helper
 * re-reads config.xml through SerializableData.DeserializeFromXML and writes it back with
 * SerializeToXML, so that file is the only state shared between calls. CheckLicense ties the
 * helpers together. It loads the stored key, may generate and save a temporary key, checks machine
 * identity and expiry, and then records the current Windows user against the license's device
 * count. INIUtility separately wraps the Win32 private-profile functions to read and write INI
 * values.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MidaNor
{
    public class Global
    {
        private static string appName = "ValmeRix";
        /// <summary>
        /// Serializes log appends among threads of this process only; other processes writing the
        /// same log are not covered.
        /// </summary>
        static object lockObj = new object();

        /// <summary>
        /// The config is re-read on every call, so changing WriteToLog takes effect without a
        /// restart. Nothing is written when config.xml is missing or WriteToLog is 0.
        /// </summary>
        public static void Write2Log(String msg)
        {
            string strConn = Application.StartupPath + "\\config.xml";
            SerializableData SData = null;
            if (File.Exists(strConn))
            {
                SData = SerializableData.DeserializeFromXML(strConn);
            }
            else
            {
                return;
            }
            if (SData.WriteToLog == 0)
            {
                return;
            }
            lock (lockObj)
            {
                try
                {
                    DateTime dt = DateTime.Now;
                    msg = dt.ToString() + " " + msg;
                    // The log path is the full executable path with ".log" appended, e.g.
                    // C:\App\Tool.exe becomes C:\App\Tool.exe.log.
                    string strPath = Application.ExecutablePath + ".log";
                    if (!File.Exists(strPath))
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(strPath, FileMode.Create, FileAccess.Write)))
                        {
                            sw.WriteLine(msg);
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(new FileStream(strPath, FileMode.Open, FileAccess.Write)))
                        {
                            // FileMode.Open starts at offset zero, so this seek is what makes the
                            // write an append; without it new lines would overwrite the start of
                            // the log.
                            sw.BaseStream.Seek(0, SeekOrigin.End);
                            sw.WriteLine(msg);
                        }
                    }

                }
                catch (Exception e)
                {
                    // Any I/O failure is dropped so that logging never throws into the caller.
                    return;
                }
            }
        }

        /// <summary>
        /// Returns "" when config.xml is missing or the stored serial is null or empty, so callers
        /// only need to compare against "".
        /// </summary>
        static string GetCurrentLicenseKey()
        {
            string strConn = Application.StartupPath + "\\config.xml";
            SerializableData SData = null;
            if (File.Exists(strConn))
            {
                SData = SerializableData.DeserializeFromXML(strConn);
            }
            else
            {
                return "";
            }

            string key = SData.licenseData._SN;
            if (key == null || key == "")
            {
                return "";
            }
            return key;
        }

        /// <summary>
        /// A fresh SerializableData is used when the file is absent, so saving the first key also
        /// creates config.xml.
        /// </summary>
        static void SetCurrentLicenseKey(string val)
        {
            string strConn = Application.StartupPath + "\\config.xml";
            SerializableData SData = null;
            if (File.Exists(strConn))
            {
                SData = SerializableData.DeserializeFromXML(strConn);
            }
            else
            {
                SData = new SerializableData();
            }
            SData.licenseData._SN = val;
            SerializableData.SerializeToXML(SData, strConn);
        }

        /// <summary>
        /// Defaults to "0". As a side effect it writes "0" into the config when the file is missing
        /// or the field is the empty string. A null field is returned as null unchanged.
        /// </summary>
        public static string GetPreview()
        {
            string strConn = Application.StartupPath + "\\config.xml";
            SerializableData SData = null;
            string strPreview = "0";

            if (File.Exists(strConn))
            {
                SData = SerializableData.DeserializeFromXML(strConn);
                if (SData.licenseData._Preview != "")
                {
                    strPreview = SData.licenseData._Preview;
                }
                else
                {
                    SData.licenseData._Preview = "0";
                    SerializableData.SerializeToXML(SData, strConn);  
                }
            }
            else
            {
                SData = new SerializableData();
                SData.licenseData._Preview = "0";
                SerializableData.SerializeToXML(SData, strConn); 
            }
            return strPreview;
        }

        /// <summary>
        /// Overwrites the preview flag, creating config.xml if needed.
        /// </summary>
        public static void SetPreview(string val)
        {
            string strConn = Application.StartupPath + "\\config.xml";
            SerializableData SData = null;
            if (File.Exists(strConn))
            {
                SData = SerializableData.DeserializeFromXML(strConn);
            }
            else
            {
                SData = new SerializableData();
            }
            SData.licenseData._Preview = val;
            SerializableData.SerializeToXML(SData, strConn);
        }

        /// <summary>
        /// Loads the stored key, which may be "", and reports whether its Signing module is On.
        /// </summary>
        public static bool CheckSigningState()
        {
            string key = GetCurrentLicenseKey();
            LicenseUtility license = new LicenseUtility();
            license.Load(key);
            return license.Signing.State == LicenseUtility.Module.States.On;
        }

        /// <summary>
        /// Returns false on any exception after logging its message. Message boxes are shown for
        /// identity, expiry and user-count failures.
        /// </summary>
        public static bool CheckLicense(string sRegname, string sOwner)
        {
            try
            {
                bool bRes = true;

                string strConn = Application.StartupPath + "\\config.xml";
                SerializableData SData = null;
                if (File.Exists(strConn))
                {
                    SData = SerializableData.DeserializeFromXML(strConn);
                }
                else
                {
                    SData = new SerializableData();
                }
                string key = GetCurrentLicenseKey();
                // Only whether a key exists is logged, never the key itself.
                Global.Write2Log("CheckLicense:CurrentLicenseKey : " + (key == "" ? "<empty>" : "<set>"));
                LicenseUtility license = new LicenseUtility();
                license.Load(key);

                string strPreview = GetPreview();
                if( strPreview == null || strPreview == "")
                {
                    SetPreview("0");
                    // Reloads SData after SetPreview rewrote the file, so the later save of _Users
                    // does not restore the old preview value.
                    SData = SerializableData.DeserializeFromXML(strConn);
                }
                string s11 = LicenseUtility.ConvertToCode("ValmeRix Test");
                if (key == "" || key == null)
                {
                    if (strPreview == "0")
                    {
                        Global.Write2Log("CheckLicense:LicenseKey is Empty");
                        // Runs only with no stored key and preview "0". It builds a temporary
                        // license tied to sRegname and keeps the first 25 characters of the
                        // generated string. SData is then reloaded so that the later _Users save
                        // does not write a stale copy without the new key.
                        license = LicenseUtility.GenerateTemporary(sRegname);
                        if (license != null)
                        {
                            key = license.Generate();
                            if (key != "")
                            {
                                key = key.Substring(0, 25);
                                SetCurrentLicenseKey(key);
                                SData = SerializableData.DeserializeFromXML(strConn);
                            }
                        }
                        else
                        {
                            Global.Write2Log("CheckLicense GenerateTemporay returned null");
                        }
                    }
                }

                // Preview "1" skips both the identity and the expiry checks. A non-empty key is
                // also required.
                if (key != null && key != "" && strPreview != "1")
                {
                    license.Load(key);
                    string s1 = LicenseUtility.ConvertToCode(sRegname);
                    string s111 = LicenseUtility.ConvertToCode("ValmeRix Test");
                    // Identity passes when ComputerID equals the code of either sRegname or the
                    // fixed test name.
                    if (license.ComputerID != LicenseUtility.ConvertToCode(sRegname) &&
                        license.ComputerID != LicenseUtility.ConvertToCode("ValmeRix Test"))
                    {
                        bRes = false;
                        MessageBox.Show(sOwner + " not match to license");
                    }
                    else if (license.ExpiredDate != LicenseUtility.UnlimitedTime)
                    {
                        // Counts whole days between the expiry date and today. A license expiring
                        // tomorrow gives 1 and passes, while one expiring today gives 0 and fails.
                        // This is enforced only when preview is "0", and UnlimitedTime skips the
                        // check.
                        int nDiff = Convert.ToInt32((license.ExpiredDate.Date - DateTime.Now.Date).TotalDays);
                        if (nDiff < 1 && strPreview == "0")
                        {
                            MessageBox.Show("The license is expired");
                            Global.Write2Log("The license is expired");
                            bRes = false;
                        }
                    }
                }
                if (bRes == true)
                {
                    //check CALs
                    string sUser = System.Environment.UserName;
                    string sUsers = SData.licenseData._Users;
                    string[] sArr = sUsers.Split('|');
                    // _Users holds names joined by '|'. Splitting "" yields one empty element,
                    // hence the length test: "" counts 0 users, and "userA|userB" counts 2.
                    int nUsers = sUsers.Length > 0 ? sArr.Length : 0;
                    // A user already listed passes without using a slot. A new user is appended
                    // and saved only while Devices exceeds the current count. For example, Devices
                    // 3 with 2 users admits a third and then blocks a fourth.
                    if( Array.IndexOf(sArr, sUser) < 0 )
                    {
                        if (license.Devices > nUsers)
                        {
                            if( sUsers.Length > 0 )
                            {
                                sUsers = sUsers + "|" + sUser;
                            }
                            else
                            {
                                sUsers = sUser;
                            }
                            SData.licenseData._Users = sUsers;
                            SerializableData.SerializeToXML(SData, strConn);
                            bRes = true;
                        }
                        else
                        {
                            Global.Write2Log("Insufficient permissions for additional user");
                            MessageBox.Show("Insufficient permissions for additional user");
                            bRes = false;
                        }
                    }
                }

                return bRes;
            }
            catch (Exception e)
            {
                Global.Write2Log("Failed to check license : " + e.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// Thin wrappers over the kernel32 Unicode profile functions. The static methods take the INI
    /// path as an argument instead of the path held by an instance.
    /// </summary>
    class INIUtility
    {
        //声明读写INI文件的API函数
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(
        string lpAppName, // 节点名称
        string lpKeyName, // 键名
        string lpDefault, // 缺省值
          System.Text.StringBuilder lpReturnString, // 返回值
        int nSize, // 缓冲区大小
        string lpFilename // 文件路径
     );
       
        /// <summary>
        /// Per Win32 semantics, a null lpString deletes the key, a null lpKeyName deletes the whole
        /// section, and the file is created if it does not exist.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpString, // lpString
       string lpFilename
       );

        /// 构造器

        private string m_sINIFileName = "";
        public INIUtility(string sINIFileName)
        {
            // Keeps the INI path for this instance; INIRead and INIWrite do not read it.
            m_sINIFileName = sINIFileName;
        }
        /// INI文件读取
        ///INI文件的路径
        ///要读取的节点名字
        ///此节点下的键
        ///如果键未得到正确值时返回的值
        ///此节点下该键所对应的值
        public static string INIRead(string INIPath, string SectionName, string KeyName, string DefaultValue)
        {
            try
            {
                // Values longer than the 1024-character buffer are truncated by the API. The
                // returned length excludes the terminator, so ToString(0, len) yields exactly the
                // value. A missing key returns DefaultValue, and a result of length 0 becomes "".
                System.Text.StringBuilder value = new System.Text.StringBuilder(1024);
                int len = GetPrivateProfileString(SectionName, KeyName, DefaultValue, value, 1024, INIPath);
                if (len > 0)
                {
                    return value.ToString(0, len);
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                // Any marshaling or call failure also yields "", the same as an empty value.
                return "";
            }
        }

        /// INI文件写入
        ///INI文件的路径
        ///要写入的节点名字
        ///要写入的键
        ///键的值
        public static void INIWrite(string sINIPath, string sSectionName, string sKeyName, string sValue)
        {
            // The API's return value is ignored, so the caller gets no result from the write.
            WritePrivateProfileString(sSectionName, sKeyName, sValue, sINIPath);
        }
    }
}
