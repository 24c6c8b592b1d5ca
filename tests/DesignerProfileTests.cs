/*
 * Drives the print-profile designer form end to end against the test database. Each test builds or
 * opens a profile, clicks the form's private toolbar and panel controls found by reflection, and
 * then checks saved rows, status text, written files or the messages shown. A modal window would
 * block the click that opens it, so Answering starts a WinForms timer before the job, and the
 * timer answers each new modal window from inside that window's own loop. File output arrives
 * after the click returns, so Written polls a folder for a recent file that carries the test's
 * mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarreDor.Common;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // The designer's profile work (header, open, export/import, child profiles, preview, print and PDF of a
    // sample bill), each through the form's toolbar and panel buttons as a user clicks them.
    public class DesignerProfileTests : IDisposable
    {
        /// <summary>
        /// Folder under the user's home where the PDF printer queue writes; print tests read their
        /// output from here.
        /// </summary>
        static readonly string PdfQueue = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        /// <summary>
        /// Unique text for this test; profile names and file contents are matched on it, so rows
        /// and files left by other tests are never taken for this one's.
        /// </summary>
        readonly string mark = NewMark();
        /// <summary>
        /// xUnit makes a new instance for every test, so each test works on a fresh designer form
        /// that Dispose throws away.
        /// </summary>
        readonly FrmNewPrintProfile form = new FrmNewPrintProfile();

        public DesignerProfileTests()
        {
            // Init runs before Show, so whatever the form's Load does already sees the prepared
            // database.
            TestDb.Init();
            // Showing the form makes its controls visible; Button.PerformClick does nothing on a
            // control that cannot be selected, so the clicks below depend on this.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Header rows saved under this test's profile name, oldest first; the name is always "Test
        /// " plus the mark, as the tests type it or set it.
        /// </summary>
        DataTable Saved()
        {
            return new DatabaseUtil().ExecuteQuery("select * from PrePrint_Header where PPH_ProfileName=@name order by PPH_ProfileID",
                Prms("@name", "Test " + mark));
        }

        /// <summary>
        /// Reads a private instance field of the designer by name; a wrong name gives a null
        /// FieldInfo and so a NullReferenceException, and a wrong type gives an
        /// InvalidCastException.
        /// </summary>
        T F<T>(string name)
        {
            return (T)typeof(FrmNewPrintProfile).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Click(string name)
        {
            object item = F<object>(name);
            // Toolbar items and buttons share no click method, so a ToolStripItem is tested for
            // first and anything else is cast to Button.
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        // Open, pick the profile, View: the profile shows read-only.
        void Open(int id)
        {
            Click("TSPOpenProfile");
            F<ComboBox>("cmdViewProfileFor").SelectedValue = "S";
            F<ComboBox>("CmbProfile").SelectedValue = id;
            // View comes after both combos are set, so it opens the profile just picked.
            Click("CmdView");
        }

        // Runs a job while a timer answers each modal window it opens once: a message box is recorded by
        // its text and answered Yes, any other window by its type and handed to onWindow, or closed with OK.
        internal static List<string> Answering(Action job, Action<Form> onWindow = null)
        {
            // Texts and window type names, in the order the windows were found.
            List<string> seen = new List<string>();
            // Remembers every modal window already handled; without it, a window left open by
            // onWindow would be handed over again on every tick.
            HashSet<Form> done = new HashSet<Form>();
            // A WinForms timer ticks through the message loop, and a modal dialog runs its own
            // loop, so ticks keep firing while job is blocked inside ShowDialog.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy first because closing a window changes
                    // Application.OpenForms during the loop; done.Add returns false for a window
                    // seen before, which filters it out.
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal && done.Add(f)).ToList())
                    {
                        // Message boxes are told apart by a private msgbox_text field on their
                        // window type; its value is what gets recorded.
                        FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(text != null ? (string)text.GetValue(window) : window.GetType().Name);
                        if (text == null && onWindow != null)
                        {
                            // The window is left to onWindow, which must close it or drive it
                            // itself.
                            onWindow(window);
                            continue;
                        }
                        // Yes answers a confirmation such as Export's question; OK ends any other
                        // dialog, such as the folder browser, which keeps its preset path.
                        window.DialogResult = text != null ? DialogResult.Yes : DialogResult.OK;
                        window.Close();
                    }
                };
                timer.Start();
                // The timer is disposed only after job returns, so windows opened at any point
                // during the job are answered.
                job();
            }
            return seen;
        }

        // Runs a job and returns the text of the first new file in the folder that holds this test's
        // mark (files come in from the print queue or the spool a moment after the job).
        string Written(string folder, Func<string, string> read, Action job)
        {
            // Starting one second early lets a file stamped with a coarse write time in the same
            // second as the click still pass the filter.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            job();
            // Up to 120 tries half a second apart, about a minute; the sleep sits in the loop's
            // step, so it runs only after a try finds nothing.
            for (int i = 0; i < 120; i++, Thread.Sleep(500))
            {
                try
                {
                    // A file still being written may throw when read or may not hold the mark yet;
                    // either way it is tried again on the next pass.
                    string text = Directory.GetFiles(folder).Where(f => File.GetLastWriteTimeUtc(f) >= start).Select(read).FirstOrDefault(t => t.Contains(mark));
                    if (text != null)
                        return text;
                }
                catch (Exception) { }
            }
            // Reached only when a minute passes with no recent file holding the mark.
            throw new TimeoutException("no file of the profile in " + folder);
        }

        [Fact]
        public void NewProfileSavesItsHeaderOnlyWithANamePrinterAndSectionsFittingThePaper()
        {
            // Each Cmdsave below fails one more check in turn: no name, then no printer, then
            // section heights that do not add up to the paper height.
            Click("TSBNewProfile");
            List<string> seen = Answering(() =>
            {
                Click("Cmdsave");
                F<TextBox>("TxtprofileName").Text = "Test " + mark;
                Click("Cmdsave");
                F<ComboBox>("PrinterName").SelectedValue = "PDF";
                F<TextBox>("txtpaperHeight").Text = "297"; F<TextBox>("txtpaperwidth").Text = "210";
                F<TextBox>("txtpaperHeader").Text = "40"; F<TextBox>("txtpageheader").Text = "10"; F<TextBox>("txtpagedetails").Text = "200";
                // The sections add up to 40+10+200+17+50 = 317, which is not the paper height of
                // 297, so this save is refused with the mismatch message.
                F<TextBox>("txtpagefooter").Text = "17"; F<TextBox>("txtpaperfooter").Text = "50";
                Click("Cmdsave");
            });
            Assert.Equal(new[] { "Enter the Profile Name", "Select the Default Printer", "Paper Height and Session Height mismatch..." }, seen);
            // None of the refused saves wrote a header row.
            Assert.Empty(Saved().Rows);

            // With 30 the sections add up to 40+10+200+17+30 = 297, equal to the paper height, so
            // this save passes.
            F<TextBox>("txtpaperfooter").Text = "30";
            F<CheckBox>("ChkActive").Checked = true;
            Click("Cmdsave");
            DataRow row = Saved().Rows.Cast<DataRow>().Single();
            // Values are compared as strings, so the active check box is stored and read back as
            // "1".
            Assert.Equal(new object[] { "S", "297", "30", "1" }, new[] { "PPH_ProfileFor", "PPH_PaperHeight", "PPH_PaperFooter", "PPH_Active" }.Select(c => row[c].ToString()));
            // The printer is checked through Cls_Print's GetPrnHeader by the new row's id, not
            // from the PrePrint_Header row.
            Assert.Equal("PDF", new Cls_Print().GetPrnHeader(Convert.ToInt32(row["PPH_ProfileID"])).Rows[0]["PPS_PrinterName"]);
            Assert.Equal("STATUS : ACTIVE", F<ToolStripStatusLabel>("TSSStatus").Text);
            // A passed save goes on to the field selection panel.
            Assert.True(F<Panel>("PanFieldSelection").Visible);
        }

        [Fact]
        public void ViewShowsTheProfileReadOnlyAndEditUnlocksItAfterABackup()
        {
            int id = NewProfile(mark);
            Open(id);
            PictureBox canvas = F<PictureBox>("PicMain");
            // The canvas holds 15 controls, as many as the detail rows the import test counts for
            // a copy of such a profile.
            Assert.Equal(15, canvas.Controls.Count);
            // View leaves the canvas disabled; this is the read-only state that Edit lifts.
            Assert.False(canvas.Enabled);
            Assert.True(F<Button>("BtnEdit").Visible);
            Assert.Equal("Sales Bill :Test " + mark + "[ " + id + " ]", F<ToolStripStatusLabel>("tbllabprofilename").Text);

            // The backup folder sits one level above the current directory.
            string backups = Path.GetFullPath("../Export/PrintProfile");
            // Edit writes an XML backup before it unlocks the profile; Written waits for it by the
            // mark in its text.
            string backup = Written(backups, File.ReadAllText, () => Click("BtnEdit"));
            Assert.Contains("<PPH_ProfileName>Test " + mark + "</PPH_ProfileName>", backup, StringComparison.OrdinalIgnoreCase);
            Assert.True(canvas.Enabled);
            Assert.True(F<ToolStripButton>("TSBEditProfile").Enabled);
            Assert.True(F<Panel>("PanFieldSelection").Visible);
        }

        [Fact]
        public void ExportWritesTheProfileImportMakesASecondOneAndXmlViewOpens()
        {
            // A slash in the name is left out of the file's name, as in the backup Edit writes.
            int id = NewProfile(mark);
            // The slash is written straight into the database, so the name never passes the form's
            // own save checks.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_ProfileName=@name where PPH_ProfileID=@id", Prms("@name", "Test " + mark + "/A", "@id", id));
            Open(id);
            string folder = Path.Combine(Path.GetTempPath(), mark);
            Directory.CreateDirectory(folder);
            F<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = folder;
            // The slash is dropped from the file name, so "Test <mark>/A" becomes "Test
            // <mark>A.xml"; the double slash matches the path text in the success message.
            string file = folder + "//Test " + mark + "A.xml";
            // DialogForm: the window of Mono's folder browser.
            Assert.Equal(new[] { "Do you want to Export is Profile....?", "DialogForm", "Exported successfully\nPath : " + file }, Answering(() => Click("TSBexport")));
            Assert.True(File.Exists(file));

            OpenFileDialog open = F<OpenFileDialog>("openFileDialog1");
            // The file dialog's name box and Open button are private fields of FileDialog, read on
            // the openFileDialog1 instance whose window the timer hands over.
            Func<string, object> part = name => typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open);
            // Only the last message is checked, the import's result, which still shows the slash
            // of the stored name.
            Assert.Equal("imported successfully\nProfile Name :  Test " + mark + "/A", Answering(() => Click("TSBimport"), window =>
            {
                ((ComboBox)part("fileNameComboBox")).Text = file;
                ((Button)part("openSaveButton")).PerformClick();
            }).Last());
            DataTable copies = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Header where PPH_ProfileName=@name order by PPH_ProfileID", Prms("@name", "Test " + mark + "/A"));
            // Import adds a new header row and leaves the first one alone, so the name now has two
            // rows, and the later id is the imported copy.
            Assert.Equal(2, copies.Rows.Count);
            // The copy brings all 15 detail rows with it.
            Assert.Equal(15, new Cls_Print().GetDSPrnDetails(Convert.ToInt32(copies.Rows[1]["PPH_ProfileID"]), 0).Tables[0].Rows.Count);

            // The XML view opens a modeless FrmPreView, so the test closes it itself; Answering
            // only handles modal windows.
            Click("TSBXMlpreview");
            Application.OpenForms.OfType<FrmPreView>().Single().Close();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EditingTheHeaderShowsItsPaperSizeAndSaveKeepsIt()
        {
            Open(NewProfile(mark));
            Click("BtnEdit");
            Click("TSBEditProfile");
            // The header editor shows the profile's paper as the A4 PaperKind number.
            Assert.Equal((int)PaperKind.A4, F<ComboBox>("CboSize").SelectedValue);
            Click("Cmdsave");
            // Saving keeps the same PaperKind number in PPH_RawKind.
            Assert.Equal((int)PaperKind.A4, Saved().Rows[0]["PPH_RawKind"]);
        }

        [Fact]
        public void ChildProfileButtonOfTheHeaderOpensTheChildProfilesOfTheProfile()
        {
            Open(NewProfile(mark));
            Click("BtnEdit");
            Click("TSBEditProfile");
            Click("BtnAddchildProfile");
            // The child window is modeless, so it is found among the open forms and closed by
            // hand.
            FrmChildProfile child = Application.OpenForms.OfType<FrmChildProfile>().Single();
            Assert.Equal("Child Profile - Test " + mark, child.Text);
            child.Close();
        }

        [Fact]
        public void PreviewShowsTheBillAndItsEditButtonOpensTheDesigner()
        {
            Open(NewProfile(mark));
            // The bill number goes in the sequence box; the print tests find "SB/101" in the
            // output for it.
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            // The timer does not tick inside its own tick, so Edit runs from the preview's message loop.
            List<string> seen = Answering(() => Click("TSBPreView"), window =>
            {
                // The preview carries its buttons on a ToolBar as its first control; any other
                // window, here the designer that Edit opens, is just closed.
                ToolBar bar = window.Controls[0] as ToolBar;
                if (bar == null)
                    window.Close();
                else
                    window.BeginInvoke(new Action(() =>
                    {
                        // ToolBar has no public click, so its protected OnButtonClick is invoked
                        // with the first button, raising ButtonClick as a user's click would.
                        typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                        window.Close();
                    }));
            });
            // The preview comes first, then the designer opened from its first button.
            Assert.Equal(new[] { "CustomPrintPreviewDialog", "FrmNewPrintProfile" }, seen);
        }

        [Fact]
        public void PrintAfterAPreviewSendsTheBillToThePdfQueue()
        {
            Open(NewProfile(mark));
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            // The preview is shown and closed first, so the print that follows runs after a
            // preview.
            Answering(() => Click("TSBPreView"));
            AssertHolds(Written(PdfQueue, PdfText, () => Click("TSBprint")), "SB/101", "Anand Stores", "Basmati Rice 5kg");
        }

        [Fact]
        public void DotMatrixPrintSpoolsTheBillForThePrinter()
        {
            Open(NewProfile(mark, 1, 0));
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            // The spool folder lies under the test's base directory; this profile's print is
            // expected to land there as a text file.
            string spool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spool", "PDF");
            // The folder is made before the print, so it exists when the job writes to it.
            Directory.CreateDirectory(spool);
            AssertHolds(Written(spool, File.ReadAllText, () => Click("TSBprint")), "SB/101", "Anand Stores", "Basmati Rice 5kg");
        }

        [Fact]
        public void WindowsDotMatrixPrintSendsTheBillToThePdfQueue()
        {
            // This profile's print is expected on the PDF queue rather than in the spool folder.
            Open(NewProfile(mark, 1, 1));
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            AssertHolds(Written(PdfQueue, PdfText, () => Click("TSBprint")), "SB/101", "Anand Stores", "Basmati Rice 5kg");
        }

        [Fact]
        public void PdfSavesTheBillInTheExportFolder()
        {
            Open(NewProfile(mark));
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            string export = Path.GetFullPath("../Export");
            // Only files named "SB-101_1_" are read; any other file reads as empty text and so can
            // never hold the mark.
            AssertHolds(Written(export, f => Path.GetFileName(f).StartsWith("SB-101_1_") ? PdfText(f) : "", () => Click("tspdf")), "SB/101", "Anand Stores");
        }

        // A bill number that is no number is refused by Preview and PDF as by Print.
        [Fact]
        public void PreviewAndPdfRefuseABillNumberThatIsNoNumber()
        {
            Open(NewProfile(mark));
            F<ToolStripTextBox>("TSTSeqno").Text = "SB101";
            // The message box is answered and the preview never shows, so this is the only window
            // seen.
            Assert.Equal(new[] { "Enter the Valid Bill No" }, Answering(() => Click("TSBPreView")));
            // PDF gives the same single message and writes nothing that the test waits for.
            Assert.Equal(new[] { "Enter the Valid Bill No" }, Answering(() => Click("tspdf")));
        }

        // The dot-matrix preview pages through the spool file: the bill's 69 lines fill a page and run
        // onto a second, which shows the rest.
        [Fact]
        public void DotMatrixPreviewShowsEveryPageOfTheSpoolFile()
        {
            Open(NewProfile(mark, 1, 0));
            F<ToolStripTextBox>("TSTSeqno").Text = "101";
            bool[] inked = null;
            Answering(() => Click("TSBPreView"), window =>
            {
                PrintPreviewControl control = ((PrintPreviewDialog)window).PrintPreviewControl;
                // The preview control keeps its rendered pages in a private page_infos field; each
                // page's image is checked for ink.
                PreviewPageInfo[] pages = (PreviewPageInfo[])typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                inked = pages.Select(page => Inked((Bitmap)page.Image)).ToArray();
                window.Close();
            });
            Assert.Equal(new[] { true, true }, inked);
        }

        /// <summary>
        /// Samples every second pixel in both directions, a quarter of the page, and stops at the
        /// first pixel with brightness under 0.5; a blank white page is scanned in full and returns
        /// false.
        /// </summary>
        static bool Inked(Bitmap page)
        {
            for (int y = 0; y < page.Height; y += 2)
                for (int x = 0; x < page.Width; x += 2)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5)
                        return true;
            return false;
        }
    }
}
