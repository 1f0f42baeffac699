using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Atalasoft.EZTwain;

namespace MidaNor
{
    /// <summary>
    /// The scanner settings that SCAN falls back to when the INI leaves them unset, kept in
    /// config.xml's scannerData. OK writes them; Cancel leaves the file as it was.
    /// </summary>
    public partial class frmScanner : Form
    {
        private static string sConfigPath = Application.StartupPath + "\\config.xml";

        public frmScanner()
        {
            InitializeComponent();
        }

        private void frmScanner_Load(object sender, EventArgs e)
        {
            try
            {
                StringBuilder sbProductName = new StringBuilder(64);
                // The sources are listed before the saved name is assigned. Because Text is set
                // directly, the saved name can still show when that scanner is not attached.
                if (EZTwain.GetSourceList())
                {
                    while (EZTwain.GetNextSourceName(sbProductName))
                        cmbSource.Items.Add(sbProductName.ToString());
                }
                SerializableData cfg = File.Exists(sConfigPath) ? SerializableData.DeserializeFromXML(sConfigPath) : new SerializableData();
                cmbSource.Text = cfg.scannerData.Name;
                // The index must be 0 to 2, matching the three colour items. An out-of-range value
                // throws, which skips the rest of the fields and shows the message.
                cmbColor.SelectedIndex = cfg.scannerData.ScanColor;
                chkDuplex.Checked = cfg.scannerData.Duplex;
                chkSmartTH.Checked = cfg.scannerData.SmartTH;
                txtBlank.Text = cfg.scannerData.Threshold.ToString();
                chkBlank.Checked = cfg.scannerData.BlankDetect;
                txtRes.Text = cfg.scannerData.Resolution.ToString();
                txtBlank.Enabled = lblBlank.Enabled = chkBlank.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Scanner settings load failed : " + ex.Message);
            }
        }

        private void chkBlank_CheckedChanged(object sender, EventArgs e)
        {
            txtBlank.Enabled = lblBlank.Enabled = chkBlank.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is read back first so that license and user data survive; only
                // scannerData is replaced.
                SerializableData cfg = File.Exists(sConfigPath) ? SerializableData.DeserializeFromXML(sConfigPath) : new SerializableData();
                cfg.scannerData.Name = cmbSource.Text;
                // Idx becomes -1 when the typed name matches no listed source.
                cfg.scannerData.Idx = cmbSource.Items.IndexOf(cmbSource.Text);
                // Parsing uses the current culture. Non-numeric text throws before anything is
                // saved, and the dialog stays open.
                cfg.scannerData.Resolution = Convert.ToDouble(txtRes.Text);
                cfg.scannerData.ScanColor = cmbColor.SelectedIndex;
                cfg.scannerData.Duplex = chkDuplex.Checked;
                cfg.scannerData.SmartTH = chkSmartTH.Checked;
                cfg.scannerData.BlankDetect = chkBlank.Checked;
                cfg.scannerData.Threshold = Convert.ToDouble(txtBlank.Text);
                SerializableData.SerializeToXML(cfg, sConfigPath);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to Save Configuration : " + ex.Message);
            }
        }

        /// <summary>
        /// No DialogResult is set, so ShowDialog reports Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
