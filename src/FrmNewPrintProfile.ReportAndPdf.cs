/*
 * Gives the print-profile designer form its output paths: PDF export, sending a report to a
 * printer or preview, and menu handlers that edit the controls on the design surface.
 * DisplayReport reads the profile's header row and copies the caller's tables, page range, company
 * and year into form fields before any printing starts. Laser profiles, and Windows-print profiles
 * being previewed, are printed through prnDocument with a PaperSize built from the header. Every
 * other case goes to ClsReportPrintPreView.WinDotMatrix once per copy. The designer handlers
 * change label colour, add summary controls and set up QR boxes, and objprt.Savedetails stores
 * colour changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using PrjPrinter.Resources;
using GarreDor.Common;
namespace PrjPrinter
{
    public partial class FrmNewPrintProfile : System.Windows.Forms.Form
    {
        #region Print status and PDF

        /// <summary>
        /// Passes all four arguments unchanged to a SaveData object created with 0, and adds no
        /// checks of its own.
        /// </summary>
        private void UpdatePrintStatus(string strprntfor, long Seqno, int companyid,string tranyear)
        {
            new SaveData(0).UpdatePrintStatus(strprntfor, Seqno, companyid, tranyear);

        }
        #region Pdf Export
        /// <summary>
        /// Exports only when the profile's PPH_PrinterType is 0. Any other type shows an alert and
        /// returns an empty string. The header table must hold at least one row, because Rows[0] is
        /// read without a check.
        /// </summary>
        public string Savepdf(int intprofileid, int Seqno, string strprintfor, int companyid, string strtranyear, bool Blnview, string frmdate, string todate)
        {
            DataTable dt = objprint.GetPrnHeader(intprofileid);
            string finfilename = "";
            if (int.Parse(dt.Rows[0]["PPH_PrinterType"].ToString()) == 0)
            {
                // The form's Graphics object is passed to the preview engine, which writes the PDF
                // and returns the path of the file it created.
                System.Drawing.Graphics graphics = this.CreateGraphics();
                ObjprintView = ClsPrintPreView.Instance();
                finfilename = ObjprintView.Savepdf(intprofileid, Seqno, strprintfor, graphics, companyid, strtranyear, frmdate, todate);
                // Blnview only controls whether the new file is opened afterwards; the path is
                // returned either way.
                if (Blnview)
                {
                    Cls_Print.OpenFile(finfilename);
                }
            }
            else
            {
                AppMessages.DisplayAlertMessage("PDF Export only support for Laser print Profile");
            }
            return finfilename;
        }
        #endregion

        #endregion
        #region Form Events

        #region Combobox methods
        /// <summary>
        /// Owner-draw handler for the profile combo box; each item is read as a DataRowView. Any
        /// exception is swallowed, so an item that fails to draw shows only its background.
        /// </summary>
        private void CmbProfile_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                // Windows Forms raises DrawItem with index -1 when there is no item to draw, so
                // nothing but the list items is painted.
                if (e.Index >= 0)
                {
                    e.DrawBackground();

                    // Get your data item
                    var item = (DataRowView)CmbProfile.Items[e.Index];

                    Brush color;

                    string itemContent = "";
                    color = Brushes.Black;

                    // But here I set the color based on the data item
                    if (item != null)
                    {
                        itemContent = item["PPH_ProfileName"].ToString();
                        // Only the text "0" counts as inactive and is drawn red. Any other value,
                        // including an empty or DBNull field (which gives ""), is drawn black as
                        // active.
                        string Active = item["PPH_Active"].ToString() == "0" ? " Inactive" : " Active";
                        if (Active == " Active")
                        {
                            color = Brushes.Black;
                        }
                        else
                        {
                            color = Brushes.Red;
                        }
                    }

                    // Now just draw the string
                    e.Graphics.DrawString(itemContent, CmbProfile.Font, color, e.Bounds.X, e.Bounds.Y);
                }
            }
            catch
            {

            }
        }
        #endregion

        #endregion

        #region Windows print
        /// <summary>
        /// Turning on Windows print disables the manual-spacing option. It only disables the
        /// control and leaves its checked state as it was.
        /// </summary>
        private void ChkwinPrint_CheckedChanged(object sender, EventArgs e)
        {
            chkmanualspace.Enabled = !ChkwinPrint.Checked;
        }
        #endregion
        #region Toolbar Events

        /// <summary>
        /// Opens the preview form without a modal wait and without passing it a profile.
        /// </summary>
        private void TSBXMlpreview_Click(object sender, EventArgs e)
        {
            FrmPreView vw = new FrmPreView();
            vw.Show();
        }
        #endregion
        #region ChildLinkage
        /// <summary>
        /// The child-profile form gets the current profile ID, its purpose and its name. It opens
        /// without a modal wait, so the designer stays usable.
        /// </summary>
        private void BtnAddChildProfile_Click(object sender, EventArgs e)
        {
            FrmChildProfile child = new FrmChildProfile(IntProfileID.ToString(), ObjPrntSave.StrPPH_ProfileFor, ObjPrntSave.StrPPH_ProfileName);
            child.Show();
        }
        #endregion

        #region Report Printing

        /// <summary>
        /// Returns "" on success or when IntReportID is 0, in which case nothing is done. If no
        /// valid printer is found it shows a message and returns that message text. A non-empty
        /// PrinterName overrides the printer stored in the profile.
        /// </summary>
        public string DisplayReport(int profileid, int IntReportID, string strprntfor, int companyid, string tranyear, int NoOfCopy, DataTable Dthedaer,
            DataTable DtDetail, Boolean BlnPrint = true, string PrinterName = "", int frompage = 0, int topage = 0)
        {
            ObjReportprintView = ClsReportPrintPreView.Instance();
            IntPrintReportId = IntReportID;
            IntPrintSeqno = 0;
            strPrintFor = strprntfor;
            string printername = "";
            // A report ID of 0 skips all settings and printing; only the first four fields above
            // have been assigned.
            if (IntPrintReportId != 0)
            {
                DataTable dt = objprint.GetPrnHeader(profileid);
                IntProfileID = profileid;
                Gcompanyid = companyid;
                Gtranyear = tranyear;
                GToPage = topage;
                GFrmPage = frompage;
                GDtHeader = Dthedaer;
                GDtDetail = DtDetail;
                Dataload = true;
                if (!string.IsNullOrEmpty(PrinterName))
                {
                    printername = PrinterName;
                }
                else
                {
                    printername = dt.Rows[0]["PPS_PrinterName"].ToString();
                }


                if (printername == "")
                {
                    MessageBox.Show("Please select the default printer");
                    return "Please select the default printer";
                }
                if (!objprint.validatePrinterName(printername))
                {
                    MessageBox.Show("Please select the default printer(Invalid Printer Name)");
                    return "Please select the default printer";
                }
                // PrinterType 0 always goes through prnDocument. A profile with PPH_WinPrint 1
                // uses it only when BlnPrint is false (preview). A Windows-print run that actually
                // prints, and every other profile, goes to the dot-matrix branch below.
                if (int.Parse(dt.Rows[0]["PPH_PrinterType"].ToString()) == 0 || (int.Parse(dt.Rows[0]["PPH_WinPrint"].ToString()) == 1 && BlnPrint == false))
                {
                    System.Drawing.Printing.PaperSize papersize;
                    // For landscape the stored height becomes the PaperSize width and the stored
                    // width its height. Both values are converted with GetPixelValue, and the name
                    // "A4Portrait" is only a label.
                    if (dt.Rows[0]["PPH_orientation"].ToString() == "L")
                    {
                        papersize = new System.Drawing.Printing.PaperSize("A4Portrait",
                            System.Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()))),
                            System.Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()))));
                        // PPH_CopyTobottom 1 doubles the height and 2 doubles the width; for
                        // example a height of 500 becomes 1000. Any other value leaves the size as
                        // it is.
                        if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 1)
                        {
                            papersize.Height = papersize.Height * 2;
                        }
                        else if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 2)
                        {
                            papersize.Width = papersize.Width * 2;
                        }
                        // Unless PPH_PaperModel is "2", the paper kind is chosen from the stored
                        // width: 210 gives A4 and 300 gives Legal, because only values above 297
                        // count as Legal.
                        if (dt.Rows[0]["PPH_PaperModel"].ToString() != "2")
                        {
                            if (double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()) > 297)
                            {
                                papersize.RawKind = (int)PaperKind.Legal;
                            }
                            else
                            {
                                papersize.RawKind = (int)PaperKind.A4;
                            }
                        }
                    }
                    else
                    {
                        // The portrait size uses the stored width and height in their own order.
                        papersize = new System.Drawing.Printing.PaperSize("Sample",
                           System.Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()))),
                           System.Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()))));
                        if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 1)
                        {
                            papersize.Height = papersize.Height * 2;
                        }
                        else if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 2)
                        {
                            papersize.Width = papersize.Width * 2;
                        }
                        // The portrait case tests the stored height against 297, not the width.
                        if (dt.Rows[0]["PPH_PaperModel"].ToString() != "2")
                        {
                            if (double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()) > 297)
                            {
                                papersize.RawKind = (int)PaperKind.Legal;
                            }
                            else
                            {
                                papersize.RawKind = (int)PaperKind.A4;
                            }
                        }

                    }

                    // A non-zero PPH_RawKind overrides whatever kind the steps above chose,
                    // including the A4/Legal choice.
                    if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_RawKind"].ToString()) != 0)
                    {
                        papersize.RawKind = CommonUtil.ConvertToInt(dt.Rows[0]["PPH_RawKind"].ToString());
                    }
                    prnDocument.DefaultPageSettings.PaperSize = papersize;

                    // The landscape flag is set separately from the dimension swap above, and both
                    // are driven by the same "L" value.
                    if (dt.Rows[0]["PPH_orientation"].ToString() == "L")
                    {
                        prnDocument.DefaultPageSettings.Landscape = true;
                    }
                    else
                    {
                        prnDocument.DefaultPageSettings.Landscape = false;
                    }
                    // Preview sets NoofCopy to 1 and blocks in ShowDialog until the user closes
                    // the window.
                    if (BlnPrint == false)
                    {
                        prnPreview.Document = prnDocument;

                        prnPreview.WindowState = FormWindowState.Maximized;
                        NoofCopy = 1;
                        prnPreview.ShowDialog();
                    }
                    else
                    {
                        #region getprinter name from Global printer list
                        // The printer name is assigned and then read back from the settings; an
                        // empty result stops the print with a message.
                        prnDocument.PrinterSettings.PrinterName = printername;
                        if (prnDocument.PrinterSettings.PrinterName == "")
                        {
                            MessageBox.Show("Please select the default printer");
                            return "Please select the default printer";
                        }
                        #endregion
                        // The form field NoofCopy is set to 1 on this path too, before Print
                        // starts the document's print events.
                        NoofCopy = 1;
                        prnDocument.Print();
                    }
                }
                else
                {

                    // This branch renders through the dot-matrix engine and never uses prnDocument
                    // or its PaperSize.
                    System.Drawing.Graphics graphics = this.CreateGraphics();
                    // PaperHeight takes the stored height; the stored width goes in the argument
                    // after it.
                    float PaperHeight = float.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString());
                    // A copy count of 0 becomes 1, and preview always uses 1. For example,
                    // NoOfCopy 3 with BlnPrint true makes three calls numbered 1, 2 and 3. A
                    // negative count runs the loop zero times.
                    if (NoOfCopy == 0)
                    {
                        NoOfCopy = 1;                        
                    }
                    if (BlnPrint == false)
                    {
                        NoOfCopy = 1;                      
                    }
                    // Each copy is printed under its own number, from the first row, by an engine of
                    // its own.
                    for (int attempt = 0; attempt < NoOfCopy; attempt++)
                    {
                        ObjReportprintView = ClsReportPrintPreView.Instance();
                        // The tables passed are the GDtHeader and GDtDetail fields set above.
                        // Orientation is true only for "L", and the page range is passed as the
                        // caller gave it.
                        ObjReportprintView.WinDotMatrix(profileid, IntReportID, strprntfor, graphics, companyid, tranyear, GDtHeader, GDtDetail,
                            printername, PaperHeight, float.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()),
                            dt.Rows[0]["PPH_orientation"].ToString() == "L" ? true : false, attempt + 1, frompage, topage);
                    }
                }
            }
            return "";
        }
        #endregion


        /// <summary>
        /// Acts only when the right-clicked control is a PrnLabel of type Label or Field. If a
        /// multi-selection exists in _Labels, every non-null entry gets the colour and is saved.
        /// Otherwise only the clicked control is changed and saved.
        /// </summary>
        private void TSMFontColor_Click(object sender, EventArgs e)
        {
            PrnLabel control = ((PrnLabel)CMTemp.SourceControl);
            if (control.FieldType == "Label" || control.FieldType == "Field")
            {
                ColorDialog colorange = new ColorDialog();
                if (colorange.ShowDialog() == DialogResult.OK)
                {
                    if (_Labels.Length > 0)
                    {
                        // i stays at the array length while j counts up from 0, so every index is
                        // visited once. HideHandles runs on each pass, including passes over null
                        // entries.
                        for (int i = _Labels.Length, j = 0; i > j; j++)
                        {
                            var item = _Labels[j];
                            if (item != null)
                            {
                                item.ForeColor = colorange.Color;
                                objprt.Savedetails(item, IntProfileID, ObjProperty.printmode);
                            }
                            SelectBox.HideHandles();
                        }

                    }
                    else
                    {
                        control.ForeColor = colorange.Color;
                        objprt.Savedetails(control, IntProfileID, ObjProperty.printmode);
                    }
                }
            }
        }
       
        #region summary details
        /// <summary>
        /// The summary dialog is modal, so its dtControl table is read only after it closes. Rows,
        /// if any, are placed in the paper footer at x 50 and y = PicMain.Height minus the footer
        /// height.
        /// </summary>
        private void addSummarySeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmSummaryProfile childSummary = new FrmSummaryProfile(IntProfileID.ToString(), ObjPrntSave.StrPPH_ProfileFor, ObjPrntSave.StrPPH_ProfileName);
            childSummary.ShowDialog();
            DataTable dt = childSummary.dtControl;
            if (dt != null && dt.Rows.Count > 0)
            {
                LoadSummaryData(dt, PrintSection.PaperFooter, 50, PicMain.Height - objprint.footer, objprint.footer, (PicMain.Width - objprint.Ackwidth));
            }
        }
        /// <summary>
        /// For each row it first appends a "Summary" entry holding PFQ_ID and 3 to the form's
        /// dtControl. It then calls PastControl at the given position with a 130 by 100 size. Every
        /// row therefore gets the same starting position.
        /// </summary>
        private void LoadSummaryData(DataTable Dt, int section = PrintSection.PaperFooter, int defaultxpos = 0, int defaultypos = 0, int footerhight = 0, int footerwidth = 0)
        {

            foreach (DataRow dr in Dt.Rows)
            {
                dtControl.Rows.Add(new object[] { "Summary", dr["PFQ_ID"].ToString(), 3 });
                this.PastControl(defaultxpos, defaultypos, PrintSection.PaperFooter, 130, 100);
            }
        }
        /// <summary>
        /// Closes the summary sub-window by calling SubWindows with an empty name.
        /// </summary>
        private void PBSumClose_Click(object sender, EventArgs e)
        {
            this.SubWindows("");
        }
        private void SCMain_Panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }


        #endregion

        /// <summary>
        /// Needs more than one QR field row; a single row is treated the same as none. Only
        /// controls of type Box are handled. After the modal QR dialog closes, the field name and
        /// alignment are read again from PrePrint_Details by profile ID and field index.
        /// </summary>
        private void qRCodeSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dt = objprint.GetQRCodeFields(ObjPrntSave.StrPPH_ProfileFor);
            if (dt != null && dt.Rows.Count > 1)
            {
                var cntrl = ((PrnLabel)BoxMenu.SourceControl);
                if (cntrl.FieldType == "Box")
                {
                    FrmQRCodeSetting childQR = new FrmQRCodeSetting(IntProfileID.ToString(), ObjPrntSave.StrPPH_ProfileFor, ObjPrntSave.StrPPH_ProfileName, cntrl.ID.ToString());
                    childQR.ShowDialog();
                    string fieldname = new DatabaseUtil().GetValue("Select PPD_FieldName from  PrePrint_Details where PPD_ProfileID='" + IntProfileID.ToString() + "'   and PPD_FieldIndex=" + cntrl.ID.ToString()).ToString();
                    // An empty field name clears the control's image, leaving it with no QR
                    // preview.
                    if (!string.IsNullOrEmpty(fieldname))
                    {
                        cntrl.Text = fieldname;
                        cntrl.Image = PrjPrinter.Properties.Resources.QRCodesample;
                        cntrl.FieldAlaingMent = new DatabaseUtil().GetValue("Select PPD_FieldAlaingMent from  PrePrint_Details where PPD_ProfileID='" + IntProfileID.ToString() + "'   and PPD_FieldIndex=" + cntrl.ID.ToString()).ToString();
                        var qrdiamension = CommonUtil.ConvertTofloat(new DatabaseUtil().GetValue("select optid from Options where optname='QRxdimension'", "13").ToString());
                        var qrsample = new DatabaseUtil().GetValue("select optdesc from Options where optname='QRSampleIRN'", "").ToString();

                        // A QR image is generated from the alignment value, the QRxdimension
                        // option and the QRSampleIRN sample only to measure it. The control takes
                        // its width and height, and the image is disposed right away.
                        var image = Barcode.GenerateQRCode(cntrl.FieldAlaingMent, qrdiamension, qrsample);
                        cntrl.Width = image.Width;
                        cntrl.Height = image.Height;
                        image.Dispose();
                    }
                    else
                    {
                        cntrl.Image = null;
                    }
                }
            }
            else
            {
                MessageBox.Show("QR Code Fields not available");
            }
        }

        /// <summary>
        /// Designer components are released only when disposing is true; the base Dispose is always
        /// called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
