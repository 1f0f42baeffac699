using System;
using System.Windows.Forms;

namespace MidaNor
{
    /// <summary>
    /// The sender's details for the licence e-mail. Each value is the box's text, empty when left
    /// blank.
    /// </summary>
    public partial class frmDetails : Form
    {
        public string _Company { get { return txtCompany.Text; } }
        public string _Name { get { return txtName.Text; } }
        public string _Phone { get { return txtPhone.Text; } }
        public string _Email { get { return txtEmail.Text; } }

        public frmDetails()
        {
            InitializeComponent();
        }
    }
}
