/*
 * A Windows Forms designer for print profiles: the saved page layout used to print a bill. A split
 * container shows a canvas (PicMain, holding one control per layout item) on the left and, on the
 * right, one of five panels that SubWindows swaps in: header details, field selection, properties,
 * print fields, or profile open/export. Header values travel from ObjPrntSave into the controls
 * through ControlValueUpdate. Layout items are queued in dtControl, which the Load handler creates
 * before any toolbar button can add rows. Preview, print and PDF each turn a typed bill number
 * into a sequence number through objprint.GetSeqno before rendering with the current IntProfileID.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

using GarreDor.Common;

#endregion


namespace PrjPrinter
{
    public partial class FrmNewPrintProfile : Form
    {
        /// <summary>
        /// Draws the move/resize handles on the selected layout item; the align buttons hide them
        /// once items have moved.
        /// </summary>
        PickBox SelectBox = new PickBox();
        /// <summary>
        /// Queue of items to place on the layout, bound to LstSelectColumn. It has the columns
        /// ControlName, ControlString and ControlSection, created in the Load handler. Fields carry
        /// the chosen section index plus one; text, lines and boxes carry 0.
        /// </summary>
        DataTable dtControl;
        /// <summary>
        /// Shared instance from Cls_Print.Instance(), used for every lookup: printers, profile
        /// kinds, column names, paper sizes, profiles, print fields and bill sequence numbers.
        /// </summary>
        Cls_Print objprint;
        ClsPrintPreView ObjprintView;
        ClsReportPrintPreView ObjReportprintView;
        /// <summary>
        /// Edited directly by the property grid (PPGmain.SelectedObject in Load). Its printmode
        /// goes with every Savedetails call.
        /// </summary>
        Cls_Property ObjProperty = new Cls_Property();
        /// <summary>
        /// Shared instance from PrintProfile.Instance(); the align buttons persist each moved label
        /// through its Savedetails.
        /// </summary>
        PrintProfile objprt;
        /// <summary>
        /// Holds the header values of the profile being edited. ControlValueUpdate copies them into
        /// the header panel, and ClearData resets them for a new or imported profile.
        /// </summary>
        ClsPrintsave ObjPrntSave = new ClsPrintsave();
        /// <summary>
        /// Profile kind passed to the column-list and bill-number lookups, so a bill number is
        /// looked up only within this kind.
        /// </summary>
        string strPrintFor;
        PrjPrinter.Resources.PrnLabel copyobj = null;
        /// <summary>
        /// Labels currently selected on the canvas. The align buttons line up every non-null entry
        /// with entry 0, and a new profile empties the array.
        /// </summary>
        private PrjPrinter.Resources.PrnLabel[] _Labels = new PrjPrinter.Resources.PrnLabel[0];
        private bool mMouseDown = false;
        /// <summary>
        /// IntProfileID is 0 while no saved profile is loaded. New Profile sets it to 0, and Export
        /// asks to export directly only when it is non-zero.
        /// </summary>
        int startx, count, starty, IntProfileID, IntPrintSeqno, IntPrintReportId, NoofCopy;
        int Gcompanyid;
        string Gfrmdate = "";
        string Gtodate = "";
        string Gtranyear;
        bool Dataload = true;
        // The dot-matrix output being previewed, open from its first page to its last.
        System.IO.StreamReader streamToPrint;
        DataTable GDtHeader, GDtDetail;
        int GFrmPage;
        int GToPage;
        int GSelected;
        TreeNode parentNode;
        int CurrentSeaction;
        Point pnt;

        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton TSPOpenProfile;
        private ToolStripButton TSBNewProfile;
        private ToolStripButton TSBProperty;
        private ToolStripButton TSBLeft;
        private ToolStripSeparator toolStripSeparator1;
        private SplitContainer SCMain;
        private Panel panel1;
        internal PictureBox PicMain;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel LabSelSection;
        private ToolStripStatusLabel LabXpos;
        private ToolStripStatusLabel LabYPos;
        private ToolStripButton TSBEditProfile;
        private Panel PanHeaderDetails;
        private ComboBox PrinterName;
        private Label label20;
        private ComboBox cmbPaperMode;
        private Label label19;
        private ComboBox CmbPrinterType;
        private Label label18;
        private Panel PanHdPaperDetails;
        private Button CmdCancel;
        private Button Cmdsave;
        private CheckBox chksetdefault;
        private TextBox txtnoofcopy;
        private Label label17;
        private TextBox txtnoofrows;
        private Label label16;
        private TextBox txtpagedetails;
        private Label label15;
        private TextBox txtpagefooter;
        private Label label13;
        private TextBox txtpaperfooter;
        private Label label14;
        private TextBox txtpageheader;
        private Label label12;
        private TextBox txtpaperHeader;
        private Label label11;
        private TextBox txtackwidth;
        private Label label9;
        private TextBox txtAckHeight;
        private Label label10;
        private TextBox txtpaperwidth;
        private Label label8;
        private TextBox txtpaperHeight;
        private Label label6;
        private ComboBox CmbProfileFor;
        private Label label4;
        private TextBox TxtprofileName;
        private Label label1;
        private Panel PanFieldSelection;
        private Panel PanColumnList;
        private TextBox textBox1;
        private ComboBox CmbSection;
        private ListBox LstColumnName;
        private ListBox LstSelectColumn;
        private ToolStripButton TSBPreView;
        private Panel PanProperties;
        private ToolStripButton TSBRight;
        private ToolStripButton TSBTop;
        private ToolStripButton TSBBottom;
        private ToolStripSeparator TSS2;
        private Label label2;
        private Panel PanProfileView;
        private Button CmdView;
        private Label label21;
        private ComboBox CmbProfile;
        private ContextMenuStrip CMTemp;
        private ToolStripMenuItem removeToolStripMenuItem;
        private PropertyGrid PPGmain;
        private TextBox Txttemp;
        private PrintDocument prnDocument;
        private PrintDialog printDialog1;
        private ToolStripButton TSBFieldSelect;
        private PictureBox pictureBox3;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private FontDialog fontDialog1;
        private TextBox TxtForwardLine;
        private Label label3;
        private TextBox TxtBacKline;
        private Label label5;
        private ToolStripLabel TSLSeqNo;
        private ToolStripTextBox TSTSeqno;
        private PrintDocument PrntDocprint;
        private CustomPrintPreviewDialog prnPreview;
        private ToolStripButton TSBprint;
        private ToolStripButton TSBaddtext;
        private ToolStripButton TSBdrawline;
        private Label label7;
        private ComboBox cmdViewProfileFor;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripStatusLabel PaperSize;
        private ToolStripStatusLabel tbllabprofilename;
        private ToolStripButton TSBexport;
        private ToolStripButton TSBXMlpreview;
        private Button Cmdexportprofile;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private ToolStripButton tblhrline;
        private TextBox TxtCopyDesc;
        private Label label22;
        private Label label23;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem CntPageheader;
        private ToolStripMenuItem CntPaperheader;
        private ToolStripMenuItem CntPagefooter;
        private ToolStripMenuItem CntPaperfooter;
        private ToolStripButton TSBdrwbox;
        private ContextMenuStrip BoxMenu;
        private ToolStripMenuItem addImageToolStripMenuItem;
        private ToolStripMenuItem backColorToolStripMenuItem;
        private ToolStripMenuItem sendToBackToolStripMenuItem;
        private ToolStripMenuItem bringToFrontToolStripMenuItem;
        private ComboBox CboOrderby;
        private Label label24;
        private ToolStripButton tspdf;
        private ComboBox CboOrienation;
        private Label label25;
        private TextBox txtlinespace;
        private Label label26;
        private CheckBox ChkwinPrint;
        private ComboBox cbogroupby;
        private Label label27;
        private CheckBox ChkGroupTotal;
        private ComboBox CboSize;
        private Label label28;
        private ToolStripButton TSBFields;
        private Panel PanPrintFields;
        private PictureBox pictureBox2;
        private TreeView TVPrintField;
        private CheckBox chkmail;
        private CheckBox chkmanualspace;
        private CheckBox ChkActive;
        private ToolStripStatusLabel TSSStatus;
        private ToolTip toolTip1;
        private ComboBox CboCopyAs;
        private Label label29;
        private TextBox txtcopySpace;
        private Label label30;
        private ToolStripButton TSBimport;
        private Button BtnAddchildProfile;
        private ToolStripMenuItem TSMFontColor;
        private ToolStripMenuItem addSummarySeToolStripMenuItem;
        private Button BtnEdit;
        private ToolStripMenuItem qRCodeSettingToolStripMenuItem;

        #region FrmNewPrintProfile
        /// <summary>
        /// Shared objects are fetched after InitializeComponent, so that the designer-built
        /// controls exist before any handler can use them.
        /// </summary>
        public FrmNewPrintProfile()
        {
            InitializeComponent();
            GlobalVariables.ReadINI();
            objprint = Cls_Print.Instance();
            objprt = PrintProfile.Instance();
            // A maximum width of 0 leaves the width unlimited, so only the height is capped: 70
            // pixels under the designed height, e.g. 430 for a 500-pixel panel.
            panel1.MaximumSize = new Size(0, panel1.Height - 70);
            BtnEdit.Click += new EventHandler(BtnEdit_Click);
            // A handle drag ends outside the item, so the resize is saved as a mouse leave would.
            SelectBox.Resized += new EventHandler(Ctrl_MouseLeave);
        }

        private void FillPrinterName()
        {
            // The combo shows and stores the same PrinterName column, so SelectedValue is the
            // printer name itself; ControlValueUpdate sets it that way.
            FillComboBox(PrinterName, objprint.GetPrinterName(), "PrinterName", "PrinterName");
        }

        private void FillProfileFor(ComboBox CntProfileFor)
        {
            // Shows the description but stores the short code, which is what
            // ObjPrntSave.StrPPH_ProfileFor is compared with and what the order/group lookups
            // take.
            FillComboBox(CntProfileFor, objprint.GetProfileFor(), "PPF_desc", "PPF_sht");
        }

        /// <summary>
        /// The default "S" matches the fallback ControlValueUpdate uses when a profile has no kind
        /// stored.
        /// </summary>
        private void FillOrderby(string StrProfileFor = "S")
        {
            FillComboBox(CboOrderby, objprint.GetColumnName(1, 0, StrProfileFor), "ColumnName", "ColumnName");
        }

        private void FillGroupby(string StrProfileFor = "S")
        {
            // Uses the same section-1 column list as Order By, with one difference that follows.
            DataTable Dtgroup = objprint.GetColumnName(1, 0, StrProfileFor);
            // A blank row is inserted at position 0 so that "no grouping" can be chosen. It is
            // also what stays shown when the profile stores no group name, since
            // ControlValueUpdate then leaves the selection alone.
            DataRow dtrow = Dtgroup.NewRow();
            dtrow["ColumnName"] = "";
            Dtgroup.Rows.InsertAt(dtrow, 0);
            FillComboBox(cbogroupby, Dtgroup, "ColumnName", "ColumnName");
        }

        private void FillPaperSize()
        {
            FillComboBox(CboSize, objprint.Getpapersize(), "optdesc", "optid");
        }

        private void FillProfileName()
        {
            // Reads cmdViewProfileFor.SelectedValue, so FillProfileFor(cmdViewProfileFor) must run
            // first; the open and export handlers keep that order.
            FillComboBox(CmbProfile, objprint.GetProfileName(cmdViewProfileFor.SelectedValue.ToString(), false), "PPH_ProfileName", "PPH_ProfileID");
        }

        /// <summary>
        /// DataSource is assigned before the member names, and any exception is swallowed. A failed
        /// binding therefore leaves the combo as it was, with no message.
        /// </summary>
        private void FillComboBox(ComboBox fillcombobox, DataTable FillData, string DisplayField, string ValueField)
        {
            try
            {
                fillcombobox.DataSource = FillData;
                fillcombobox.DisplayMember = DisplayField;//i.e. name of the column from which you want to show items
                fillcombobox.ValueMember = ValueField;// i.e. name of the column where you have id corresponding to items to be listed.
            }
            catch
            { }
        }

        private void FillColumnList()
        {
            // The combo's zero-based SelectedIndex is passed as the section, whereas
            // LstColumnName_Click stores that index plus one with each picked field.
            LstColumnName.DataSource = objprint.GetColumnName(CmbSection.SelectedIndex, 0, strPrintFor);
            LstColumnName.DisplayMember = "ColumnName";
            LstColumnName.ValueMember = "ColumnName";
        }

        /// <summary>
        /// Adds a single level of child nodes, one per row, keyed by PPD_FieldIndex and captioned
        /// with DetailNode; it does not recurse. With a null parentNode the nodes go to the tree
        /// root. This parameter hides the parentNode field.
        /// </summary>
        private void PopulateTreeView(int parentId, TreeNode parentNode)
        {
            DataTable dtTreeFieldValues = objprint.GetPrintField(IntProfileID, parentId.ToString());
            foreach (DataRow drTreeNode in dtTreeFieldValues.Rows)
            {
                if (parentNode == null)
                {
                    TVPrintField.Nodes.Add(drTreeNode["PPD_FieldIndex"].ToString(), drTreeNode["DetailNode"].ToString());
                }
                else
                {
                    parentNode.Nodes.Add(drTreeNode["PPD_FieldIndex"].ToString(), drTreeNode["DetailNode"].ToString());
                }
            }
        }

        /// <summary>
        /// Order matters here. Each combo is filled before its SelectedValue is set, since a value
        /// can only match rows that are already bound. ProfileFor is set before Order By and Group
        /// By are filled, because their column lists depend on the chosen kind.
        /// </summary>
        private void ControlValueUpdate()
        {
            FillPrinterName();
            FillProfileFor(CmbProfileFor);
            if (!string.IsNullOrEmpty(ObjPrntSave.StrPPH_ProfileFor.ToString()))
            {
                CmbProfileFor.SelectedValue = ObjPrntSave.StrPPH_ProfileFor.ToString();
            }
            else
            {
                CmbProfileFor.SelectedValue = "S";
            }
            FillOrderby(CmbProfileFor.SelectedValue.ToString());
            FillGroupby(CmbProfileFor.SelectedValue.ToString());
            FillPaperSize();
            // Copies the form's current id into the header object, so a new profile (id 0) and an
            // edited one carry the right id when saved.
            ObjPrntSave.IntPPH_ProfileID = IntProfileID;
            TxtprofileName.Text = ObjPrntSave.StrPPH_ProfileName;
            txtpaperHeight.Text = ObjPrntSave.DblPPH_PaperHeight.ToString();
            txtpaperwidth.Text = ObjPrntSave.DblPPH_PaperWidth.ToString();
            txtpaperHeader.Text = ObjPrntSave.DblPPH_PaperHeader.ToString();
            txtpageheader.Text = ObjPrntSave.DblPPH_PageHeader.ToString();
            txtpagedetails.Text = ObjPrntSave.DblPPH_PageDetail.ToString();
            txtpagefooter.Text = ObjPrntSave.DblPPH_PageFooter.ToString();
            txtpaperfooter.Text = ObjPrntSave.DblPPH_PaperFooter.ToString();
            txtackwidth.Text = ObjPrntSave.DblPPH_AckWidth.ToString();
            txtAckHeight.Text = ObjPrntSave.DblPPH_AckHeight.ToString();
            txtnoofrows.Text = ObjPrntSave.IntPPH_NoOfRows.ToString();
            txtnoofcopy.Text = ObjPrntSave.IntPPH_NoOfCopy.ToString();
            TxtForwardLine.Text = ObjPrntSave.IntPPH_forward.ToString();
            TxtBacKline.Text = ObjPrntSave.IntPPH_Backward.ToString();
            txtlinespace.Text = ObjPrntSave.IntPPH_linespace.ToString();
            TxtCopyDesc.Text = ObjPrntSave.StrPPH_Copydesc.ToString();
            // Each flag is stored as an int; only 1 checks its box, and any other value leaves it
            // unchecked.
            chksetdefault.Checked = ObjPrntSave.IntPPH_Default == 1 ? true : false;
            ChkwinPrint.Checked = ObjPrntSave.IntPPH_Winprint == 1 ? true : false;
            ChkGroupTotal.Checked = ObjPrntSave.IntPPH_GroupbyTotal == 1 ? true : false;
            chkmail.Checked = ObjPrntSave.IntPPH_Automail == 1 ? true : false;
            // Stored ints are used as item positions, so each must be a valid index into its
            // combo's designer-defined items.
            CboCopyAs.SelectedIndex = ObjPrntSave.IntPPH_CopyTobottom;
            txtcopySpace.Text = ObjPrntSave.DblPPH_CopySpace.ToString();
            ChkActive.Checked = ObjPrntSave.IntPPH_Active == 1 ? true : false;
            chkmanualspace.Checked = ObjPrntSave.IntPPH_manualSpc == 1 ? true : false;
            cmbPaperMode.SelectedIndex = ObjPrntSave.IntPPH_PaperModel;
            CmbPrinterType.SelectedIndex = ObjPrntSave.IntPPH_PrinterType;
            PrinterName.SelectedValue = ObjPrntSave.StrPPH_PrinterName.ToString();
            if (!string.IsNullOrEmpty(ObjPrntSave.StrPPH_OrderName.ToString()))
            {
                CboOrderby.SelectedValue = ObjPrntSave.StrPPH_OrderName.ToString();
            }
            if (!string.IsNullOrEmpty(ObjPrntSave.StrPPH_GroupbyName.ToString()))
            {
                cbogroupby.SelectedValue = ObjPrntSave.StrPPH_GroupbyName.ToString();
            }
            if (!string.IsNullOrEmpty(ObjPrntSave.IntPPH_rawkind.ToString()))
            {
                CboSize.SelectedValue = ObjPrntSave.IntPPH_rawkind;
            }
            // Only "L" selects the second orientation entry; any other value, empty included,
            // selects the first.
            if (ObjPrntSave.StrPPH_orientation == "L")
            {
                CboOrienation.SelectedIndex = 1;
            }
            else
            {
                CboOrienation.SelectedIndex = 0;
            }
            // The header panel is shown last, after every value is in place.
            SubWindows("HeaderDetails");
            TxtprofileName.Focus();
        }

        /// <summary>
        /// Hides all five side panels, then docks the named one into SCMain.Panel2. It also moves
        /// the splitter to set the right pane's width: 400 pixels for header details, 330 for the
        /// others, 80 for "ControlWin" (which shows no panel). For a 1200-pixel form, header
        /// details puts the splitter at 800.
        /// </summary>
        private void SubWindows(string StrwinName)
        {
            PanHeaderDetails.Visible = false;
            PanFieldSelection.Visible = false;
            PanProperties.Visible = false;
            PanProfileView.Visible = false;
            PanPrintFields.Visible = false;
            if (StrwinName == "HeaderDetails")
            {
                PanHeaderDetails.Parent = SCMain.Panel2;
                PanHeaderDetails.Dock = DockStyle.Fill;
                PanHeaderDetails.Visible = true;
                SCMain.SplitterDistance = this.Width - 400;
            }
            else if (StrwinName == "FieldSelect")
            {
                PanFieldSelection.Parent = SCMain.Panel2;
                PanFieldSelection.Dock = DockStyle.Fill;
                PanFieldSelection.Visible = true;
                SCMain.SplitterDistance = this.Width - 330;
            }
            else if (StrwinName == "PropertyWin")
            {
                PanProperties.Parent = SCMain.Panel2;
                PanProperties.Dock = DockStyle.Fill;
                PanProperties.Visible = true;
                SCMain.SplitterDistance = this.Width - 330;
            }
            else if (StrwinName == "PrintField")
            {
                PanPrintFields.Parent = SCMain.Panel2;
                PanPrintFields.Dock = DockStyle.Fill;
                PanPrintFields.Visible = true;
                SCMain.SplitterDistance = this.Width - 330;
            }
            else if (StrwinName == "ControlWin")
            {
                SCMain.SplitterDistance = this.Width - 80;
            }
            else if (StrwinName == "OpenProfile")
            {
                Cmdexportprofile.Visible = false;
                CmdView.Visible = true;
                BtnEdit.Visible = false;
                PanProfileView.Parent = SCMain.Panel2;
                PanProfileView.Dock = DockStyle.Fill;
                PanProfileView.Visible = true;
                SCMain.SplitterDistance = this.Width - 330;
            }
            else if (StrwinName == "ExportProfile")
            {
                Cmdexportprofile.Visible = true;
                BtnEdit.Visible = false;
                CmdView.Visible = false;
                PanProfileView.Parent = SCMain.Panel2;
                PanProfileView.Dock = DockStyle.Fill;

                PanProfileView.Visible = true;
                SCMain.SplitterDistance = this.Width - 330;
            }
            else
            {
                SCMain.SplitterDistance = this.Width;
            }
        }

        private void TSBNewProfile_Click(object sender, EventArgs e)
        {
            PicMain.Visible = false;
            // Removing controls while enumerating can skip some, so the outer loop repeats until
            // the canvas holds none.
            do
            {
                foreach (Control ctl in PicMain.Controls)
                { PicMain.Controls.Remove(ctl); }
            } while (PicMain.Controls.Count != 0);
            // The selection goes with the controls, so no key release saves it into the new profile.
            ObjProperty.ObjCurrent = null;
            Array.Resize(ref _Labels, 0);
            // A blank bitmap the size of the canvas replaces any drawn background.
            PicMain.Image = new Bitmap(PicMain.Width, PicMain.Height);

            ObjPrntSave.ClearData();
            // Cleared to empty so that ControlValueUpdate falls back to kind "S".
            ObjPrntSave.StrPPH_ProfileFor = "";
            IntProfileID = 0;
            ControlValueUpdate();
        }

        private void TSBprint_Click(object sender, EventArgs e)
        {
            // Text that is empty or converts to 0 is refused before any lookup. GetSeqno then
            // returns 0 for a number that names no bill.
            if (!string.IsNullOrEmpty(TSTSeqno.Text) && CommonUtil.ConvertToInt(TSTSeqno.Text) != 0)
            {
                int intseqno;
                intseqno = objprint.GetSeqno(CommonUtil.ConvertToInt(TSTSeqno.Text), strPrintFor);
                if (intseqno != 0)
                { DisplayInvoice(IntProfileID, intseqno, strPrintFor, GlobalVariables.companyCode, GlobalVariables.TranYear, 1, "", "", true, "", 0, 0, 0); }
                else
                {
                    MessageBox.Show("Enter the Valid Bill No");
                    TSTSeqno.Focus();
                }
            }
            else
            {
                MessageBox.Show("Enter the Valid Bill No");
                TSTSeqno.Focus();
            }
        }

        private void TSBaddtext_Click(object sender, EventArgs e)
        {
            // Adds a free text item with the placeholder "Text" and section 0. Rebinding the
            // DataSource refreshes the queue list.
            dtControl.Rows.Add("Label", "Text", 0);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }

        private void TSBexport_Click(object sender, EventArgs e)
        {
            if (IntProfileID != 0)
            {
                // No is the default button, so pressing Enter falls through to the picker below
                // instead of exporting.
                DialogResult dsl = MessageBox.Show("Do you want to Export is Profile....?", "Profile Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dsl == DialogResult.Yes)
                {
                    exportprofile(IntProfileID, "", "");
                    return;
                }
            }
            // Reached with no profile loaded or when the user declines, so a profile can be picked
            // on the export panel.
            FillProfileFor(cmdViewProfileFor);
            FillProfileName();
            SubWindows("ExportProfile");
            cmdViewProfileFor.Focus();
        }


        private void TSBimport_Click(object sender, EventArgs e)
        {
            // The canvas and header data are cleared before the dialog opens, so they stay cleared
            // even if the dialog is cancelled.
            SubWindows("");
            PicMain.Visible = false;
            do
            {
                foreach (Control ctl in PicMain.Controls)
                { PicMain.Controls.Remove(ctl); }
            } while (PicMain.Controls.Count != 0);
            PicMain.Image = new Bitmap(PicMain.Width, PicMain.Height);
            ObjPrntSave.ClearData();
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "Profile Files|*.xml";
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string xmlPath = openFileDialog1.FileName;

                DataSet dsImport = new DataSet();
                dsImport.ReadXml(xmlPath);
                // The file must hold at least two tables, named Prnt_Header and Prnt_Details in
                // that order; anything else is rejected with a message.
                if (dsImport.Tables.Count > 1 && dsImport.Tables[0].TableName == "Prnt_Header" && dsImport.Tables[1].TableName == "Prnt_Details")
                {
                    ObjPrntSave.ProfileImport(dsImport.Tables[0], dsImport.Tables[1]);
                    MessageBox.Show("imported successfully" + Environment.NewLine + "Profile Name :  " + ObjPrntSave.StrPPH_ProfileName);
                }
                else
                {
                    MessageBox.Show("Select The Valid  Profile");
                }
            }
        }

        private void TSBdrawline_Click(object sender, EventArgs e)
        {
            // Line and box items carry an empty ControlString and section 0, so they appear as
            // blank entries in the queue list.
            dtControl.Rows.Add("Vertical Line", "", 0);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }

        private void tblhrline_Click(object sender, EventArgs e)
        {
            dtControl.Rows.Add("Horizontal Line", "", 0);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }

        private void TSBdrwbox_Click(object sender, EventArgs e)
        {
            dtControl.Rows.Add("Box", "", 0);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }

        private void tspdf_Click(object sender, EventArgs e)
        {
            int intseqno;
            // Unlike Print and Preview, the text is not checked for emptiness first; GetSeqno's
            // result alone decides.
            intseqno = objprint.GetSeqno(CommonUtil.ConvertToInt(TSTSeqno.Text), strPrintFor);
            // As for Print: a bill number that is no number, or names no bill, is refused.
            if (intseqno != 0)
            {
                Savepdf(IntProfileID, intseqno, strPrintFor, GlobalVariables.companyCode, GlobalVariables.TranYear, true, "", "");
            }
            else
            {
                MessageBox.Show("Enter the Valid Bill No");
                TSTSeqno.Focus();
            }
        }

        private void TSBFields_Click(object sender, EventArgs e)
        {
            // One row per section, giving the caption (HeaderNode) and the section number
            // (PPD_Section) whose fields become its children.
            DataTable dtPrintSelection = objprint.GetPrintSeaction(IntProfileID);
            // Clearing first keeps repeated clicks from duplicating the tree.
            TVPrintField.Nodes.Clear();

            foreach (DataRow drprintTree in dtPrintSelection.Rows)
            {
                // The field keeps the last section root added.
                parentNode = TVPrintField.Nodes.Add(drprintTree["HeaderNode"].ToString());
                PopulateTreeView(Convert.ToInt32(drprintTree["PPD_Section"].ToString()), parentNode);
            }
            SubWindows("PrintField");
        }

        private void TSBPreView_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TSTSeqno.Text) && CommonUtil.ConvertToInt(TSTSeqno.Text) != 0)
            {
                int intseqno;
                intseqno = objprint.GetSeqno(CommonUtil.ConvertToInt(TSTSeqno.Text), strPrintFor);
                if (intseqno != 0)
                { DisplayInvoice(IntProfileID, intseqno, strPrintFor, GlobalVariables.companyCode, GlobalVariables.TranYear, 1, "", "", false, "", 0, 0, 0); }
                else
                {
                    MessageBox.Show("Enter the Valid Bill No");
                    TSTSeqno.Focus();
                }
            }
            else
            {
                MessageBox.Show("Enter the Valid Bill No");
                TSTSeqno.Focus();
            }
        }

        private void TSBFieldSelect_Click(object sender, EventArgs e)
        {            
            SubWindows("FieldSelect");
        }

        private void TSPOpenProfile_Click(object sender, EventArgs e)
        {
            FillProfileFor(cmdViewProfileFor);
            FillProfileName();
            SubWindows("OpenProfile");
            cmdViewProfileFor.Focus();
        }

        /// <summary>
        /// Gives every non-null selected label the Left of entry 0 and saves each one; for
        /// instance, labels at 40, 75 and 120 all end at 40. Entry 0 is saved too, unchanged.
        /// </summary>
        private void TSBLeft_Click(object sender, EventArgs e)
        {
            int i = _Labels.Length;
            for (int j = 0; j < i; j++)
            {
                if (_Labels[j] != null)
                {
                    _Labels[j].Left = _Labels[0].Left;
                    objprt.Savedetails(_Labels[j], IntProfileID, ObjProperty.printmode);
                }
                SelectBox.HideHandles();
            }
        }

        /// <summary>
        /// Same as align-left but on Top: each selected label takes entry 0's Top and is saved.
        /// </summary>
        private void TSBTop_Click(object sender, EventArgs e)
        {
            int i = _Labels.Length;
            for (int j = 0; j < i; j++)
            {
                if (_Labels[j] != null)
                {
                    _Labels[j].Top = _Labels[0].Top;
                    objprt.Savedetails(_Labels[j], IntProfileID, ObjProperty.printmode);
                }
                SelectBox.HideHandles();
            }
        }

        private void TSBEditProfile_Click(object sender, EventArgs e)
        {
            // Reloads the stored header of the current IntProfileID into ObjPrntSave, then
            // refreshes the panel from it.
            ObjPrntSave.GetHeaderDetails(IntProfileID.ToString());
            ControlValueUpdate();
        }

        private void FrmNewPrintProfile_Load(object sender, EventArgs e)
        {
            // Created here, so the add-text, line, box and field handlers depend on the form
            // having loaded.
            dtControl = new DataTable();
            dtControl.Columns.Add("ControlName", typeof(string));
            dtControl.Columns.Add("ControlString", typeof(string));
            dtControl.Columns.Add("ControlSection", typeof(int));
            SubWindows("");
            PPGmain.SelectedObject = ObjProperty;
        }

        private void TSBProperty_Click(object sender, EventArgs e)
        {
            SubWindows("PropertyWin");
        }

        private void txtpaperwidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (char 8) and the dot; every other key, the minus sign
            // included, is dropped.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as the handler above.
        /// </summary>
        private void txtpaperwidth_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void txtpaperHeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control, as Tab does.
                SendKeys.Send("{TAB}");
            }
        }

        private void LstColumnName_Click(object sender, EventArgs e)
        {
            // Stores the section as the combo index plus one, e.g. index 0 becomes section 1,
            // which keeps 0 free for text, lines and boxes.
            dtControl.Rows.Add("Field", LstColumnName.SelectedValue.ToString(), CmbSection.SelectedIndex + 1);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }

        private void LstSelectColumn_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the queue row at the list's selected position; the count check stops
            // it on an empty queue.
            if (e.KeyCode == Keys.Delete && dtControl.Rows.Count > 0)
            {
                dtControl.Rows.RemoveAt(LstSelectColumn.SelectedIndex);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Assumes the list is bound to a DataTable, as FillColumnList sets up.
            DataTable dtColumnName = (DataTable)LstColumnName.DataSource;
            // Prefix match: typing "Qty" gives the filter ColumnName Like 'Qty%'. Because the list
            // shows the table's DefaultView, it narrows as the user types.
            dtColumnName.DefaultView.RowFilter = "ColumnName Like '" + EscapeLikeValue(textBox1.Text) + "%'";
        }

        /// <summary>
        /// Makes user text literal inside a DataColumn LIKE string. Brackets and the * and %
        /// wildcards are wrapped in brackets, and a single quote is doubled so that it cannot end
        /// the literal. "50%" becomes "50[%]", "A'B" becomes "A''B", and null is treated as empty.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sbEscaped = new StringBuilder();
            foreach (char ch in value ?? "")
            {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sbEscaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sbEscaped.Append("''");
                else
                    sbEscaped.Append(ch);
            }
            return sbEscaped.ToString();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves from the filter box to the filtered list, so a column can then be
                // picked with the keyboard.
                LstColumnName.Focus();
            }
        }
        #endregion
    }
}
