/*
 * Lets a user pick a TWAIN scanner and scan settings, then scans pages through EZTwain into one
 * multipage output file. On load the form lists the available TWAIN sources and reads its settings
 * from config.xml in the startup folder, writing a default file first if none exists. The Scan
 * button checks the source, color and resolution, sets capabilities on the opened source, and then
 * acquires and writes pages until EZTwain reports it is done. It then closes the source and ends
 * the file. Other handlers start an external configuration program and let the user choose the
 * output folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Atalasoft.EZTwain;
using MidaNor;
using ValmeRix;

namespace TestMidaNor
{
    public class frmTest : System.Windows.Forms.Form
    {
        #region Private fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.TextBox txtOutPath;
        private System.Windows.Forms.CheckBox chkSign;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblOutPath;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.CheckBox chkBatch;
        private System.Windows.Forms.CheckBox chkManual;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.TextBox txtRes;
        private System.Windows.Forms.Label lblRes;
        private System.Windows.Forms.Label lblScanName;
        private System.Windows.Forms.ComboBox cmbSource;
        private System.Windows.Forms.CheckBox chkDuplex;
        private System.Windows.Forms.CheckBox chkBlank;
        private System.Windows.Forms.TextBox txtBlank;
        private System.Windows.Forms.Label lblBlank;
        /// <summary>
        /// When checked, the scan forces gray pixels and turns each acquired page into a
        /// thresholded image before writing it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSmartTH;
        #endregion

        /// <summary>
        /// Passed to SetCapability with 0 before acquisition, so the source is asked not to rotate
        /// pages.
        /// </summary>
        private const int ICAP_ROTATION = 0x1121;

        public frmTest()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validation happens in steps: the source name is checked before OpenSource, so that
        /// return needs no cleanup, and every later early return closes the opened source first.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            // The license is registered here on every scan, as well as in frmTest_Load.
            EZTwain.UniversalLicense("Example Licensee LTD", 0);
            IntPtr pDib = IntPtr.Zero; // pDib will point to the captured image.

            // With the device's own dialog hidden, the settings below come only from this form,
            // and each scan starts a new output file rather than appending.
            EZTwain.SetHideUI(true);
            EZTwain.SetFileAppendFlag(false);

            String scanName = cmbSource.Text;
            if (scanName.Length == 0)
            {
               MessageBox.Show("Scanner not defined");
               return;
            }

            if (!EZTwain.OpenSource(scanName))
            {
               MessageBox.Show("Source not opened");
               return;
            }

            Boolean smartTH = chkSmartTH.Checked;
            // The combo's item order (Black and White, Gray, RGB) is used directly as the pixel
            // type, so index 1 means gray. With no selection the index is -1, which the check
            // below rejects unless smart threshold has already forced gray.
            int pixelType = cmbColor.SelectedIndex;
            if (smartTH)
            {
               pixelType = (int)STPixelType.GRAY;
            }
            if (pixelType < 0)
            {
               MessageBox.Show("Scanner color not defined");
               EZTwain.CloseSource();
               return;
            }

            EZTwain.SetPixelType(pixelType);
            // A bit depth of 1 belongs to black and white only.
            if (pixelType == (int)STPixelType.BW)
               EZTwain.SetBitDepth((int)STBits.BINARY);

            // Non-numeric or empty text counts as no resolution, as does 0.
            int scanRes;
            if (!int.TryParse(txtRes.Text, out scanRes) || scanRes <= 0)
            {
               MessageBox.Show("Scanner resolution not defined");
               EZTwain.CloseSource();
               return;
            }

            EZTwain.SetResolution(scanRes);
            // A count of -1 asks the source for every page it has instead of a fixed number.
            EZTwain.SetXferCount(-1);
            EZTwain.SetCapability(ICAP_ROTATION, 0d);
            EZTwain.SetAutoScan(true);
            EZTwain.EnableDuplex(chkDuplex.Checked);
            EZTwain.SetMultiTransfer(true);
            EZTwain.SelectFeeder(true);
            EZTwain.SetBlankPageMode(chkBlank.Checked ? (int)STOption.Bool.ON : (int)STOption.Bool.OFF);
            // The threshold text is parsed in the current culture, the same culture frmTest_Load
            // used when it wrote the value with ToString.
            EZTwain.SetBlankPageThreshold(Convert.ToDouble(txtBlank.Text));

            // With the designer defaults this gives c:\temp\in\test.pdf.
            String outFile = Path.Combine(txtOutPath.Text, txtFileName.Text);
            Int32 result = 0;
            EZTwain.BeginMultipageFile(outFile);

            // Each pass acquires one image and writes it as the next page. The loop stops early on
            // a null image and otherwise runs until IsDone reports true.
            do
            {
               try
               {
                  pDib = EZTwain.Acquire(this.Handle);
               }
               catch (Exception)
               {
                  MessageBox.Show("EZTwain.Acquire");
                  pDib = IntPtr.Zero;
               }

               if (pDib == IntPtr.Zero)
               {
                  break; //pDib will also be NULL if EZTwain is cancled or no pages are present
               }

               result = 0;
               try
               {
                  if (smartTH)
                  {
                     // The gray original is kept so it can be freed once the thresholded copy
                     // replaces it, and only that copy is written.
                     IntPtr gray = pDib;
                     pDib = EZTwain.DIB_SmartThreshold(pDib);
                     EZTwain.DIB_Free(gray);
                  }
                  result = EZTwain.DibWritePage(pDib);
               }
               catch (Exception)
               {
                  MessageBox.Show("EZTwain.DibWritePage");
               }

               // The page image is freed only when DibWritePage returned 0 or threw.
               if (result == 0)
               {
                  try
                  {
                     EZTwain.DIB_Free(pDib);
                  }
                  catch (Exception)
                  {
                     MessageBox.Show("Dib_free");
                  }
               }
            }
            while (!EZTwain.IsDone());

            // The source is closed before EndMultipageFile finishes the output, and the error code
            // is checked once after both calls.
            EZTwain.CloseSource();
            result = EZTwain.EndMultipageFile();
            if (EZTwain.LastErrorCode() != 0)
               EZTwain.ReportLastError("Unable to scan.");
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
           ProcessStartInfo si = new ProcessStartInfo();
           // The configuration program must sit in the same folder as this executable. Under Mono
           // its folder comes from this path, so the path is joined with the platform's separator.
           si.FileName = Path.Combine(Application.StartupPath, "SyletorDirect.exe");

           si.CreateNoWindow = true;

           // Blocks the UI thread until the configuration program exits.
           using (Process process = Process.Start(si))
           {
              process.WaitForExit();
           }
        }

        /// <summary>
        /// The dialog's result is not checked; an empty SelectedPath, as after a cancel, leaves the
        /// current output path unchanged.
        /// </summary>
        private void btnOut_Click(object sender, EventArgs e)
        {
           FolderBrowserDialog fldDlg = new FolderBrowserDialog();
           fldDlg.ShowDialog();

           if (fldDlg.SelectedPath.Length > 0)
           {
              txtOutPath.Text = fldDlg.SelectedPath;
           }
           fldDlg.Dispose();
        }

        private void frmTest_Load(object sender, EventArgs e)
        {
           try
           {
              cmbSource.Items.Clear();
              EZTwain.UniversalLicense("Example Licensee LTD", 0);
              StringBuilder sbProductName = new StringBuilder();
              // GetSourceList starts the enumeration, and each GetNextSourceName call fills the
              // builder with the next name until it returns false. Capacity is reserved before
              // every call so the buffer can hold a name.
              if (EZTwain.GetSourceList())
              {
                 sbProductName.EnsureCapacity(64);
                 while (EZTwain.GetNextSourceName(sbProductName))
                 {
                    cmbSource.Items.Add(sbProductName.ToString());
                    sbProductName.EnsureCapacity(64);
                 }
              }
              else
              {
                 MessageBox.Show("No TWAIN devices found.");
              }

              String configPath = Application.StartupPath + "\\config.xml";

              SerializableData cfg = null;
              if (File.Exists(configPath))
              {
                 //Deserilize
                 cfg = SerializableData.DeserializeFromXML(configPath);
              }
              else
              {
                 // The defaults mean no scanner chosen (empty name, index -1), 300 resolution, the
                 // first color entry and a 0.02 blank threshold. SmartTH is not set, so it keeps
                 // the default of a new SerializableData.
                 cfg = new SerializableData();
                 cfg.scannerData.Name = "";
                 cfg.scannerData.Idx = -1;
                 cfg.scannerData.Resolution = 300;
                 cfg.scannerData.ScanColor = 0;
                 cfg.scannerData.Duplex = false;
                 cfg.scannerData.BlankDetect = false;
                 cfg.scannerData.Threshold = 0.02;

                 //Serialize
                 SerializableData.SerializeToXML(cfg, configPath);
              }

              // SelectedText sets the combo's edit text and does not select a list item, so the
              // name is used even if it is not among the listed sources.
              cmbSource.SelectedText = cfg.scannerData.Name;
              cmbColor.SelectedIndex = cfg.scannerData.ScanColor;
              chkDuplex.Checked = cfg.scannerData.Duplex;
              chkSmartTH.Checked = cfg.scannerData.SmartTH;
              txtBlank.Text = cfg.scannerData.Threshold.ToString();
              chkBlank.Checked = cfg.scannerData.BlankDetect;
              txtRes.Text = cfg.scannerData.Resolution.ToString();
              // Assigning Checked its current value raises no CheckedChanged event, so the
              // threshold box is enabled here directly.
              txtBlank.Enabled = chkBlank.Checked;
           }
           catch (Exception ex)
           {
              // Any failure while listing sources or reading the config is only reported, and the
              // form still opens with whatever values were already set.
              MessageBox.Show("Test load failed : " + ex.Message);
           }
        }

        /// <summary>
        /// The threshold box and its label stay enabled only while blank page detection is on.
        /// </summary>
        private void chkBlank_CheckedChanged(object sender, EventArgs e)
        {
           Boolean chkFlag = chkBlank.Checked;
           txtBlank.Enabled = chkFlag;
           lblBlank.Enabled = chkFlag;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
           this.txtFileName = new System.Windows.Forms.TextBox();
           this.txtOutPath = new System.Windows.Forms.TextBox();
           this.chkSign = new System.Windows.Forms.CheckBox();
           this.lblFileName = new System.Windows.Forms.Label();
           this.lblOutPath = new System.Windows.Forms.Label();
           this.btnScan = new System.Windows.Forms.Button();
           this.btnConfig = new System.Windows.Forms.Button();
           this.btnOut = new System.Windows.Forms.Button();
           this.chkBatch = new System.Windows.Forms.CheckBox();
           this.chkManual = new System.Windows.Forms.CheckBox();
           this.lblColor = new System.Windows.Forms.Label();
           this.cmbColor = new System.Windows.Forms.ComboBox();
           this.txtRes = new System.Windows.Forms.TextBox();
           this.lblRes = new System.Windows.Forms.Label();
           this.lblScanName = new System.Windows.Forms.Label();
           this.cmbSource = new System.Windows.Forms.ComboBox();
           this.chkDuplex = new System.Windows.Forms.CheckBox();
           this.chkBlank = new System.Windows.Forms.CheckBox();
           this.txtBlank = new System.Windows.Forms.TextBox();
           this.lblBlank = new System.Windows.Forms.Label();
           this.chkSmartTH = new System.Windows.Forms.CheckBox();
           this.SuspendLayout();
           // 
           // txtFileName
           // 
           this.txtFileName.Location = new System.Drawing.Point(106, 12);
           this.txtFileName.Name = "txtFileName";
           this.txtFileName.Size = new System.Drawing.Size(627, 20);
           this.txtFileName.TabIndex = 0;
           this.txtFileName.Text = "test.pdf";
           // 
           // txtOutPath
           // 
           this.txtOutPath.Location = new System.Drawing.Point(106, 38);
           this.txtOutPath.Name = "txtOutPath";
           this.txtOutPath.Size = new System.Drawing.Size(594, 20);
           this.txtOutPath.TabIndex = 1;
           this.txtOutPath.Text = "c:\\temp\\in";
           // 
           // chkSign
           // 
           this.chkSign.AutoSize = true;
           this.chkSign.Location = new System.Drawing.Point(20, 194);
           this.chkSign.Name = "chkSign";
           this.chkSign.Size = new System.Drawing.Size(47, 17);
           this.chkSign.TabIndex = 3;
           this.chkSign.Text = "Sign";
           this.chkSign.UseVisualStyleBackColor = true;
           // 
           // lblFileName
           // 
           this.lblFileName.AutoSize = true;
           this.lblFileName.Location = new System.Drawing.Point(18, 15);
           this.lblFileName.Name = "lblFileName";
           this.lblFileName.Size = new System.Drawing.Size(54, 13);
           this.lblFileName.TabIndex = 4;
           this.lblFileName.Text = "FileName:";
           // 
           // lblOutPath
           // 
           this.lblOutPath.AutoSize = true;
           this.lblOutPath.Location = new System.Drawing.Point(18, 41);
           this.lblOutPath.Name = "lblOutPath";
           this.lblOutPath.Size = new System.Drawing.Size(49, 13);
           this.lblOutPath.TabIndex = 5;
           this.lblOutPath.Text = "OutPath:";
           // 
           // btnScan
           // 
           this.btnScan.Location = new System.Drawing.Point(658, 190);
           this.btnScan.Name = "btnScan";
           this.btnScan.Size = new System.Drawing.Size(75, 23);
           this.btnScan.TabIndex = 6;
           this.btnScan.Text = "Scan";
           this.btnScan.UseVisualStyleBackColor = true;
           this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
           // 
           // btnConfig
           // 
           this.btnConfig.Location = new System.Drawing.Point(577, 191);
           this.btnConfig.Name = "btnConfig";
           this.btnConfig.Size = new System.Drawing.Size(75, 23);
           this.btnConfig.TabIndex = 7;
           this.btnConfig.Text = "Configure";
           this.btnConfig.UseVisualStyleBackColor = true;
           this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
           // 
           // btnOut
           // 
           this.btnOut.Location = new System.Drawing.Point(706, 36);
           this.btnOut.Name = "btnOut";
           this.btnOut.Size = new System.Drawing.Size(27, 23);
           this.btnOut.TabIndex = 8;
           this.btnOut.Text = "...";
           this.btnOut.UseVisualStyleBackColor = true;
           this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
           // 
           // chkBatch
           // 
           this.chkBatch.AutoSize = true;
           this.chkBatch.Location = new System.Drawing.Point(211, 194);
           this.chkBatch.Name = "chkBatch";
           this.chkBatch.Size = new System.Drawing.Size(80, 17);
           this.chkBatch.TabIndex = 9;
           this.chkBatch.Text = "Batch scan";
           this.chkBatch.UseVisualStyleBackColor = true;
           // 
           // chkManual
           // 
           this.chkManual.AutoSize = true;
           this.chkManual.Location = new System.Drawing.Point(105, 194);
           this.chkManual.Name = "chkManual";
           this.chkManual.Size = new System.Drawing.Size(61, 17);
           this.chkManual.TabIndex = 10;
           this.chkManual.Text = "Manual";
           this.chkManual.UseVisualStyleBackColor = true;
           // 
           // lblColor
           // 
           this.lblColor.Location = new System.Drawing.Point(352, 94);
           this.lblColor.Name = "lblColor";
           this.lblColor.Size = new System.Drawing.Size(71, 13);
           this.lblColor.TabIndex = 35;
           this.lblColor.Text = "Color:";
           // 
           // cmbColor
           // 
           this.cmbColor.FormattingEnabled = true;
           this.cmbColor.Items.AddRange(new object[] {
            "Black and White",
            "Gray",
            "RGB"});
           this.cmbColor.Location = new System.Drawing.Point(438, 91);
           this.cmbColor.Name = "cmbColor";
           this.cmbColor.Size = new System.Drawing.Size(295, 21);
           this.cmbColor.TabIndex = 34;
           // 
           // txtRes
           // 
           this.txtRes.Location = new System.Drawing.Point(106, 92);
           this.txtRes.Name = "txtRes";
           this.txtRes.Size = new System.Drawing.Size(71, 20);
           this.txtRes.TabIndex = 32;
           this.txtRes.Text = "300";
           // 
           // lblRes
           // 
           this.lblRes.Location = new System.Drawing.Point(18, 99);
           this.lblRes.Name = "lblRes";
           this.lblRes.Size = new System.Drawing.Size(71, 13);
           this.lblRes.TabIndex = 33;
           this.lblRes.Text = "Resolution:";
           // 
           // lblScanName
           // 
           this.lblScanName.AutoSize = true;
           this.lblScanName.Location = new System.Drawing.Point(18, 68);
           this.lblScanName.Name = "lblScanName";
           this.lblScanName.Size = new System.Drawing.Size(81, 13);
           this.lblScanName.TabIndex = 31;
           this.lblScanName.Text = "Scanner Name:";
           // 
           // cmbSource
           // 
           this.cmbSource.FormattingEnabled = true;
           this.cmbSource.Location = new System.Drawing.Point(106, 65);
           this.cmbSource.Name = "cmbSource";
           this.cmbSource.Size = new System.Drawing.Size(627, 21);
           this.cmbSource.TabIndex = 30;
           // 
           // chkDuplex
           // 
           this.chkDuplex.AutoSize = true;
           this.chkDuplex.Location = new System.Drawing.Point(21, 132);
           this.chkDuplex.Name = "chkDuplex";
           this.chkDuplex.Size = new System.Drawing.Size(59, 17);
           this.chkDuplex.TabIndex = 36;
           this.chkDuplex.Text = "Duplex";
           this.chkDuplex.UseVisualStyleBackColor = true;
           // 
           // chkBlank
           // 
           this.chkBlank.AutoSize = true;
           this.chkBlank.Location = new System.Drawing.Point(374, 131);
           this.chkBlank.Name = "chkBlank";
           this.chkBlank.Size = new System.Drawing.Size(116, 17);
           this.chkBlank.TabIndex = 37;
           this.chkBlank.Text = "Detect Blank Page";
           this.chkBlank.UseVisualStyleBackColor = true;
           this.chkBlank.CheckedChanged += new System.EventHandler(this.chkBlank_CheckedChanged);
           // 
           // txtBlank
           // 
           this.txtBlank.Location = new System.Drawing.Point(633, 129);
           this.txtBlank.Name = "txtBlank";
           this.txtBlank.Size = new System.Drawing.Size(100, 20);
           this.txtBlank.TabIndex = 38;
           // 
           // lblBlank
           // 
           this.lblBlank.AutoSize = true;
           this.lblBlank.Location = new System.Drawing.Point(508, 133);
           this.lblBlank.Name = "lblBlank";
           this.lblBlank.Size = new System.Drawing.Size(112, 13);
           this.lblBlank.TabIndex = 39;
           this.lblBlank.Text = "Blank Page Treshold :";
           // 
           // chkSmartTH
           // 
           this.chkSmartTH.AutoSize = true;
           this.chkSmartTH.Location = new System.Drawing.Point(105, 131);
           this.chkSmartTH.Name = "chkSmartTH";
           this.chkSmartTH.Size = new System.Drawing.Size(125, 17);
           this.chkSmartTH.TabIndex = 40;
           this.chkSmartTH.Text = "Use Smart Threshold";
           this.chkSmartTH.UseVisualStyleBackColor = true;
           // 
           // frmTest
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.ClientSize = new System.Drawing.Size(749, 225);
           this.Controls.Add(this.chkSmartTH);
           this.Controls.Add(this.lblBlank);
           this.Controls.Add(this.txtBlank);
           this.Controls.Add(this.chkBlank);
           this.Controls.Add(this.chkDuplex);
           this.Controls.Add(this.lblColor);
           this.Controls.Add(this.cmbColor);
           this.Controls.Add(this.txtRes);
           this.Controls.Add(this.lblRes);
           this.Controls.Add(this.lblScanName);
           this.Controls.Add(this.cmbSource);
           this.Controls.Add(this.chkManual);
           this.Controls.Add(this.chkBatch);
           this.Controls.Add(this.btnOut);
           this.Controls.Add(this.btnConfig);
           this.Controls.Add(this.btnScan);
           this.Controls.Add(this.lblOutPath);
           this.Controls.Add(this.lblFileName);
           this.Controls.Add(this.chkSign);
           this.Controls.Add(this.txtOutPath);
           this.Controls.Add(this.txtFileName);
           this.Name = "frmTest";
           this.Text = "Test SyletorDirect";
           this.Load += new System.EventHandler(this.frmTest_Load);
           this.ResumeLayout(false);
           this.PerformLayout();

        }
        #endregion
    }
}
