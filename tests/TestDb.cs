using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using GarreDor.Common;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrjPrinter.Tests
{
    // The sample database of db/ and stubs/erp.sql: company 1, year 2026, as Program.Main sets them.
    public static class TestDb
    {
        static TestDb()
        {
            GlobalVariables.ReadINI();
            GlobalVariables.companyCode = 1;
            GlobalVariables.TranYear = "2026";
            GlobalVariables.DateFormat = "dd/MM/yyyy";
        }

        public static void Init() { }

        // A text that tells a test's profile apart in what it prints; upper case, as printed text turns "ff"
        // into a ligature.
        internal static string NewMark()
        {
            return "Mark" + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpperInvariant();
        }

        // What the profile of NewProfile shows of bill 101 (seqno 1).
        internal static readonly string[] BillValues = { "TAX INVOICE", "SB/101", "Anand Stores", "Basmati Rice 5kg", "Detergent Powder 1kg", "900.00", "Net Amount", "1535.50" };

        internal static List<KeyValuePair> Prms(params object[] nameValue)
        {
            List<KeyValuePair> prms = new List<KeyValuePair>();
            for (int i = 0; i < nameValue.Length; i += 2)
                prms.Add(new KeyValuePair((string)nameValue[i], nameValue[i + 1]));
            return prms;
        }

        // An A4 sales-bill profile "Test <mark>" on the queue PDF, as the designer saves it: the mark and a
        // title label, header, detail and footer fields, a line under the column titles, a box round them
        // and a QR box of the IRN; copy descriptions, and mail and WhatsApp templates that carry the mark.
        // rows 0 takes the detail lines from the band's height.
        internal static int NewProfile(string mark, int printerType = 0, int winPrint = 0, int rows = 0)
        {
            ClsPrintsave save = NewHeader(mark, "S", printerType, winPrint, rows);
            Item(save, PrintSection.PaperHeader, "Label", "", "TAX INVOICE", 300, 20, 20);
            Item(save, PrintSection.PaperHeader, "Field", "Billno", "", 30, 60, 12);
            Item(save, PrintSection.PaperHeader, "Field", "TotalPageNo", "", 200, 60, 3);
            Item(save, PrintSection.PaperHeader, "Field", "Cus_Name", "", 30, 85, 30);
            Item(save, PrintSection.PaperHeader, "Field", "PrintCopyDesc", "", 300, 85, 12);
            Item(save, PrintSection.PageHeader, "Label", "", "Item", 30, 160, 10);
            Item(save, PrintSection.PageHeader, "Label", "", "Amount", 400, 160, 10, 0, 2);
            Item(save, PrintSection.Details, "Field", "Prod_Name", "", 30, 200, 25);
            Item(save, PrintSection.Details, "Field", "Amount", "", 400, 200, 10, 0, 2);
            Item(save, PrintSection.PaperFooter, "Label", "", "Net Amount", 400, 1030, 12);
            Item(save, PrintSection.PaperFooter, "Field", "NetAmount", "", 550, 1030, 10, 0, 2);
            Item(save, PrintSection.PaperHeader, "Box", "IRN", "", 650, 10, 80, 80, 1, "80");
            Item(save, PrintSection.PageHeader, "Box", "", "", 20, 155, 30, 720, 1, "", -1);
            Item(save, PrintSection.PageHeader, "Horizontal Line", "", "", 20, 185, 720, 1);
            return save.IntPPH_ProfileID;
        }

        // The same header for another document type, with the mark, the header fields down the paper
        // header and the detail fields across the detail band.
        internal static int NewProfile(string mark, string profileFor, string[] header, string[] detail)
        {
            ClsPrintsave save = NewHeader(mark, profileFor, 0, 0, 0);
            for (int i = 0; i < header.Length; i++)
                Item(save, PrintSection.PaperHeader, "Field", header[i], "", 30, 60 + 25 * i, 20);
            for (int i = 0; i < detail.Length; i++)
                Item(save, PrintSection.Details, "Field", detail[i], "", 30 + 200 * i, 200, 20);
            return save.IntPPH_ProfileID;
        }

        static ClsPrintsave NewHeader(string mark, string profileFor, int printerType, int winPrint, int rows)
        {
            ClsPrintsave save = new ClsPrintsave();
            save.StrPPH_ProfileName = "Test " + mark;
            save.StrPPH_ProfileFor = profileFor;
            save.DblPPH_PaperHeight = 297; save.DblPPH_PaperWidth = 210;
            save.DblPPH_PaperHeader = 40; save.DblPPH_PageHeader = 10; save.DblPPH_PageDetail = 200;
            save.DblPPH_PageFooter = 17; save.DblPPH_PaperFooter = 30;
            save.IntPPH_PaperModel = 1; save.IntPPH_PrinterType = printerType; save.IntPPH_Winprint = winPrint; save.IntPPH_NoOfRows = rows;
            save.IntPPH_NoOfCopy = 1; save.IntPPH_Active = 1; save.StrPPH_orientation = "P"; save.IntPPH_rawkind = (int)PaperKind.A4;
            save.StrPPH_Copydesc = "Original,Duplicate"; save.StrPPH_PrinterName = "PDF";
            save.SavePrintHeaderData();
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_mailsubjects=@subject, PPH_mailbody=@body, PPH_whatsappcontent=@whatsapp where PPH_ProfileID=@id",
                Prms("@subject", "Bill <<Billno>> " + mark, "@body", "Dear <<Cus_Name>>, bill <<Billno>> is attached.", "@whatsapp", "Bill <<Billno>> " + mark, "@id", save.IntPPH_ProfileID));
            Item(save, PrintSection.PaperHeader, "Label", "", mark, 30, 20, 20);
            return save;
        }

        static void Item(ClsPrintsave save, int section, string type, string name, string text, int x, int y, int length,
            int width = 0, int align = 1, string qrSize = "", int color = -16777216)
        {
            save.IntPPD_FieldIndex = 0;
            save.IntPPD_ProfileID = save.IntPPH_ProfileID;
            save.IntPPD_Section = section; save.StrPPD_FieldType = type; save.StrPPD_FieldName = name; save.StrPPD_FieldValue = text;
            save.DblPPD_Xpos = x; save.DblPPD_YPos = y; save.IntPPD_textlengh = length; save.IntPPD_width = width;
            save.IntPPD_Textalign = align; save.StrPPD_FieldAlaingMent = qrSize; save.strPPD_Colorcode = color.ToString();
            save.StrPPD_FontName = "Arial"; save.DblPPD_FontSize = 9; save.StrPPD_SkipPrint = "0";
            save.SavePrintDetailsData();
        }

        // The text a PDF shows, one string operator a line, and "[box]" for each rectangle (content
        // streams read through PDFsharp).
        internal static string PdfText(string path)
        {
            return string.Concat(PdfPages(path));
        }

        internal static string[] PdfPages(string path)
        {
            return PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Select(page =>
            {
                StringBuilder sb = new StringBuilder();
                Collect(ContentReader.ReadContent(page), sb);
                return sb.ToString();
            }).ToArray();
        }

        static void Collect(CObject item, StringBuilder sb)
        {
            if (item is CString)
                sb.Append(((CString)item).Value);
            else if (item is COperator && (((COperator)item).OpCode.Name == "Tj" || ((COperator)item).OpCode.Name == "TJ"))
                Collect(((COperator)item).Operands, sb.Append('\n'));
            else if (item is COperator && ((COperator)item).OpCode.Name == "re")
                sb.Append("\n[box]");
            else if (item is CSequence)
                foreach (CObject child in (CSequence)item)
                    Collect(child, sb);
        }

        internal static void AssertHolds(string text, params string[] values)
        {
            foreach (string value in values)
                Assert.True(text.Contains(value), "missing " + value + " in:\n" + text);
        }
    }
}
