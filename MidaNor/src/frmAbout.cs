using System;
using System.Reflection;
using System.Windows.Forms;

namespace MidaNor
{
    /// <summary>Product, version and copyright, from the assembly's attributes.</summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            lblProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "גרסה " + assembly.GetName().Version;
            lblCopyright.Text = copyright == null ? "" : copyright.Copyright;
        }
    }
}
