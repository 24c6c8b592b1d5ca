using System;
using System.Data;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Lets the user pick the address a document is mailed to, out of the addresses found in its
    /// rows (columns whose name contains "mail"). StrMailid stays empty when the user cancels.
    /// </summary>
    public partial class FrmMailSeletion : Form
    {
        public string StrMailid { get; set; }

        public FrmMailSeletion(DataTable DtDetail)
        {
            InitializeComponent();
            StrMailid = "";
            if (DtDetail == null)
            {
                return;
            }
            foreach (DataRow dr in DtDetail.Rows)
            {
                foreach (DataColumn dc in DtDetail.Columns)
                {
                    string StrMail = dr[dc].ToString().Trim();
                    if (dc.ColumnName.ToLower().Contains("mail") && StrMail.IndexOf("@") > 0 && !LstMail.Items.Contains(StrMail))
                    {
                        LstMail.Items.Add(StrMail);
                    }
                }
            }
            if (LstMail.Items.Count > 0)
            {
                LstMail.SelectedIndex = 0;
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (LstMail.SelectedItem != null)
            {
                StrMailid = LstMail.SelectedItem.ToString();
            }
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            StrMailid = "";
            this.Close();
        }
    }
}
