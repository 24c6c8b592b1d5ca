/*
 * Exercises FrmPrint, the bill print dialog, on the sample bills. Each test gets its own profile
 * in the constructor, opens the dialog for one bill or for a list of bills, presses a button, and
 * looks for the result in the PDF queue folder, the export folder, the mail pickup folder, the
 * WhatsApp queue table or the bill's printed flag. Output that a job writes later is polled for,
 * and exports are told apart by write time; every search filters on the test's mark. Modal windows
 * are answered by a timer started before the click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarreDor.Common;
using NPOI.HSSF.UserModel;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // The print dialog as a sales screen opens it for the sample bills (seqno 1, whose customer has a mail
    // address and a mobile; seqno 2, whose customer has neither), each job through the dialog's buttons.
    public class FrmPrintTests
    {
        static readonly string PdfQueue = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        /// <summary>
        /// One level above the current directory, the same folder the designer tests export to.
        /// </summary>
        static readonly string ExportFolder = Path.GetFullPath(Path.Combine(Environment.CurrentDirectory, "../Export"));
        /// <summary>
        /// Mail pickup folder where sent mails land as .eml files; Mails reads them.
        /// </summary>
        static readonly string Outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outbox");
        /// <summary>
        /// Parallel arrays: the n-th bill goes with the n-th company and year, so the list is bills
        /// 1 and 2 of the same company and year.
        /// </summary>
        static readonly string[] Bills = { "1", "2" }, Companies = { "1", "1" }, Years = { "2026", "2026" };

        // Every test has its own profile, told apart in the PDFs, mails and queue by this text.
        readonly string mark = NewMark();
        /// <summary>
        /// Set once per test in the constructor and passed to every dialog the test opens.
        /// </summary>
        readonly int id;

        public FrmPrintTests()
        {
            TestDb.Init();
            id = NewProfile(mark);
        }

        FrmPrint Bill(int seqno)
        {
            // A single bill by seqno; the null arrays mean no list, and the test's profile is
            // passed last.
            return Shown(new FrmPrint("S", seqno, null, null, null, "", "", false, "", id));
        }

        FrmPrint List()
        {
            // Seqno 0 together with the arrays opens the dialog on the list of both bills.
            return Shown(new FrmPrint("S", 0, Bills, Companies, Years, "", "", false, "", id));
        }

        static FrmPrint Shown(FrmPrint form, int profile = 0)
        {
            form.Show();
            // Load picks a given profile for sales bills only; for another document it is chosen here.
            if (profile > 0)
                Ctl<ComboBox>(form, "CmbProfile").SelectedValue = profile;
            return form;
        }

        static T Ctl<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Form form, string button)
        {
            Ctl<Button>(form, button).PerformClick();
        }

        static void SetPrinted(int seqno, int printed)
        {
            // Sets the printed flag of a bill of company 1, so a later check can show whether the
            // job changed it.
            new DatabaseUtil().ExecuteStatement("update sales_header set sh_isprinted=@printed where sh_seqno=@seqno and sh_companyID=1 and sh_tranyear='2026'",
                Prms("@printed", printed, "@seqno", seqno));
        }

        static string Printed(int seqno)
        {
            // Reads the flag back through Cls_Print: "1" after a print, "0" when cleared.
            return Cls_Print.Instance().isprinted(seqno.ToString(), 1);
        }

        // Runs a job while a timer answers the modal windows it opens: a message box is recorded by its
        // text and answered No; any other window is recorded by its type and handed to onWindow, or closed.
        static List<string> Answering(Action job, Action<Form> onWindow = null)
        {
            // No window is remembered here, so onWindow must close or change its window before the
            // next tick, 300 ms later, or it is recorded and handled again.
            List<string> seen = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(text != null ? (string)text.GetValue(window) : window.GetType().Name);
                        if (text == null && onWindow != null)
                            onWindow(window);
                        else
                        {
                            // No declines a yes/no question; a plain message box closes either
                            // way.
                            window.DialogResult = DialogResult.No;
                            window.Close();
                        }
                    }
                };
                timer.Start();
                job();
            }
            return seen;
        }

        // Runs a print job and returns the text of each PDF of this test's profile that the queue PDF
        // writes to ~/PDF.
        string[] OnPdfQueue(int jobs, Action print)
        {
            // Files already there are excluded, so only PDFs from this job count.
            string[] before = Directory.Exists(PdfQueue) ? Directory.GetFiles(PdfQueue, "*.pdf") : new string[0];
            print();
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
            {
                try
                {
                    // Waits until exactly jobs PDFs of this profile are present; fewer means the
                    // queue is still writing, and more keeps the loop going until the timeout.
                    string[] texts = Directory.GetFiles(PdfQueue, "*.pdf").Except(before).Select(PdfText).Where(t => t.Contains(mark)).ToArray();
                    if (texts.Length == jobs)
                        return texts;
                }
                catch (Exception) { }
            }
            throw new TimeoutException("no PDF of the profile in " + PdfQueue);
        }

        // The files a job writes to the export folder, by name pattern (a file of the same bill written in
        // the same second is written over, so they are told by time).
        static string[] Exported(string pattern, Action job)
        {
            // One second early, so a file stamped in the same second as the click still counts.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            job();
            // Names are sorted so tests can index them; "CS-102..." sorts before "SB-101...".
            return Directory.GetFiles(ExportFolder, pattern).Where(f => File.GetLastWriteTimeUtc(f) >= start).Select(Path.GetFileName).OrderBy(f => f).ToArray();
        }

        // The .eml files in the mail pickup folder whose text holds this test's mark.
        string[] Mails()
        {
            return Directory.Exists(Outbox) ? Directory.GetFiles(Outbox, "*.eml").Select(File.ReadAllText).Where(t => t.Contains(mark)).ToArray() : new string[0];
        }

        [Fact]
        public void PrintSendsTheBillToTheQueueAndMarksItPrinted()
        {
            // Cleared first, so the "1" read after printing proves this print set it.
            SetPrinted(1, 0);
            FrmPrint form = Bill(1);
            // Print closes the dialog once it is done, as the IsDisposed check shows.
            string[] pdfs = OnPdfQueue(1, () => Click(form, "CmdPrint"));
            AssertHolds(pdfs[0], BillValues);
            Assert.Contains("Original", pdfs[0]);
            Assert.True(form.ISPrinted);
            Assert.True(form.IsDisposed);
            Assert.Equal("1", Printed(1));
        }

        [Fact]
        public void CopiesPrintEachCopyUnderItsDescription()
        {
            FrmPrint form = Bill(1);
            // Two copies give two PDFs, the first under "Original" and the second under
            // "Duplicate".
            Ctl<TextBox>(form, "txtNoOfcopy").Text = "2";
            string[] pdfs = OnPdfQueue(2, () => Click(form, "CmdPrint"));
            Assert.Equal(2, form.NoOfCopy);
            Assert.Single(pdfs, p => p.Contains("Original"));
            Assert.Single(pdfs, p => p.Contains("Duplicate"));
        }

        [Fact]
        public void MoreSettingsPrintTheChosenCopyAndPagesOnTheChosenPrinter()
        {
            FrmPrint form = Bill(1);
            Click(form, "BtnMoreSetting");
            ComboBox copies = Ctl<ComboBox>(form, "Cbocopydesc");
            // The copy choice lists "All" and then each copy description.
            Assert.Equal(new[] { "All", "Original", "Duplicate" }, copies.Items.Cast<object>().Select(copies.GetItemText));
            Assert.Equal("PDF", Ctl<ComboBox>(form, "PrinterName").Text);
            // Index 2 picks "Duplicate" alone, and the page range keeps it to page 1.
            copies.SelectedIndex = 2;
            Ctl<TextBox>(form, "txtfrmpage").Text = "1";
            Ctl<TextBox>(form, "txttopage").Text = "1";
            string pdf = OnPdfQueue(1, () => Click(form, "CmdPrint")).Single();
            AssertHolds(pdf, "SB/101", "Duplicate");
            Assert.DoesNotContain("Original", pdf);
        }

        [Fact]
        public void APageRangeEndingBeforeItStartsIsRefusedAndTheDialogStaysOpen()
        {
            SetPrinted(1, 0);
            FrmPrint form = Bill(1);
            Click(form, "BtnMoreSetting");
            // From 2 to 1 is an empty range, which Print must refuse before anything is queued.
            Ctl<TextBox>(form, "txtfrmpage").Text = "2";
            Ctl<TextBox>(form, "txttopage").Text = "1";
            List<string> seen = Answering(() => Click(form, "CmdPrint"));
            Assert.Equal(new[] { "To Page be Greater than From Page" }, seen);
            Assert.False(form.ISPrinted);
            Assert.True(form.Visible);
            // The refused print leaves the flag as it was cleared.
            Assert.Equal("0", Printed(1));
            form.Close();
        }

        [Fact]
        public void PrintOfAListPrintsEveryBillAndMarksThemPrinted()
        {
            SetPrinted(1, 0);
            // Both bills are cleared, so both flags must come back as "1".
            SetPrinted(2, 0);
            FrmPrint form = List();
            string[] pdfs = OnPdfQueue(2, () => Click(form, "CmdPrint"));
            Assert.Single(pdfs, p => p.Contains("SB/101") && p.Contains("Basmati Rice 5kg"));
            Assert.Single(pdfs, p => p.Contains("CS/102") && p.Contains("Sugar 1kg"));
            Assert.True(form.ISPrinted);
            Assert.Equal("1", Printed(1));
            Assert.Equal("1", Printed(2));
        }

        [Fact]
        public void PreviewShowsTheBillWithoutMarkingItPrinted()
        {
            SetPrinted(1, 0);
            FrmPrint form = Bill(1);
            // The previewed document is kept and printed once the preview is closed, so its
            // content can be checked without printing through the dialog.
            PrintDocument shown = null;
            List<string> seen = Answering(() => Click(form, "CmdPreView"), window =>
            {
                shown = ((PrintPreviewDialog)window).Document;
                window.Close();
            });
            Assert.Equal(new[] { "CustomPrintPreviewDialog" }, seen);
            // The previewed document, printed on the queue PDF, holds the bill.
            AssertHolds(OnPdfQueue(1, shown.Print).Single(), BillValues);
            Assert.True(form.IsDisposed);
            // Preview alone never counts as a print.
            Assert.False(form.ISPrinted);
            Assert.Equal("0", Printed(1));
        }

        [Fact]
        public void PdfSavesTheBillInTheExportFolder()
        {
            FrmPrint form = Bill(1);
            // The button opens the file with the shell's viewer, and Mono throws when the machine has none.
            Exception opening = null;
            // Record.Exception keeps a failure of the viewer from ending the test before the files
            // are listed.
            string[] files = Exported("*.pdf", () => opening = Record.Exception(() => Click(form, "CmdPdf")));
            // Any failure other than a Win32Exception from opening the file fails the test, with
            // its text as the message.
            Assert.True(opening == null || opening is Win32Exception, opening?.ToString());
            string file = files.Single(f => PdfText(Path.Combine(ExportFolder, f)).Contains(mark));
            // The file name starts with the bill number, a dash where the bill has a slash, then
            // the seqno.
            Assert.StartsWith("SB-101_1_", file);
            AssertHolds(PdfText(Path.Combine(ExportFolder, file)), BillValues);
            Assert.Contains("/Subtype/Image", File.ReadAllText(Path.Combine(ExportFolder, file))); // the QR code of the IRN
            form.Dispose();
        }

        [Fact]
        public void PdfOfOneRowAPagePutsEachRowOnAPageOfItsOwn()
        {
            // One detail row per page, so the bill's three rows should give three pages.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_NoOfRows=1 where PPH_ProfileID=@id", Prms("@id", id));
            FrmPrint form = Bill(1);
            string[] files = Exported("SB-101_1_*.pdf", () => Record.Exception(() => Click(form, "CmdPdf")));
            string[] pages = PdfPages(Path.Combine(ExportFolder, files.Single(f => PdfText(Path.Combine(ExportFolder, f)).Contains(mark))));
            string[] rows = { "Basmati Rice 5kg", "Sunflower Oil 1L", "Detergent Powder 1kg" };
            // Each page must hold exactly one of the rows, and the pages must come in row order.
            Assert.Equal(rows, pages.Select(page => rows.Single(page.Contains)));
        }

        [Theory]
        [InlineData("CompanywiseProfile", "insert into PrePrint_Multcompanyconfig values (1, @id)")]
        [InlineData("TaxwiseProfile", "insert into PrePrint_TaxWiseconfig values (1, @id, @id)")]
        public void ProfileRuleOfTheCompanyPicksItsProfileForEveryBillOfAList(string rule, string config)
        {
            // The config row ties company 1 to this profile; the rule is then switched on, so the
            // dialog, given profile 0, must pick the profile itself.
            new DatabaseUtil().ExecuteStatement(config, Prms("@id", id));
            new DatabaseUtil().ExecuteStatement("update configuration set Conf_value='1' where conf_name=@rule", Prms("@rule", rule));
            try
            {
                FrmPrint form = Shown(new FrmPrint("S", 0, Bills, Companies, Years, "", "", false, "", 0));
                // Load has already chosen the profile from the rule before anything is clicked.
                Assert.Equal(id, Ctl<ComboBox>(form, "CmbProfile").SelectedValue);
                string[] pdfs = OnPdfQueue(2, () => Click(form, "CmdPrint"));
                Assert.Single(pdfs, p => p.Contains("SB/101"));
                Assert.Single(pdfs, p => p.Contains("CS/102"));
            }
            finally
            {
                // Switches the rule off and empties both config tables even when the test fails,
                // so later tests start without the rule.
                new DatabaseUtil().ExecuteStatement("update configuration set Conf_value='0' where conf_name=@rule; delete from PrePrint_Multcompanyconfig; delete from PrePrint_TaxWiseconfig", Prms("@rule", rule));
            }
        }

        [Fact]
        public void ChildProfilesPrintOnlyForTheBillsOfAListNotYetPrinted()
        {
            // A second profile serves as the child, and only the main profile lists it.
            int child = NewProfile(mark, 1);
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_ChildProfileIDs=@children where PPH_ProfileID=@id", Prms("@children", child.ToString(), "@id", id));
            SetPrinted(1, 0);
            // Bill 1 is not printed yet; bill 2 is already marked printed, so only bill 1 should
            // get the child copy.
            SetPrinted(2, 1);
            string spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool", "PDF");
            Directory.CreateDirectory(spool);
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            // The spool file is read straight after the click without polling, so the child's
            // output must be written before the click returns.
            Click(List(), "CmdPrint");
            string[] copies = Directory.GetFiles(spool).Where(f => File.GetLastWriteTimeUtc(f) >= start).Select(File.ReadAllText).Where(t => t.Contains(mark)).ToArray();
            // A single child copy, for bill 1.
            Assert.Contains("SB/101", Assert.Single(copies));
        }

        [Fact]
        public void AutoSendOfAListQueuesEachBillsWhatsappWithItsOwnPdf()
        {
            // Auto-send is on for this profile only; customer 1 has web upload, and customer 2
            // gets a mobile and auto-WhatsApp.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_Automail=case when PPH_ProfileID=@id then 1 else 0 end; update customer_master set Cus_WebBillAutoUpload=true where Cus_Code=1; update customer_master set Cus_Mobile='9000000002' where Cus_Code=2; update Customer_Detail set Cusd_AutoWhatsapp=1 where Cusd_Code=2", Prms("@id", id));
            // The vertical is set for this test only and put back to 0 in finally.
            GlobalVariables.VerticalId = 3;
            try
            {
                SetPrinted(1, 0);
                SetPrinted(2, 0);
                Click(List(), "CmdPrint");
                // Customer 1 gets a mail with its own PDF attached; customer 2 gets a queued
                // WhatsApp instead.
                AssertHolds(Assert.Single(Mails()), "To: anand@example.com", "filename=SB-101_1_");
                DataTable queued = new DatabaseUtil().ExecuteQuery("select wq_mobile, wq_attachments from whatsapp_queue where wq_message like @mark", Prms("@mark", "%" + mark + "%"));
                DataRow row = Assert.Single(queued.Rows.Cast<DataRow>());
                Assert.Equal("9000000002", row["wq_mobile"]);
                // The queued attachment is bill 2's own PDF, not bill 1's.
                Assert.Contains("CS-102_2_", row["wq_attachments"].ToString());
            }
            finally
            {
                GlobalVariables.VerticalId = 0;
                // Undoes the customer changes even when the test fails; the profile's auto-mail
                // flag stays, since every test makes a new profile.
                new DatabaseUtil().ExecuteStatement("update customer_master set Cus_WebBillAutoUpload=false where Cus_Code=1; update customer_master set Cus_Mobile=null where Cus_Code=2; update Customer_Detail set Cusd_AutoWhatsapp=0 where Cusd_Code=2", Prms());
            }
        }

        [Fact]
        public void PdfOfAListSavesOneFilePerBill()
        {
            FrmPrint form = List();
            List<string> seen = null;
            // Answering wraps the click, so the one success message is recorded and closed.
            string[] files = Exported("*.pdf", () => seen = Answering(() => Click(form, "CmdPdf")));
            files = files.Where(f => PdfText(Path.Combine(ExportFolder, f)).Contains(mark)).ToArray();
            Assert.Equal(2, files.Length);
            // Thanks to the sorted names, index 0 is bill 2 and index 1 is bill 1.
            Assert.StartsWith("CS-102_2_", files[0]);
            Assert.StartsWith("SB-101_1_", files[1]);
            Assert.StartsWith("PDF exported Successfully", Assert.Single(seen));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CsvOfAListWritesOneFilePerBill()
        {
            // The CSV names are fixed per bill, so old files are deleted first to make sure this
            // run wrote them.
            foreach (string old in new[] { "Sales Bill_SB-101.csv", "Sales Bill_CS-102.csv" })
                File.Delete(Path.Combine(ExportFolder, old));
            FrmPrint form = List();
            List<string> seen = Answering(() => Click(form, "BtnCvs"));
            Assert.StartsWith("CSV  exported Successfully", Assert.Single(seen));
            string[] lines = File.ReadAllLines(Path.Combine(ExportFolder, "Sales Bill_SB-101.csv"));
            // A header line, then one line per detail row with amounts to two decimals.
            Assert.Equal("Billno,BillDate,Cus_Name,Sno,Prod_Name,Qty,Rate,Amount", lines[0]);
            Assert.Equal("SB/101,02/04/2026,Anand Stores,1,Basmati Rice 5kg,2.00,450.00,900.00", lines[1]);
            // 4 lines are the header and three rows for SB-101; 3 lines for CS-102 are the header
            // and two rows.
            Assert.Equal(4, lines.Length);
            Assert.Equal(3, File.ReadAllLines(Path.Combine(ExportFolder, "Sales Bill_CS-102.csv")).Length);
        }

        [Fact]
        public void ExcelOfAListWritesOneWorkbookPerBill()
        {
            foreach (string old in new[] { "Sales Bill_SB-101.xls", "Sales Bill_CS-102.xls" })
                File.Delete(Path.Combine(ExportFolder, old));
            FrmPrint form = List();
            List<string> seen = Answering(() => Click(form, "Blnexcel"));
            Assert.StartsWith("Excel  exported Successfully", Assert.Single(seen));
            foreach (string bill in new[] { "SB-101", "CS-102" })
                using (FileStream stream = File.OpenRead(Path.Combine(ExportFolder, "Sales Bill_" + bill + ".xls")))
                {
                    HSSFWorkbook book = new HSSFWorkbook(stream);
                    Assert.Equal("Sales Bill", book.GetSheetName(0));
                    // Cell A2 holds the bill number, with a slash where the file name has a dash.
                    Assert.Equal(bill.Replace('-', '/'), book.GetSheetAt(0).GetRow(1).GetCell(0).StringCellValue);
                }
        }

        [Fact]
        public void MailSendsTheBillPdfToTheCustomer()
        {
            FrmPrint form = Bill(1);
            // The mail is sent without a window and nothing modal opens, so no Answering is
            // needed.
            Click(form, "BtnEmail");
            string mail = Assert.Single(Mails());
            AssertHolds(mail, "To: anand@example.com", "Subject: Bill SB/101 " + mark, "Dear Anand Stores, bill SB/101 is attached.",
                "application/pdf", "filename=SB-101_1_");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void MailForACustomerWithoutAddressSaysEmailNotFound()
        {
            FrmPrint form = Bill(2);
            // Bill 2's customer has no mail address, so the only window is the message.
            List<string> seen = Answering(() => Click(form, "BtnEmail"));
            Assert.Equal(new[] { "Email Not Found" }, seen);
            Assert.Empty(Mails());
        }

        [Fact]
        public void MailWindowOpensWithTheCustomersAddressAndTheBillPdf()
        {
            FrmPrint form = Bill(1);
            // The menu item is private, so it is read by reflection and clicked directly.
            ToolStripMenuItem open = (ToolStripMenuItem)typeof(FrmPrint).GetField("openMailWindowToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            string to = null, attachment = null;
            List<string> seen = Answering(() => open.PerformClick(), window =>
            {
                // The composer's first text box holds the recipient and its only list box the
                // attachment paths.
                to = window.Controls.OfType<TextBox>().First().Text;
                attachment = window.Controls.OfType<ListBox>().Single().Items.Cast<string>().Single();
                window.Close();
            });
            Assert.Equal(new[] { "MailComposer" }, seen);
            Assert.Equal("anand@example.com", to);
            Assert.Contains("SB-101_1_", attachment);
            // The window was closed without sending, so nothing reached the outbox.
            Assert.Empty(Mails());
        }

        [Fact]
        public void WhatsappQueuesTheBillForTheCustomersMobile()
        {
            FrmPrint form = Bill(1);
            // Called directly; it queues the message and closes the dialog.
            form.BillWhatsapp();
            DataTable queued = new DatabaseUtil().ExecuteQuery("select wq_mobile, wq_message, wq_attachments, wq_source from whatsapp_queue where wq_message like @mark",
                Prms("@mark", "%" + mark + "%"));
            DataRow row = Assert.Single(queued.Rows.Cast<DataRow>());
            Assert.Equal("9876543210", row["wq_mobile"]);
            Assert.Equal("Bill SB/101 " + mark + "\nThank you for shopping with us.", row["wq_message"]);
            Assert.Contains("SB-101_1_", row["wq_attachments"].ToString());
            // The attachment path points at a PDF that really exists on disk.
            Assert.True(File.Exists(row["wq_attachments"].ToString()));
            Assert.Equal("Bill Print", row["wq_source"]);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AutoPrintPrintsAtOnceOrStaysOpenWhenTheProfileHasNoPrinter()
        {
            SetPrinted(1, 0);
            FrmPrint form = null;
            // With auto print on, the constructor itself prints and disposes the form, without
            // Show.
            AssertHolds(OnPdfQueue(1, () => form = new FrmPrint("S", 1, null, null, null, "", "", true, "", id)).Single(), BillValues);
            Assert.True(form.ISPrinted);
            Assert.True(form.IsDisposed);
            Assert.Equal("1", Printed(1));

            // Removing the system row takes the printer away from the profile.
            new DatabaseUtil().ExecuteStatement("delete from PrePrint_systemdt where PPS_ProfileID=@id", Prms("@id", id));
            Assert.Equal(new[] { "Please select the default printer" }, Answering(() => form = new FrmPrint("S", 1, null, null, null, "", "", true, "", id)));
            Assert.False(form.ISPrinted);
            // Without a printer the form is left open for the user, so the test disposes it.
            Assert.False(form.IsDisposed);
            form.Dispose();
        }

        // Purchase order 1 has two delivery addresses in its rows; POMailSelection is on in the sample.
        [Fact]
        public void PurchaseOrderMailGoesToTheAddressPickedOrNowhereOnCancel()
        {
            // A purchase-order profile "O" with Billno and Sup_Name in the header and Prod_Name
            // and Amount in the details.
            int order = NewProfile(mark, "O", new[] { "Billno", "Sup_Name" }, new[] { "Prod_Name", "Amount" });
            // All mail-sent flags are cleared, so the "1" read at the end comes from this send.
            new DatabaseUtil().ExecuteStatement("update PurOrd_header set poh_mailsent=0", Prms());
            string[] offered = null;
            // The first pass cancels the address pick and must send nothing; the second picks the
            // second address and sends.
            foreach (string button in new[] { "BtnCancel", "BtnOk" })
                Answering(() => Click(Shown(new FrmPrint("O", 1, null, null, null, "", "", false, ""), order), "BtnEmail"), window =>
                {
                    ListBox addresses = Ctl<ListBox>(window, "LstMail");
                    offered = addresses.Items.Cast<string>().ToArray();
                    addresses.SelectedIndex = 1;
                    // The address is picked in both passes, so only the button decides whether a
                    // mail goes out.
                    Click(window, button);
                });
            Assert.Equal(new[] { "stores@example.com", "branch@example.com" }, offered);
            AssertHolds(Assert.Single(Mails()), "To: branch@example.com", "filename=PO-201_1_");
            Assert.Equal("1", new DatabaseUtil().GetValue("select poh_mailsent from PurOrd_header where poh_seqno=@seqno", Prms("@seqno", 1), "").ToString());
        }

        [Fact]
        public void PdfOfAPeriodHoldsTheBillsDatedInsideIt()
        {
            // A register profile "R" with FromDate in the header and Billno and Cus_Name in the
            // details.
            int register = NewProfile(mark, "R", new[] { "FromDate" }, new[] { "Billno", "Cus_Name" });
            string[] none = new string[0];
            foreach (string[] period in new[] { new[] { "03/04/2026", "30/04/2026" }, new[] { "01/05/2026", "31/05/2026" } })
                Record.Exception(() => Click(Shown(new FrmPrint("R", 0, none, none, none, period[0], period[1], false, ""), register), "CmdPdf"));
            // Every R_0_ file is read, old ones included; the mark keeps out those of other tests,
            // so exactly one PDF of this profile must exist across both periods.
            string pdf = Assert.Single(Directory.GetFiles(ExportFolder, "R_0_*.pdf").Select(PdfText).Where(t => t.Contains(mark)));
            AssertHolds(pdf, "03/04/2026", "CS/102", "Walk-in Customer");
            Assert.DoesNotContain("SB/101", pdf);
        }

        [Fact]
        public void ReportModePrintsTheCallersTables()
        {
            // Tables given by the caller are printed in place of a bill read from the database;
            // this constructor is report mode.
            DataTable header = new DataTable();
            foreach (string column in new[] { "Billno", "Cus_Name", "NetAmount", "IRN" })
                header.Columns.Add(column);
            header.Rows.Add("R-77", "Report Customer", "19.50", "");
            DataTable detail = new DataTable();
            detail.Columns.Add("Sno", typeof(int));
            detail.Columns.Add("Prod_Name");
            detail.Columns.Add("Amount", typeof(decimal));
            detail.Rows.Add(1, "Report line one", 12.5m);
            detail.Rows.Add(2, "Report line two", 7m);
            // The profile is set through SelectedProfileID, because this constructor takes no
            // profile id.
            FrmPrint form = new FrmPrint("S", 7, header, detail, false) { SelectedProfileID = id };
            Shown(form);
            // Copies cannot be changed in report mode.
            Assert.False(Ctl<TextBox>(form, "txtNoOfcopy").Enabled);
            string pdf = OnPdfQueue(1, () => Click(form, "CmdPrint")).Single();
            // The decimal 12.5 prints as given, and the net amount as its header text.
            AssertHolds(pdf, "R-77", "Report Customer", "Report line one", "Report line two", "12.5", "19.50");
            Assert.True(form.ISPrinted);
        }

        // A Windows-print profile of two copies prints both in report mode, each under its description.
        [Fact]
        public void ReportModePrintsEveryCopyOfAWindowsPrintProfile()
        {
            int windows = NewProfile(mark, 1, 1);
            // Two copies on the profile itself, with nothing typed in the dialog.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_NoOfCopy=2 where PPH_ProfileID=@id", Prms("@id", windows));
            DataTable header = new DataTable();
            foreach (string column in new[] { "Billno", "Cus_Name", "NetAmount", "IRN" })
                header.Columns.Add(column);
            header.Rows.Add("R-78", "Report Customer", "12.50", "");
            DataTable detail = new DataTable();
            foreach (string column in new[] { "Sno", "Prod_Name", "Amount" })
                detail.Columns.Add(column);
            detail.Rows.Add("1", "Report line one", "12.50");
            FrmPrint form = Shown(new FrmPrint("S", 7, header, detail, false) { SelectedProfileID = windows });
            string[] pdfs = OnPdfQueue(2, () => Click(form, "CmdPrint"));
            // Both PDFs hold the caller's bill and row, and they differ only by their copy
            // description.
            Assert.All(pdfs, pdf => AssertHolds(pdf, "R-78", "Report line one"));
            Assert.Single(pdfs, p => p.Contains("Original"));
            Assert.Single(pdfs, p => p.Contains("Duplicate"));
        }
    }
}
