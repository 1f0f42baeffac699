/*
 * Signs PDF files in place using settings read from config.xml next to the executable, either
 * through a native SmartSign client DLL that is loaded on demand or locally with PDFSign and a
 * certificate from the user's certificate store. LoadSettings fills a set of static fields, and
 * the signing entry points then read those fields, so it must run before any signing pass. Each
 * public overload first loads either the first or the second signature profile, then optionally
 * overrides the certificate, PIN or position, and finally goes through SignDirect or the SmartSign
 * path. The native DLL is loaded and freed again on every call rather than kept open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PDFSignDll;

namespace MidaNor
{
    public class SignUtility
    {
        /// <summary>
        /// Static signing parameters shared by every call. They are written by LoadSettings and the
        /// overloads and read by SignDirect, so values from an earlier call stay in place whenever
        /// a later load returns early.
        /// </summary>
        private static string sCertName;
        private static string sPIN;
        private static string sLeft;
        private static string sTop;
        private static string sWidth;
        private static string sHeight;
        private static string sImagePath;
        private static string sPage;
        private static string sReason;
        private static string sLoc;
        private static string sInfo;
        private static string sBy;
        private static bool bRightToLeft;
        private static bool bVisible;
        private static bool bDate;
        private static string sImageView;
        /// <summary>
        /// 0 means no signature is configured for the profile, 1 selects the SmartSign client DLL,
        /// and 2 selects local signing through SignDirect.
        /// </summary>
        private static int nSignType;
        private static string SmartSignHost;
        private static uint SmartSignPort;
        private static string SmartSignChannel;

        /// <summary>
        /// Win32 entry points used to bind the SmartSign DLL at run time, so the program can still
        /// start when that DLL is absent.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Native signatures of the DLL's exports; cdecl with Unicode strings must match the DLL
        /// exactly, or the call will corrupt the stack or mangle the arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl
          , CharSet = CharSet.Unicode
          )]
        private delegate bool dCheckConnection(string szHost, UInt32 uPort);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl
          , CharSet = CharSet.Unicode
          )]
        private delegate bool dSign(string szHost, UInt32 uPort, string szDocIn, string szDocOut);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl
          , CharSet = CharSet.Unicode
          )]
        private delegate string dGetErrorString();

        const string SmartSignClientDLL = "SmartSignClientDLL.dll";
        const string SmartSignProcCheckConnection = "CheckConnection";
        const string SmartSignProcSign = "Sign";
        const string SmartSignProcGetErrorString = "GetErrorString";

        /// <summary>
        /// Loads the DLL from the startup folder, calls its CheckConnection, and unloads it again.
        /// It returns false when the DLL or the export cannot be found, so a missing DLL looks the
        /// same as an unreachable server.
        /// </summary>
        public static bool CheckConnection(string host, UInt32 port)
        {
            IntPtr pDLL = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));
            if (pDLL == IntPtr.Zero)
                return false;
            IntPtr pAddressOfCheckConnection = GetProcAddress(pDLL, SmartSignProcCheckConnection);
            if (pAddressOfCheckConnection == IntPtr.Zero)
            {
                FreeLibrary(pDLL);
                return false;
            }
            dCheckConnection CheckConnectionFunction = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pAddressOfCheckConnection, typeof(dCheckConnection));

            bool bRes = CheckConnectionFunction(host, port);

            FreeLibrary(pDLL);

            return bRes;
        }


        /// <summary>
        /// Reads either the first profile (bFirst true) or the second profile (the fields ending in
        /// 2) from config.xml into the static fields.
        /// </summary>
        private static void LoadSettings(bool bFirst = true)
        {
            string sConfigFile = Application.StartupPath + "\\config.xml";
            SerializableData oCfg = null;
            // With no config file the method returns without changing anything, so every field
            // keeps its earlier value.
            if (File.Exists(sConfigFile))
                oCfg = SerializableData.DeserializeFromXML(sConfigFile);
            else
                return;

            if (bFirst)
            {
                nSignType = oCfg.signData._SignType;
                if (nSignType == 0)
                    return;
                // In the first profile, SmartSign type 1 falls through and also loads the
                // certificate and layout fields.
                if (nSignType == 1)
                {
                    SmartSignHost = oCfg.signData._SSServer;
                    SmartSignPort = Convert.ToUInt32(oCfg.signData._SSPort);
                    SmartSignChannel = oCfg.signData._SSCard;
                }
                sCertName = oCfg.signData._Certificate;
                sPIN = CryptUtility.Decrypt(oCfg.signData._PIN, "PIN_KEY_PLACEHOLDER");
                sLeft = oCfg.signData._Left.ToString();
                sTop = oCfg.signData._Top.ToString();
                sWidth = oCfg.signData._Width.ToString();
                sHeight = oCfg.signData._Height.ToString();
                sImagePath = oCfg.signData._ImagePath;
                sPage = oCfg.signData._Page.ToString();
                sReason = oCfg.signData._Reason;
                sLoc = oCfg.signData._Location;
                sInfo = oCfg.signData._Information;
                sBy = oCfg.signData._By;
                bDate = oCfg.signData._Date;
                bRightToLeft = oCfg.signData._RTL;
                bVisible = oCfg.signData._Visible;
                sImageView = oCfg.signData._ImageView.ToString();
            }
            else
            {
                nSignType = oCfg.signData._SignType2;
                if (nSignType == 0)
                    return;
                if (nSignType == 1)
                {
                    SmartSignHost = oCfg.signData._SSServer2;
                    SmartSignPort = Convert.ToUInt32(oCfg.signData._SSPort2);
                    SmartSignChannel = oCfg.signData._SSCard2;
                    // In the second profile, type 1 returns at once, so the certificate and layout
                    // fields still hold the first profile's values.
                    return;
                }
                sCertName = oCfg.signData._Certificate2;
                sPIN = CryptUtility.Decrypt(oCfg.signData._PIN2, "PIN_KEY_PLACEHOLDER");
                sLeft = oCfg.signData._Left2.ToString();
                sTop = oCfg.signData._Top2.ToString();
                sWidth = oCfg.signData._Width2.ToString();
                sHeight = oCfg.signData._Height2.ToString();
                sImagePath = oCfg.signData._ImagePath2;
                sPage = oCfg.signData._Page2.ToString();
                sReason = oCfg.signData._Reason2;
                sLoc = oCfg.signData._Location2;
                sInfo = oCfg.signData._Information2;
                sBy = oCfg.signData._By2;
                bDate = oCfg.signData._Date2;
                bRightToLeft = oCfg.signData._RTL2;
                bVisible = oCfg.signData._Visible2;
                sImageView = oCfg.signData._ImageView2.ToString();
            }

        }

        /// <summary>
        /// Signs DocIn through the SmartSign DLL and passes the same path as both input and output.
        /// The connection is checked first, and a failed check unloads the DLL and returns false
        /// without signing.
        /// </summary>
        public static bool Sign(string DocIn, string host, UInt32 port, string channel)
        {
            try
            {
                IntPtr pDLL;
                IntPtr pAddressOfCheckConnection;
                IntPtr pAddressOfSign;
                dCheckConnection CheckConnectionFunction;
                dSign SignFunction;

                pDLL = LoadLibrary(Path.Combine(Application.StartupPath, SmartSignClientDLL));
                if (pDLL == IntPtr.Zero)
                    return false;
                pAddressOfCheckConnection = GetProcAddress(pDLL, SmartSignProcCheckConnection);
                pAddressOfSign = GetProcAddress(pDLL, SmartSignProcSign);
                if (pAddressOfCheckConnection == IntPtr.Zero || pAddressOfSign == IntPtr.Zero)
                {
                    FreeLibrary(pDLL);
                    return false;
                }
                CheckConnectionFunction = (dCheckConnection)Marshal.GetDelegateForFunctionPointer(pAddressOfCheckConnection, typeof(dCheckConnection));
                SignFunction = (dSign)Marshal.GetDelegateForFunctionPointer(pAddressOfSign, typeof(dSign));

                if (CheckConnectionFunction(host, port) == false)
                {
                    FreeLibrary(pDLL);
                    return false;
                }

                bool bRes = false;
                // A channel of "Unknown" counts as no channel. Otherwise the channel is appended
                // to the host, so "srv" with channel "2" is sent as "srv:2".
                if (channel == "Unknown")
                    channel = "";
                try
                {
                    bRes = SignFunction(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                catch 
                {
                    // If the native Sign call throws, it is retried once after one second. An
                    // exception from the retry still passes through finally, which frees the DLL,
                    // and then reaches the outer catch.
                    System.Threading.Thread.Sleep(1000);
                    bRes = SignFunction(host + (channel == string.Empty ? "" : ":" + channel), port, DocIn, DocIn);
                }
                finally
                {
                    FreeLibrary(pDLL);
                }

                return bRes;
            }
            catch (System.Exception ex)
            {
                // Any failure is shown to the user in a message box and reported as false.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Loads a profile, replaces its certificate name and PIN with the given ones, and signs
        /// locally whatever nSignType the profile sets.
        /// </summary>
        public static bool SignDirect(string sFilePath, string sCert, string sPin, bool bFirst = true)
        {
            LoadSettings(bFirst);
            sCertName = sCert;
            sPIN = sPin;
            return SignDirect(sFilePath);
        }

        /// <summary>
        /// Like the overload above, but also replaces the left and top offsets of the signature box
        /// with x and y.
        /// </summary>
        public static bool Sign(string sFilePath, string sCert, string sPin, int x, int y, bool bFirst = true)
        {
            LoadSettings(bFirst);
            sLeft = x.ToString();
            sTop = y.ToString();
            sCertName = sCert;
            sPIN = sPin;
            return SignDirect(sFilePath);
        }

        /// <summary>
        /// Keeps the configured certificate and PIN and overrides only the box position.
        /// </summary>
        public static bool Sign(string sFilePath, int x, int y, bool bFirst = true)
        {
            LoadSettings(bFirst);
            sLeft = x.ToString();
            sTop = y.ToString();
            return SignDirect(sFilePath);
        }

     

        /// <summary>
        /// Runs a single pass with the chosen profile. It returns false when that profile's type is
        /// 0, and otherwise uses local signing for type 2 and SmartSign for any other type.
        /// </summary>
        public static bool SignTest(string sFilePath,bool bFirst = true)
        {
            bool bRes = false;
            LoadSettings(bFirst);
            if (nSignType == 0)
                return bRes;
            if (nSignType == 2)
                bRes = SignDirect(sFilePath);
            else
                bRes = Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            return bRes;
        }


        /// <summary>
        /// Applies the first configured signature, then the second, to the same file, so the second
        /// signature covers a document that already carries the first. A failed first signature
        /// fails the whole; otherwise the result is the second pass's when it is configured, else
        /// the first pass's.
        /// </summary>
        public static bool Sign(string sFilePath)
        {
            bool bRes = false;
            LoadSettings();
            if (nSignType != 0)
            {
                if (nSignType == 2)
                    bRes = SignDirect(sFilePath);
                else
                    bRes = Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
                if (!bRes)
                    return false;
            }
            // Switches the static fields to the second profile. If its type is 0, bRes keeps the
            // first pass's result.
            LoadSettings(false);
            if (nSignType != 0)
            {
                if (nSignType == 2)
                    bRes = SignDirect(sFilePath);
                else
                    bRes = Sign(sFilePath, SmartSignHost, SmartSignPort, SmartSignChannel);
            }

            return bRes;
        }

        /// <summary>
        /// Signs the file locally with the currently loaded static settings and overwrites it with
        /// the signed bytes.
        /// </summary>
        public static bool SignDirect(string sFilePath)
        {
            try
            {
                // A null certificate name throws here, and the catch below turns that into a
                // message box and false.
                if (sCertName.Length < 1)
                {
                    Global.Write2Log("Missing Certificate");
                    return false;
                }

                if (sPIN.Length < 0)
                {
                    Global.Write2Log("Missing Pin Code");
                    return false;
                }
                Global.Write2Log("Begin signing");
                PDFSign oPDFSign = new PDFSign();
                oPDFSign.LoadPDFDocument(File.ReadAllBytes(sFilePath));
                // Looks up the certificate by common name in the current user's personal store.
                oPDFSign.DigitalSignatureCertificate = oPDFSign.LoadCertificate(false, DigitalCertificateSearchCriteria.CommonName, sCertName, DigitalCertificateScope.UserMy, true);

                Global.Write2Log("Certficate loaded");
                // The page setting "0" signs every page, "-1" picks the last page, and any other
                // value is parsed as a page number; a value that is not a number throws.
                if (sPage == "0")
                    oPDFSign.SignatureToAllPages = true;
                else if (sPage == "-1")
                    oPDFSign.SignaturePage = oPDFSign.DocumentProperties.NumberOfPages;
                else
                    oPDFSign.SignaturePage = Convert.ToInt32(sPage);

                // The box is placed using the size of page 1, whatever page is being signed.
                Point pPageSize = oPDFSign.DocumentProperties.DocumentPageSize(1);

                // Left and top are measured from the top edge, while the rectangle's Y counts from
                // the bottom, hence pageY − top − height. For example, a Y of 842 with top 100 and
                // height 50 gives 692. Each value must fit an Int16, or the conversion throws.
                oPDFSign.SignaturePosition = new Rectangle(Convert.ToInt16(sLeft), pPageSize.Y - Convert.ToInt16(sTop) - Convert.ToInt16(sHeight), Convert.ToInt16(sWidth), Convert.ToInt16(sHeight));

                oPDFSign.VisibleSignature = bVisible;
                if (bVisible == true)
                {
                    oPDFSign.SigningReason = sReason;
                    oPDFSign.SigningLocation = sLoc;


                    // The image is used only when the path is non-empty and the file exists;
                    // otherwise the signature carries text only.
                    if (sImagePath.Length > 0 && File.Exists(sImagePath) == true)
                    {
                        oPDFSign.SignatureImage = File.ReadAllBytes(sImagePath);
                        // An ImageView of "1" puts the image on the left, "-1" on the right, and
                        // any other value centres it.
                        switch (sImageView)
                        {
                            case "1":
                                oPDFSign.SignatureImagePosition = SignatureImageType.Left;
                                break;
                            case "-1":
                                oPDFSign.SignatureImagePosition = SignatureImageType.Right;
                                break;
                            default:
                                oPDFSign.SignatureImagePosition = SignatureImageType.Center;
                                break;
                        }
                    }

                    // Builds one line per non-empty field in a fixed order (signer, location,
                    // contact, reason, then optionally the current local time), each line ending
                    // in CRLF.
                    string sText = "";
                    if (sBy != "")
                        sText = "Signed by:" + sBy + "\r\n";
                    if (sLoc != "")
                        sText += "Signing Location:" + sLoc + "\r\n";
                    if (sInfo != "")
                        sText += "Contact Information:" + sInfo + "\r\n";
                    if (sReason != "")
                        sText += "Signing Reason:" + sReason + "\r\n";
                    if (bDate == true)
                        sText += "Date:" + DateTime.Now.ToString("yyyy.MM.dd HH:mm") + "\r\n";

                    oPDFSign.SignatureText = sText;

                    if (bRightToLeft == true)
                        oPDFSign.TextDirection = TextDirection.RightToLeft;
                    else
                        oPDFSign.TextDirection = TextDirection.LeftToRight;
                }

                oPDFSign.SmartCardPIN = sPIN;

                // Writes the signed output over the source file, so the original bytes are gone
                // once this succeeds.
                File.WriteAllBytes(sFilePath, oPDFSign.ApplyDigitalSignature());
                
                return true;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
