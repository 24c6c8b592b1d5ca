/*
 * Drives FrmNewPrintProfile as a user would and checks what lands in PrePrint_Details and
 * PrePrint_Header. xUnit builds a new instance for each test, so every test gets its own form and
 * its own type S profile from the constructor. A test adds item rows with NewItem, opens the
 * profile through Open, and then works the canvas through reflection. F reads the form's private
 * fields, Raise calls the controls' protected On methods, Menu sends a context-menu message, and
 * Answering closes whatever modal window a step opens. Rows and Row read the saved rows back, so
 * the asserts compare text lines or single columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarreDor.Common;
using PrjPrinter.Resources;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // The designer's canvas jobs on a profile opened in the form, each through the form's own handlers:
    // toolbar and menu items clicked, mouse and key events raised as the controls raise them, modal
    // windows answered by a timer.
    public class DesignerCanvasTests : IDisposable
    {
        /// <summary>
        /// Reaches the form's private fields and the controls' protected On methods, both of which
        /// are instance members that are not public.
        /// </summary>
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly FrmNewPrintProfile form = new FrmNewPrintProfile();
        readonly int id;

        /// <summary>
        /// The Guid in the name keeps the profile's name unique, so the id can be read back by that
        /// name alone. The band heights 40 + 10 + 200 + 17 + 30 add up to the paper height of 297.
        /// </summary>
        public DesignerCanvasTests()
        {
            TestDb.Init();
            string name = "Canvas test " + Guid.NewGuid().ToString("N");
            new DatabaseUtil().ExecuteStatement("insert into PrePrint_Header (PPH_ProfileName, PPH_ProfileFor, PPH_PaperHeight, PPH_PaperWidth, PPH_PaperHeader, PPH_PageHeader, PPH_PageDetail, PPH_PageFooter, PPH_PaperFooter, PPH_PaperModel, PPH_PrinterName) values (@name, 'S', 297, 210, 40, 10, 200, 17, 30, 1, 'PDF')", Prms("@name", name));
            id = Convert.ToInt32(new DatabaseUtil().GetValue("select PPH_ProfileID from PrePrint_Header where PPH_ProfileName=@name", Prms("@name", name), 0));
            // The form is shown before any step, so its controls exist as they do on screen when
            // the tests click, press keys and find handles.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// The text is set to the name as well, so a Label row shows that name in Rows. The largest
        /// PPD_FieldIndex of the profile is taken as the index of the row just added.
        /// </summary>
        int NewItem(int section, string type, string name, int x, int y, int length = 10, int width = 0)
        {
            new DatabaseUtil().ExecuteStatement("insert into PrePrint_Details (PPD_ProfileID, PPD_Section, PPD_FieldType, PPD_FieldName, PPD_FieldText, PPD_Xpos, PPD_YPos, PPD_textlengh, PPD_width) values (@id, @section, @type, @name, @name, @x, @y, @length, @width)",
                Prms("@id", id, "@section", section, "@type", type, "@name", name, "@x", x, "@y", y, "@length", length, "@width", width));
            return Convert.ToInt32(new DatabaseUtil().GetValue("select max(PPD_FieldIndex) from PrePrint_Details where PPD_ProfileID=@id", Prms("@id", id), 0));
        }

        // The saved rows as "type section x,y length[/width] name-or-text", in the order they were made (a
        // width only for boxes: other items keep whatever the last box saved there).
        string[] Rows()
        {
            return new DatabaseUtil().ExecuteQuery("select * from PrePrint_Details where PPD_ProfileID=@id order by PPD_FieldIndex", Prms("@id", id)).Rows.Cast<DataRow>().Select(r =>
            {
                string type = r["PPD_FieldType"].ToString();
                return string.Format("{0} {1} {2},{3} {4}{5} {6}", type, r["PPD_Section"], r["PPD_Xpos"], r["PPD_YPos"], r["PPD_textlengh"],
                    type == "Box" || type == "Summary" ? "/" + r["PPD_width"] : "", r[type == "Label" ? "PPD_FieldText" : "PPD_FieldName"]).Trim();
            }).ToArray();
        }

        /// <summary>
        /// Looks a row up by its index alone, across all profiles. Single fails the test unless
        /// exactly one row matches.
        /// </summary>
        DataRow Row(int index)
        {
            return new DatabaseUtil().ExecuteQuery("select * from PrePrint_Details where PPD_FieldIndex=@index", Prms("@index", index)).Rows.Cast<DataRow>().Single();
        }

        // A field of the form: a control, a menu item, or the property-grid object ObjProperty.
        T F<T>(string name)
        {
            // GetField is looked up on FrmNewPrintProfile itself, so only fields declared there
            // are found. A wrong name gives null there and the call fails.
            return (T)typeof(FrmNewPrintProfile).GetField(name, Hidden).GetValue(form);
        }

        PictureBox Canvas { get { return F<PictureBox>("PicMain"); } }

        PrnLabel Item(int index)
        {
            // A PrnLabel's ID is the PPD_FieldIndex that NewItem returns, and Single requires
            // exactly one item on the canvas with that ID.
            return Canvas.Controls.OfType<PrnLabel>().Single(l => l.ID == index);
        }

        // Raises events on a control as it raises them itself (OnMouseDown, OnClick, OnKeyDown, ...).
        static void Raise(Control control, EventArgs e, params string[] events)
        {
            // The method is looked up on the runtime type, so a control that overrides an On
            // method gets its own version. The events are raised in the order given.
            foreach (string name in events)
                control.GetType().GetMethod("On" + name, Hidden).Invoke(control, new object[] { e });
        }

        static void Mouse(Control control, int x, int y, params string[] events)
        {
            Raise(control, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0), events);
        }

        static void Click(Control control, int x = 3, int y = 3)
        {
            // Gives the order a real click brings. The default point 3,3 lies inside even a small
            // item.
            Mouse(control, x, y, "MouseMove", "MouseDown", "MouseUp", "Click");
        }

        // Each key pressed and released on the form (its KeyPreview sees every key).
        void Press(params Keys[] keys)
        {
            // The tests end a run of Ctrl keys with Keys.ControlKey on its own, as when Ctrl
            // itself is let go.
            foreach (Keys key in keys)
                Raise(form, new KeyEventArgs(key), "KeyDown", "KeyUp");
        }

        // Clicks made with Ctrl held down: Control.ModifierKeys reads Mono's X11 keyboard state.
        static void WithCtrl(Action clicks)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            object driver = xplat.GetField("driver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object keyboard = driver.GetType().GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Mono's XplatUI driver keeps a static Keyboard whose key_state_table is indexed by
            // key code, and Control.ModifierKeys reads that table.
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", Hidden).GetValue(keyboard);
            keys[(int)Keys.ControlKey] = 0x80;
            // The finally clears the Ctrl entry even when a click throws, so Ctrl is not left held
            // for later steps or tests.
            try { clicks(); }
            finally { keys[(int)Keys.ControlKey] = 0; }
        }

        void Tool(string button)
        {
            F<ToolStripItem>(button).PerformClick();
        }

        // A context-menu item clicked after a right click on a control (the control opens its menu on
        // WM_CONTEXTMENU), while a timer answers the modal window the item opens (a common dialog through
        // its owner).
        void Menu(Control over, string item, Action<object> answer = null)
        {
            // The message goes straight to the control's WndProc with the control's own handle as
            // wParam, so the control opens its own context menu.
            typeof(Control).GetMethod("WndProc", Hidden).Invoke(over, new object[] { Message.Create(over.Handle, 0x7B, over.Handle, (IntPtr)(-1)) });
            Answering(() => F<ToolStripItem>(item).PerformClick(), answer);
        }

        static void Answering(Action job, Action<object> answer)
        {
            // A modal window blocks job() inside ShowDialog but still runs a message loop. This
            // Windows Forms timer therefore ticks inside that loop every 300 ms until it finds a
            // modal form.
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // The timer stops on the first tick that finds a modal form, so one job
                        // gets one answer. If no window opens, job returns and the timer is
                        // disposed unused.
                        timer.Stop();
                        FieldInfo owner = window.GetType().GetField("owner", Hidden);
                        // The answer runs before DialogResult is set, so it can fill in the window
                        // and click its own OK button. The window is closed with OK either way.
                        answer?.Invoke(owner != null ? owner.GetValue(window) : window);
                        window.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                job();
            }
        }

        // A file name typed into a file dialog and its Open button clicked (Mono keeps both in the dialog).
        static void Choose(object dialog, string file)
        {
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dialog)).PerformClick();
        }

        static T Ctl<T>(object window, string name) where T : Control
        {
            // Searches all nested controls of the window by name, and Single requires exactly one
            // match.
            return (T)((Form)window).Controls.Find(name, true).Single();
        }

        // Open, view and unlock the profile as a user does.
        void Open()
        {
            Tool("TSPOpenProfile");
            // The document type is set before the profile, because the profile list holds the
            // profiles of one type.
            F<ComboBox>("cmdViewProfileFor").SelectedValue = "S";
            F<ComboBox>("CmbProfile").SelectedValue = id;
            F<Button>("CmdView").PerformClick();
            F<Button>("BtnEdit").PerformClick();
        }

        [Fact]
        public void FieldTextLinesAndBoxArePlacedWhereTheCanvasIsClicked()
        {
            Open();
            ListBox fields = F<ListBox>("LstColumnName");
            fields.SelectedValue = "Billno";
            Raise(fields, EventArgs.Empty, "Click");
            // The field picked in LstColumnName is placed where the canvas is clicked next, at
            // 100,60.
            Click(Canvas, 100, 60);
            Tool("TSBaddtext");
            Click(Canvas, 300, 60);
            Tool("tblhrline");
            Click(Canvas, 100, 400);
            Tool("TSBdrawline");
            Click(Canvas, 300, 400);
            Tool("TSBdrwbox");
            Click(Canvas, 500, 400);
            // The defaults can be read from this result: a new label's text is "Text", a new
            // line's length is 120 and a new box is 50 by 50. Items at y 60 go to section 1 and
            // those at y 400 go to section 2.
            Assert.Equal(new[] { "Field 1 100,60 10 Billno", "Label 1 300,60 10 Text", "Horizontal Line 2 100,400 120", "Vertical Line 2 300,400 120", "Box 2 500,400 50/50" }, Rows());
            // A box goes behind the other items, as it loads, so those over it stay clickable.
            Assert.Equal(Canvas.Controls.Count - 1, Canvas.Controls.GetChildIndex(Canvas.Controls.OfType<PrnLabel>().Single(l => l.FieldType == "Box")));
            // A new line is all client area, so the mouse reaches it as it reaches a loaded line.
            Assert.All(Canvas.Controls.OfType<PrnLabel>().Where(l => l.FieldType.EndsWith("Line")), l => Assert.Equal(l.Size, l.ClientSize));
        }

        [Fact]
        public void DragResizeAlignNudgeCopyPasteAndDeleteAreSaved()
        {
            int field = NewItem(PrintSection.PaperHeader, "Field", "Billno", 100, 40), text = NewItem(PrintSection.PaperHeader, "Label", "Text", 300, 80), box = NewItem(PrintSection.Details, "Box", "", 200, 300, 50, 50);
            Open();
            PrnLabel bill = Item(field), label = Item(text), frame = Item(box);
            Mouse(bill, 5, 5, "MouseDown");
            // The mouse goes down at 5,5 and up at 25,15, which is a move of 20,10. The field goes
            // from 100,40 to 120,50.
            Mouse(bill, 25, 15, "MouseMove", "MouseUp", "Click");
            Assert.Equal("Field 1 120,50 10 Billno", Rows()[0]);

            // The bottom-right handle of the selected box dragged 30 right and 20 down.
            Click(frame);
            Label handle = Canvas.Controls.OfType<Label>().Single(h => h.Visible && h.Location == new Point(frame.Right, frame.Bottom));
            // The cursor is set in screen coordinates as well as in the event arguments, and the
            // resize follows the cursor's movement of 30,20.
            Cursor.Position = handle.PointToScreen(new Point(3, 3));
            Mouse(handle, 3, 3, "MouseDown");
            Cursor.Position += new Size(30, 20);
            Mouse(handle, 33, 23, "MouseMove", "MouseUp");
            // The box goes from 50/50 to 70/80. The 20 downwards goes to PPD_textlengh and the 30
            // to the right goes to PPD_width.
            Assert.Equal("Box 2 200,300 70/80", Rows()[2]);

            // With Ctrl held, both clicks stay in the selection, the field first.
            WithCtrl(() => { Click(bill); Click(label); });
            Tool("TSBLeft");
            Tool("TSBTop");
            // The label is aligned to the field's left and top edges, so it moves from 300,80 to
            // 120,50.
            Assert.Equal("Label 1 120,50 10 Text", Rows()[1]);

            Press(Keys.Escape);
            Click(label);
            // Each Ctrl+arrow nudges the item by 1, so two to the right and one down take it from
            // 120,50 to 122,51.
            Press(Keys.Control | Keys.Right, Keys.Control | Keys.Right, Keys.Control | Keys.Down, Keys.ControlKey);
            Press(Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.ControlKey);
            // The pasted copy is a new row at 10,10. Skip(1) leaves out the field's row.
            Assert.Equal(new[] { "Label 1 122,51 10 Text", "Box 2 200,300 70/80", "Label 1 10,10 10 Text" }, Rows().Skip(1));
            // Shift+Delete removes the pasted copy, which the final list shows is the item left
            // selected. The context menu then removes the field.
            Press(Keys.Shift | Keys.Delete);
            Menu(bill, "removeToolStripMenuItem");
            Assert.Equal(new[] { "Label 1 122,51 10 Text", "Box 2 200,300 70/80" }, Rows());
            Assert.Equal(2, Canvas.Controls.OfType<PrnLabel>().Count());
        }

        [Fact]
        public void NewDropsTheSelectionSoAKeyReleaseLeavesTheItemInItsProfile()
        {
            int field = NewItem(PrintSection.PaperHeader, "Field", "Cus_Name", 100, 40);
            Open();
            Click(Item(field));
            Tool("TSBNewProfile");
            Press(Keys.A);
            // The item keeps the test profile's id after a key is released following New.
            Assert.Equal(id, Row(field)["PPD_ProfileID"]);
        }

        [Fact]
        public void PropertyGridAndFontColourEditsAreSaved()
        {
            int text = NewItem(PrintSection.PaperHeader, "Label", "Text", 300, 80);
            Open();
            Click(Item(text));
            PropertyGrid grid = F<PropertyGrid>("PPGmain");
            // The values are set through the same property descriptors the grid uses, so the grid
            // object's own conversions run. For example, the string "12" becomes 12f and true
            // becomes 1.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(grid.SelectedObject);
            props["Inputtext"].SetValue(grid.SelectedObject, "Invoice");
            props["Bold"].SetValue(grid.SelectedObject, true);
            props["FontSize"].SetValue(grid.SelectedObject, "12");
            Menu(Item(text), "TSMFontColor", dialog => ((ColorDialog)dialog).Color = Color.Red);
            DataRow row = Row(text);
            // The colour is stored as its ARGB integer. The object array compares types too: 1
            // must be an int and 12f a float.
            Assert.Equal(new object[] { "Invoice", 1, 12f, Color.Red.ToArgb() }, new[] { row["PPD_FieldText"], row["PPD_FontBold"], row["PPD_FontSize"], row["PPD_ColorCode"] });
            Assert.Equal("Invoice", Item(text).Text);
        }

        [Fact]
        public void BoxTakesAnImageChangesOrderAndShowsTheQRSample()
        {
            int box = NewItem(PrintSection.Details, "Box", "", 200, 300, 50, 50);
            NewItem(PrintSection.Details, "Field", "Prod_Name", 210, 310);
            // The profile id in the file name keeps this temporary file apart from those of other
            // test runs.
            string image = Path.Combine(Path.GetTempPath(), "canvas" + id + ".png");
            using (Bitmap bitmap = new Bitmap(40, 30))
                bitmap.Save(image);
            Open();
            PrnLabel frame = Item(box);
            Menu(frame, "addImageToolStripMenuItem", dialog => Choose(dialog, image));
            // The image file's bytes are stored in PPD_ImageData unchanged.
            Assert.Equal(File.ReadAllBytes(image), (byte[])Row(box)["PPD_ImageData"]);
            Menu(frame, "bringToFrontToolStripMenuItem");
            // Child index 0 is the front of the z-order and Count - 1 is the back.
            Assert.Equal(0, Canvas.Controls.GetChildIndex(frame));
            Menu(frame, "sendToBackToolStripMenuItem");
            Assert.Equal(Canvas.Controls.Count - 1, Canvas.Controls.GetChildIndex(frame));

            Menu(frame, "qRCodeSettingToolStripMenuItem", dialog =>
            {
                Ctl<ComboBox>(dialog, "CmbQRField").SelectedValue = "FBillno";
                Ctl<ComboBox>(dialog, "CmbQRSize").Text = "150";
                Ctl<Button>(dialog, "BtnOk").PerformClick();
            });
            // The QR field is saved in PPD_FieldName and the size is saved as the text "150" in
            // PPD_FieldAlaingMent.
            Assert.Equal(new object[] { "FBillno", "150" }, new[] { Row(box)["PPD_FieldName"], Row(box)["PPD_FieldAlaingMent"] });
            Assert.Equal("FBillno", frame.Text);
            // The canvas shows the sample image from the resources at its own size, not at the
            // size of 150 chosen here.
            Assert.Equal(Properties.Resources.QRCodesample.Size, frame.Image.Size);
            File.Delete(image);
        }

        [Fact]
        public void SummaryBoxAndItsColumnsArePlacedInThePaperFooter()
        {
            // Uses the lowest summary query of type S in the test database.
            int qry = Convert.ToInt32(new DatabaseUtil().GetValue("select min(PFQ_ID) from PrePrint_Footer_Qry where PFQ_Sht='S'", Prms(), 0));
            Open();
            // The mouse move near the bottom of the canvas is what puts the summary in the paper
            // footer, section 3.
            Mouse(Canvas, 300, Canvas.Height - 50, "MouseMove");
            Menu(Canvas, "addSummarySeToolStripMenuItem", dialog =>
            {
                DataGridView grid = Ctl<DataGridView>(dialog, "DgvSummary");
                grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ColID"].Value.ToString() == qry.ToString()).Cells["ColSelect"].Value = true;
                Ctl<Button>(dialog, "BtnOk").PerformClick();
            });
            // The profile had no items before this step, so the summary is the only PrnLabel on
            // the canvas.
            PrnLabel summary = Canvas.Controls.OfType<PrnLabel>().Single();
            Answering(() => Raise(summary, EventArgs.Empty, "DoubleClick"), dialog =>
            {
                CheckedListBox columns = Ctl<CheckedListBox>(dialog, "ChkColumns");
                // Items 0 and 2 of the list are the columns TaxPer and TaxAmt, as the asserts
                // below show.
                columns.SetItemChecked(0, true);
                columns.SetItemChecked(2, true);
                Ctl<Button>(dialog, "BtnOk").PerformClick();
            });
            int top = Canvas.Height - F<Cls_Print>("objprint").footer;
            // The summary is 100/130 and its columns start at its left edge, 5 apart, at x 50 and
            // 55. All of them sit at the footer's top edge, which is the canvas height less
            // objprint.footer.
            Assert.Equal(new[] { "Summary 3 50," + top + " 100/130", "Field 3 50," + top + " 10 TaxPer", "Field 3 55," + top + " 10 TaxAmt" }, Rows());
            Assert.Equal(qry, Row(summary.ID)["Ppd_QryID"]);
            // Every other item on the canvas is one of the summary's columns, and each one points
            // to the summary through Ppd_ParentId.
            Assert.All(Canvas.Controls.OfType<PrnLabel>().Where(l => l != summary), l => Assert.Equal(summary.ID, Row(l.ID)["Ppd_ParentId"]));
        }

        [Fact]
        public void BandConversionMovesThePaperHeaderItemsToThePageHeader()
        {
            int text = NewItem(PrintSection.PaperHeader, "Label", "Text", 300, 80);
            Open();
            // A y of 50 lies in the paper header band, and that band is the one the menu item
            // converts.
            Mouse(Canvas, 300, 50, "MouseMove");
            Menu(Canvas, "CntPageheader");
            Assert.Equal(PrintSection.PageHeader, Row(text)["PPD_Section"]);
            Assert.Equal(PrintSection.PageHeader, Item(text).Section);
            DataRow header = new DatabaseUtil().ExecuteQuery("select PPH_PaperHeader, PPH_PageHeader from PrePrint_Header where PPH_ProfileID=@id", Prms("@id", id)).Rows[0];
            // The paper header's 40 is added to the page header's 10, which gives 0 and 50.
            Assert.Equal(new object[] { 0f, 50f }, header.ItemArray);
        }

        [Fact]
        public void SelectingAFieldInTheTreeSelectsItOnTheCanvas()
        {
            // A second item is added, so selecting by the tree has to pick the right one.
            NewItem(PrintSection.PaperHeader, "Label", "Text", 300, 80);
            int field = NewItem(PrintSection.PaperHeader, "Field", "Billno", 100, 40);
            Open();
            Tool("TSBFields");
            TreeView tree = F<TreeView>("TVPrintField");
            // Tree nodes are keyed by the item's PPD_FieldIndex as text.
            tree.SelectedNode = tree.Nodes.Find(field.ToString(), true).Single();
            PrnLabel bill = Item(field);
            Assert.Same(bill, F<Cls_Property>("ObjProperty").ObjCurrent);
            Assert.Contains(Canvas.Controls.OfType<Label>(), h => h.Visible && h.Location == new Point(bill.Right, bill.Bottom));
            Press(Keys.Control | Keys.Down, Keys.ControlKey);
            // The Ctrl+Down that follows moves the item the tree selected from y 40 to 41.
            Assert.Equal(41, Row(field)["PPD_YPos"]);
        }
    }
}
