namespace MidaNor
{
    /// <summary>
    /// XmlSerializer writes every public field as an element named after it, so renaming a field
    /// stops older settings files from loading that value.
    /// </summary>
    [System.Serializable]
    public class SerializableData
    {
        public int WriteToLog = 0;
        /// <summary>
        /// On load, elements missing from the file keep the defaults set by these initializers.
        /// </summary>
        public ScannerData scannerData = new ScannerData();
        public SignData signData = new SignData();
        public LicenseData licenseData = new LicenseData();

        public static void SerializeToXML(SerializableData obj, string sFilePath)
        {
            System.Xml.Serialization.XmlSerializer myXmlSerialzier = new
            System.Xml.Serialization.XmlSerializer(typeof(SerializableData));
            // StreamWriter replaces any existing file and writes UTF-8.
            System.IO.TextWriter writer = new System.IO.StreamWriter(sFilePath);
            myXmlSerialzier.Serialize(writer, obj);
            writer.Close();

        }

        public static SerializableData DeserializeFromXML(string sFilePath)
        {
            System.Xml.Serialization.XmlSerializer myXmlSerialzier = new
            System.Xml.Serialization.XmlSerializer(typeof(SerializableData));
            using (System.IO.StreamReader reader = new System.IO.StreamReader(sFilePath))
            {
                // A missing file throws before this line, and malformed XML throws
                // InvalidOperationException here. Neither is caught, so callers must handle them.
                SerializableData result = (SerializableData)myXmlSerialzier.Deserialize(reader);
                return result;
            }
        }
    }
    [System.Serializable]
    public class ScannerData
    {
        public string Name = "";
        public double Resolution = 300;
        public int ScanColor = 0;
        public double Threshold = 0.02;
        public bool Duplex = false;
        public bool SmartTH = false;
        public bool BlankDetect = false;
        public int Idx = -1;
    }
    [System.Serializable]
    public class SignData
    {
        public int _Left = 0;
        public int _Top = 0;
        public bool _RTL = false;
        public bool _Date = false;
        public bool _AutoSign = false;

        /// <summary>
        /// Fields ending in 2 hold the second signature setup and mirror the unsuffixed ones. Keep
        /// the two sets in step when adding a field.
        /// </summary>
        public int _Left2 = 0;
        public int _Top2 = 0;
        public bool _RTL2 = false;
        public bool _Date2 = false;
        public bool _AutoSign2 = false;

        public string _Certificate = "";
        public string _PIN = "";
        public bool _Visible = true;
        public int _Width = 50;
        public int _Height = 50;
        public int _Page = 1;
        public string _Reason = "";
        public string _Location = "";
        public string _Information = "";
        public string _By = "";
        public string _ImagePath = "";
        public int _ImageView = -1;
        public int _SignType = 1;
        public int _SSPort = 12345;
        public string _SSServer = "localhost";
        public string _SSCard = "Unknown";

        public string _Certificate2 = "";
        public string _PIN2 = "";
        public bool _Visible2 = true;
        public int _Width2 = 50;
        public int _Height2 = 50;
        public int _Page2 = 1;
        public string _Reason2 = "";
        public string _Location2 = "";
        public string _Information2 = "";
        public string _By2 = "";
        public string _ImagePath2 = "";
        public int _ImageView2 = -1;
        public int _SignType2 = 1;
        public int _SSPort2 = 12345;
        public string _SSServer2 = "localhost";
        public string _SSCard2 = "Unknown";
    }
    /// <summary>
    /// XmlSerializer ignores [Serializable], so this class saves like the others. It needs only to
    /// stay public with a parameterless constructor.
    /// </summary>
    public class LicenseData
    {
        public string _SN = "";
        public string _Preview = "";
        public string _Users = "";
    }
}
