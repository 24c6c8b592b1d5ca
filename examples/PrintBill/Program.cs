using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarreDor.Common;
using PrjPrinter;

namespace PrintBill
{
    /// <summary>
    /// Does the ERP's part: sets the company and year as Program.Main does, then opens the print
    /// dialog for the sample sales bill (seqno 1).
    ///   PrintBill          the bill alone (document mode)
    ///   PrintBill list     bills 1 and 2 as a list
    ///   PrintBill report   report mode: the bill's header and detail rows handed over as tables
    ///   PrintBill auto     the bill printed at once; the dialog shows only when the print did not go through
    ///   PrintBill order    purchase order 1
    ///   PrintBill dates from to [seqno ...]   the sales register of the period (dd/MM/yyyy); Print
    ///                      prints the bills given for the period, Preview and PDF the whole period
    /// A second argument names the profile to start with (as a screen passes its ProfileID).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // As Program.Main: GDI+ text rendering under Mono, where GDI text is measured shorter than drawn.
            Application.SetCompatibleTextRenderingDefault(Type.GetType("Mono.Runtime") != null);
            GlobalVariables.ReadINI();
            GlobalVariables.companyCode = 1;
            GlobalVariables.TranYear = "2026";
            GlobalVariables.DateFormat = "dd/MM/yyyy";

            string StrMode = args.Length > 0 ? args[0] : "";
            int IntProfileID = StrMode != "dates" && args.Length > 1 ? CommonUtil.ConvertToInt(args[1]) : 0;
            FrmPrint frm;
            if (StrMode == "list")
            {
                frm = new FrmPrint("S", 0, new[] { "1", "2" }, new[] { "1", "1" }, new[] { "2026", "2026" }, "", "", false, "");
            }
            else if (StrMode == "report")
            {
                frm = new FrmPrint("S", 1, Rows("PPF_hrdStorePrcs"), Rows("PPF_dtlStorePrcs"), false);
            }
            else if (StrMode == "auto")
            {
                frm = new FrmPrint("S", 1, null, null, null, "", "", true, "", IntProfileID);
            }
            else if (StrMode == "order")
            {
                frm = new FrmPrint("O", 1, null, null, null, "", "", false, "");
            }
            else if (StrMode == "dates")
            {
                string[] StrSeqno = args.Skip(3).ToArray();
                frm = new FrmPrint("R", 0, StrSeqno, StrSeqno.Select(s => "1").ToArray(), StrSeqno.Select(s => "2026").ToArray(), args[1], args[2], false, "");
            }
            else
            {
                frm = new FrmPrint("S", 1, null, null, null, "", "", false, "");
            }
            if (IntProfileID > 0)
            {
                frm.SelectedProfileID = IntProfileID;
            }
            // A print that went through has closed the dialog already.
            if (!frm.IsDisposed)
            {
                Application.Run(frm);
            }
            Console.WriteLine("Printed: " + frm.ISPrinted);
        }

        /// <summary>
        /// The rows a sales screen holds for bill 1, read through the document procedure.
        /// </summary>
        static DataTable Rows(string StrColumn)
        {
            string StrProc = new DatabaseUtil().GetValue("select " + StrColumn + " from PrePrint_ProfileFor where PPF_sht=@sht",
                new List<KeyValuePair> { new KeyValuePair("@sht", "S") }, "").ToString();
            return new DatabaseUtil().ExecuteDataSetProcedure(StrProc, new List<KeyValuePair> {
                new KeyValuePair("@seqno", 1), new KeyValuePair("@companycode", 1), new KeyValuePair("@tranyear", "2026") }).Tables[0];
        }
    }
}
