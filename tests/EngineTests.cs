using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using GarreDor.Common;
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
                    for (int copy = 0; copy < 3; copy++)
                        view.WinDotMatrix(id, 1, "S", g, 1, "2026", "", "", "PDF", 297, 210, false, copy + 1, 0, 0);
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
            foreach (string column in new[] { "Billno", "FBillno", "Cus_Name", "NetAmount", "IRN" })
                header.Columns.Add(column);
            header.Rows.Add("R/2026", "R/2026", "Stock report", "77.25", "");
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

        // The report's PDF is named <FBillno>_<report>_<ddMMyyyyHHmmss>, the slash of the number made a
        // dash, and has the paper header's box (section 1) as well as the page header's.
        [Fact]
        public void ReportSavepdfWritesTheCallersTablesIntoATimeStampedPdf()
        {
            int id = NewProfile(mark, 0, 0);
            DataTable[] tables = ReportTables();
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                string path = ClsReportPrintPreView.Instance().Savepdf(id, 5001, "S", g, 1, "2026", tables[0], tables[1]);

                Assert.StartsWith("R-2026_5001_", Path.GetFileName(path));
                DateTime stamp = DateTime.ParseExact(path.Substring(path.LastIndexOf("_5001_") + 6, 14), "ddMMyyyyHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                Assert.InRange((DateTime.Now - stamp).TotalMinutes, 0, 1);
                string text = PdfText(path);
                AssertHolds(text, "TAX INVOICE", "R/2026", "Stock report", "Opening stock", "Receipts", "27.25", "77.25");
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(text, @"\[box\]").Count);
            }
        }

        // A start page past the bill's or report's last page: the job ends there, nothing of it drawn.
        [Fact]
        public void LaserPrintFromAPagePastTheEndEndsTheJob()
        {
            int id = NewProfile(mark);
            DataTable[] tables = ReportTables();
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                PrintPageEventArgs e = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, new PageSettings());
                ClsPrintPreView.Instance().SubLaserprint(g, id, 1, e, "S", 1, 1, "2026", "", "", true, 5, 0);
                Assert.False(e.HasMorePages);
                ClsReportPrintPreView.Instance().SubLaserprint(g, id, 5001, e, "S", 1, "2026", tables[0], tables[1], true, 5, 0);
                Assert.False(e.HasMorePages);
            }
        }

        // Boxes whose image data is NULL (rows the designer did not write) draw as rectangles, first
        // or after a box with an image, in the bill's PDF and the report's.
        [Fact]
        public void SavepdfDrawsABoxWithoutImageDataAsARectangle()
        {
            int id = NewProfile(mark, 0, 0);
            DataTable[] tables = ReportTables();
            new DatabaseUtil().ExecuteStatement("update PrePrint_Details set PPD_ImageData=null where PPD_ProfileID=@id and PPD_FieldType='Box'", Prms("@id", id));
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream png = new MemoryStream())
            {
                Func<string> report = () => PdfText(ClsReportPrintPreView.Instance().Savepdf(id, 5001, "S", g, 1, "2026", tables[0], tables[1]));
                Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(report(), @"\[box\]").Count);
                Assert.Contains("Basmati Rice 5kg", PdfText(ClsPrintPreView.Instance().Savepdf(id, 1, "S", g, 1, "2026", "", "")));

                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                new DatabaseUtil().ExecuteStatement("update PrePrint_Details set PPD_ImageData=@png where PPD_ProfileID=@id and PPD_FieldType='Box' and PPD_Section=1", Prms("@png", png.ToArray(), "@id", id));
                Assert.Equal(1, System.Text.RegularExpressions.Regex.Matches(report(), @"\[box\]").Count);
            }
        }

        // Two layout lines an item and three lines a page: the page breaks after the first line of the
        // second item, and its second line opens the next page, in the report's PDF and the bill's.
        [Fact]
        public void SavepdfCarriesTheRestOfAnItemSplitByAPageBreakOntoTheNextPage()
        {
            int id = NewProfile(mark, 0, 0, 3);
            new DatabaseUtil().ExecuteStatement("update PrePrint_Details set PPD_YPos=215 where PPD_ProfileID=@id and PPD_Section=2 and PPD_FieldName='Amount'", Prms("@id", id));
            DataTable[] tables = ReportTables();
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                string[] pages = PdfPages(ClsReportPrintPreView.Instance().Savepdf(id, 5001, "S", g, 1, "2026", tables[0], tables[1]));
                Assert.Equal(2, pages.Length);
                AssertHolds(pages[0], "Opening stock", "50.00", "Receipts");
                AssertHolds(pages[1], "27.25", "Closing stock");
                Assert.DoesNotContain("27.25", pages[0]);

                pages = PdfPages(ClsPrintPreView.Instance().Savepdf(id, 1, "S", g, 1, "2026", "", ""));
                Assert.Equal(2, pages.Length);
                AssertHolds(pages[0], "Basmati Rice 5kg", "900.00", "Sunflower Oil 1L");
                AssertHolds(pages[1], "450.00", "Detergent Powder 1kg", "100.00");
                Assert.DoesNotContain("450.00", pages[0]);
            }
        }

        // A row of bill 90 of year 2025 (kept apart from the sample's bills) has no HSN, and the HSN column wraps.
        [Fact]
        public void SubDotMatrixLeavesAWrappedFieldBlankWhereARowHasNoValue()
        {
            new DatabaseUtil().ExecuteStatement("insert into sales_header (sh_seqno, sh_companyID, sh_tranyear, sh_billserial, sh_billno, sh_billdate, sh_custcode, sh_netamount) values (90, 1, '2025', 'SB/', 90, '2025-12-01', 1, 10.00) on conflict do nothing; " +
                "insert into sales_detail values (90, 1, '2025', 1, 'Service charge', null, 1, 10.00, 0, 10.00) on conflict do nothing", Prms());
            int id = NewProfile(mark, 1, 0);
            new DatabaseUtil().ExecuteStatement("update PrePrint_Details set PPD_FieldName='HSN', PPD_WordDrop=1 where PPD_ProfileID=@id and PPD_Section=2 and PPD_FieldName='Amount'", Prms("@id", id));
            string printer = "DMP" + Guid.NewGuid().ToString("N");
            ClsPrintPreView view = ClsPrintPreView.Instance();

            view.SubDotMatrix(printer, id, 90, "S", 1, "2025", "", "", true, 1, 0, 0);
            File.Delete(view.StrPPH_fileName);

            string text = File.ReadAllText(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool", printer)).Single());
            AssertHolds(text, "SB/90", "Service charge");
        }

        // Report 3109 lists bills by date, each date on a page of its own; saved as PDF, where no page
        // event follows, the second date opens the next page itself.
        [Fact]
        public void ReportOfBillDatesSavesEachDateOnItsOwnPage()
        {
            int id = NewProfile(mark, 0, 0);
            DataTable header = ReportTables()[0];
            foreach (string column in new[] { "SubTilte", "SubTilte1", "Report_Title" })
                header.Columns.Add(column);
            header.Rows[0]["SubTilte"] = "Sales Register";
            DataTable detail = new DataTable();
            foreach (string column in new[] { "Sno", "Prod_Name", "Amount", "sh_billNo", "sd_billdate", "cus_name", "cus_address", "cus_place", "dr_name" })
                detail.Columns.Add(column);
            detail.Rows.Add("1", "Opening stock", "50.00", "101", "01/04/2026", "Anand Stores", "", "", "");
            detail.Rows.Add("2", "Receipts", "27.25", "102", "02/04/2026", "Walk-in Customer", "", "", "");
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                string[] pages = PdfPages(ClsReportPrintPreView.Instance().Savepdf(id, 3109, "S", g, 1, "2026", header, detail));
                Assert.Equal(2, pages.Length);
                Assert.Contains("Opening stock", pages[0]);
                Assert.Contains("Receipts", pages[1]);
                Assert.DoesNotContain("Receipts", pages[0]);
            }
        }
    }
}
