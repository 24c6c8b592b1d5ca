using System;
using System.Collections.Generic;
using System.Data;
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
            FrmPrint frm;
            if (StrMode == "list")
            {
                frm = new FrmPrint("S", 0, new[] { "1", "2" }, new[] { "1", "1" }, new[] { "2026", "2026" }, "", "", false, "");
            }
            else if (StrMode == "report")
            {
                frm = new FrmPrint("S", 1, Rows("PPF_hrdStorePrcs"), Rows("PPF_dtlStorePrcs"), false);
            }
            else
            {
                frm = new FrmPrint("S", 1, null, null, null, "", "", false, "");
            }
            if (args.Length > 1)
            {
                frm.SelectedProfileID = CommonUtil.ConvertToInt(args[1]);
            }
            Application.Run(frm);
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
