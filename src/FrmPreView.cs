using System;
using System.Data;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Shows a profile file written by the export (Prnt_Header and Prnt_Details) without
    /// importing it.
    /// </summary>
    public partial class FrmPreView : Form
    {
        public FrmPreView()
        {
            InitializeComponent();
        }

        private void BtnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "Profile Files|*.xml";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ShowProfile(openFileDialog1.FileName);
            }
        }

        internal void ShowProfile(string xmlPath)
        {
            DataSet dsProfile = new DataSet();
            dsProfile.ReadXml(xmlPath);
            // The same check as the import: header table first, detail table second.
            if (dsProfile.Tables.Count > 1 && dsProfile.Tables[0].TableName == "Prnt_Header" && dsProfile.Tables[1].TableName == "Prnt_Details")
            {
                LblFile.Text = xmlPath;
                DgvHeader.DataSource = dsProfile.Tables[0];
                DgvDetails.DataSource = dsProfile.Tables[1];
            }
            else
            {
                MessageBox.Show("Select The Valid  Profile");
            }
        }
    }
}
