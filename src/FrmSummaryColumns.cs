using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Lists the result columns of a summary query. Columns already placed in the summary box
    /// are shown ticked and are not returned again. On OK dtControl holds one row per newly ticked
    /// column in the designer queue's schema (ControlName, ControlString, ControlSection); it
    /// stays null when the dialog is cancelled.
    /// </summary>
    public partial class FrmSummaryColumns : Form
    {
        public DataTable dtControl;
        private string StrProfileID;
        private string StrProfileFor;
        private string StrQryID;
        private string StrParentID;
        private int IntSection;
        private List<string> StrPlaced = new List<string>();

        public FrmSummaryColumns(string ProfileID, string ProfileFor, string ProfileName, string QryID, string ParentID, string Section)
        {
            InitializeComponent();
            StrProfileID = ProfileID;
            StrProfileFor = ProfileFor;
            StrQryID = QryID;
            StrParentID = ParentID;
            IntSection = int.Parse(Section);
            this.Text = "Summary Columns - " + ProfileName;
        }

        private void FrmSummaryColumns_Load(object sender, EventArgs e)
        {
            Cls_Print objprint = new Cls_Print();
            DataTable dtcolumns = objprint.GetSummaryColumns(StrProfileFor, int.Parse(StrQryID));
            DataTable dtplaced = objprint.GetSummaryDetails(StrProfileID, StrParentID);
            if (dtcolumns == null)
                return;
            foreach (DataRow dr in dtcolumns.Rows)
            {
                string StrColumn = dr["ColumnName"].ToString();
                bool placed = dtplaced != null && dtplaced.Select("PPD_FieldName='" + StrColumn.Replace("'", "''") + "'").Length > 0;
                ChkColumns.Items.Add(StrColumn, placed);
                if (placed)
                    StrPlaced.Add(StrColumn);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            dtControl = new DataTable();
            dtControl.Columns.Add("ControlName", typeof(string));
            dtControl.Columns.Add("ControlString", typeof(string));
            dtControl.Columns.Add("ControlSection", typeof(int));
            foreach (object item in ChkColumns.CheckedItems)
            {
                if (!StrPlaced.Contains(item.ToString()))
                    dtControl.Rows.Add(new object[] { "Field", item.ToString(), IntSection });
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
