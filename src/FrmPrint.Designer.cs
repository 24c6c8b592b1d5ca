namespace PrjPrinter
{
    partial class FrmPrint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label21 = new System.Windows.Forms.Label();
            this.CmbProfile = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNoOfcopy = new System.Windows.Forms.TextBox();
            this.panprintr = new System.Windows.Forms.Panel();
            this.PrinterName = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.chkdefault = new System.Windows.Forms.CheckBox();
            this.PanButton = new System.Windows.Forms.Panel();
            this.BtnCvs = new System.Windows.Forms.Button();
            this.CmdPrint = new System.Windows.Forms.Button();
            this.CmdPreView = new System.Windows.Forms.Button();
            this.BtnEmail = new System.Windows.Forms.Button();
            this.Mailmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openMailWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Blnexcel = new System.Windows.Forms.Button();
            this.CmdPdf = new System.Windows.Forms.Button();
            this.BtnWhatsapp = new System.Windows.Forms.Button();
            this.WhatsppWindow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenWhatsppWind = new System.Windows.Forms.ToolStripMenuItem();
            this.PanCopyDesc = new System.Windows.Forms.Panel();
            this.Cbocopydesc = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PanPageslect = new System.Windows.Forms.Panel();
            this.ChkDefaultprofile = new System.Windows.Forms.CheckBox();
            this.txttopage = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtfrmpage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BtnMoreSetting = new System.Windows.Forms.Button();
            this.ChkSkipProfile = new System.Windows.Forms.CheckBox();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.panprintr.SuspendLayout();
            this.PanButton.SuspendLayout();
            this.Mailmenu.SuspendLayout();
            this.WhatsppWindow.SuspendLayout();
            this.PanCopyDesc.SuspendLayout();
            this.PanPageslect.SuspendLayout();
            this.SuspendLayout();
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(0, 4);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(54, 16);
            this.label21.TabIndex = 7;
            this.label21.Text = "Profile";
            // 
            // CmbProfile
            // 
            this.CmbProfile.BackColor = System.Drawing.Color.White;
            this.CmbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CmbProfile.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CmbProfile.FormattingEnabled = true;
            this.CmbProfile.Location = new System.Drawing.Point(52, 1);
            this.CmbProfile.Margin = new System.Windows.Forms.Padding(4);
            this.CmbProfile.Name = "CmbProfile";
            this.CmbProfile.Size = new System.Drawing.Size(188, 24);
            this.CmbProfile.TabIndex = 6;
            this.CmbProfile.SelectedIndexChanged += new System.EventHandler(this.CmbProfile_SelectedIndexChanged);
            this.CmbProfile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CmbProfile_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(240, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "No.Of Copy";
            // 
            // txtNoOfcopy
            // 
            this.txtNoOfcopy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoOfcopy.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoOfcopy.Location = new System.Drawing.Point(326, 2);
            this.txtNoOfcopy.MaxLength = 2;
            this.txtNoOfcopy.Name = "txtNoOfcopy";
            this.txtNoOfcopy.Size = new System.Drawing.Size(26, 23);
            this.txtNoOfcopy.TabIndex = 10;
            this.txtNoOfcopy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoOfcopy_KeyDown);
            this.txtNoOfcopy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtfrmpage_KeyPress);
            // 
            // panprintr
            // 
            this.panprintr.Controls.Add(this.PrinterName);
            this.panprintr.Controls.Add(this.label20);
            this.panprintr.Controls.Add(this.chkdefault);
            this.panprintr.Location = new System.Drawing.Point(3, 157);
            this.panprintr.Name = "panprintr";
            this.panprintr.Size = new System.Drawing.Size(388, 29);
            this.panprintr.TabIndex = 11;
            // 
            // PrinterName
            // 
            this.PrinterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrinterName.FormattingEnabled = true;
            this.PrinterName.Location = new System.Drawing.Point(55, 3);
            this.PrinterName.Margin = new System.Windows.Forms.Padding(4);
            this.PrinterName.Name = "PrinterName";
            this.PrinterName.Size = new System.Drawing.Size(201, 24);
            this.PrinterName.TabIndex = 10;
            this.PrinterName.SelectedIndexChanged += new System.EventHandler(this.PrinterName_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 6);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(51, 16);
            this.label20.TabIndex = 11;
            this.label20.Text = "Printer";
            // 
            // chkdefault
            // 
            this.chkdefault.AutoSize = true;
            this.chkdefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkdefault.FlatAppearance.BorderColor = System.Drawing.Color.Yellow;
            this.chkdefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkdefault.Location = new System.Drawing.Point(274, 6);
            this.chkdefault.Name = "chkdefault";
            this.chkdefault.Size = new System.Drawing.Size(109, 20);
            this.chkdefault.TabIndex = 12;
            this.chkdefault.Text = "Save Default";
            this.toolTip1.SetToolTip(this.chkdefault, "if Select, Printer  Saved As Default");
            this.chkdefault.UseVisualStyleBackColor = true;
            this.chkdefault.Visible = false;
            // 
            // PanButton
            // 
            this.PanButton.Controls.Add(this.BtnCvs);
            this.PanButton.Controls.Add(this.CmdPrint);
            this.PanButton.Controls.Add(this.CmdPreView);
            this.PanButton.Controls.Add(this.BtnEmail);
            this.PanButton.Controls.Add(this.Blnexcel);
            this.PanButton.Controls.Add(this.CmdPdf);
            this.PanButton.Controls.Add(this.BtnWhatsapp);
            this.PanButton.Location = new System.Drawing.Point(-1, 32);
            this.PanButton.Name = "PanButton";
            this.PanButton.Size = new System.Drawing.Size(390, 100);
            this.PanButton.TabIndex = 1;
            this.PanButton.Paint += new System.Windows.Forms.PaintEventHandler(this.PanButton_Paint);
            // 
            // BtnCvs
            // 
            this.BtnCvs.BackgroundImage = global::PrjPrinter.Properties.Resources.icons8_csv_48__1_;
            this.BtnCvs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnCvs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnCvs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnCvs.Location = new System.Drawing.Point(284, 52);
            this.BtnCvs.Margin = new System.Windows.Forms.Padding(0);
            this.BtnCvs.Name = "BtnCvs";
            this.BtnCvs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.BtnCvs.Size = new System.Drawing.Size(43, 41);
            this.BtnCvs.TabIndex = 9;
            this.BtnCvs.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.BtnCvs, "Export to .csv File..!");
            this.BtnCvs.UseVisualStyleBackColor = true;
            this.BtnCvs.Click += new System.EventHandler(this.BtnCvs_Click);
            // 
            // CmdPrint
            // 
            this.CmdPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CmdPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.CmdPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PowderBlue;
            this.CmdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CmdPrint.Image = global::PrjPrinter.Properties.Resources.printer_1_1_;
            this.CmdPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmdPrint.Location = new System.Drawing.Point(3, 3);
            this.CmdPrint.Name = "CmdPrint";
            this.CmdPrint.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdPrint.Size = new System.Drawing.Size(105, 90);
            this.CmdPrint.TabIndex = 1;
            this.CmdPrint.Text = "&Print";
            this.CmdPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmdPrint.UseVisualStyleBackColor = true;
            this.CmdPrint.Click += new System.EventHandler(this.CmdPrint_Click);
            // 
            // CmdPreView
            // 
            this.CmdPreView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CmdPreView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CmdPreView.Image = global::PrjPrinter.Properties.Resources.document_preview_01;
            this.CmdPreView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmdPreView.Location = new System.Drawing.Point(110, 3);
            this.CmdPreView.Name = "CmdPreView";
            this.CmdPreView.Size = new System.Drawing.Size(123, 90);
            this.CmdPreView.TabIndex = 2;
            this.CmdPreView.Text = "Pre&view";
            this.CmdPreView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmdPreView.UseVisualStyleBackColor = true;
            this.CmdPreView.Click += new System.EventHandler(this.CmdPreView_Click);
            // 
            // BtnEmail
            // 
            this.BtnEmail.BackgroundImage = global::PrjPrinter.Properties.Resources.mail;
            this.BtnEmail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnEmail.ContextMenuStrip = this.Mailmenu;
            this.BtnEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnEmail.Location = new System.Drawing.Point(236, 3);
            this.BtnEmail.Margin = new System.Windows.Forms.Padding(0);
            this.BtnEmail.Name = "BtnEmail";
            this.BtnEmail.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.BtnEmail.Size = new System.Drawing.Size(91, 48);
            this.BtnEmail.TabIndex = 8;
            this.BtnEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.BtnEmail, "Right  Click to Open the Mail content  window..!");
            this.BtnEmail.UseVisualStyleBackColor = true;
            this.BtnEmail.Click += new System.EventHandler(this.BtnEmail_Click);
            // 
            // Mailmenu
            // 
            this.Mailmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMailWindowToolStripMenuItem});
            this.Mailmenu.Name = "Mailmenu";
            this.Mailmenu.Size = new System.Drawing.Size(177, 26);
            // 
            // openMailWindowToolStripMenuItem
            // 
            this.openMailWindowToolStripMenuItem.Name = "openMailWindowToolStripMenuItem";
            this.openMailWindowToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.openMailWindowToolStripMenuItem.Text = "Open Mail Window";
            this.openMailWindowToolStripMenuItem.Click += new System.EventHandler(this.openMailWindowToolStripMenuItem_Click);
            // 
            // Blnexcel
            // 
            this.Blnexcel.BackgroundImage = global::PrjPrinter.Properties.Resources.excel;
            this.Blnexcel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Blnexcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Blnexcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Blnexcel.Location = new System.Drawing.Point(236, 52);
            this.Blnexcel.Margin = new System.Windows.Forms.Padding(0);
            this.Blnexcel.Name = "Blnexcel";
            this.Blnexcel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Blnexcel.Size = new System.Drawing.Size(45, 41);
            this.Blnexcel.TabIndex = 4;
            this.Blnexcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.Blnexcel, "Export to Excel File..!");
            this.Blnexcel.UseVisualStyleBackColor = true;
            this.Blnexcel.Click += new System.EventHandler(this.Blnexcel_Click);
            // 
            // CmdPdf
            // 
            this.CmdPdf.BackgroundImage = global::PrjPrinter.Properties.Resources._1451563141_pdfs;
            this.CmdPdf.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CmdPdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CmdPdf.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CmdPdf.Location = new System.Drawing.Point(331, 3);
            this.CmdPdf.Name = "CmdPdf";
            this.CmdPdf.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CmdPdf.Size = new System.Drawing.Size(54, 90);
            this.CmdPdf.TabIndex = 3;
            this.CmdPdf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CmdPdf.UseVisualStyleBackColor = true;
            this.CmdPdf.Click += new System.EventHandler(this.CmdPdf_Click);
            // 
            // BtnWhatsapp
            // 
            this.BtnWhatsapp.BackgroundImage = global::PrjPrinter.Properties.Resources.iconfinder_whatsapp_986960;
            this.BtnWhatsapp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnWhatsapp.ContextMenuStrip = this.WhatsppWindow;
            this.BtnWhatsapp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnWhatsapp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnWhatsapp.Location = new System.Drawing.Point(331, 54);
            this.BtnWhatsapp.Margin = new System.Windows.Forms.Padding(0);
            this.BtnWhatsapp.Name = "BtnWhatsapp";
            this.BtnWhatsapp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.BtnWhatsapp.Size = new System.Drawing.Size(54, 41);
            this.BtnWhatsapp.TabIndex = 10;
            this.BtnWhatsapp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.BtnWhatsapp, "Export to .csv File..!");
            this.BtnWhatsapp.UseVisualStyleBackColor = true;
            this.BtnWhatsapp.Visible = false;
            this.BtnWhatsapp.Click += new System.EventHandler(this.BtnWhatsapp_Click);
            // 
            // WhatsppWindow
            // 
            this.WhatsppWindow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenWhatsppWind});
            this.WhatsppWindow.Name = "Mailmenu";
            this.WhatsppWindow.Size = new System.Drawing.Size(207, 26);
            // 
            // OpenWhatsppWind
            // 
            this.OpenWhatsppWind.Name = "OpenWhatsppWind";
            this.OpenWhatsppWind.Size = new System.Drawing.Size(206, 22);
            this.OpenWhatsppWind.Text = "Open Whatsapp Window";
            this.OpenWhatsppWind.Click += new System.EventHandler(this.OpenWhatsppWind_Click);
            // 
            // PanCopyDesc
            // 
            this.PanCopyDesc.Controls.Add(this.Cbocopydesc);
            this.PanCopyDesc.Controls.Add(this.label1);
            this.PanCopyDesc.Location = new System.Drawing.Point(3, 192);
            this.PanCopyDesc.Name = "PanCopyDesc";
            this.PanCopyDesc.Size = new System.Drawing.Size(387, 29);
            this.PanCopyDesc.TabIndex = 13;
            // 
            // Cbocopydesc
            // 
            this.Cbocopydesc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cbocopydesc.FormattingEnabled = true;
            this.Cbocopydesc.Location = new System.Drawing.Point(55, 3);
            this.Cbocopydesc.Margin = new System.Windows.Forms.Padding(4);
            this.Cbocopydesc.Name = "Cbocopydesc";
            this.Cbocopydesc.Size = new System.Drawing.Size(326, 24);
            this.Cbocopydesc.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Copy";
            // 
            // PanPageslect
            // 
            this.PanPageslect.Controls.Add(this.ChkDefaultprofile);
            this.PanPageslect.Controls.Add(this.txttopage);
            this.PanPageslect.Controls.Add(this.label4);
            this.PanPageslect.Controls.Add(this.txtfrmpage);
            this.PanPageslect.Controls.Add(this.label3);
            this.PanPageslect.Location = new System.Drawing.Point(3, 230);
            this.PanPageslect.Name = "PanPageslect";
            this.PanPageslect.Size = new System.Drawing.Size(388, 29);
            this.PanPageslect.TabIndex = 14;
            // 
            // ChkDefaultprofile
            // 
            this.ChkDefaultprofile.AutoSize = true;
            this.ChkDefaultprofile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChkDefaultprofile.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ChkDefaultprofile.FlatAppearance.BorderSize = 5;
            this.ChkDefaultprofile.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.ChkDefaultprofile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChkDefaultprofile.Location = new System.Drawing.Point(235, 4);
            this.ChkDefaultprofile.Name = "ChkDefaultprofile";
            this.ChkDefaultprofile.Size = new System.Drawing.Size(144, 20);
            this.ChkDefaultprofile.TabIndex = 15;
            this.ChkDefaultprofile.Text = "Profile Set Default";
            this.toolTip1.SetToolTip(this.ChkDefaultprofile, "if Select, This Profile  Set  As  Default");
            this.ChkDefaultprofile.UseVisualStyleBackColor = true;
            // 
            // txttopage
            // 
            this.txttopage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttopage.Location = new System.Drawing.Point(192, 3);
            this.txttopage.MaxLength = 2;
            this.txttopage.Name = "txttopage";
            this.txttopage.Size = new System.Drawing.Size(37, 23);
            this.txttopage.TabIndex = 14;
            this.toolTip1.SetToolTip(this.txttopage, "If Zero ,print  taken to last  Page\r\n ");
            this.txttopage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtfrmpage_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(128, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "To Page";
            // 
            // txtfrmpage
            // 
            this.txtfrmpage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtfrmpage.Location = new System.Drawing.Point(82, 3);
            this.txtfrmpage.MaxLength = 2;
            this.txtfrmpage.Name = "txtfrmpage";
            this.txtfrmpage.Size = new System.Drawing.Size(42, 23);
            this.txtfrmpage.TabIndex = 12;
            this.toolTip1.SetToolTip(this.txtfrmpage, "If zero Print taken from First  Page");
            this.txtfrmpage.TextChanged += new System.EventHandler(this.txtfrmpage_TextChanged);
            this.txtfrmpage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtfrmpage_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "From Page";
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = System.Drawing.Color.White;
            this.toolTip1.ForeColor = System.Drawing.Color.Blue;
            this.toolTip1.InitialDelay = 20;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Calleria";
            // 
            // BtnMoreSetting
            // 
            this.BtnMoreSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnMoreSetting.FlatAppearance.BorderSize = 0;
            this.BtnMoreSetting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.BtnMoreSetting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnMoreSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnMoreSetting.Image = global::PrjPrinter.Properties.Resources.Moreicon;
            this.BtnMoreSetting.Location = new System.Drawing.Point(356, 0);
            this.BtnMoreSetting.Name = "BtnMoreSetting";
            this.BtnMoreSetting.Size = new System.Drawing.Size(33, 26);
            this.BtnMoreSetting.TabIndex = 12;
            this.BtnMoreSetting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.BtnMoreSetting, "More Selection");
            this.BtnMoreSetting.UseVisualStyleBackColor = true;
            this.BtnMoreSetting.Click += new System.EventHandler(this.BtnMoreSetting_Click);
            // 
            // ChkSkipProfile
            // 
            this.ChkSkipProfile.AutoSize = true;
            this.ChkSkipProfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChkSkipProfile.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ChkSkipProfile.FlatAppearance.BorderSize = 5;
            this.ChkSkipProfile.FlatAppearance.CheckedBackColor = System.Drawing.Color.Lime;
            this.ChkSkipProfile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChkSkipProfile.Location = new System.Drawing.Point(10, 131);
            this.ChkSkipProfile.Name = "ChkSkipProfile";
            this.ChkSkipProfile.Size = new System.Drawing.Size(144, 20);
            this.ChkSkipProfile.TabIndex = 16;
            this.ChkSkipProfile.Text = "Profile Set Default";
            this.toolTip1.SetToolTip(this.ChkSkipProfile, "if Select, This Profile  Set  As  Default");
            this.ChkSkipProfile.UseVisualStyleBackColor = true;
            this.ChkSkipProfile.Visible = false;
            this.ChkSkipProfile.CheckedChanged += new System.EventHandler(this.ChkSkipProfile_CheckedChanged);
            // 
            // FrmPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(391, 271);
            this.Controls.Add(this.ChkSkipProfile);
            this.Controls.Add(this.PanPageslect);
            this.Controls.Add(this.PanCopyDesc);
            this.Controls.Add(this.BtnMoreSetting);
            this.Controls.Add(this.PanButton);
            this.Controls.Add(this.panprintr);
            this.Controls.Add(this.txtNoOfcopy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CmbProfile);
            this.Controls.Add(this.label21);
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmPrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bill Print";
            this.Load += new System.EventHandler(this.FrmPrint_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrint_KeyDown);
            this.panprintr.ResumeLayout(false);
            this.panprintr.PerformLayout();
            this.PanButton.ResumeLayout(false);
            this.Mailmenu.ResumeLayout(false);
            this.WhatsppWindow.ResumeLayout(false);
            this.PanCopyDesc.ResumeLayout(false);
            this.PanCopyDesc.PerformLayout();
            this.PanPageslect.ResumeLayout(false);
            this.PanPageslect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox CmbProfile;
        private System.Windows.Forms.Button CmdPrint;
        private System.Windows.Forms.Button CmdPreView;
        private System.Windows.Forms.Button CmdPdf;
        private System.Windows.Forms.Button Blnexcel;
        private System.Windows.Forms.Button BtnEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNoOfcopy;
        private System.Windows.Forms.Panel panprintr;
        private System.Windows.Forms.ComboBox PrinterName;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Panel PanButton;
        private System.Windows.Forms.ContextMenuStrip Mailmenu;
        private System.Windows.Forms.ToolStripMenuItem openMailWindowToolStripMenuItem;
        private System.Windows.Forms.Button BtnMoreSetting;
        private System.Windows.Forms.Panel PanCopyDesc;
        private System.Windows.Forms.ComboBox Cbocopydesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel PanPageslect;
        private System.Windows.Forms.TextBox txttopage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtfrmpage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkdefault;
        private System.Windows.Forms.CheckBox ChkDefaultprofile;
        private System.Windows.Forms.Button BtnCvs;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Button BtnWhatsapp;
        private System.Windows.Forms.ContextMenuStrip WhatsppWindow;
        private System.Windows.Forms.ToolStripMenuItem OpenWhatsppWind;
        private System.Windows.Forms.CheckBox ChkSkipProfile;
    }
}
