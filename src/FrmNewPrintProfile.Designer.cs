namespace PrjPrinter
{
    partial class FrmNewPrintProfile
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.TSBNewProfile = new System.Windows.Forms.ToolStripButton();
            this.TSPOpenProfile = new System.Windows.Forms.ToolStripButton();
            this.TSBEditProfile = new System.Windows.Forms.ToolStripButton();
            this.TSBProperty = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TSBFieldSelect = new System.Windows.Forms.ToolStripButton();
            this.TSBFields = new System.Windows.Forms.ToolStripButton();
            this.TSBaddtext = new System.Windows.Forms.ToolStripButton();
            this.TSBdrawline = new System.Windows.Forms.ToolStripButton();
            this.tblhrline = new System.Windows.Forms.ToolStripButton();
            this.TSBdrwbox = new System.Windows.Forms.ToolStripButton();
            this.TSS2 = new System.Windows.Forms.ToolStripSeparator();
            this.TSBLeft = new System.Windows.Forms.ToolStripButton();
            this.TSBRight = new System.Windows.Forms.ToolStripButton();
            this.TSBTop = new System.Windows.Forms.ToolStripButton();
            this.TSBBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TSLSeqNo = new System.Windows.Forms.ToolStripLabel();
            this.TSTSeqno = new System.Windows.Forms.ToolStripTextBox();
            this.TSBPreView = new System.Windows.Forms.ToolStripButton();
            this.TSBprint = new System.Windows.Forms.ToolStripButton();
            this.tspdf = new System.Windows.Forms.ToolStripButton();
            this.TSBexport = new System.Windows.Forms.ToolStripButton();
            this.TSBimport = new System.Windows.Forms.ToolStripButton();
            this.TSBXMlpreview = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tbllabprofilename = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSSStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.PaperSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabSelSection = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabXpos = new System.Windows.Forms.ToolStripStatusLabel();
            this.LabYPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.SCMain = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.PicMain = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CntPageheader = new System.Windows.Forms.ToolStripMenuItem();
            this.CntPaperheader = new System.Windows.Forms.ToolStripMenuItem();
            this.CntPagefooter = new System.Windows.Forms.ToolStripMenuItem();
            this.CntPaperfooter = new System.Windows.Forms.ToolStripMenuItem();
            this.addSummarySeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtprofileName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbProfileFor = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.PrinterName = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.CmbPrinterType = new System.Windows.Forms.ComboBox();
            this.ChkwinPrint = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbPaperMode = new System.Windows.Forms.ComboBox();
            this.chkmanualspace = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.CboSize = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.CboOrienation = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtpaperHeight = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtpaperwidth = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtpaperHeader = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtpageheader = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtpagedetails = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtpagefooter = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtpaperfooter = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtnoofrows = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAckHeight = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtackwidth = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtnoofcopy = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtlinespace = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TxtForwardLine = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TxtBacKline = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.CboCopyAs = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtcopySpace = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.TxtCopyDesc = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.CboOrderby = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cbogroupby = new System.Windows.Forms.ComboBox();
            this.ChkGroupTotal = new System.Windows.Forms.CheckBox();
            this.chksetdefault = new System.Windows.Forms.CheckBox();
            this.ChkActive = new System.Windows.Forms.CheckBox();
            this.chkmail = new System.Windows.Forms.CheckBox();
            this.Cmdsave = new System.Windows.Forms.Button();
            this.CmdCancel = new System.Windows.Forms.Button();
            this.BtnAddchildProfile = new System.Windows.Forms.Button();
            this.PanHeaderDetails = new System.Windows.Forms.Panel();
            this.CmbSection = new System.Windows.Forms.ComboBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.LstColumnName = new System.Windows.Forms.ListBox();
            this.LstSelectColumn = new System.Windows.Forms.ListBox();
            this.PanFieldSelection = new System.Windows.Forms.Panel();
            this.PPGmain = new System.Windows.Forms.PropertyGrid();
            this.PanProperties = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdViewProfileFor = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.CmbProfile = new System.Windows.Forms.ComboBox();
            this.CmdView = new System.Windows.Forms.Button();
            this.Cmdexportprofile = new System.Windows.Forms.Button();
            this.BtnEdit = new System.Windows.Forms.Button();
            this.PanProfileView = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.TVPrintField = new System.Windows.Forms.TreeView();
            this.PanPrintFields = new System.Windows.Forms.Panel();
            this.CMTemp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMFontColor = new System.Windows.Forms.ToolStripMenuItem();
            this.BoxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bringToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qRCodeSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prnDocument = new System.Drawing.Printing.PrintDocument();
            this.PrntDocprint = new System.Drawing.Printing.PrintDocument();
            this.prnPreview = new PrjPrinter.CustomPrintPreviewDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SCMain)).BeginInit();
            this.SCMain.Panel1.SuspendLayout();
            this.SCMain.Panel2.SuspendLayout();
            this.SCMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.PanHeaderDetails.SuspendLayout();
            this.PanFieldSelection.SuspendLayout();
            this.PanProperties.SuspendLayout();
            this.PanProfileView.SuspendLayout();
            this.PanPrintFields.SuspendLayout();
            this.CMTemp.SuspendLayout();
            this.BoxMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicMain)).BeginInit();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSBNewProfile,
            this.TSPOpenProfile,
            this.TSBEditProfile,
            this.TSBProperty,
            this.toolStripSeparator1,
            this.TSBFieldSelect,
            this.TSBFields,
            this.TSBaddtext,
            this.TSBdrawline,
            this.tblhrline,
            this.TSBdrwbox,
            this.TSS2,
            this.TSBLeft,
            this.TSBRight,
            this.TSBTop,
            this.TSBBottom,
            this.toolStripSeparator2,
            this.TSLSeqNo,
            this.TSTSeqno,
            this.TSBPreView,
            this.TSBprint,
            this.tspdf,
            this.TSBexport,
            this.TSBimport,
            this.TSBXMlpreview});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1264, 25);
            this.toolStrip.TabIndex = 0;
            // 
            // TSBNewProfile
            // 
            this.TSBNewProfile.Image = global::PrjPrinter.Properties.Resources.AddNew;
            this.TSBNewProfile.Name = "TSBNewProfile";
            this.TSBNewProfile.Text = "New";
            this.TSBNewProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBNewProfile.Click += new System.EventHandler(this.TSBNewProfile_Click);
            // 
            // TSPOpenProfile
            // 
            this.TSPOpenProfile.Image = global::PrjPrinter.Properties.Resources.open_file_icon;
            this.TSPOpenProfile.Name = "TSPOpenProfile";
            this.TSPOpenProfile.Text = "Open";
            this.TSPOpenProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSPOpenProfile.Click += new System.EventHandler(this.TSPOpenProfile_Click);
            // 
            // TSBEditProfile
            // 
            this.TSBEditProfile.Image = global::PrjPrinter.Properties.Resources.edition2;
            this.TSBEditProfile.Name = "TSBEditProfile";
            this.TSBEditProfile.Text = "Edit";
            this.TSBEditProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBEditProfile.Visible = false;
            this.TSBEditProfile.Click += new System.EventHandler(this.TSBEditProfile_Click);
            // 
            // TSBProperty
            // 
            this.TSBProperty.Image = global::PrjPrinter.Properties.Resources.properties;
            this.TSBProperty.Name = "TSBProperty";
            this.TSBProperty.Text = "Property";
            this.TSBProperty.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBProperty.Visible = false;
            this.TSBProperty.Click += new System.EventHandler(this.TSBProperty_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // TSBFieldSelect
            // 
            this.TSBFieldSelect.Image = global::PrjPrinter.Properties.Resources.Fieldselect;
            this.TSBFieldSelect.Name = "TSBFieldSelect";
            this.TSBFieldSelect.Text = "Fields";
            this.TSBFieldSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBFieldSelect.Visible = false;
            this.TSBFieldSelect.Click += new System.EventHandler(this.TSBFieldSelect_Click);
            // 
            // TSBFields
            // 
            this.TSBFields.Image = global::PrjPrinter.Properties.Resources.Conditional_Formatting_24;
            this.TSBFields.Name = "TSBFields";
            this.TSBFields.Text = "Tree";
            this.TSBFields.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBFields.Visible = false;
            this.TSBFields.Click += new System.EventHandler(this.TSBFields_Click);
            // 
            // TSBaddtext
            // 
            this.TSBaddtext.Image = global::PrjPrinter.Properties.Resources.AddText;
            this.TSBaddtext.Name = "TSBaddtext";
            this.TSBaddtext.Text = "Text";
            this.TSBaddtext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBaddtext.Visible = false;
            this.TSBaddtext.Click += new System.EventHandler(this.TSBaddtext_Click);
            // 
            // TSBdrawline
            // 
            this.TSBdrawline.Image = global::PrjPrinter.Properties.Resources.verline;
            this.TSBdrawline.Name = "TSBdrawline";
            this.TSBdrawline.Text = "V Line";
            this.TSBdrawline.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBdrawline.Visible = false;
            this.TSBdrawline.Click += new System.EventHandler(this.TSBdrawline_Click);
            // 
            // tblhrline
            // 
            this.tblhrline.Image = global::PrjPrinter.Properties.Resources.addline;
            this.tblhrline.Name = "tblhrline";
            this.tblhrline.Text = "H Line";
            this.tblhrline.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tblhrline.Visible = false;
            this.tblhrline.Click += new System.EventHandler(this.tblhrline_Click);
            // 
            // TSBdrwbox
            // 
            this.TSBdrwbox.Image = global::PrjPrinter.Properties.Resources.Images_24;
            this.TSBdrwbox.Name = "TSBdrwbox";
            this.TSBdrwbox.Text = "Box";
            this.TSBdrwbox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBdrwbox.Visible = false;
            this.TSBdrwbox.Click += new System.EventHandler(this.TSBdrwbox_Click);
            // 
            // TSS2
            // 
            this.TSS2.Name = "TSS2";
            this.TSS2.Visible = false;
            // 
            // TSBLeft
            // 
            this.TSBLeft.Enabled = false;
            this.TSBLeft.Image = global::PrjPrinter.Properties.Resources.left;
            this.TSBLeft.Name = "TSBLeft";
            this.TSBLeft.Text = "Left";
            this.TSBLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBLeft.Visible = false;
            this.TSBLeft.Click += new System.EventHandler(this.TSBLeft_Click);
            // 
            // TSBRight
            // 
            this.TSBRight.Enabled = false;
            this.TSBRight.Image = global::PrjPrinter.Properties.Resources.right;
            this.TSBRight.Name = "TSBRight";
            this.TSBRight.Text = "Right";
            this.TSBRight.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBRight.Visible = false;
            // 
            // TSBTop
            // 
            this.TSBTop.Enabled = false;
            this.TSBTop.Image = global::PrjPrinter.Properties.Resources.Top;
            this.TSBTop.Name = "TSBTop";
            this.TSBTop.Text = "Top";
            this.TSBTop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBTop.Visible = false;
            this.TSBTop.Click += new System.EventHandler(this.TSBTop_Click);
            // 
            // TSBBottom
            // 
            this.TSBBottom.Enabled = false;
            this.TSBBottom.Image = global::PrjPrinter.Properties.Resources.Bottm;
            this.TSBBottom.Name = "TSBBottom";
            this.TSBBottom.Text = "Bottom";
            this.TSBBottom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBBottom.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // TSLSeqNo
            // 
            this.TSLSeqNo.Name = "TSLSeqNo";
            this.TSLSeqNo.Text = "Bill No";
            this.TSLSeqNo.Visible = false;
            // 
            // TSTSeqno
            // 
            this.TSTSeqno.Name = "TSTSeqno";
            this.TSTSeqno.Size = new System.Drawing.Size(60, 23);
            // Mono lays a ToolStripTextBox out at its hosted TextBox's width, which starts at 1 pixel.
            this.TSTSeqno.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.TSTSeqno.Visible = false;
            // 
            // TSBPreView
            // 
            this.TSBPreView.Image = global::PrjPrinter.Properties.Resources.Preview;
            this.TSBPreView.Name = "TSBPreView";
            this.TSBPreView.Text = "Preview";
            this.TSBPreView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBPreView.Visible = false;
            this.TSBPreView.Click += new System.EventHandler(this.TSBPreView_Click);
            // 
            // TSBprint
            // 
            this.TSBprint.Image = global::PrjPrinter.Properties.Resources.printer;
            this.TSBprint.Name = "TSBprint";
            this.TSBprint.Text = "Print";
            this.TSBprint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBprint.Visible = false;
            this.TSBprint.Click += new System.EventHandler(this.TSBprint_Click);
            // 
            // tspdf
            // 
            this.tspdf.Image = global::PrjPrinter.Properties.Resources.pdf;
            this.tspdf.Name = "tspdf";
            this.tspdf.Text = "PDF";
            this.tspdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tspdf.Visible = false;
            this.tspdf.Click += new System.EventHandler(this.tspdf_Click);
            // 
            // TSBexport
            // 
            this.TSBexport.Image = global::PrjPrinter.Properties.Resources.Export;
            this.TSBexport.Name = "TSBexport";
            this.TSBexport.Text = "Export";
            this.TSBexport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBexport.Click += new System.EventHandler(this.TSBexport_Click);
            // 
            // TSBimport
            // 
            this.TSBimport.Image = global::PrjPrinter.Properties.Resources.Import;
            this.TSBimport.Name = "TSBimport";
            this.TSBimport.Text = "Import";
            this.TSBimport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBimport.Click += new System.EventHandler(this.TSBimport_Click);
            // 
            // TSBXMlpreview
            // 
            this.TSBXMlpreview.Image = global::PrjPrinter.Properties.Resources.PreviewXml;
            this.TSBXMlpreview.Name = "TSBXMlpreview";
            this.TSBXMlpreview.Text = "XML View";
            this.TSBXMlpreview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TSBXMlpreview.Click += new System.EventHandler(this.TSBXMlpreview_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbllabprofilename,
            this.TSSStatus,
            this.PaperSize,
            this.LabSelSection,
            this.LabXpos,
            this.LabYPos});
            this.statusStrip1.Location = new System.Drawing.Point(0, 963);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1264, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // tbllabprofilename
            // 
            this.tbllabprofilename.Name = "tbllabprofilename";
            this.tbllabprofilename.Spring = true;
            this.tbllabprofilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TSSStatus
            // 
            this.TSSStatus.Name = "TSSStatus";
            // 
            // PaperSize
            // 
            this.PaperSize.Name = "PaperSize";
            // 
            // LabSelSection
            // 
            this.LabSelSection.Name = "LabSelSection";
            // 
            // LabXpos
            // 
            this.LabXpos.Name = "LabXpos";
            this.LabXpos.Text = "XPOS : ";
            // 
            // LabYPos
            // 
            this.LabYPos.Name = "LabYPos";
            this.LabYPos.Text = "YPOS : ";
            // 
            // SCMain
            // 
            this.SCMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SCMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SCMain.Location = new System.Drawing.Point(0, 25);
            this.SCMain.Name = "SCMain";
            // 
            // SCMain.Panel1
            // 
            this.SCMain.Panel1.BackColor = System.Drawing.Color.DarkGray;
            this.SCMain.Panel1.Controls.Add(this.panel1);
            // 
            // SCMain.Panel2
            // 
            this.SCMain.Panel2.Controls.Add(this.PanHeaderDetails);
            this.SCMain.Panel2.Controls.Add(this.PanFieldSelection);
            this.SCMain.Panel2.Controls.Add(this.PanProperties);
            this.SCMain.Panel2.Controls.Add(this.PanProfileView);
            this.SCMain.Panel2.Controls.Add(this.PanPrintFields);
            this.SCMain.Panel2MinSize = 0;
            this.SCMain.Size = new System.Drawing.Size(1264, 938);
            this.SCMain.SplitterDistance = 870;
            this.SCMain.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.PicMain);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(870, 938);
            this.panel1.TabIndex = 0;
            // 
            // PicMain
            // 
            this.PicMain.BackColor = System.Drawing.Color.White;
            this.PicMain.ContextMenuStrip = this.contextMenuStrip1;
            this.PicMain.Location = new System.Drawing.Point(0, 0);
            this.PicMain.Name = "PicMain";
            this.PicMain.Size = new System.Drawing.Size(794, 1123);
            this.PicMain.TabIndex = 0;
            this.PicMain.TabStop = false;
            this.PicMain.Visible = false;
            this.PicMain.Click += new System.EventHandler(this.PicMain_Click);
            this.PicMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PicMain_MouseDown);
            this.PicMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PicMain_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CntPageheader,
            this.CntPaperheader,
            this.CntPagefooter,
            this.CntPaperfooter,
            this.addSummarySeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(240, 136);
            // 
            // CntPageheader
            // 
            this.CntPageheader.Name = "CntPageheader";
            this.CntPageheader.Size = new System.Drawing.Size(239, 22);
            this.CntPageheader.Text = "Paper Header to Page Header";
            this.CntPageheader.Click += new System.EventHandler(this.CntPageheader_Click);
            // 
            // CntPaperheader
            // 
            this.CntPaperheader.Name = "CntPaperheader";
            this.CntPaperheader.Size = new System.Drawing.Size(239, 22);
            this.CntPaperheader.Text = "Page Header to Paper Header";
            this.CntPaperheader.Click += new System.EventHandler(this.CntPageheader_Click);
            // 
            // CntPagefooter
            // 
            this.CntPagefooter.Name = "CntPagefooter";
            this.CntPagefooter.Size = new System.Drawing.Size(239, 22);
            this.CntPagefooter.Text = "Paper Footer to Page Footer";
            this.CntPagefooter.Click += new System.EventHandler(this.CntPageheader_Click);
            // 
            // CntPaperfooter
            // 
            this.CntPaperfooter.Name = "CntPaperfooter";
            this.CntPaperfooter.Size = new System.Drawing.Size(239, 22);
            this.CntPaperfooter.Text = "Page Footer to Paper Footer";
            this.CntPaperfooter.Click += new System.EventHandler(this.CntPageheader_Click);
            // 
            // addSummarySeToolStripMenuItem
            // 
            this.addSummarySeToolStripMenuItem.Name = "addSummarySeToolStripMenuItem";
            this.addSummarySeToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.addSummarySeToolStripMenuItem.Text = "Add Summary Section";
            this.addSummarySeToolStripMenuItem.Click += new System.EventHandler(this.addSummarySeToolStripMenuItem_Click);
            // 
            // PanHeaderDetails
            // 
            this.PanHeaderDetails.AutoScroll = true;
            this.PanHeaderDetails.Controls.Add(this.BtnAddchildProfile);
            this.PanHeaderDetails.Controls.Add(this.CmdCancel);
            this.PanHeaderDetails.Controls.Add(this.Cmdsave);
            this.PanHeaderDetails.Controls.Add(this.chkmail);
            this.PanHeaderDetails.Controls.Add(this.ChkActive);
            this.PanHeaderDetails.Controls.Add(this.chksetdefault);
            this.PanHeaderDetails.Controls.Add(this.ChkGroupTotal);
            this.PanHeaderDetails.Controls.Add(this.cbogroupby);
            this.PanHeaderDetails.Controls.Add(this.label27);
            this.PanHeaderDetails.Controls.Add(this.CboOrderby);
            this.PanHeaderDetails.Controls.Add(this.label24);
            this.PanHeaderDetails.Controls.Add(this.TxtCopyDesc);
            this.PanHeaderDetails.Controls.Add(this.label22);
            this.PanHeaderDetails.Controls.Add(this.txtcopySpace);
            this.PanHeaderDetails.Controls.Add(this.label30);
            this.PanHeaderDetails.Controls.Add(this.CboCopyAs);
            this.PanHeaderDetails.Controls.Add(this.label29);
            this.PanHeaderDetails.Controls.Add(this.TxtBacKline);
            this.PanHeaderDetails.Controls.Add(this.label5);
            this.PanHeaderDetails.Controls.Add(this.TxtForwardLine);
            this.PanHeaderDetails.Controls.Add(this.label3);
            this.PanHeaderDetails.Controls.Add(this.txtlinespace);
            this.PanHeaderDetails.Controls.Add(this.label26);
            this.PanHeaderDetails.Controls.Add(this.txtnoofcopy);
            this.PanHeaderDetails.Controls.Add(this.label17);
            this.PanHeaderDetails.Controls.Add(this.txtackwidth);
            this.PanHeaderDetails.Controls.Add(this.label9);
            this.PanHeaderDetails.Controls.Add(this.txtAckHeight);
            this.PanHeaderDetails.Controls.Add(this.label10);
            this.PanHeaderDetails.Controls.Add(this.txtnoofrows);
            this.PanHeaderDetails.Controls.Add(this.label16);
            this.PanHeaderDetails.Controls.Add(this.txtpaperfooter);
            this.PanHeaderDetails.Controls.Add(this.label14);
            this.PanHeaderDetails.Controls.Add(this.txtpagefooter);
            this.PanHeaderDetails.Controls.Add(this.label13);
            this.PanHeaderDetails.Controls.Add(this.txtpagedetails);
            this.PanHeaderDetails.Controls.Add(this.label15);
            this.PanHeaderDetails.Controls.Add(this.txtpageheader);
            this.PanHeaderDetails.Controls.Add(this.label12);
            this.PanHeaderDetails.Controls.Add(this.txtpaperHeader);
            this.PanHeaderDetails.Controls.Add(this.label11);
            this.PanHeaderDetails.Controls.Add(this.txtpaperwidth);
            this.PanHeaderDetails.Controls.Add(this.label8);
            this.PanHeaderDetails.Controls.Add(this.txtpaperHeight);
            this.PanHeaderDetails.Controls.Add(this.label6);
            this.PanHeaderDetails.Controls.Add(this.CboOrienation);
            this.PanHeaderDetails.Controls.Add(this.label25);
            this.PanHeaderDetails.Controls.Add(this.CboSize);
            this.PanHeaderDetails.Controls.Add(this.label28);
            this.PanHeaderDetails.Controls.Add(this.chkmanualspace);
            this.PanHeaderDetails.Controls.Add(this.cmbPaperMode);
            this.PanHeaderDetails.Controls.Add(this.label19);
            this.PanHeaderDetails.Controls.Add(this.ChkwinPrint);
            this.PanHeaderDetails.Controls.Add(this.CmbPrinterType);
            this.PanHeaderDetails.Controls.Add(this.label18);
            this.PanHeaderDetails.Controls.Add(this.PrinterName);
            this.PanHeaderDetails.Controls.Add(this.label20);
            this.PanHeaderDetails.Controls.Add(this.CmbProfileFor);
            this.PanHeaderDetails.Controls.Add(this.label4);
            this.PanHeaderDetails.Controls.Add(this.TxtprofileName);
            this.PanHeaderDetails.Controls.Add(this.label1);
            this.PanHeaderDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanHeaderDetails.Location = new System.Drawing.Point(0, 0);
            this.PanHeaderDetails.Name = "PanHeaderDetails";
            this.PanHeaderDetails.Size = new System.Drawing.Size(390, 938);
            this.PanHeaderDetails.TabIndex = 0;
            this.PanHeaderDetails.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Profile Name";
            // 
            // TxtprofileName
            // 
            this.TxtprofileName.Location = new System.Drawing.Point(112, 10);
            this.TxtprofileName.Name = "TxtprofileName";
            this.TxtprofileName.Size = new System.Drawing.Size(250, 20);
            this.TxtprofileName.TabIndex = 1;
            this.TxtprofileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 40);
            this.label4.Name = "label4";
            this.label4.TabIndex = 2;
            this.label4.Text = "Profile For";
            // 
            // CmbProfileFor
            // 
            this.CmbProfileFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbProfileFor.FormattingEnabled = true;
            this.CmbProfileFor.Location = new System.Drawing.Point(112, 37);
            this.CmbProfileFor.Name = "CmbProfileFor";
            this.CmbProfileFor.Size = new System.Drawing.Size(250, 21);
            this.CmbProfileFor.TabIndex = 3;
            this.CmbProfileFor.SelectedIndexChanged += new System.EventHandler(this.CmbProfileFor_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(8, 67);
            this.label20.Name = "label20";
            this.label20.TabIndex = 4;
            this.label20.Text = "Printer";
            // 
            // PrinterName
            // 
            this.PrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrinterName.FormattingEnabled = true;
            this.PrinterName.Location = new System.Drawing.Point(112, 64);
            this.PrinterName.Name = "PrinterName";
            this.PrinterName.Size = new System.Drawing.Size(250, 21);
            this.PrinterName.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 94);
            this.label18.Name = "label18";
            this.label18.TabIndex = 6;
            this.label18.Text = "Printer Type";
            // 
            // CmbPrinterType
            // 
            this.CmbPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPrinterType.FormattingEnabled = true;
            this.CmbPrinterType.Items.AddRange(new object[] {
            "Laser",
            "Dot Matrix"});
            this.CmbPrinterType.Location = new System.Drawing.Point(112, 91);
            this.CmbPrinterType.Name = "CmbPrinterType";
            this.CmbPrinterType.Size = new System.Drawing.Size(100, 21);
            this.CmbPrinterType.TabIndex = 7;
            this.CmbPrinterType.SelectedIndexChanged += new System.EventHandler(this.CmbPrinterType_SelectedIndexChanged);
            // 
            // ChkwinPrint
            // 
            this.ChkwinPrint.AutoSize = true;
            this.ChkwinPrint.Location = new System.Drawing.Point(230, 93);
            this.ChkwinPrint.Name = "ChkwinPrint";
            this.ChkwinPrint.TabIndex = 8;
            this.ChkwinPrint.Text = "Windows Print";
            this.ChkwinPrint.UseVisualStyleBackColor = true;
            this.ChkwinPrint.CheckedChanged += new System.EventHandler(this.ChkwinPrint_CheckedChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 121);
            this.label19.Name = "label19";
            this.label19.TabIndex = 9;
            this.label19.Text = "Paper Mode";
            // 
            // cmbPaperMode
            // 
            this.cmbPaperMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperMode.FormattingEnabled = true;
            this.cmbPaperMode.Items.AddRange(new object[] {
            "Fixed Model",
            "Auto Model",
            "Continous"});
            this.cmbPaperMode.Location = new System.Drawing.Point(112, 118);
            this.cmbPaperMode.Name = "cmbPaperMode";
            this.cmbPaperMode.Size = new System.Drawing.Size(100, 21);
            this.cmbPaperMode.TabIndex = 10;
            this.cmbPaperMode.SelectedIndexChanged += new System.EventHandler(this.cmbPaperMode_SelectedIndexChanged);
            // 
            // chkmanualspace
            // 
            this.chkmanualspace.AutoSize = true;
            this.chkmanualspace.Location = new System.Drawing.Point(230, 120);
            this.chkmanualspace.Name = "chkmanualspace";
            this.chkmanualspace.TabIndex = 11;
            this.chkmanualspace.Text = "Manual Space";
            this.chkmanualspace.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 148);
            this.label28.Name = "label28";
            this.label28.TabIndex = 12;
            this.label28.Text = "Paper Size";
            // 
            // CboSize
            // 
            this.CboSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboSize.FormattingEnabled = true;
            this.CboSize.Location = new System.Drawing.Point(112, 145);
            this.CboSize.Name = "CboSize";
            this.CboSize.Size = new System.Drawing.Size(250, 21);
            this.CboSize.TabIndex = 13;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 175);
            this.label25.Name = "label25";
            this.label25.TabIndex = 14;
            this.label25.Text = "Orientation";
            // 
            // CboOrienation
            // 
            this.CboOrienation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboOrienation.FormattingEnabled = true;
            this.CboOrienation.Items.AddRange(new object[] {
            "Portrait",
            "Landscape"});
            this.CboOrienation.Location = new System.Drawing.Point(112, 172);
            this.CboOrienation.Name = "CboOrienation";
            this.CboOrienation.Size = new System.Drawing.Size(100, 21);
            this.CboOrienation.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 202);
            this.label6.Name = "label6";
            this.label6.TabIndex = 16;
            this.label6.Text = "Paper Height";
            // 
            // txtpaperHeight
            // 
            this.txtpaperHeight.Location = new System.Drawing.Point(112, 199);
            this.txtpaperHeight.Name = "txtpaperHeight";
            this.txtpaperHeight.Size = new System.Drawing.Size(60, 20);
            this.txtpaperHeight.TabIndex = 17;
            this.txtpaperHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpaperHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(200, 202);
            this.label8.Name = "label8";
            this.label8.TabIndex = 18;
            this.label8.Text = "Paper Width";
            // 
            // txtpaperwidth
            // 
            this.txtpaperwidth.Location = new System.Drawing.Point(302, 199);
            this.txtpaperwidth.Name = "txtpaperwidth";
            this.txtpaperwidth.Size = new System.Drawing.Size(60, 20);
            this.txtpaperwidth.TabIndex = 19;
            this.txtpaperwidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpaperwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 229);
            this.label11.Name = "label11";
            this.label11.TabIndex = 20;
            this.label11.Text = "Paper Header";
            // 
            // txtpaperHeader
            // 
            this.txtpaperHeader.Location = new System.Drawing.Point(112, 226);
            this.txtpaperHeader.Name = "txtpaperHeader";
            this.txtpaperHeader.Size = new System.Drawing.Size(60, 20);
            this.txtpaperHeader.TabIndex = 21;
            this.txtpaperHeader.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpaperHeader.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(200, 229);
            this.label12.Name = "label12";
            this.label12.TabIndex = 22;
            this.label12.Text = "Page Header";
            // 
            // txtpageheader
            // 
            this.txtpageheader.Location = new System.Drawing.Point(302, 226);
            this.txtpageheader.Name = "txtpageheader";
            this.txtpageheader.Size = new System.Drawing.Size(60, 20);
            this.txtpageheader.TabIndex = 23;
            this.txtpageheader.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpageheader.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 256);
            this.label15.Name = "label15";
            this.label15.TabIndex = 24;
            this.label15.Text = "Page Details";
            // 
            // txtpagedetails
            // 
            this.txtpagedetails.Location = new System.Drawing.Point(112, 253);
            this.txtpagedetails.Name = "txtpagedetails";
            this.txtpagedetails.Size = new System.Drawing.Size(60, 20);
            this.txtpagedetails.TabIndex = 25;
            this.txtpagedetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpagedetails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(200, 256);
            this.label13.Name = "label13";
            this.label13.TabIndex = 26;
            this.label13.Text = "Page Footer";
            // 
            // txtpagefooter
            // 
            this.txtpagefooter.Location = new System.Drawing.Point(302, 253);
            this.txtpagefooter.Name = "txtpagefooter";
            this.txtpagefooter.Size = new System.Drawing.Size(60, 20);
            this.txtpagefooter.TabIndex = 27;
            this.txtpagefooter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpagefooter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 283);
            this.label14.Name = "label14";
            this.label14.TabIndex = 28;
            this.label14.Text = "Paper Footer";
            // 
            // txtpaperfooter
            // 
            this.txtpaperfooter.Location = new System.Drawing.Point(112, 280);
            this.txtpaperfooter.Name = "txtpaperfooter";
            this.txtpaperfooter.Size = new System.Drawing.Size(60, 20);
            this.txtpaperfooter.TabIndex = 29;
            this.txtpaperfooter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtpaperfooter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(200, 283);
            this.label16.Name = "label16";
            this.label16.TabIndex = 30;
            this.label16.Text = "No of Rows";
            // 
            // txtnoofrows
            // 
            this.txtnoofrows.Location = new System.Drawing.Point(302, 280);
            this.txtnoofrows.Name = "txtnoofrows";
            this.txtnoofrows.Size = new System.Drawing.Size(60, 20);
            this.txtnoofrows.TabIndex = 31;
            this.txtnoofrows.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtnoofrows.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 310);
            this.label10.Name = "label10";
            this.label10.TabIndex = 32;
            this.label10.Text = "Ack Height";
            // 
            // txtAckHeight
            // 
            this.txtAckHeight.Location = new System.Drawing.Point(112, 307);
            this.txtAckHeight.Name = "txtAckHeight";
            this.txtAckHeight.Size = new System.Drawing.Size(60, 20);
            this.txtAckHeight.TabIndex = 33;
            this.txtAckHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtAckHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(200, 310);
            this.label9.Name = "label9";
            this.label9.TabIndex = 34;
            this.label9.Text = "Ack Width";
            // 
            // txtackwidth
            // 
            this.txtackwidth.Location = new System.Drawing.Point(302, 307);
            this.txtackwidth.Name = "txtackwidth";
            this.txtackwidth.Size = new System.Drawing.Size(60, 20);
            this.txtackwidth.TabIndex = 35;
            this.txtackwidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtackwidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 337);
            this.label17.Name = "label17";
            this.label17.TabIndex = 36;
            this.label17.Text = "No of Copy";
            // 
            // txtnoofcopy
            // 
            this.txtnoofcopy.Location = new System.Drawing.Point(112, 334);
            this.txtnoofcopy.Name = "txtnoofcopy";
            this.txtnoofcopy.Size = new System.Drawing.Size(60, 20);
            this.txtnoofcopy.TabIndex = 37;
            this.txtnoofcopy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtnoofcopy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(200, 337);
            this.label26.Name = "label26";
            this.label26.TabIndex = 38;
            this.label26.Text = "Line Space";
            // 
            // txtlinespace
            // 
            this.txtlinespace.Location = new System.Drawing.Point(302, 334);
            this.txtlinespace.Name = "txtlinespace";
            this.txtlinespace.Size = new System.Drawing.Size(60, 20);
            this.txtlinespace.TabIndex = 39;
            this.txtlinespace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtlinespace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 364);
            this.label3.Name = "label3";
            this.label3.TabIndex = 40;
            this.label3.Text = "Forward Lines";
            // 
            // TxtForwardLine
            // 
            this.TxtForwardLine.Location = new System.Drawing.Point(112, 361);
            this.TxtForwardLine.Name = "TxtForwardLine";
            this.TxtForwardLine.Size = new System.Drawing.Size(60, 20);
            this.TxtForwardLine.TabIndex = 41;
            this.TxtForwardLine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.TxtForwardLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(200, 364);
            this.label5.Name = "label5";
            this.label5.TabIndex = 42;
            this.label5.Text = "Back Lines";
            // 
            // TxtBacKline
            // 
            this.TxtBacKline.Location = new System.Drawing.Point(302, 361);
            this.TxtBacKline.Name = "TxtBacKline";
            this.TxtBacKline.Size = new System.Drawing.Size(60, 20);
            this.TxtBacKline.TabIndex = 43;
            this.TxtBacKline.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.TxtBacKline.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 391);
            this.label29.Name = "label29";
            this.label29.TabIndex = 44;
            this.label29.Text = "Copy As";
            // 
            // CboCopyAs
            // 
            this.CboCopyAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboCopyAs.FormattingEnabled = true;
            this.CboCopyAs.Items.AddRange(new object[] {
            "None",
            "Bottom",
            "Right"});
            this.CboCopyAs.Location = new System.Drawing.Point(112, 388);
            this.CboCopyAs.Name = "CboCopyAs";
            this.CboCopyAs.Size = new System.Drawing.Size(80, 21);
            this.CboCopyAs.TabIndex = 45;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(200, 391);
            this.label30.Name = "label30";
            this.label30.TabIndex = 46;
            this.label30.Text = "Copy Space";
            // 
            // txtcopySpace
            // 
            this.txtcopySpace.Location = new System.Drawing.Point(302, 388);
            this.txtcopySpace.Name = "txtcopySpace";
            this.txtcopySpace.Size = new System.Drawing.Size(60, 20);
            this.txtcopySpace.TabIndex = 47;
            this.txtcopySpace.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            this.txtcopySpace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtpaperwidth_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 418);
            this.label22.Name = "label22";
            this.label22.TabIndex = 48;
            this.label22.Text = "Copy Desc";
            // 
            // TxtCopyDesc
            // 
            this.TxtCopyDesc.Location = new System.Drawing.Point(112, 415);
            this.TxtCopyDesc.Name = "TxtCopyDesc";
            this.TxtCopyDesc.Size = new System.Drawing.Size(250, 20);
            this.TxtCopyDesc.TabIndex = 49;
            this.TxtCopyDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpaperHeight_KeyDown);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 445);
            this.label24.Name = "label24";
            this.label24.TabIndex = 50;
            this.label24.Text = "Order By";
            // 
            // CboOrderby
            // 
            this.CboOrderby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboOrderby.FormattingEnabled = true;
            this.CboOrderby.Location = new System.Drawing.Point(112, 442);
            this.CboOrderby.Name = "CboOrderby";
            this.CboOrderby.Size = new System.Drawing.Size(250, 21);
            this.CboOrderby.TabIndex = 51;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 472);
            this.label27.Name = "label27";
            this.label27.TabIndex = 52;
            this.label27.Text = "Group By";
            // 
            // cbogroupby
            // 
            this.cbogroupby.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbogroupby.FormattingEnabled = true;
            this.cbogroupby.Location = new System.Drawing.Point(112, 469);
            this.cbogroupby.Name = "cbogroupby";
            this.cbogroupby.Size = new System.Drawing.Size(140, 21);
            this.cbogroupby.TabIndex = 53;
            // 
            // ChkGroupTotal
            // 
            this.ChkGroupTotal.AutoSize = true;
            this.ChkGroupTotal.Location = new System.Drawing.Point(265, 471);
            this.ChkGroupTotal.Name = "ChkGroupTotal";
            this.ChkGroupTotal.TabIndex = 54;
            this.ChkGroupTotal.Text = "Group Total";
            this.ChkGroupTotal.UseVisualStyleBackColor = true;
            // 
            // chksetdefault
            // 
            this.chksetdefault.AutoSize = true;
            this.chksetdefault.Location = new System.Drawing.Point(112, 498);
            this.chksetdefault.Name = "chksetdefault";
            this.chksetdefault.TabIndex = 55;
            this.chksetdefault.Text = "Default";
            this.chksetdefault.UseVisualStyleBackColor = true;
            // 
            // ChkActive
            // 
            this.ChkActive.AutoSize = true;
            this.ChkActive.Location = new System.Drawing.Point(190, 498);
            this.ChkActive.Name = "ChkActive";
            this.ChkActive.TabIndex = 56;
            this.ChkActive.Text = "Active";
            this.ChkActive.UseVisualStyleBackColor = true;
            // 
            // chkmail
            // 
            this.chkmail.AutoSize = true;
            this.chkmail.Location = new System.Drawing.Point(265, 498);
            this.chkmail.Name = "chkmail";
            this.chkmail.TabIndex = 57;
            this.chkmail.Text = "Auto Mail";
            this.chkmail.UseVisualStyleBackColor = true;
            // 
            // Cmdsave
            // 
            this.Cmdsave.Location = new System.Drawing.Point(112, 529);
            this.Cmdsave.Name = "Cmdsave";
            this.Cmdsave.Size = new System.Drawing.Size(75, 23);
            this.Cmdsave.TabIndex = 58;
            this.Cmdsave.Text = "Save";
            this.Cmdsave.UseVisualStyleBackColor = true;
            this.Cmdsave.Click += new System.EventHandler(this.Cmdsave_Click);
            // 
            // CmdCancel
            // 
            this.CmdCancel.Location = new System.Drawing.Point(193, 529);
            this.CmdCancel.Name = "CmdCancel";
            this.CmdCancel.Size = new System.Drawing.Size(75, 23);
            this.CmdCancel.TabIndex = 59;
            this.CmdCancel.Text = "Cancel";
            this.CmdCancel.UseVisualStyleBackColor = true;
            this.CmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // BtnAddchildProfile
            // 
            this.BtnAddchildProfile.Location = new System.Drawing.Point(274, 529);
            this.BtnAddchildProfile.Name = "BtnAddchildProfile";
            this.BtnAddchildProfile.Size = new System.Drawing.Size(88, 23);
            this.BtnAddchildProfile.TabIndex = 60;
            this.BtnAddchildProfile.Text = "Child Profile";
            this.BtnAddchildProfile.UseVisualStyleBackColor = true;
            this.BtnAddchildProfile.Click += new System.EventHandler(this.BtnAddChildProfile_Click);
            // 
            // PanFieldSelection
            // 
            this.PanFieldSelection.Controls.Add(this.LstSelectColumn);
            this.PanFieldSelection.Controls.Add(this.LstColumnName);
            this.PanFieldSelection.Controls.Add(this.textBox1);
            this.PanFieldSelection.Controls.Add(this.pictureBox3);
            this.PanFieldSelection.Controls.Add(this.CmbSection);
            this.PanFieldSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanFieldSelection.Location = new System.Drawing.Point(0, 0);
            this.PanFieldSelection.Name = "PanFieldSelection";
            this.PanFieldSelection.Size = new System.Drawing.Size(390, 938);
            this.PanFieldSelection.TabIndex = 1;
            this.PanFieldSelection.Visible = false;
            // 
            // CmbSection
            // 
            this.CmbSection.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.CmbSection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSection.FormattingEnabled = true;
            this.CmbSection.Items.AddRange(new object[] {
            "Header",
            "Detail"});
            this.CmbSection.Location = new System.Drawing.Point(8, 8);
            this.CmbSection.Name = "CmbSection";
            this.CmbSection.Size = new System.Drawing.Size(350, 21);
            this.CmbSection.TabIndex = 0;
            this.CmbSection.SelectedIndexChanged += new System.EventHandler(this.CmbSection_SelectedIndexChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = global::PrjPrinter.Properties.Resources.cancel;
            this.pictureBox3.Location = new System.Drawing.Point(364, 8);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 18);
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.textBox1.Location = new System.Drawing.Point(8, 36);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(374, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // LstColumnName
            // 
            this.LstColumnName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.LstColumnName.FormattingEnabled = true;
            this.LstColumnName.IntegralHeight = false;
            this.LstColumnName.Location = new System.Drawing.Point(8, 62);
            this.LstColumnName.Name = "LstColumnName";
            this.LstColumnName.Size = new System.Drawing.Size(374, 630);
            this.LstColumnName.TabIndex = 3;
            this.LstColumnName.Click += new System.EventHandler(this.LstColumnName_Click);
            // 
            // LstSelectColumn
            // 
            this.LstSelectColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.LstSelectColumn.FormattingEnabled = true;
            this.LstSelectColumn.IntegralHeight = false;
            this.LstSelectColumn.Location = new System.Drawing.Point(8, 700);
            this.LstSelectColumn.Name = "LstSelectColumn";
            this.LstSelectColumn.Size = new System.Drawing.Size(374, 230);
            this.LstSelectColumn.TabIndex = 4;
            this.LstSelectColumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LstSelectColumn_KeyDown);
            // 
            // PanProperties
            // 
            this.PanProperties.Controls.Add(this.PPGmain);
            this.PanProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanProperties.Location = new System.Drawing.Point(0, 0);
            this.PanProperties.Name = "PanProperties";
            this.PanProperties.Size = new System.Drawing.Size(390, 938);
            this.PanProperties.TabIndex = 2;
            this.PanProperties.Visible = false;
            // 
            // PPGmain
            // 
            this.PPGmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PPGmain.Location = new System.Drawing.Point(0, 0);
            this.PPGmain.Name = "PPGmain";
            this.PPGmain.Size = new System.Drawing.Size(390, 938);
            this.PPGmain.TabIndex = 0;
            // 
            // PanProfileView
            // 
            this.PanProfileView.Controls.Add(this.BtnEdit);
            this.PanProfileView.Controls.Add(this.Cmdexportprofile);
            this.PanProfileView.Controls.Add(this.CmdView);
            this.PanProfileView.Controls.Add(this.CmbProfile);
            this.PanProfileView.Controls.Add(this.label21);
            this.PanProfileView.Controls.Add(this.pictureBox1);
            this.PanProfileView.Controls.Add(this.cmdViewProfileFor);
            this.PanProfileView.Controls.Add(this.label7);
            this.PanProfileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanProfileView.Location = new System.Drawing.Point(0, 0);
            this.PanProfileView.Name = "PanProfileView";
            this.PanProfileView.Size = new System.Drawing.Size(390, 938);
            this.PanProfileView.TabIndex = 3;
            this.PanProfileView.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 11);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            this.label7.Text = "Profile For";
            // 
            // cmdViewProfileFor
            // 
            this.cmdViewProfileFor.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.cmdViewProfileFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdViewProfileFor.FormattingEnabled = true;
            this.cmdViewProfileFor.Location = new System.Drawing.Point(90, 8);
            this.cmdViewProfileFor.Name = "cmdViewProfileFor";
            this.cmdViewProfileFor.Size = new System.Drawing.Size(268, 21);
            this.cmdViewProfileFor.TabIndex = 1;
            this.cmdViewProfileFor.SelectedIndexChanged += new System.EventHandler(this.cmdViewProfileFor_SelectedIndexChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::PrjPrinter.Properties.Resources.cancel;
            this.pictureBox1.Location = new System.Drawing.Point(364, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 18);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(8, 39);
            this.label21.Name = "label21";
            this.label21.TabIndex = 3;
            this.label21.Text = "Profile";
            // 
            // CmbProfile
            // 
            this.CmbProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.CmbProfile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.CmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbProfile.FormattingEnabled = true;
            this.CmbProfile.Location = new System.Drawing.Point(90, 36);
            this.CmbProfile.Name = "CmbProfile";
            this.CmbProfile.Size = new System.Drawing.Size(268, 21);
            this.CmbProfile.TabIndex = 4;
            this.CmbProfile.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CmbProfile_DrawItem);
            // 
            // CmdView
            // 
            this.CmdView.Location = new System.Drawing.Point(90, 66);
            this.CmdView.Name = "CmdView";
            this.CmdView.Size = new System.Drawing.Size(75, 23);
            this.CmdView.TabIndex = 5;
            this.CmdView.Text = "View";
            this.CmdView.UseVisualStyleBackColor = true;
            this.CmdView.Click += new System.EventHandler(this.CmdView_Click);
            // 
            // Cmdexportprofile
            // 
            this.Cmdexportprofile.Location = new System.Drawing.Point(90, 66);
            this.Cmdexportprofile.Name = "Cmdexportprofile";
            this.Cmdexportprofile.Size = new System.Drawing.Size(75, 23);
            this.Cmdexportprofile.TabIndex = 6;
            this.Cmdexportprofile.Text = "Export";
            this.Cmdexportprofile.UseVisualStyleBackColor = true;
            this.Cmdexportprofile.Click += new System.EventHandler(this.Cmdexportprofile_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.Location = new System.Drawing.Point(171, 66);
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.Size = new System.Drawing.Size(75, 23);
            this.BtnEdit.TabIndex = 7;
            this.BtnEdit.Text = "Edit";
            this.BtnEdit.UseVisualStyleBackColor = true;
            this.BtnEdit.Visible = false;
            // 
            // PanPrintFields
            // 
            this.PanPrintFields.Controls.Add(this.TVPrintField);
            this.PanPrintFields.Controls.Add(this.pictureBox2);
            this.PanPrintFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanPrintFields.Location = new System.Drawing.Point(0, 0);
            this.PanPrintFields.Name = "PanPrintFields";
            this.PanPrintFields.Size = new System.Drawing.Size(390, 938);
            this.PanPrintFields.TabIndex = 4;
            this.PanPrintFields.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = global::PrjPrinter.Properties.Resources.cancel;
            this.pictureBox2.Location = new System.Drawing.Point(364, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 18);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // TVPrintField
            // 
            this.TVPrintField.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.TVPrintField.Location = new System.Drawing.Point(8, 32);
            this.TVPrintField.Name = "TVPrintField";
            this.TVPrintField.Size = new System.Drawing.Size(374, 898);
            this.TVPrintField.TabIndex = 1;
            this.TVPrintField.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TVPrintField_AfterSelect);
            // 
            // CMTemp
            // 
            this.CMTemp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.TSMFontColor});
            this.CMTemp.Name = "CMTemp";
            this.CMTemp.Size = new System.Drawing.Size(240, 70);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // TSMFontColor
            // 
            this.TSMFontColor.Name = "TSMFontColor";
            this.TSMFontColor.Size = new System.Drawing.Size(239, 22);
            this.TSMFontColor.Text = "Font Color";
            this.TSMFontColor.Click += new System.EventHandler(this.TSMFontColor_Click);
            // 
            // BoxMenu
            // 
            this.BoxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addImageToolStripMenuItem,
            this.backColorToolStripMenuItem,
            this.sendToBackToolStripMenuItem,
            this.bringToFrontToolStripMenuItem,
            this.qRCodeSettingToolStripMenuItem});
            this.BoxMenu.Name = "BoxMenu";
            this.BoxMenu.Size = new System.Drawing.Size(240, 136);
            // 
            // addImageToolStripMenuItem
            // 
            this.addImageToolStripMenuItem.Name = "addImageToolStripMenuItem";
            this.addImageToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.addImageToolStripMenuItem.Text = "Add Image";
            this.addImageToolStripMenuItem.Click += new System.EventHandler(this.addImageToolStripMenuItem_Click);
            // 
            // backColorToolStripMenuItem
            // 
            this.backColorToolStripMenuItem.Name = "backColorToolStripMenuItem";
            this.backColorToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.backColorToolStripMenuItem.Text = "Back Color";
            this.backColorToolStripMenuItem.Click += new System.EventHandler(this.backColorToolStripMenuItem_Click);
            // 
            // sendToBackToolStripMenuItem
            // 
            this.sendToBackToolStripMenuItem.Name = "sendToBackToolStripMenuItem";
            this.sendToBackToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.sendToBackToolStripMenuItem.Text = "Send To Back";
            this.sendToBackToolStripMenuItem.Click += new System.EventHandler(this.sendToBackToolStripMenuItem_Click);
            // 
            // bringToFrontToolStripMenuItem
            // 
            this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
            this.bringToFrontToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.bringToFrontToolStripMenuItem.Text = "Bring To Front";
            this.bringToFrontToolStripMenuItem.Click += new System.EventHandler(this.bringToFrontToolStripMenuItem_Click);
            // 
            // qRCodeSettingToolStripMenuItem
            // 
            this.qRCodeSettingToolStripMenuItem.Name = "qRCodeSettingToolStripMenuItem";
            this.qRCodeSettingToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.qRCodeSettingToolStripMenuItem.Text = "QR Code Setting";
            this.qRCodeSettingToolStripMenuItem.Click += new System.EventHandler(this.qRCodeSettingToolStripMenuItem_Click);
            // 
            // prnDocument
            // 
            this.prnDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.prnDocument_PrintPage);
            // 
            // PrntDocprint
            // 
            this.PrntDocprint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrntDocprint_PrintPage);
            // 
            // prnPreview
            // 
            this.prnPreview.Name = "prnPreview";
            this.prnPreview.Visible = false;
            // 
            // FrmNewPrintProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 985);
            this.Controls.Add(this.SCMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip);
            this.KeyPreview = true;
            this.Name = "FrmNewPrintProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Profile Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmNewPrintProfile_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNewPrintProfile_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmNewPrintProfile_KeyUp);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.SCMain.Panel1.ResumeLayout(false);
            this.SCMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SCMain)).EndInit();
            this.SCMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.PanHeaderDetails.ResumeLayout(false);
            this.PanHeaderDetails.PerformLayout();
            this.PanFieldSelection.ResumeLayout(false);
            this.PanProperties.ResumeLayout(false);
            this.PanProfileView.ResumeLayout(false);
            this.PanProfileView.PerformLayout();
            this.PanPrintFields.ResumeLayout(false);
            this.CMTemp.ResumeLayout(false);
            this.BoxMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
