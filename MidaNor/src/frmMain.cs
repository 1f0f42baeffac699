/*
 * Runs one scanning job chosen on the command line. The constructor reads the action and the
 * configuration path, the Load handler checks the licence and dispatches the action, and the form
 * closes when that action ends. For SCAN, Scan drives a TWAIN source through EZTwain and writes
 * the fed pages into one multipage PDF in the startup folder. Each setting comes from the job
 * configuration or, when that value is negative or empty, from the scanner defaults in config.xml.
 * In single mode that PDF is optionally signed and moved to the output folder. In batch mode
 * OrderDocs splits it by page barcode through ScanBarcode, and Scan then signs, moves and lists
 * the resulting documents in scan.txt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValmeRix;
using DebenuPDFLibraryDLL1016;
using SoftekBarcodeLib3;

namespace MidaNor
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// PDF library instance created in OrderDocs, which uses it both to split the scan into
        /// pages and to hold the per-barcode file lists it merges.
        /// </summary>
        private DebenuPDFLibraryDLL1016.PDFLibrary QP;
        /// <summary>
        /// Name of the scanned PDF; set from the configuration in LoadConfiguration and replaced by
        /// a timestamped name in Scan when batch mode is on.
        /// </summary>
        private String m_sFileName;
        /// <summary>
        /// Folder that receives the finished PDFs and scan.txt; LoadConfiguration creates it if it
        /// is absent.
        /// </summary>
        private String m_sOutPath;
        /// <summary>
        /// Upper-cased first command-line argument, matched against the action names in
        /// frmMain_Load.
        /// </summary>
        private String m_sAction;

        /// <summary>
        /// Local scanner defaults are read from here into appConfig, and Scan falls back to them
        /// whenever the job configuration leaves a scanner setting negative or empty.
        /// </summary>
        private static String sAppConfigPath = Application.StartupPath + @"\config.xml";
        private SerializableData appConfig = null;
        /// <summary>
        /// Path of the job configuration taken from the second argument; frmMain_Load, Scan and
        /// OrderDocs each build a fresh Configure from it.
        /// </summary>
        private string m_sConfigFileName = null;
        /// <summary>
        /// True when the configuration names a scanner source; it decides which licence field,
        /// which output naming fields and which scanner name field are read.
        /// </summary>
        bool bOneERP = false;
        [System.Runtime.InteropServices.DllImport("kernel32")]
        public static extern int LoadLibrary(string libraryName);

        /// <summary>
        /// Expects at least two arguments, the action first and the configuration path second. The
        /// configuration is loaded before InitializeComponent; when the file is absent a message is
        /// shown and the constructor returns early, leaving the action unset and the controls not
        /// created.
        /// </summary>
        public frmMain(string[] args)
        {
            m_sConfigFileName = args[1];

            if (File.Exists(m_sConfigFileName))
                LoadConfiguration(m_sConfigFileName);
            else
            {
                MessageBox.Show("Missing configuration file");
                this.Close();
                return;
            }
            m_sAction = args[0].ToUpper();
            InitializeComponent();
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
            bool lic = false;
            // The licence is checked against LicenseNum when bOneERP is set and against Regname
            // otherwise; a failed check logs and ends the whole process with exit code 1 instead
            // of only closing the form.
            Configure c = new Configure(m_sConfigFileName);
            if (bOneERP)
                lic = Global.CheckLicense(c._LicenseNum, "LicenseNum");
            else
                lic = Global.CheckLicense(c._Regname, "REGNAME");

            if (!lic)
            {
                MessageBox.Show("הרישיון נגמר");
                Global.Write2Log("CheckLicense failed");
                Environment.Exit(1);
                return;
            }

            String err = "";

            // SETUPSIGN and LICENSE are accepted but do nothing, and every branch falls through to
            // closing the form, so the window lives for a single action.
            switch (m_sAction)
            {
                case "SCAN":
                    // The error is shown and logged only when Scan returns false together with a
                    // non-empty message.
                    if (!Scan(ref err) && err.Length > 0)
                    {
                        MessageBox.Show(err, "ValmeRix Scan Process");
                        Global.Write2Log("Scan failed : " + err);
                    }
                    break;
                case "SETUPSCANNER":
                    // Scanner setup runs as a modal dialog, so the form closes only after that
                    // dialog is dismissed.
                    new frmScanner().ShowDialog();
                    break;
                case "SETUPSIGN":
                    break;
                case "LICENSE":
                    break;
                default:
                    MessageBox.Show("Action Not Supported");
                    break;
            }
            this.Close();
        }

        /// <summary>
        /// Picks the output name and folder from one of two field groups, makes sure the output
        /// folder exists, then loads the local scanner defaults.
        /// </summary>
        private void LoadConfiguration(string sFileName)
        {
            Configure c = new Configure(sFileName);
            // A non-empty ScannerSourceName is what selects the bOneERP field group for the rest
            // of the run.
            if (c._ScannerSourceName.Length > 0)
                bOneERP = true;

            if (bOneERP)
            {
                // A dot is always placed between prefix and extension; for example a prefix of
                // scan and an extension of pdf give scan.pdf.
                m_sFileName = c._AutomaticScanPrefix + "." + c._AutomaticScanExt;
                m_sOutPath = c._AutomaticScanFolder;
            }
            else
            {
                m_sFileName = c._Filename;
                m_sOutPath = c._Outpath;
            }
                
            // Creating the folder here lets the later File.Move calls into it succeed on a first
            // run.
            if (!Directory.Exists(m_sOutPath))
                Directory.CreateDirectory(m_sOutPath);            
            
            // On a first run config.xml is only written by the licence check after this, so the
            // fallback settings are its defaults.
            if (File.Exists(sAppConfigPath))            
                appConfig = SerializableData.DeserializeFromXML(sAppConfigPath);
            else
                appConfig = new SerializableData();
            
        }

        /// <summary>
        /// Returns false with a reason in sErr when a needed setting is missing, when signing fails
        /// or when an exception escapes; otherwise it returns true, even when OpenSource fails and
        /// no page is scanned.
        /// </summary>
        private bool Scan(ref String sErr)
        {
            try
            {
                Configure c = new Configure(m_sConfigFileName);
                // Batch mode gives each run a timestamped name that includes milliseconds, so
                // successive batch runs do not reuse the same scan file.
                if (c._Batch == 1)
                {
                    String sFormattedCurDateTime = DateTime.Now.ToString("yyyyMMddTHHmmssfff");
                    m_sFileName = sFormattedCurDateTime + ".pdf";
                }

                // Pages are always written first into the application folder and only moved to the
                // output folder once the file is complete.
                String outputFile = System.IO.Path.Combine(Application.StartupPath, m_sFileName);
                
                Atalasoft.EZTwain.EZTwain.UniversalLicense("<EZTWAIN_LICENSEE>", 0);
                IntPtr dib = IntPtr.Zero;                
                // The source's own dialog is hidden, so every setting below has to come from the
                // configuration or from the saved defaults.
                Atalasoft.EZTwain.EZTwain.SetHideUI(true);
                Atalasoft.EZTwain.EZTwain.SetFileAppendFlag(false);

                Boolean bDelTemp = false;
                String selSource = "";
                if (bOneERP)
                    selSource = c._ScannerSourceName;
                else
                    selSource = c._ScannerName;

                // An empty name in the job configuration falls back to the saved default; an empty
                // default ends the scan with an error before any source is opened.
                if (selSource.Length == 0)
                {
                    selSource = appConfig.scannerData.Name;
                    if (selSource.Length == 0)
                    {
                        sErr = "Scanner not defined";
                        return false;
                    }
                }

                if (Atalasoft.EZTwain.EZTwain.OpenSource(selSource))
                {
                    // Duplex is turned off right after opening and then set to its configured
                    // value further down.
                    Atalasoft.EZTwain.EZTwain.EnableDuplex(false);

                    // Negative numbers in the job configuration mean not set; for example a
                    // ScannerColor of -1 takes ScanColor from config.xml, and if that is also
                    // negative the scan stops with an error.
                    int pixeltype = c._ScannerColor;
                    if (pixeltype < 0)
                    {
                        pixeltype = appConfig.scannerData.ScanColor;
                        if (pixeltype < 0)
                        {
                            sErr = "Scanner color not defined";
                            return false;
                        }
                    }
                    int sth = c._ScannerSmartTH;
                    Boolean bsth = false;
                    // Smart thresholding uses the saved flag when ScannerSmartTH is negative;
                    // otherwise only the value 1 turns it on.
                    if (sth < 0)
                    {
                        bsth = appConfig.scannerData.SmartTH;
                    }
                    else
                        bsth = (c._ScannerSmartTH == 1);

                    // With smart thresholding the scanner delivers grayscale and each page is
                    // converted in the transfer loop, so the configured pixel type is not sent.
                    if (bsth)
                        Atalasoft.EZTwain.EZTwain.SetPixelType((int)STPixelType.GRAY);
                    else
                        Atalasoft.EZTwain.EZTwain.SetPixelType(pixeltype);

                    // A bit depth of 1 belongs to black and white only.
                    if (!bsth && pixeltype == (int)STPixelType.BW)
                        Atalasoft.EZTwain.EZTwain.SetBitDepth((int)STBits.BINARY);
                    // Resolution follows the same fallback as color, and a negative value in both
                    // places aborts the scan.
                    double resolution = c._ScannerResolution;
                    if (resolution < 0)
                    {
                        resolution = appConfig.scannerData.Resolution;
                        if (resolution < 0)
                        {
                            sErr = "Scanner resoulution not defined";
                            return false;
                        }
                    }
                    Atalasoft.EZTwain.EZTwain.SetResolution(resolution);
                    Atalasoft.EZTwain.EZTwain.SetXferCount(-1);
                    Atalasoft.EZTwain.EZTwain.SetCapability(4385, 0);

                    // Automatic scanning, multiple transfers and the feeder are enabled together
                    // so the loop below can pull page after page from one feed.
                    Atalasoft.EZTwain.EZTwain.SetAutoScan(true);
                    Atalasoft.EZTwain.EZTwain.SetMultiTransfer(true);
                    Atalasoft.EZTwain.EZTwain.SelectFeeder(true);

                    // A negative duplex setting defers to the saved default; otherwise only 1
                    // enables duplex.
                    if (c._ScannerDuplex < 0)
                    {
                        Atalasoft.EZTwain.EZTwain.EnableDuplex(appConfig.scannerData.Duplex);
                    }
                    else
                    {
                        Atalasoft.EZTwain.EZTwain.EnableDuplex(c._ScannerDuplex == 1);
                    }

                    // A negative threshold defers to the saved BlankDetect and Threshold; any
                    // value of 0 or above turns blank page detection on with that value as the
                    // threshold, so 0 gives detection on at threshold 0.
                    if (c._ScannerThreshold < 0)
                    {
                        Atalasoft.EZTwain.EZTwain.SetBlankPageMode(appConfig.scannerData.BlankDetect ? (int)STOption.Bool.ON : (int)STOption.Bool.OFF);
                        if (appConfig.scannerData.BlankDetect)
                            Atalasoft.EZTwain.EZTwain.SetBlankPageThreshold(appConfig.scannerData.Threshold);
                    }
                    else
                    {
                        Atalasoft.EZTwain.EZTwain.SetBlankPageMode(c._ScannerThreshold >= 0 ? (int)STOption.Bool.ON : (int)STOption.Bool.OFF);
                        if (c._ScannerThreshold >= 0)
                            Atalasoft.EZTwain.EZTwain.SetBlankPageThreshold(c._ScannerThreshold);
                    }
                    
                    int result = 0;
                    // BeginMultipageFile has to come before the loop and EndMultipageFile after
                    // it; each DibWritePage in between appends one page to outputFile.
                    Atalasoft.EZTwain.EZTwain.BeginMultipageFile(outputFile);
                    do
                    {
                        try
                        {
                            // An exception from Acquire is shown and turned into a zero handle,
                            // which ends the loop.
                            dib = Atalasoft.EZTwain.EZTwain.Acquire(this.Handle);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("EZTwain.Acquire");                            
                            dib = IntPtr.Zero;
                        }

                        // A zero handle stops collecting pages even when IsDone has not yet
                        // reported the end.
                        if (dib == IntPtr.Zero)
                        {
                            break;
                        }
                        // Result is cleared for each page, so a page whose write throws still
                        // counts as 0 and its DIB is freed below.
                        result = 0;
                        try
                        {
                            if (bsth)
                            {
                                // DIB_SmartThreshold returns a separate handle, so the grayscale
                                // original is kept aside and freed once the converted page exists.
                                IntPtr gray = dib;
                                dib = Atalasoft.EZTwain.EZTwain.DIB_SmartThreshold(dib);                            
                                Atalasoft.EZTwain.EZTwain.DIB_Free(gray);
                            }
                            result = Atalasoft.EZTwain.EZTwain.DibWritePage(dib);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("EZTwain.DibWritePage");
                        }
                        // The page's DIB is released only when the write result is 0.
                        if (result == 0)
                        {
                            try
                            {
                                Atalasoft.EZTwain.EZTwain.DIB_Free(dib);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Dib_free");
                            }
                        }
                    }
                    while (!Atalasoft.EZTwain.EZTwain.IsDone());
                    // The source is closed before the multipage file is ended, and the result of
                    // EndMultipageFile replaces the last page's write result.
                    Atalasoft.EZTwain.EZTwain.CloseSource();
                    result = Atalasoft.EZTwain.EZTwain.EndMultipageFile();
                    if (Atalasoft.EZTwain.EZTwain.LastErrorCode() != 0)
                    {
                        Atalasoft.EZTwain.EZTwain.ReportLastError("Unable to scan.");
                    }

                    if (bDelTemp)
                        File.Delete(outputFile);
                    else
                    {
                        // Batch 0 means a single document: the whole scan becomes one file in the
                        // output folder under m_sFileName.
                        if (c._Batch == 0)
                        {
                            String finalFilePath = System.IO.Path.Combine(m_sOutPath, m_sFileName);
                            // Signing works on the temporary file before it is moved; a failed
                            // signature deletes the scan and returns an error instead of moving
                            // it.
                            if (c._Sign == 1 && Global.CheckSigningState())
                            {
                                if (SignUtility.Sign(outputFile))
                                {
                                    // An existing file of the same name is deleted first, because
                                    // File.Move does not overwrite its target.
                                    if (File.Exists(finalFilePath))
                                        File.Delete(finalFilePath);
                                    File.Move(outputFile, finalFilePath);
                                }
                                else
                                {
                                    File.Delete(outputFile);
                                    sErr = "Error during signing document";
                                    return false;
                                }
                            }
                            else
                            {
                                if (File.Exists(finalFilePath))
                                    File.Delete(finalFilePath);
                                File.Move(outputFile, finalFilePath);
                            }
                        }
                        else
                        {
                            // scan.txt is created anew on each batch run, replacing any earlier
                            // index, and gets one line per moved document.
                            StreamWriter indexFile = File.CreateText(System.IO.Path.Combine(m_sOutPath, "scan.txt"));

                            String sResult = "";
                            // OrderDocs deletes the combined scan and returns the paths of the
                            // split documents, all inside one temporary folder.
                            List<String> lst = OrderDocs(outputFile, ref sResult);
                            // An empty list shows sResult, which holds the barcode report of the
                            // last page read, and still counts as success.
                            if (lst.Count == 0)
                            {
                                MessageBox.Show(sResult);
                                indexFile.Close();
                                return true;
                            }
                            String sTempFolder = "";
                            foreach (String s in lst)
                            {
                                // Every path from OrderDocs lies in the same temporary folder, so
                                // keeping the last one is enough to delete that folder after the
                                // loop.
                                sTempFolder = System.IO.Path.GetDirectoryName(s);
                                if (c._Sign == 1 && Global.CheckSigningState())
                                {
                                    if (SignUtility.Sign(s))
                                    {
                                        if (File.Exists(System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s))))
                                            File.Delete(System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s)));
                                        File.Move(s, System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s)));
                                    }
                                    else
                                    {
                                        File.Delete(s);
                                        // Closing the index before the early return flushes the
                                        // lines already written to it.
                                        indexFile.Close();
                                        sErr = "Error during signing document";
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (File.Exists(System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s))))
                                        File.Delete(System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s)));
                                    File.Move(s, System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s)));
                                }
                                // The file name without extension is the barcode, or contains
                                // NoBarcode for pages without one, which get a single space
                                // instead; a document for barcode A is listed as its full output
                                // path, a tab, then A.
                                String sBarcode = System.IO.Path.GetFileNameWithoutExtension(s);
                                if (sBarcode.IndexOf("NoBarcode") >= 0)
                                    sBarcode = " ";
                                indexFile.WriteLine(System.IO.Path.Combine(m_sOutPath, System.IO.Path.GetFileName(s)) + "\t" + sBarcode);
                            }

                            indexFile.Close();
                            // Deleting the folder recursively also removes the single-page files
                            // that were merged into barcode documents and never moved.
                            Directory.Delete(sTempFolder, true);
                        }
                    }
                }
                // This is reached also when OpenSource fails; any pending EZTwain error is
                // reported, and the method still returns true.
                if (Atalasoft.EZTwain.EZTwain.LastErrorCode() != 0)
                {
                    Atalasoft.EZTwain.EZTwain.ReportLastError("Unable to scan.");
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including one from a file move or from the index file, becomes a
                // false return with the message prefixed.
                sErr = "error during scan process : " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Splits the combined scan into one PDF per page, groups the pages by barcode into merged
        /// documents, deletes the combined file and returns the resulting paths, with sResult
        /// holding the report of the last barcode read. It returns null before touching any file
        /// when the PDF library cannot be loaded or unlocked.
        /// </summary>
        List<String> OrderDocs(String sTempPDFPath, ref String sResult)
        {
            List<String> lstDivideOut = new List<String>();
            String dllPath = Application.StartupPath + "\\DebenuPDFLibraryDLL1016.dll";
            // The library is loaded from the DLL beside the executable and kept in QP, whose file
            // lists are filled and merged below.
            QP = new DebenuPDFLibraryDLL1016.PDFLibrary(dllPath);
            if (!QP.LibraryLoaded())
            {
                return null;
            }
            QP.UnlockKey("<DEBENU_LICENSE_KEY>");
            if (QP.Unlocked() == 0)
            {
                return null;
            }

            //Load the PDF file
            QP.LoadFromFile(sTempPDFPath, "");
            // The document is loaded only to count its pages and is removed again, since
            // extraction below works directly from the file path.
            int docId = QP.SelectedDocument();
            int numPages = QP.PageCount();
            QP.RemoveDocument(docId);
            
            // The temporary folder sits beside the scan and takes its name without extension, so
            // X.pdf gives folder X; any leftover from an earlier run is wiped first.
            String tempPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sTempPDFPath), System.IO.Path.GetFileNameWithoutExtension(sTempPDFPath));
            if (Directory.Exists(tempPath))
                Directory.Delete(tempPath, true);

            Directory.CreateDirectory(tempPath);

            for (int i = 1; i <= numPages; i++)
            {
                // Page i is written to i.pdf with the page number as its range string, so a
                // three-page scan gives 1.pdf, 2.pdf and 3.pdf.
                QP.ExtractFilePages(sTempPDFPath, "", System.IO.Path.Combine(tempPath, i.ToString() + ".pdf"), i.ToString());
            }

            String[] sPath = Directory.GetFiles(tempPath);
            // Files are sorted by the number in their names so that 10.pdf follows 9.pdf instead
            // of coming right after 1.pdf in text order.
            Array.Sort(sPath, (a, b) => Convert.ToInt32(System.IO.Path.GetFileNameWithoutExtension(a)) - Convert.ToInt32(System.IO.Path.GetFileNameWithoutExtension(b)));

            Configure c = new Configure(m_sConfigFileName);
            // With CopyBarcode set to 1 only pages carrying a barcode join a document, and a page
            // without one closes the current document and becomes its own NoBarcode file. For
            // example pages A, A, none, B give A.pdf with pages 1 and 2, a NoBarcode file for page
            // 3 and B.pdf with page 4.
            if (c._CopyBarcode == 1)
            {
                //Find barcode and divide the documents to files by barcode
                String curBarcode = "";
                for (int i = 0; i < sPath.Length; i++)
                {
                    // ScanBarcode returns the first barcode on the page or an empty string, and
                    // the empty string is treated as no barcode.
                    String sBarcode = ScanBarcode(sPath[i], ref sResult);
                    String outDocPath = "";
                    if (sBarcode.Length > 0)
                    {
                        if (curBarcode.Length > 0)
                        {
                            // A different barcode closes the previous document by merging its file
                            // list, keyed by the barcode text, into a PDF named after that
                            // barcode.
                            if (curBarcode != sBarcode)
                            {
                                outDocPath = BarcodeDocPath(sTempPDFPath, curBarcode);
                                QP.MergeFileList(curBarcode, outDocPath);
                                curBarcode = sBarcode;
                                lstDivideOut.Add(outDocPath);
                            }
                        }
                        else
                            curBarcode = sBarcode;
                        QP.AddToFileList(curBarcode, sPath[i]);
                        //if it's the last page
                        if (i == sPath.Length - 1)
                        {
                            // The last page has no following page to close its document, so the
                            // open list is merged here.
                            outDocPath = BarcodeDocPath(sTempPDFPath, curBarcode);
                            QP.MergeFileList(curBarcode, outDocPath);
                            lstDivideOut.Add(outDocPath);
                        }
                    }
                    else
                    {
                        if (curBarcode.Length > 0)
                        {
                            outDocPath = BarcodeDocPath(sTempPDFPath, curBarcode);
                            QP.MergeFileList(curBarcode, outDocPath);
                            // Setting curBarcode to the empty value marks that no document is
                            // open.
                            curBarcode = sBarcode;
                            lstDivideOut.Add(outDocPath);
                        }

                        // NoBarcode files are named from the current tick count, and the page file
                        // itself is moved rather than merged.
                        String sFormattedCurDateTime = String.Format("{0}", DateTime.Now.Ticks);
                        outDocPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sTempPDFPath), System.IO.Path.GetFileNameWithoutExtension(sTempPDFPath), "NoBarcode_" + sFormattedCurDateTime + ".pdf");
                        File.Move(sPath[i], outDocPath);
                        lstDivideOut.Add(outDocPath);
                    }
                }
            }
            else
            {
                // Otherwise a barcode page opens a document, and the pages without a barcode, or
                // with the same barcode, that follow it join that document. Pages before the
                // first barcode each become a NoBarcode file. For example, pages none, A, none,
                // B, none give a NoBarcode file, A.pdf (pages 2 and 3) and B.pdf (pages 4 and 5).
                String curBarcode = "";
                for (int i = 0; i < sPath.Length; i++)
                {
                    String sBarcode = ScanBarcode(sPath[i], ref sResult);
                    if (sBarcode.Length > 0)
                    {
                        // A new barcode closes the open document before it becomes current, while
                        // a repeat of the same barcode keeps that document open.
                        if (curBarcode.Length > 0 && curBarcode != sBarcode)
                        {
                                String outDocPath = BarcodeDocPath(sTempPDFPath, curBarcode);
                                QP.MergeFileList(curBarcode, outDocPath);
                                lstDivideOut.Add(outDocPath);
                        }
                        curBarcode = sBarcode;
                    }
                    if (curBarcode.Length > 0)
                    {
                        QP.AddToFileList(curBarcode, sPath[i]);
                    }
                    else
                    {
                        String sFormattedCurDateTime = String.Format("{0}", DateTime.Now.Ticks);
                        String outDocPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sTempPDFPath), System.IO.Path.GetFileNameWithoutExtension(sTempPDFPath), "NoBarcode_" + sFormattedCurDateTime + ".pdf");
                        File.Move(sPath[i], outDocPath);
                        lstDivideOut.Add(outDocPath);
                    }
                }
                // After the last page any document still open is merged, since inside the loop
                // only a change of barcode closes one.
                if (curBarcode.Length > 0)
                {
                    String outDocPath = BarcodeDocPath(sTempPDFPath, curBarcode);
                    QP.MergeFileList(curBarcode, outDocPath);
                    lstDivideOut.Add(outDocPath);
                }
            } // end of if of c._CopyBarcode == 1           
            // The combined scan is deleted once it is split; the page files stay in the temporary
            // folder until Scan removes it.
            File.Delete(sTempPDFPath);
            // A barcode that comes back after another document is merged again into the same
            // file, which its file list has kept growing, so that file is listed once.
            return lstDivideOut.Distinct().ToList();
        }

        /// <summary>
        /// Builds the merged document's path in the temporary folder, replacing each character not
        /// allowed in file names with an underscore; for example a barcode A/B gives A_B.pdf.
        /// </summary>
        private static String BarcodeDocPath(String sTempPDFPath, String sBarcode)
        {
            String sName = sBarcode;
            foreach (char ch in System.IO.Path.GetInvalidFileNameChars())
                sName = sName.Replace(ch, '_');
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(sTempPDFPath), System.IO.Path.GetFileNameWithoutExtension(sTempPDFPath), sName + ".pdf");
        }

        /// <summary>
        /// Configures a new reader on each call, scans the given single-page PDF and returns the
        /// first barcode's text, or an empty string on error, licence failure or no barcode. Result
        /// is cleared at the start and then filled with a readable report, so across OrderDocs only
        /// the last page's report remains.
        /// </summary>
        string ScanBarcode(String FilePath, ref String Result)
        {
            Result = "";
            BarcodeReader BarCode;
            try
            {
                // When the native library cannot be found this way, the parameterless constructor
                // is tried instead.
                BarCode = new BarcodeReader("..\\..\\..\\..");
            }
            catch (DllNotFoundException)
            {
                BarCode = new BarcodeReader();
            }

            // Set default behavior for library.
            BarCode.LicenseKey = "<SOFTEK_LICENSE_KEY>";
    
            BarCode.ReadCode128 = true;     // Uses Code 128 symbology
            BarCode.ReadCode39 = true;     // Uses Code 39 symbology 
            BarCode.ReadCode25 = true;     // Uses Code 25 symbology 
            BarCode.ReadEAN13 = true;     // Uses EAN 13 symbology (Shows BOTH UPC-A and EAN-13)
            BarCode.ReadEAN8 = true;     // Uses EAN 8 symbology
            BarCode.ReadUPCA = true;     // Uses UPCA symbology
            BarCode.ReadUPCE = true;     // UPCE symbology 
            BarCode.ReadCodabar = false;     // Codabar symbology 
            BarCode.ReadPDF417 = true;     // PDF417 symbology
            BarCode.ReadDataMatrix = true;     // Uses Data Matrix 2D symbology
            BarCode.ReadDatabar = true;     // Uses Databar symbology
            BarCode.ReadMicroPDF417 = false;     // Micro PDF417 symbology
            BarCode.ReadQRCode = true;     // Use QRCode symbology to detect 
            BarCode.DatabarOptions = 255;    // Databar symbology types

            BarCode.MultipleRead = true;    // Enables reading of of more than 1 barcode type at a time
            BarCode.MaxBarcodesPerPage = 0;   // Maximum number of barcodes to be read per page (0= unlimited)
            BarCode.UseFastScan = true;    // Enables faster scanning by skipping scan cycles after barcode has been found

            BarCode.QuietZoneSize = 0;	    // Adaptive barcode sizing
            BarCode.LineJump = 1;	    // For linear, scan every Nth line in image
            BarCode.ScanDirection = 15;   // Specify direction(s) for scanning
            BarCode.SkewTolerance = 0;	    // Barcode Skew Tolerance (0= auto,greater than 0 = fixed setting)
            BarCode.SkewedLinear = true;	    // Specify if linear barcode can be scanned at a skew angle
            BarCode.SkewedDatamatrix = true;  // Specify if datamatrix barcodes are scanned at a skew angle
            BarCode.ColorProcessingLevel = 2; // Color or greyscale processing for color and greyscale images

            // Sets the minimum and maximum allowable data characters for barcode.  Scanning
            //  records values which are only within the range specified.
            BarCode.MinLength = 1;
            BarCode.MaxLength = 999;
            BarCode.MedianFilter = false;	 // Use MedianFilter to remove speckles from images

            // Don't report unread barcodes.
            BarCode.ReportUnreadBarcodes = 0;

            BarCode.TimeOut = 5000;   // Specifies the maximum time in milliseconds for which BarCode tries to scan
            // For PDF documents that consist of scanned pages only.
            BarCode.PdfImageOnly = true;

            BarCode.PdfImageExtractOptions = 15; // Set this property to define the types of images to extract and scan
            BarCode.PdfImageRasterOptions = 0;   // Set this option to specify if pdf information be rastered
            BarCode.PdfDpi = 300;              // Set this property to specify the resolution
            BarCode.PdfBpp = 8;               // Set this property to specify the bit per pixel
            // Locate the barcode and move to next step
            int lAnswer = BarCode.ScanBarCode(FilePath);
            // ScanBarCode returns the number of barcodes found or a negative error, and every
            // value of -6 or below is reported as a licence problem.
            if (lAnswer <= -6)
            {
                // License problem, cannot process this document
                Result = Result + "License key error: either an evaluation key has expired or the license key is not valid for processing pdf documents" + "\r\n";
                return "";
            }
            else if (lAnswer < 0)
            {
                // Error occurred in the scan process
                Result = Result + "ScanBarCode returned error number ";
                Result = Result + lAnswer.ToString();
                Result = Result + "\r\n";

                Result = Result + "Last Softek Error Number = ";
                Result = Result + BarCode.GetLastError().ToString();
                Result = Result + "\r\n";

                Result = Result + "Last Windows Error Number = ";
                Result = Result + BarCode.GetLastWinError().ToString();
                Result = Result + "\r\n";

                return "";
            }
            else if (lAnswer == 0)
            {
                // No barcodes found on the document
                Result = Result + "No barcode found on the document" + "\r\n";
                return "";
            }
            else
            {
                // Barcodes are indexed from 1 up to the returned count, and each one adds its own
                // block to the report.
                Result = Result + "\r\n";
                // Barcodes found successfully, proceeding to retrieve information about the each barcode

                for (int I = 1; I <= lAnswer; I++)
                {
                    // Get the data encoded in the Barcode
                    Result = Result + String.Format("Barcode {0}\r\n", I);
                    Result = Result + String.Format("Value = {0}\r\n", BarCode.GetBarString(I));
                    // Get the type of Barcode
                    Result = Result + String.Format("Type = {0}\r\n", BarCode.GetBarStringType(I));
                    // Get the direction of the barcode
                    Int32 lDirection = BarCode.GetBarStringDirection(I);
                    if (lDirection == 1)       // 1=Left to Right
                        Result = Result + "Direction = Left to Right\r\n";
                    else if (lDirection == 2)  // 2=Top to Bottom
                        Result = Result + "Direction = Top to Bottom\r\n";
                    else if (lDirection == 4)  // 4=Right to Left
                        Result = Result + "Direction = Right to Left\r\n";
                    else if (lDirection == 8)  // 8=Bottom to Top
                        Result = Result + "Direction = Bottom to Top\r\n";

                    int lBarStringPage = BarCode.GetBarStringPage(I);
                    Result = Result + String.Format("Page = {0}\r\n", lBarStringPage);
                    // The bottom right corner is the rectangle's origin plus its size; for example
                    // X 10 and Width 50 give a right edge of 60.
                    Rectangle rcObj = BarCode.GetBarStringRect(I);
                    Result = Result + String.Format("Top Left = ({0},{1})\r\n", rcObj.X, rcObj.Y);
                    Result = Result + String.Format("Bottom Right = ({0},{1})\r\n", rcObj.X + rcObj.Width, rcObj.Y + rcObj.Height);
                    Result = Result + "\r\n";
                }
                // Only the first barcode's text is returned, so a page carrying several codes is
                // filed under whichever one the reader lists first.
                return BarCode.GetBarString(1);
            }
        }     

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
