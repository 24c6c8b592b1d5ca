using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarreDor.Common;

namespace PrjPrinter
{
    /// <summary>
    /// QR settings of one Box: the chosen header field goes into the box row's PPD_FieldName and
    /// the QR size into PPD_FieldAlaingMent; the designer reads both back after the dialog.
    /// An empty field means the box prints no QR code.
    /// </summary>
    public partial class FrmQRCodeSetting : Form
    {
        private string StrProfileID;
        private string StrProfileFor;
        private string StrFieldIndex;

        public FrmQRCodeSetting(string ProfileID, string ProfileFor, string ProfileName, string FieldIndex)
        {
            InitializeComponent();
            StrProfileID = ProfileID;
            StrProfileFor = ProfileFor;
            StrFieldIndex = FieldIndex;
            this.Text = "QR Code Setting - " + ProfileName;
        }

        private List<KeyValuePair> BoxKey()
        {
            return new List<KeyValuePair> { new KeyValuePair("@ProfileID", StrProfileID), new KeyValuePair("@FieldIndex", StrFieldIndex) };
        }

        private void FrmQRCodeSetting_Load(object sender, EventArgs e)
        {
            DataTable dt = new Cls_Print().GetQRCodeFields(StrProfileFor);
            // A blank first entry lets the user take the QR code off the box.
            DataRow dr = dt.NewRow();
            dr["FieldName"] = "";
            dr["FieldDesc"] = "";
            dt.Rows.InsertAt(dr, 0);
            CmbQRField.DisplayMember = "FieldDesc";
            CmbQRField.ValueMember = "FieldName";
            CmbQRField.DataSource = dt;
            // The box's current setting is shown first.
            DataTable dtbox = new DatabaseUtil().ExecuteQuery("select PPD_FieldName, PPD_FieldAlaingMent from PrePrint_Details where PPD_ProfileID=@ProfileID and PPD_FieldIndex=@FieldIndex", BoxKey());
            if (dtbox != null && dtbox.Rows.Count > 0)
            {
                CmbQRField.SelectedValue = dtbox.Rows[0]["PPD_FieldName"].ToString();
                CmbQRSize.Text = dtbox.Rows[0]["PPD_FieldAlaingMent"].ToString();
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            List<KeyValuePair> prms = BoxKey();
            prms.Add(new KeyValuePair("@FieldName", CmbQRField.SelectedValue.ToString()));
            prms.Add(new KeyValuePair("@QRSize", CmbQRSize.Text));
            new DatabaseUtil().ExecuteStatement("update PrePrint_Details set PPD_FieldName=@FieldName, PPD_FieldAlaingMent=@QRSize where PPD_ProfileID=@ProfileID and PPD_FieldIndex=@FieldIndex", prms);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
