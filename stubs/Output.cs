// Stand-in for the maker's common library (GarreDor.Common): messages, print status and WhatsApp queue,
// CSV/Excel export and mail. Mail goes through SmtpClient into a pickup folder (an outbox of .eml files)
// in place of a mail server; WhatsApp messages are queued in the ERP stand-in's whatsapp_queue table.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace GarreDor.Common
{
    public static class AppMessages
    {
        public static void DisplayAlertMessage(string message)
        {
            MessageBox.Show(message, "PrjPrinter", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public class SaveData
    {
        public SaveData(int userId) { }

        public void UpdatePrintStatus(string printFor, long seqno, int companyId, string tranYear)
        {
            // Only sales prints ("S") are marked as printed in this stub; any other print kind
            // returns without a database change.
            if (printFor != "S")
                return;
            new DatabaseUtil().ExecuteStatement("update sales_header set sh_isprinted=1 where sh_seqno=@seqno and sh_companyID=@company and sh_tranyear=@year",
                new List<KeyValuePair> { new KeyValuePair("@seqno", seqno), new KeyValuePair("@company", companyId), new KeyValuePair("@year", tranYear) });
        }

        // Attachments come as (path, "") or (name, path): the path is the value when there is one.
        public void SaveWhatsappMessage(string mobile, string message, List<KeyValues> attachments, string source)
        {
            List<string> files = new List<string>();
            if (attachments != null)
                foreach (KeyValues attachment in attachments)
                    files.Add(string.IsNullOrEmpty(attachment.Value) ? attachment.Key : attachment.Value);
            new DatabaseUtil().ExecuteStatement("insert into whatsapp_queue (wq_mobile, wq_message, wq_attachments, wq_source) values (@mobile, @message, @files, @source)",
                new List<KeyValuePair> { new KeyValuePair("@mobile", mobile), new KeyValuePair("@message", message),
                    new KeyValuePair("@files", string.Join(";", files)), new KeyValuePair("@source", source) });
        }
    }

    public static class ExportUtil
    {
        static string Target(string folder, string fileName, string filter)
        {
            if (folder != "" || fileName != "")
            {
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, fileName);
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        static string CsvField(object value)
        {
            string text = Convert.ToString(value);
            return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? text : "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        public static void ExportToCsv(DataTable dt, string title, string fileName, string folder, bool interactive)
        {
            if (dt == null)
                return;
            string path = Target(interactive ? "" : folder, interactive ? "" : fileName, "CSV file|*.csv");
            if (path == null)
                return;
            StringBuilder sb = new StringBuilder();
            List<string> fields = new List<string>();
            foreach (DataColumn column in dt.Columns)
                fields.Add(CsvField(column.ColumnName));
            sb.AppendLine(string.Join(",", fields));
            foreach (DataRow row in dt.Rows)
            {
                fields.Clear();
                foreach (object value in row.ItemArray)
                    fields.Add(CsvField(value));
                sb.AppendLine(string.Join(",", fields));
            }
            File.WriteAllText(path, sb.ToString());
        }

        public static void ExportToExcel(DataTable dt, string sheetName, string title, string folder, string fileName)
        {
            WriteExcel(dt, sheetName, folder, fileName);
        }

        public static void ExportToExcel(DataTable dt, string sheetName, string title, string folder, bool interactive)
        {
            // This overload ignores folder and interactive and always asks for the file through
            // the save dialog.
            WriteExcel(dt, sheetName, "", "");
        }

        static void WriteExcel(DataTable dt, string sheetName, string folder, string fileName)
        {
            if (dt == null)
                return;
            string path = Target(folder, fileName, "Excel file|*.xls");
            if (path == null)
                return;
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < dt.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    object value = dt.Rows[r][c];
                    if (value is int || value is long || value is short || value is decimal || value is double || value is float)
                        row.CreateCell(c).SetCellValue(Convert.ToDouble(value));
                    else
                        row.CreateCell(c).SetCellValue(Convert.ToString(value));
                }
            }
            using (FileStream stream = File.Create(path))
                workbook.Write(stream);
        }
    }

    public static class MailUtil
    {
        // Writes the message with its attachments as an .eml file into the outbox folder of the settings.
        public static bool SendMail(int mailServerId, string to, string subject, string body, List<KeyValues> attachments, string cc, int companyId)
        {
            try
            {
                string outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalVariables.Setting("MailOutbox", "Outbox"));
                Directory.CreateDirectory(outbox);
                using (MailMessage message = new MailMessage(GlobalVariables.Setting("MailFrom", "prjprinter@localhost"), to, subject, body))
                {
                    if (!string.IsNullOrEmpty(cc))
                        message.CC.Add(cc);
                    if (attachments != null)
                        foreach (KeyValues attachment in attachments)
                            message.Attachments.Add(new Attachment(string.IsNullOrEmpty(attachment.Value) ? attachment.Key : attachment.Value));
                    SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = outbox };
                    client.Send(message);
                }
                // True here means only that the .eml file was written to the outbox; no mail
                // server is contacted and the address is not checked for delivery.
                return true;
            }
            catch (Exception ex)
            {
                CommonUtil.WriteErrorLog("SendMail", ex.Message);
                return false;
            }
        }
    }
}
