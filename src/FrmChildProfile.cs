using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarreDor.Common;

namespace PrjPrinter
{
    /// <summary>
    /// Picks the other profiles of the same document type that print after this one. They are
    /// saved as the comma list PPH_ChildProfileIDs, which FrmPrint reads for sales bills.
    /// </summary>
    public partial class FrmChildProfile : Form
    {
        private string StrProfileID;
        private string StrProfileFor;

        public FrmChildProfile(string ProfileID, string ProfileFor, string ProfileName)
        {
            InitializeComponent();
            StrProfileID = ProfileID;
            StrProfileFor = ProfileFor;
            this.Text = "Child Profile - " + ProfileName;
        }

        private List<KeyValuePair> ProfileKey()
        {
            return new List<KeyValuePair> { new KeyValuePair("@ProfileID", StrProfileID) };
        }

        private void FrmChildProfile_Load(object sender, EventArgs e)
        {
            DataTable dt = new Cls_Print().GetProfileName(StrProfileFor);
            string StrChild = "," + new DatabaseUtil().GetValue("select PPH_ChildProfileIDs from PrePrint_Header where PPH_ProfileID=@ProfileID", ProfileKey(), "").ToString().Replace(" ", "") + ",";
            ChkProfiles.DisplayMember = "PPH_ProfileName";
            foreach (DataRowView drv in dt.DefaultView)
            {
                string StrID = drv["PPH_ProfileID"].ToString();
                if (StrID != StrProfileID)
                    ChkProfiles.Items.Add(drv, StrChild.Contains("," + StrID + ","));
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            foreach (DataRowView drv in ChkProfiles.CheckedItems)
                ids.Add(drv["PPH_ProfileID"].ToString());
            List<KeyValuePair> prms = ProfileKey();
            prms.Add(new KeyValuePair("@ChildProfileIDs", string.Join(",", ids)));
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_ChildProfileIDs=@ChildProfileIDs where PPH_ProfileID=@ProfileID", prms);
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
