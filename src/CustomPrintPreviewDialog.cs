using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Print preview dialog whose stock toolstrip gets an Edit button that opens the layout editor.
    /// </summary>
    internal class CustomPrintPreviewDialog : PrintPreviewDialog
    {
        public event EventHandler PrintDocument;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public CustomPrintPreviewDialog()
        {
            // The key lookup does not depend on case, and the block is skipped if no such
            // toolstrip exists.
            if (this.Controls.ContainsKey("toolstrip1"))
            {
                ToolStrip toolstrip = (ToolStrip)this.Controls["toolstrip1"];
                System.Windows.Forms.ToolStripButton btedit = new System.Windows.Forms.ToolStripButton();
                btedit.Text = "Edit";
                btedit.Click += new System.EventHandler(this.EditDocument);
                btedit.Visible = true;
                toolstrip.Items.Add(btedit);
                // The Edit button was appended last, so index 0 is the first button the stock
                // toolstrip held.
                toolstrip.Items.RemoveAt(0);
            }
            else if (this.Controls.Count > 0 && this.Controls[0] is ToolBar)
            {
                // Mono's dialog has an unnamed ToolBar in place of the ToolStrip. Its print button
                // (first) does nothing there, so the Edit button takes its place; the end of the
                // bar lies under Mono's own Close button. Text beside the icons keeps "Edit" legible.
                ToolBar toolbar = (ToolBar)this.Controls[0];
                ToolBarButton btedit = new ToolBarButton("Edit");
                toolbar.Buttons[0] = btedit;
                toolbar.TextAlign = ToolBarTextAlign.Right;
                toolbar.ButtonClick += (s, e) => { if (e.Button == btedit) this.EditDocument(s, e); };
            }
        }

        protected void PrintFile(object sender, EventArgs e)
        {
            System.Windows.MessageBox.Show("OK");
        }

        protected void EditDocument(object sender, EventArgs e)
        {
            // Shown modally, so preview stays blocked until the editor closes.
            FrmNewPrintProfile frm = new FrmNewPrintProfile();
            
            frm.ShowDialog();
            frm.Dispose();
        }

        // Mono's preview leaves its own print controller on the document, so a later Print() of it
        // would only render another preview; the standard controller is put back, as .NET does.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.Document != null)
                this.Document.PrintController = new System.Drawing.Printing.StandardPrintController();
            base.OnFormClosed(e);
        }

        protected virtual void OnPrintDocument()
        {
            // Null when nobody has subscribed.
            if (this.PrintDocument != null)
            {
                this.PrintDocument(this, EventArgs.Empty);
            }
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomPrintPreviewDialog
            // 
            this.ClientSize = new System.Drawing.Size(777, 350);
            this.Name = "CustomPrintPreviewDialog";
            this.ResumeLayout(false);

        }
    }
}
