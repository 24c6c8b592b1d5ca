// Stand-ins for the maker's mail and WhatsApp composer windows: the constructor shows the message, filled from the
// profile's template with the <<Column>> placeholders replaced; Send hands it to MailUtil or queues it through SaveData.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GarreDor.Common
{
    public class MailComposer : Form
    {
        internal TextBox TxtTo = new TextBox(), TxtSubject = new TextBox(), TxtBody = new TextBox();
        internal ListBox LstAttachments = new ListBox();
        internal Button BtnSend = new Button { Text = "Send" };
        protected List<KeyValues> Attachments;

        protected MailComposer() { }

        public MailComposer(string to, List<KeyValues> attachments, List<KeyValues> placeholders, int profileId, bool show)
        {
            LayoutWindow("Mail", attachments);
            DataRow header = Template(profileId);
            TxtTo.Text = to;
            TxtSubject.Text = Fill(header == null ? "" : header["PPH_mailsubjects"].ToString(), placeholders);
            TxtBody.Text = Fill(header == null ? "" : header["PPH_mailbody"].ToString(), placeholders);
            BtnSend.Click += (s, e) =>
            {
                // In these stubs MailUtil only writes an .eml file to the outbox folder, and the
                // window closes only when that write returns true.
                if (MailUtil.SendMail(0, TxtTo.Text, TxtSubject.Text, TxtBody.Text, Attachments, "", GlobalVariables.companyCode))
                    Close();
            };
            if (show)
                ShowDialog();
        }

        protected void LayoutWindow(string title, List<KeyValues> attachments)
        {
            Text = title;
            Attachments = attachments ?? new List<KeyValues>();
            ClientSize = new Size(480, 360);
            TxtTo.SetBounds(10, 10, 460, 22);
            TxtSubject.SetBounds(10, 38, 460, 22);
            TxtBody.Multiline = true;
            TxtBody.SetBounds(10, 66, 460, 190);
            LstAttachments.SetBounds(10, 262, 360, 88);
            BtnSend.SetBounds(380, 320, 90, 30);
            foreach (KeyValues attachment in Attachments)
                LstAttachments.Items.Add(string.IsNullOrEmpty(attachment.Value) ? attachment.Key : attachment.Value);
            Controls.AddRange(new Control[] { TxtTo, TxtSubject, TxtBody, LstAttachments, BtnSend });
        }

        protected static DataRow Template(int profileId)
        {
            DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Header where PPH_ProfileID=@id",
                new List<KeyValuePair> { new KeyValuePair("@id", profileId) });
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        protected static string Fill(string text, List<KeyValues> placeholders)
        {
            if (placeholders != null)
                foreach (KeyValues placeholder in placeholders)
                    text = text.Replace(placeholder.Key, placeholder.Value);
            return text;
        }
    }

    public class WhatsappComposer : MailComposer
    {
        public WhatsappComposer(bool group, List<KeyValues> attachments, int messageType, List<KeyValues> placeholders, bool show, int profileId, string mobile)
        {
            LayoutWindow("WhatsApp", attachments);
            TxtSubject.Visible = false;
            DataRow header = Template(profileId);
            TxtTo.Text = mobile;
            TxtBody.Text = Fill(header == null ? "" : header["PPH_whatsappcontent"].ToString(), placeholders);
            BtnSend.Click += (s, e) =>
            {
                new SaveData(0).SaveWhatsappMessage(TxtTo.Text, TxtBody.Text, Attachments, "Bill Print");
                Close();
            };
            if (show)
                ShowDialog();
        }
    }
}
