using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // The print engines on sales bill 1 of the sample (company 1, year 2026), each path called as the
    // designer's DisplayInvoice, Savepdf and DisplayReport call it.
    public class EngineTests
    {
        readonly string mark = NewMark();

        public EngineTests()
        {
            TestDb.Init();
        }

        // Runs print jobs to the CUPS queue PDF and returns the text of each PDF that cups-pdf writes
        // to ~/PDF, in the order of the jobs.
        static string[] PrintedOnPdfQueue(Action print, int jobs = 1)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            print();
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
            {
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).ToArray() : new string[0];
                try
                {
                    if (files.Length == jobs)
                        return files.OrderBy(f => int.Parse(f.Substring(f.LastIndexOf('_') + 1).Replace(".pdf", ""))).Select(PdfText).ToArray();
                }
                catch (Exception) { }
            }
            throw new TimeoutException("no PDF from the PDF queue in " + folder);
        }

        [Fact]
        public void SubDotMatrixSpoolsTheBillLinesAtTheirPlaces()
        {
            int id = NewProfile(mark, 1, 0);
            string printer = "DMP" + Guid.NewGuid().ToString("N");
            ClsPrintPreView view = ClsPrintPreView.Instance();

            view.SubDotMatrix(printer, id, 1, "S", 1, "2026", "", "", true, 1, 0, 0);
            File.Delete(view.StrPPH_fileName);

            string[] lines = File.ReadAllLines(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool", printer)).Single());
            string[] text = lines.Select(l => new string(l.Where(c => c >= ' ').ToArray())).ToArray();
            // Paper header: 40 mm at 4.3 mm a line, fields on the line and column of their place (X mm / 2).
            Assert.Equal(10, Array.FindIndex(text, l => l.Contains("Item")));
            Assert.Equal("    SB/101" + new string(' ', 15) + "1", text[4].TrimEnd());
            Assert.Matches(@"^    Anand Stores\s+Original$", text[5].TrimEnd());
            Assert.Contains("TAX INVOICE", text[1]);
            // Detail rows follow the page header; the paper footer closes the page.
            Assert.StartsWith("    Basmati Rice 5kg", text[11]);
            Assert.Contains("Detergent Powder 1kg", text[13]);
            Assert.Matches(@"Net Amount\s+1535.50", text[63]);
            Assert.Equal(69, lines.Length);
        }

        // Two detail rows a page, so the bill runs onto a second page; three copies on one instance as
        // DisplayInvoice prints them, each named from the profile's "Original,Duplicate".
        [Fact]
        public void WinDotMatrixPrintsEveryCopyOfTheBillOnThePdfQueue()
        {
            int id = NewProfile(mark, 1, 1, 2);
            ClsPrintPreView view = ClsPrintPreView.Instance();
            string[] copies = PrintedOnPdfQueue(() =>
            {
                using (Bitmap bitmap = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(bitmap))
                    for (int attempt = 0; attempt < 3; attempt++)
                        view.WinDotMatrix(id, 1, "S", g, 1, "2026", "", "", "PDF", 297, 210, false, attempt + 1, 0, 0);
            }, 3);

            foreach (string text in copies)
                AssertHolds(text, BillValues);
            Assert.Contains("Original", copies[0]);
            Assert.Contains("Duplicate", copies[1]);
            Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(copies[2], "Anand Stores").Count);
        }

        // A report's caller tables: a header row and three detail rows.
        static DataTable[] ReportTables()
        {
            DataTable header = new DataTable();
            foreach (string column in new[] { "Billno", "Cus_Name", "NetAmount", "IRN" })
                header.Columns.Add(column);
            header.Rows.Add("R/2026", "Stock report", "77.25", "");
            DataTable detail = new DataTable();
            foreach (string column in new[] { "Sno", "Prod_Name", "Amount" })
                detail.Columns.Add(column);
            detail.Rows.Add("1", "Opening stock", "50.00");
            detail.Rows.Add("2", "Receipts", "27.25");
            detail.Rows.Add("3", "Closing stock", "77.25");
            return new[] { header, detail };
        }

        // Two detail rows a page, so the report runs onto a second page, as DisplayReport prints a
        // profile that is not laser.
        [Fact]
        public void ReportWinDotMatrixPrintsTheCallersTablesOnThePdfQueue()
        {
            int id = NewProfile(mark, 1, 1, 2);
            DataTable[] tables = ReportTables();
            string text = PrintedOnPdfQueue(() =>
            {
                using (Bitmap bitmap = new Bitmap(10, 10))
                using (Graphics g = Graphics.FromImage(bitmap))
                    ClsReportPrintPreView.Instance().WinDotMatrix(id, 5001, "S", g, 1, "2026", tables[0], tables[1], "PDF", 297, 210, false, 1, 0, 0);
            })[0];

            AssertHolds(text, "TAX INVOICE", "R/2026", "Stock report", "Opening stock", "Receipts", "Closing stock", "Net Amount", "77.25");
        }

        [Fact]
        public void ReportSubDotMatrixSpoolsTheCallersTables()
        {
            int id = NewProfile(mark, 1, 0);
            string printer = "DMP" + Guid.NewGuid().ToString("N");
            DataTable[] tables = ReportTables();
            ClsReportPrintPreView view = ClsReportPrintPreView.Instance();

            view.SubDotMatrix(printer, id, 5001, "S", 1, "2026", tables[0], tables[1], true, 0, 0);
            File.Delete(view.StrPPH_fileName);

            string[] lines = File.ReadAllLines(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool", printer)).Single());
            Assert.Contains("R/2026", lines[4]);
            Assert.Contains("Opening stock", lines[11]);
            Assert.Matches(@"Net Amount\s+77.25", lines[63]);
        }

        // The report's PDF is named <print for>_<report>_<ddMMyyyyHHmmss> and has the paper header's box
        // (section 1) as well as the page header's.
        [Fact]
        public void ReportSavepdfWritesTheCallersTablesIntoATimeStampedPdf()
        {
            int id = NewProfile(mark, 0, 0);
            DataTable[] tables = ReportTables();
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                string path = ClsReportPrintPreView.Instance().Savepdf(id, 5001, "S", g, 1, "2026", tables[0], tables[1]);

                DateTime stamp = DateTime.ParseExact(path.Substring(path.LastIndexOf("S_5001_") + 7, 14), "ddMMyyyyHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                Assert.InRange((DateTime.Now - stamp).TotalMinutes, 0, 1);
                string text = PdfText(path);
                AssertHolds(text, "TAX INVOICE", "R/2026", "Stock report", "Opening stock", "Receipts", "27.25", "77.25");
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, @"\[box\]").Count);
            }
        }
    }
}
