using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarreDor.Common;

namespace PrjPrinter
{
    /// <summary>
    /// Lists the summary queries of PrePrint_Footer_Qry for the document type. On OK dtControl
    /// holds the ticked rows (with PFQ_ID); each becomes a Summary box in the designer. It stays
    /// null when the dialog is cancelled.
    /// </summary>
    public partial class FrmSummaryProfile : Form
    {
        public DataTable dtControl;
        private string StrProfileFor;

        public FrmSummaryProfile(string ProfileID, string ProfileFor, string ProfileName)
        {
            InitializeComponent();
            StrProfileFor = ProfileFor;
            this.Text = "Summary - " + ProfileName;
        }

        private void FrmSummaryProfile_Load(object sender, EventArgs e)
        {
            DgvSummary.AutoGenerateColumns = false;
            DgvSummary.DataSource = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Footer_Qry where PFQ_Sht=@ProfileFor order by PFQ_ID", new List<KeyValuePair> { new KeyValuePair("@ProfileFor", StrProfileFor) });
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            DgvSummary.EndEdit();
            dtControl = ((DataTable)DgvSummary.DataSource).Clone();
            foreach (DataGridViewRow row in DgvSummary.Rows)
            {
                if (Convert.ToBoolean(row.Cells["ColSelect"].Value))
                {
                    dtControl.ImportRow(((DataRowView)row.DataBoundItem).Row);
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
