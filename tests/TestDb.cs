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
