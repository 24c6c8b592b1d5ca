namespace PrjPrinter
{
    partial class FrmPreView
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
            this.PanTop = new System.Windows.Forms.Panel();
            this.LblFile = new System.Windows.Forms.Label();
            this.BtnOpen = new System.Windows.Forms.Button();
            this.SCPreview = new System.Windows.Forms.SplitContainer();
            this.DgvHeader = new System.Windows.Forms.DataGridView();
            this.DgvDetails = new System.Windows.Forms.DataGridView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PanTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SCPreview)).BeginInit();
            this.SCPreview.Panel1.SuspendLayout();
            this.SCPreview.Panel2.SuspendLayout();
            this.SCPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // PanTop
            // 
            this.PanTop.Controls.Add(this.LblFile);
            this.PanTop.Controls.Add(this.BtnOpen);
            this.PanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanTop.Location = new System.Drawing.Point(0, 0);
            this.PanTop.Name = "PanTop";
            this.PanTop.Size = new System.Drawing.Size(784, 34);
            this.PanTop.TabIndex = 0;
            // 
            // LblFile
            // 
            this.LblFile.AutoSize = true;
            this.LblFile.Location = new System.Drawing.Point(93, 10);
            this.LblFile.Name = "LblFile";
            this.LblFile.Size = new System.Drawing.Size(0, 13);
            this.LblFile.TabIndex = 1;
            // 
            // BtnOpen
            // 
            this.BtnOpen.Image = global::PrjPrinter.Properties.Resources.PreviewXml;
            this.BtnOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnOpen.Location = new System.Drawing.Point(6, 4);
            this.BtnOpen.Name = "BtnOpen";
            this.BtnOpen.Size = new System.Drawing.Size(81, 26);
            this.BtnOpen.TabIndex = 0;
            this.BtnOpen.Text = "Open";
            this.BtnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnOpen.UseVisualStyleBackColor = true;
            this.BtnOpen.Click += new System.EventHandler(this.BtnOpen_Click);
            // 
            // SCPreview
            // 
            this.SCPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SCPreview.Location = new System.Drawing.Point(0, 34);
            this.SCPreview.Name = "SCPreview";
            this.SCPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SCPreview.Panel1
            // 
            this.SCPreview.Panel1.Controls.Add(this.DgvHeader);
            // 
            // SCPreview.Panel2
            // 
            this.SCPreview.Panel2.Controls.Add(this.DgvDetails);
            this.SCPreview.Size = new System.Drawing.Size(784, 427);
            this.SCPreview.SplitterDistance = 90;
            this.SCPreview.TabIndex = 1;
            // 
            // DgvHeader
            // 
            this.DgvHeader.AllowUserToAddRows = false;
            this.DgvHeader.AllowUserToDeleteRows = false;
            this.DgvHeader.BackgroundColor = System.Drawing.Color.White;
            this.DgvHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvHeader.Location = new System.Drawing.Point(0, 0);
            this.DgvHeader.Name = "DgvHeader";
            this.DgvHeader.ReadOnly = true;
            this.DgvHeader.Size = new System.Drawing.Size(784, 90);
            this.DgvHeader.TabIndex = 0;
            // 
            // DgvDetails
            // 
            this.DgvDetails.AllowUserToAddRows = false;
            this.DgvDetails.AllowUserToDeleteRows = false;
            this.DgvDetails.BackgroundColor = System.Drawing.Color.White;
            this.DgvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvDetails.Location = new System.Drawing.Point(0, 0);
            this.DgvDetails.Name = "DgvDetails";
            this.DgvDetails.ReadOnly = true;
            this.DgvDetails.Size = new System.Drawing.Size(784, 333);
            this.DgvDetails.TabIndex = 0;
            // 
            // FrmPreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Cornsilk;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.SCPreview);
            this.Controls.Add(this.PanTop);
            this.Name = "FrmPreView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profile XML Preview";
            this.PanTop.ResumeLayout(false);
            this.PanTop.PerformLayout();
            this.SCPreview.Panel1.ResumeLayout(false);
            this.SCPreview.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SCPreview)).EndInit();
            this.SCPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PanTop;
        private System.Windows.Forms.Label LblFile;
        private System.Windows.Forms.Button BtnOpen;
        private System.Windows.Forms.SplitContainer SCPreview;
        private System.Windows.Forms.DataGridView DgvHeader;
        private System.Windows.Forms.DataGridView DgvDetails;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
