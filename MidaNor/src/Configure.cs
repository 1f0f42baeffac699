using System;
using System.Xml.Serialization;

namespace MidaNor
{
    /// <summary>
    /// Each property maps to one key in the General section of the file at _INIPath. Nothing is
    /// cached, so every get reads the file and every set writes it at once.
    /// </summary>
    public class Configure
    {
        /// <summary>
        /// Changing this after construction sends all later reads and writes to the new file.
        /// </summary>
        public string _INIPath { get; set; }

        /// <summary>
        /// All keys share this one section, so renaming it leaves values stored under the old name
        /// unread.
        /// </summary>
        private string sSectionName = "General";

        public Configure(string iniPath)  // constructor
        {
            _INIPath = iniPath;
        }
        public string _Regname
         {
             get
             {
                 return INIUtility.INIRead(_INIPath, sSectionName, "REGNAME", "");               
             }
             set
             {
                 INIUtility.INIWrite(_INIPath, sSectionName, "REGNAME", value);
             }
         }

        public  int _Batch
         {
             get
             {
                 // The last argument is the fallback for a missing key. Convert.ToInt32 throws
                 // FormatException on stored text that is not a whole number, including an empty
                 // value. This holds for every int property here.
                 return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "BATCH", "0"));
             }
             set
             {
                 INIUtility.INIWrite(_INIPath, sSectionName, "BATCH", value.ToString());
             }
         }

        public  string _Filename
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "FILENAME", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "FILENAME", value);
            }
        }

        public  string _Outpath
         {
             get
             {
                 return INIUtility.INIRead(_INIPath, sSectionName, "OUTPATH", "");
             }
             set
             {
                 INIUtility.INIWrite(_INIPath, sSectionName, "OUTPATH", value);
             }
         }

        public  int _Sign
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SIGN", "0"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SIGN", value.ToString());
            }
        }

        public  int _CopyBarcode
      {
          get
          {
              return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "COPYBARCODE", "0"));
          }
          set
          {
              INIUtility.INIWrite(_INIPath, sSectionName, "COPYBARCODE", value.ToString());
          }
      }

        public string _ScannerName
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "SCANNERNAME", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERNAME", value);
            }
        }

        public int _ScannerColor
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SCANNERCOLOR", "0"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERCOLOR", value.ToString());
            }
        }
        public int _ScannerResolution
        {
            get
            {
                // The fallback is -1 here, not 0, so a missing key reads differently from a stored
                // zero. The other scanner int properties below do the same.
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SCANNERRESOLUTION", "-1"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERRESOLUTION", value.ToString());
            }
        }
        public int _ScannerSmartTH
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SCANNERSMARTTH", "-1"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERSMARTTH", value.ToString());
            }
        }
        public int _ScannerDuplex
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SCANNERDUPLEX", "-1"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERDUPLEX", value.ToString());
            }
        }

        public double _ScannerThreshold
        {
            get
            {
                return Convert.ToDouble(INIUtility.INIRead(_INIPath, sSectionName, "SCANNERTHRESHOLD", "-1"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SCANNERTHRESHOLD", value.ToString());
            }
        }

        public string _ForUser
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "FORUSER", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "FORUSER", value);
            }
        }

        public string _ScannerSourceName
        {
            get
            {
                // Key names are stored exactly as written, some mixed case and some upper case.
                // Renaming one leaves values already saved under the old name unread.
                return INIUtility.INIRead(_INIPath, sSectionName, "ScannerSourceName", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "ScannerSourceName", value);
            }
        }

        public string _LicenseNum
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "LicenseNum", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "LicenseNum", value);
            }
        }

        public string _AutomaticScanFolder
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "AutomaticScanFolder", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "AutomaticScanFolder", value);
            }
        }

        public string _AutomaticScanExt
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "AutomaticScanExt", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "AutomaticScanExt", value);
            }
        }

        public string _AutomaticScanPrefix
        {
            get
            {
                return INIUtility.INIRead(_INIPath, sSectionName, "AutomaticScanPrefix", "");
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "AutomaticScanPrefix", value);
            }
        }

        /// <summary>
        /// Stored as an int like the other flags, so any non-numeric text makes the getter throw.
        /// </summary>
        public int _SaveIni
        {
            get
            {
                return Convert.ToInt32(INIUtility.INIRead(_INIPath, sSectionName, "SaveIni", "0"));
            }
            set
            {
                INIUtility.INIWrite(_INIPath, sSectionName, "SaveIni", value.ToString());
            }
        }

    }


}
