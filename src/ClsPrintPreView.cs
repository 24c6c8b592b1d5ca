/*
 * Lays out a sales bill from a print profile on one of four targets: the laser printer's page
 * graphics (StrPrintMode "L"), a PdfSharp document ("P"), a DotMatrix.VBWinPrint job ("WD"), or a
 * text file of padded lines sent raw to a printer (SubDotMatrix). Each entry point normally calls
 * SubDataLoad first, which fills fields with the profile's layout tables and the bill's header and
 * detail tables, and works out line counts and the page total. Drawing then runs the paper header
 * and acknowledgement, the detail sections in a set order (sales, supplied items, sales return,
 * expiry return, replacement), and the paper footer, with the profile's boxes and lines around
 * them. Position is shared through fields such as introwcnt, intresumeline, linenochk, CutYpos,
 * IntpageNo and Strprintsec. PrintNextpageVaidate decides page breaks; for laser output it sets
 * HasMorePages, and the next PrintPage call to SubLaserprint resumes where those fields point.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Drawing;
using GarreDor.Common;
using System.Windows.Forms;
using System.Drawing.Printing;
using DotMatrix;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using Microsoft.VisualBasic;
 
 
namespace PrjPrinter
{
    /// <summary>
    /// Keeps layout and paging state in instance fields, so one object renders one bill at a time.
    /// Each entry point resets the counters it relies on before walking the tables, and
    /// SubLaserprint relies on the same fields surviving from one PrintPage call to the next.
    /// </summary>
    class ClsPrintPreView:Cls_Print
    {
        /// <summary>
        /// Default text brush for laser output. DrawString falls back to it when a layout row's
        /// PPD_ColorCode is 0 or cannot be converted.
        /// </summary>
        private System.Drawing.SolidBrush BlackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
 
        /// <summary>
        /// Set by Instance(), which builds a new object on each call, so a caller never gets state
        /// left from an earlier bill through this field.
        /// </summary>
        static ClsPrintPreView instance;
        private System.Data.DataTable dtPrinter;
        /// <summary>
        /// Bill header; row 0 supplies the values of header and footer fields, the skip-flag
        /// columns named by labels, and the text encoded in QR code boxes.
        /// </summary>
        private System.Data.DataTable dtsalesHeader;
        /// <summary>
        /// Detail sections filled by SubDataLoad from GetSalesValue kinds 1, 2, 3, 6 and 7. The
        /// replacement and expiry-return tables are null when the sales options switch them off, so
        /// every use checks for null first.
        /// </summary>
        private System.Data.DataTable dtsalesdetails;
        private System.Data.DataTable dtRtndetails;
        private System.Data.DataTable dtDCdetails;
        /// <summary>
        /// Loaded by SubDotMatrix from getDraftFont. GetFont and getspace look rows up by
        /// pdf_FontName in upper case to get the open and close text put around a value when manual
        /// spacing is on.
        /// </summary>
        private System.Data.DataTable DraftFont;
        private System.Data.DataTable dtReplacementdetails;
        private System.Data.DataTable dtExpRtndetails;
 
 
        /// <summary>
        /// With "FontCmd", GetFont builds manual-spacing font text from comma-separated character
        /// codes; any other value makes it use the stored function strings. SubDotMatrix reloads it
        /// from the DraftFontMode option, passing "FontFunc" as the default.
        /// </summary>
        string strfontmode = "FontFunc";
        /// <summary>
        /// Writer for the dot-matrix text file. SubDotMatrix opens it, Sub_Writefile fills it and
        /// SubDotMatrix closes it before sending, so PrintLine works only between those steps.
        /// </summary>
        System.IO.StreamWriter swPrintFile;
        /// <summary>
        /// Set only by SubDotMatrix. GetFont and Getdivvalue honour the named draft fonts only
        /// while it is true, and SubLaserprint clears it again.
        /// </summary>
        private bool Blndotmatrix;
        /// <summary>
        /// True while the current laser page ends before the bill does. SubLaserprint reads it to
        /// pick the first-page or continuation branch, and SubDrawline and SubDrawbox use it to
        /// tell a continued page from the last one. WD and PDF output set it mainly around the
        /// lines drawn just before a new page.
        /// </summary>
        private bool BlnHasmore;
        /// <summary>
        /// Set when PPH_manualSpc is "1". Dot-matrix columns then come from each field's
        /// PPD_FntSpace count and fonts from DraftFont, instead of from the X position in
        /// millimetres divided by a character width.
        /// </summary>
        private bool BlnFrontSpcDB;
        /// <summary>
        /// Set by the detail methods once the profile has detail rows to lay out. An entry point
        /// that finds it still false draws the page header itself, so a profile without detail rows
        /// still gets one.
        /// </summary>
        private bool BlnPrintDtl;
        /// <summary>
        /// Copy layout from PPH_CopyTobottom: 1 repeats every laser drawing HeightCopyAs pixels
        /// lower, 2 repeats it widthCopyAs pixels to the right, 0 draws once. PDF and WD output
        /// ignore the offsets.
        /// </summary>
        private int IntCopyAs;
        private float HeightCopyAs;
        private float widthCopyAs;
 
        /// <summary>
        /// Chooses the drawing target: "L" laser Graphics, "P" PdfSharp page, "WD"
        /// DotMatrix.VBWinPrint. DrawString sends any value other than "L" and "WD" to the PDF
        /// branch, while DrawLine, DrawRectangle and DrawImage draw nothing in "WD" mode.
        /// </summary>
        public string StrPrintMode = "L";
        /// <summary>
        /// 1-based number of the page being laid out. Section-1 and section-6 boxes and lines
        /// appear only while it is 1, PageNo fields print it, and the Frompage and Topage checks
        /// compare it.
        /// </summary>
        int IntpageNo;
        int Intprofileid;
        /// <summary>
        /// Section titles printed as a heading line before the supplied-item, sales-return,
        /// expiry-replacement and expiry-return sections; SubDataLoad and SubDotMatrix load them
        /// from GetTitle with the defaults given there.
        /// </summary>
        string StrSRTitle="";
        string StrExpTitle = "";
        string StrDcTitle="";
        string StrExpRtnTitle = "";
 
 
        /// <summary>
        /// Layout rows of the print profile, one table per section. dtprintheader row 0 holds the
        /// page settings used everywhere below: section heights in millimetres, copy layout,
        /// grouping, ordering, line spacing and paper model.
        /// </summary>
        System.Data.DataTable dtprintheader;
        System.Data.DataTable dtprintheddetails;
        System.Data.DataTable dtprintdtdetails;
        System.Data.DataTable dtprintftdetails;
        System.Data.DataTable dtprintPageftdetails;
        System.Data.DataTable dtprintLines;
        System.Data.DataTable dtprintPageheddetails;
        System.Data.DataTable dtprintAckDetails;
        System.Data.DataTable dtprintSummaryDetails;
 
        /// <summary>
        /// PrntSRDCBold option. 1 makes section titles bold by switching the shared Prod_Name or
        /// Detail_SubTitle layout row's PPD_FontBold to 1 for that one draw and back afterwards.
        /// </summary>
        int BlnPrintBold;
        int InttotPaperline;
        /// <summary>
        /// Paging rule. 0 lends paper header and footer lines to the detail area depending on the
        /// page, 1 breaks as soon as the detail line count is reached, 2 never breaks, and PDF
        /// output then sizes its single page to the content.
        /// </summary>
        int IntPaperModel;
        /// <summary>
        /// Running Y of the next detail line on the current page. SubLaserfooter also advances it
        /// when called with Blndefaultypos false, and the continuous-paper footer is placed from
        /// it.
        /// </summary>
        float CutYpos;
        /// <summary>
        /// Section heights in lines: millimetres / 5 for laser (GetlasrerSectionLine) or / 4.3 for
        /// dot matrix (GetSectionLine). Inthedline is the paper header; Intpagehedline and
        /// Intpageftline are the page header and footer.
        /// </summary>
        int Inthedline;
        int IntLineSpace;
        int Intpagehedline;
        int Intpageftline;
        /// <summary>
        /// Indent of manual-spacing dot-matrix section titles: the column count before the
        /// Prod_Name field, set while a detail row is laid out.
        /// </summary>
        int intdtheaderfontspace = 0;
        /// <summary>
        /// Full path of the dot-matrix text file last written. SubDotMatrix sets it just before
        /// opening the writer, so callers can read it afterwards.
        /// </summary>
        string _StrPPH_fileName;
        public String StrPPH_fileName
        {
            get { return _StrPPH_fileName; }
            set { _StrPPH_fileName = value; }
        }
 
        /// <summary>
        /// Detail lines that fit on a page: PPH_NoOfRows when non-zero, otherwise derived from
        /// PPH_PageDetail. Intftline is the paper footer height in lines, which the fixed model
        /// adds to the detail area while enough lines remain.
        /// </summary>
        int Intdtline;
        int Intftline;
        /// <summary>
        /// Scratch millimetre Y and X of the dot-matrix field being placed.
        /// </summary>
        int intmmYpos;
        int intmmXpos;
        /// <summary>
        /// Spaces to put before the current dot-matrix field. It is negative when the text already
        /// on the line passes the field's column, and getspace then returns an empty string.
        /// </summary>
        int intSpcace;
        /// <summary>
        /// Counts from PPH_Backward and pph_forward: the feed lines SubDotMatrix writes before and
        /// after the bill.
        /// </summary>
        int intbackward;
        int intforward;
        /// <summary>
        /// Page total printed by TotalPageNo fields; SubDataLoad computes it, and it starts at 1.
        /// </summary>
        int IntTotalPage=1;
        /// <summary>
        /// Detail section reached by laser output: "" for sales, then "DC", "SR", "ESR", "EX". A
        /// continuation call to SubLaserprint resumes at the section it names.
        /// </summary>
        string Strprintsec = "";
        /// <summary>
        /// First row of the current section table still to print; set at a page break and cleared
        /// when a new section starts.
        /// </summary>
        int introwcnt = 0;
        /// <summary>
        /// Non-zero once the current section has broken to a new page (intdropcnt + 1 at the
        /// break). The fixed model then adds the paper header lines to the detail area.
        /// </summary>
        int intworddroprowcnt = 0;
        /// <summary>
        /// Rows of the current section counted as fully printed; compared with the section row
        /// count plus Nextdetailcnt to tell whether anything is left.
        /// </summary>
        int intPrintedRecord = 0;
        /// <summary>
        /// Extra wrapped lines printed in the current section, added to intPrintedRecord when
        /// deciding whether everything is done.
        /// </summary>
        int intPrintedworddrop = 0;
        /// <summary>
        /// Layout lines of row introwcnt already printed when a page break fell inside the row; 0
        /// when the row starts afresh.
        /// </summary>
        int intresumeline = 0;
        /// <summary>
        /// Serial number last given to an item row in the current section; written into each row's
        /// Sno column before drawing.
        /// </summary>
        int intSnocnt = 0;
        /// <summary>
        /// Dot-matrix line counts of sections after the current one (rows plus one title line),
        /// passed as RtnCnt so the fixed model knows more lines follow.
        /// </summary>
        int intRtnrowcnt = 0;
        int intDCrowcnt = 0;
        int intrplrowcnt = 0;
 
 
 
        int intline = 0;
        /// <summary>
        /// Column where the dot-matrix Prod_Name field starts; section titles are indented by it
        /// when manual spacing is off.
        /// </summary>
        int IntdotDesSpace;
        /// <summary>
        /// Pixel height of one Arial 9 line measured by CurrentY. Multiplied by the paper header's
        /// 4.3 mm line count it gives dtstrpos, the upward shift applied on continued laser pages.
        /// </summary>
        int mmlaservalue;
 
        /// <summary>
        /// 1-based copy number; entry IntNoofCopy − 1 of the comma-separated PPH_CopyDesc names the
        /// copy.
        /// </summary>
        int IntNoofCopy;
        /// <summary>
        /// Detail lines used on the current page, including section titles and wrapped lines; 0
        /// marks the start of a page.
        /// </summary>
        int linenochk = 0;
        /// <summary>
        /// Dot-matrix output built line by line. Sub_Writefile writes a null entry as an empty
        /// line, except in the continuous model where it is skipped.
        /// </summary>
        string[] StrDtPrintLine = new string[0];
        /// <summary>
        /// Padding SubDotMatrixDtLine puts in front of the next field's text; the callers set it
        /// before each field.
        /// </summary>
        string strSpace = "";
        string strCopydesc="";
        /// <summary>
        /// Y where the last detail row ended on the current page. Detail-area lines and boxes stop
        /// there, and 0 makes them use their stored position instead.
        /// </summary>
        float IntlastYpos=0;
 
        /// <summary>
        /// Current PdfSharp page graphics; pdfAddNewpage repoints it at each new page. Lgraph is
        /// needed in PDF and WD modes as well, because CurrentY measures text on it.
        /// </summary>
        PdfSharp.Drawing.XGraphics Pgraph;
        System.Drawing.Graphics Lgraph;
        PdfSharp.Pdf.PdfDocument pdf;
        string StrTranYear;
        int companyid = 0;
 
 
        /// <summary>
        /// Page range to output; 0 on either side means no limit.
        /// </summary>
        int Frompage = 0;
        int Topage = 0;
        int GolProfileID = 0;
 
        /// <summary>
        /// Height given to the next PDF page. 0 makes pdfAddNewpage read PPH_PaperHeight, while the
        /// continuous model fills it from the content before the first page.
        /// </summary>
        int pdfpaperheight = 0;
 
        /// <summary>
        /// Extra wrapped lines and line counts per detail section. The row counts of the later
        /// sections are the row count plus one title line, or 0 when the section is empty.
        /// </summary>
        int IntSalesworddrop;
        int IntRtnworddrop;
        int IntReplaceworddrop;
        int IntDcworddrop;
        int IntExpRtnworddrop;
        int IntSalesRowCount;
        int IntRtnRowCount;
        int IntReplaceRowCount;
        int IntDcRowCount;
        int IntExpRntRowCount;
        /// <summary>
        /// Graphics state saved at the first laser page and restored before a further page is drawn
        /// within the same PrintPage call.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsState transState;
        /// <summary>
        /// Options Draftbackwardsize and Draftbackwardmode. With manual spacing and mode 1, the
        /// feed lines before and after the bill carry backwardsize as a number.
        /// </summary>
        int backwardsize;
        int backwardnew;
 
        static ClsPrintPreView()
        {
        }
        public ClsPrintPreView()
        {
        }
        /// <summary>
        /// Returns a new object each time and keeps it in the static field, so no paging state is
        /// shared with an earlier call.
        /// </summary>
        public static ClsPrintPreView Instance()
        {
            instance = new ClsPrintPreView();
            return instance;
        }
        /// <summary>
        /// Adds a portrait PDF page sized from the profile, points Pgraph at it so later Draw calls
        /// land there, and draws the boxes for the start of a page. Needs dtprintheader loaded and
        /// pdf created.
        /// </summary>
        public void pdfAddNewpage()
        {
            if (pdfpaperheight == 0)
            {
                // Read once. Later pages reuse the height, and Savepdf resets it to 0, or to the
                // measured continuous height, before the first page.
                pdfpaperheight = Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperHeight"].ToString())));
 
            }
            PdfSharp.Pdf.PdfPage page = pdf.AddPage();
            page.Orientation = PdfSharp.PageOrientation.Portrait;
            page.Height = pdfpaperheight;
            page.Width = Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperWidth"].ToString())));
            XGraphics gfx = XGraphics.FromPdfPage(page);
            Pgraph = gfx;
            // The default argument true draws every box except section 3; those wait for the
            // closing subdrawbox(false).
            subdrawbox();
        }
 
        /// <summary>
        /// Writes the bill as a PDF and returns its full path, or "" when the bill has no header
        /// row or has neither sales nor supplied-item rows. Detail sections call pdfAddNewpage
        /// themselves through PrintNextpageVaidate when a page fills, so this method opens only the
        /// first page and finishes the last.
        /// </summary>
        public string Savepdf(int IntProfile, int IntSeqno, string strprntfor, System.Drawing.Graphics g,int intcompanyid, string tranyear,string FrmDate,string Tdate)
        {
            pdf = new PdfSharp.Pdf.PdfDocument();
            // The mode must be "P" before any drawing, since every Draw method branches on it.
            StrPrintMode = "P";
            companyid = intcompanyid;
            StrTranYear = tranyear;
            IntNoofCopy = 1;
            BlnPrintDtl = false;
            SubDataLoad(IntSeqno, strprntfor, IntProfile,FrmDate,Tdate);
            if (dtsalesHeader.Rows.Count == 0)
            {
                return "";
            }
            // A bill with neither sales nor supplied-item rows produces no file, even if it has
            // return or replacement rows.
            if (dtsalesdetails.Rows.Count == 0 || dtsalesdetails == null)
            {
                if (dtDCdetails == null || dtDCdetails.Rows.Count == 0)
                {
                    return "";
                }
            }
            Intprofileid = IntProfile;
            pdf.Info.Title = "Invoice Copy";
            Font fnt = new System.Drawing.Font("Arial", 9);
            Lgraph = g;
            // Measured on the caller's Graphics. dtstrpos, the shift for page headers on continued
            // pages, is built from this value.
            mmlaservalue = CurrentY("test", fnt);
            pdfpaperheight = 0;
            // Continuous model: a single page tall enough for everything. getdetailheight reloads
            // the data and returns the detail height, and the four section heights are added; 600
            // px of detail plus 150, 90, 40 and 30 px gives a 910 px page.
            if (IntPaperModel == 2)
            {
                pdfpaperheight = Convert.ToInt32(getdetailheight(Lgraph, IntProfile, IntSeqno, strprntfor,intcompanyid,tranyear,FrmDate,Tdate));
 
            
                pdfpaperheight = pdfpaperheight + Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString())))
                                                         + Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperFooter"].ToString())))
                                                         + Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString())))
                                                         + Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PageFooter"].ToString())));
            }
            // Page one's boxes (paper header and acknowledgement) are drawn only when IntpageNo is 1.
            IntpageNo = 1;
            // Opens page one; IntpageNo is 1 here, so page-one boxes are drawn.
            pdfAddNewpage();
            string filename = "";
            // The name is bill number, sequence number and a timestamp. When there is no FBillno
            // column, or reading it fails, the print-for code takes the bill number's place.
            if(dtsalesHeader.Columns.Contains("FBillno"))
            {
                try
                {
                    filename = dtsalesHeader.Rows[0]["FBillno"].ToString() + "_" + IntSeqno + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf";
                }
                catch
                {
                    filename = strprntfor + "_" + IntSeqno + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf";
                }
            }
            else
            {
                filename = strprntfor + "_" + IntSeqno + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf";
            }
            // Resolves to an Export folder beside the current working directory, created when
            // missing.
            string path = Path.Combine(System.Environment.CurrentDirectory, "../Export");
 
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
 
            }
 
            // Slashes and backslashes in the bill number become dashes, so the name cannot point
            // into a subfolder.
            path = path + "\\" + filename.Replace("\\","-").Replace("/", "-");
            IntpageNo = 1;
            // Paper header and acknowledgement are drawn once, at their stored positions, on page
            // one.
            SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader, 0F, 0F, true, 0F);
            SubLaserfooter(dtprintAckDetails, PrintSection.Ack, 0F, 0F, true, 0F);
            linenochk = 0;
            CutYpos = 0;
            // Each section gets the line counts of the sections after it as Nextdetailcnt, so the
            // fixed model keeps footer room while more follows; the last section gets 0. The
            // counters are cleared before each later section because they index that section's own
            // table.
            if (dtsalesdetails!=null && dtsalesdetails.Rows.Count > 0)
            {
                 SubLaserPageDetail(null, dtsalesdetails, "", IntSalesworddrop, IntRtnRowCount + IntDcRowCount + IntReplaceRowCount + IntExpRntRowCount);
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtDCdetails, StrDcTitle, IntDcworddrop, IntRtnRowCount + IntReplaceRowCount + IntExpRntRowCount);
                Strprintsec = "DC";
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtRtndetails, StrSRTitle, IntRtnworddrop, IntReplaceRowCount + IntExpRntRowCount);
                Strprintsec = "SR";
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtExpRtndetails, StrExpRtnTitle, IntExpRtnworddrop, IntReplaceRowCount);
                Strprintsec = "ESR";
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtReplacementdetails, StrExpTitle, IntReplaceworddrop, 0);
                Strprintsec = "EX";
            }
            // No detail section ran, so SubLaserPageDetail never drew the page header.
            if (!BlnPrintDtl)
            {
                SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, 0F, 0F, true, 0F);
            }
            if (!BlnHasmore)
            {
                // Fixed and auto models put the footer at its stored Y; continuous paper places it
                // straight below the last detail line at CutYpos.
                if (IntPaperModel != 2)
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, 0F);
                }
                else
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, CutYpos);
                }
            }
            // Closing boxes (section 3) and then the profile's lines are drawn after the footer,
            // just before saving.
            subdrawbox(false);
            subline();
            pdf.Save(path);
            return path;
 
            
        }
        /// <summary>
        /// True when double.Parse accepts the text under the current culture, so "12", " -3.5 " and
        /// "1e3" count as numbers, while null and "" do not.
        /// </summary>
        public bool IsNumeric(string Strvalue)
        {
            if (Strvalue == null)
            {
                return false;
            }
           
            try
            {
                double.Parse(Strvalue);
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// true draws the start-of-page boxes (all but section 3); false draws only the section-3
        /// closing boxes.
        /// </summary>
        public void subdrawbox( bool blnstrart = true)
        {
            SubDrawbox(Intprofileid, false, blnstrart);
        }
        /// <summary>
        /// Draws the profile's lines without the continued-page upward shift.
        /// </summary>
        public void subline()
        {
            SubDrawline(Intprofileid, false);
        }
        /// <summary>
        /// False only for pages before Frompage. Every Draw method returns early then, so such
        /// pages are laid out but leave no marks.
        /// </summary>
        bool FromPageValidate()
        {
            if (Frompage != 0 && IntpageNo < Frompage)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// False once IntpageNo passes a non-zero Topage; callers use it to stop paging.
        /// </summary>
        bool ToPageValidate()
        {
            if (Topage != 0 && IntpageNo > Topage)
            {
                return false;
            }
            return true;
        }
 
        /// <summary>
        /// Draws one layout field's text at a position on the current target. The text passes
        /// through Getformat, which applies the row's decimal places, expiry format and length cut.
        /// </summary>
        public void DrawString(string StrDrawstring, DataRow row, float xpos, float ypos)
        {
            if (!FromPageValidate())
            {
                return;
            }
            // An unfilled subtitle placeholder is not printed.
            if (row["PPD_FieldName"].ToString() == "Detail_SubTitle" && StrDrawstring == "<<SubTitle>>")
            {
                return;
            }
            if (StrPrintMode == "L")
            {
                System.Drawing.SolidBrush brush = BlackBrush;
                try
                {
                    // A non-zero PPD_ColorCode is taken as an ARGB integer; anything that cannot
                    // be converted falls back to black.
                    if (CommonUtil.ConvertToInt(row["PPD_ColorCode"].ToString()) != 0)
                    {
                        brush = new SolidBrush(Color.FromArgb(CommonUtil.ConvertToInt(row["PPD_ColorCode"].ToString())));
                    }
                }
                catch { brush = BlackBrush; }
            
                Lgraph.DrawString(Getformat(StrDrawstring, row, 0), GetFontStyle(row), brush, TextAt(Lgraph, xpos, ypos), GetTextalign(row));
                // Second copy on the same sheet. For PrintCopyDesc it shows the next copy's name:
                // with "Original,Duplicate" and IntNoofCopy 1, the first draw shows entry 0 (from
                // SubLaserfooter) and this draw shows entry 1, "Duplicate".
                if (IntCopyAs != 0 )
                {
                    if (row["PPD_FieldName"].ToString() == "PrintCopyDesc" && strCopydesc != "")
                    {
                        string[] splcopydesc = strCopydesc.Split(new char[] { ',' });
                        if (splcopydesc.Length >= (IntNoofCopy + 1) && IntNoofCopy + 1 > 0)
                        {
                            StrDrawstring = splcopydesc[IntNoofCopy];
                        }
                    }
                    Lgraph.DrawString(Getformat(StrDrawstring, row, 0), GetFontStyle(row), brush, TextAt(Lgraph, xpos + widthCopyAs, ypos + HeightCopyAs), GetTextalign(row));
                }
            }
            else if (StrPrintMode == "WD")
            {
                // WD output passes the position converted by GetMMValue together with the row's
                // own stored position, font, style flags, alignment, length, colour and width.
                DotMatrix.VBWinPrint.printText(Getformat(StrDrawstring, row, 0),
                        GetMMValue(xpos),GetMMValue(ypos), "",
                        float.Parse(row["PPD_Xpos"].ToString()),
                        float.Parse(row["PPD_YPos"].ToString()),
                        row["PPD_FontName"].ToString(),
                        float.Parse(row["PPD_FontSize"].ToString()),
                        Int16.Parse(row["PPD_FontBold"].ToString()),
                        Int16.Parse(row["PPD_FontIntalic"].ToString()),
                        Int16.Parse(row["PPD_FontUnderLine"].ToString()),
                        Int16.Parse(row["PPD_textalign"].ToString()),
                        Int16.Parse(row["PPD_textlengh"].ToString()),
                        row["PPD_ColorCode"].ToString(),
                        Int16.Parse(row["PPD_width"].ToString()),
                        "");
            }
            else
            {
                // PDF text is always black and gets no copy offset.
                Pgraph.DrawString(Getformat(StrDrawstring, row, 0), GetpdfFontStyle(row), XBrushes.Black, (double)xpos, (double)ypos, GetpdfTextalign(row));
            }
        }
        public void DrawLine(int xpos1, int ypos1, int xpos2, int ypos2, int intColor)
        {
            if (!FromPageValidate())
            {
                return;
            }
            if (StrPrintMode == "L")
            {
                Pen pen = new Pen(Color.FromArgb(intColor));
                pen.Width = 1;
                Lgraph.DrawLine(pen, xpos1, ypos1, xpos2, ypos2);
                if (IntCopyAs != 0)
                {
                    Lgraph.DrawLine(pen, xpos1 + widthCopyAs, ypos1 + HeightCopyAs, xpos2 + widthCopyAs, ypos2 + HeightCopyAs);
                }
            }
            else if (StrPrintMode == "P")
            {
                PdfSharp.Drawing.XPen pen1 = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black);
                pen1.Width = 1;
                Pgraph.DrawLine(pen1, xpos1, ypos1, xpos2, ypos2);
            }
        }
        /// <summary>
        /// Fills the rectangle with the ARGB colour and outlines it in black, 2 units wide.
        /// </summary>
        public void DrawRectangle(int xpos1, int ypos1, int width, int height, int intColor)
        {
            if (!FromPageValidate())
            {
                return;
            }
            if (StrPrintMode == "L")
            {
                Pen pen = new Pen(Color.Black);
                pen.Width = 2;
 
                // The copy's fill uses the offsets rounded up to whole pixels because Rectangle
                // takes integers, while its outline uses the exact float offsets.
                int widthCopyAs1 = (int)(Math.Ceiling(widthCopyAs));
                int HeightCopas = (int)(Math.Ceiling(HeightCopyAs));
 
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(xpos1, ypos1, width, height);
 
                Lgraph.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(intColor)), rect);
                Lgraph.DrawRectangle(pen, xpos1, ypos1, width, height);
                if (IntCopyAs != 0)
                {
                    System.Drawing.Rectangle rect1 = new System.Drawing.Rectangle(xpos1 + widthCopyAs1, ypos1 + HeightCopas, width, height);
 
                    Lgraph.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(intColor)), rect1);
                    Lgraph.DrawRectangle(pen, xpos1 + widthCopyAs, ypos1 + HeightCopyAs, width, height);
                }
            }
            else if (StrPrintMode == "P")
            {
                // PDF draws fill and outline in one call, without a copy.
                PdfSharp.Drawing.XPen pen = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black);
 
                pen.Width = 2;
                PdfSharp.Drawing.XSolidBrush brush = new XSolidBrush(XColor.FromArgb(intColor));
 
                 
                Pgraph.DrawRectangle(pen, brush, xpos1, ypos1, width, height);
            }
        }
        public void DrawImage(System.IO.MemoryStream MStream, int xpos1, int ypos1, int width, int height,System.Drawing.Image Img=null)
        {
            if (!FromPageValidate())
            {
                return;
            }
            // A supplied Img (a QR code) is drawn at its own pixel size, and width and height are
            // ignored. Otherwise the stream is decoded and stretched to width by height. PDF
            // output takes the bitmap saved as PNG.
            if (Img != null)
            {
                if (StrPrintMode == "L")
                {
 
                    Lgraph.DrawImage(Img, xpos1, ypos1, Img.Width, Img.Height);
                    if (IntCopyAs != 0)
                    {
                        Lgraph.DrawImage(Img, xpos1 + widthCopyAs, ypos1 + HeightCopyAs, Img.Width, Img.Height);
                    }
                }
                else if (StrPrintMode == "P")
                {
                    System.Drawing.Bitmap bmp = new Bitmap(Img);
                    XImage img = GetXImage(bmp);
                   
                    Pgraph.DrawImage(img, xpos1, ypos1, Img.Width, Img.Height);
                }
            }
            else
            {
                if (StrPrintMode == "L")
                {
 
                    Lgraph.DrawImage(System.Drawing.Image.FromStream(MStream), xpos1, ypos1, width, height);
                    if (IntCopyAs != 0)
                    {
                        // The stream is decoded a second time for the copy.
                        Lgraph.DrawImage(System.Drawing.Image.FromStream(MStream), xpos1 + widthCopyAs, ypos1 + HeightCopyAs, width, height);
                    }
                }
                else if (StrPrintMode == "P")
                {
                    System.Drawing.Bitmap bmp = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(MStream, true, true);
                    XImage img = GetXImage(bmp);
 
                    Pgraph.DrawImage(img, xpos1, ypos1, width, height);
                }
            }
        }
        /// <summary>
        /// Returns a new table with Dtable's rows arranged by the value of GroupByColumnName: for
        /// each value, in order of first appearance, a heading row (GroupOrder 1, Prod_Name set to
        /// the value), the matching rows (GroupOrder 2) and, with GroupTotal "1", a total row
        /// (GroupOrder 3). Rows A1, B1, A2 grouped on A and B give heading A, A1, A2, total A,
        /// heading B, B1, total B.
        /// </summary>
        private DataTable Groupby(DataTable Dtable, string GroupByColumnName, string GroupTotal)
        {
            // The two helper columns are added to the input table itself, so the clone and the
            // imported rows carry them; GroupValue lets the later sort keep each group together.
            DataColumn dcGrpOrder = new DataColumn("GroupOrder", typeof(int));
            dcGrpOrder.DefaultValue = "2";
            Dtable.Columns.Add(dcGrpOrder);
 
            DataColumn dcGrpValue = new DataColumn("GroupValue", typeof(string));
            dcGrpValue.DefaultValue = "";
            Dtable.Columns.Add(dcGrpValue);
            
            DataTable OutPutDTable = Dtable.Clone();
            
            
            var query = from row in Dtable.AsEnumerable()
                        group row by row[GroupByColumnName] into dGroup
                        select dGroup;
            foreach (var dGroup in query)
            {
                DataRow dr1 = OutPutDTable.NewRow();
                dr1["Prod_Name"] = dGroup.Key.ToString();
                dr1["GroupOrder"] = "1";
                dr1["GroupValue"] = dGroup.Key.ToString();
                if (!string.IsNullOrEmpty(dGroup.Key.ToString()))
                {
                    // A heading row is added only for a non-empty group value; the group's rows
                    // still follow.
                    OutPutDTable.Rows.Add(dr1);
                }
                foreach (DataRow dr in dGroup)
                {
                    dr["GroupValue"] = dGroup.Key.ToString();
                    OutPutDTable.ImportRow(dr);
                }
                // The total row sums each PPD_Total=1 field over the group's rows through
                // DataTable.Compute, with quotes in the key doubled for the filter. Any exception
                // drops the whole total row for that group, because the Add is inside the try.
                if (GroupTotal == "1")
                {
                    try
                    {
                        DataRow dr = OutPutDTable.NewRow();
                        dr["Prod_Name"] = "Group Total";
                        dr["GroupOrder"] = "3";
                        dr["GroupValue"] = dGroup.Key.ToString();
                        foreach (DataRow drdtPrint in dtprintdtdetails.Select("PPD_Total=1"))
                        {
                            string strsum = Dtable.Compute("Sum([" + drdtPrint["PPD_FieldName"] + "])", GroupByColumnName + "='" + dGroup.Key.ToString().Replace("'", "''") + "'").ToString();
                            dr[drdtPrint["PPD_FieldName"].ToString()] = strsum;
                        }
                        OutPutDTable.Rows.Add(dr);
                    }
                    catch
                    {
                    }
                }
            }
            return OutPutDTable;
        }
 
        
        /// <summary>
        /// Loads everything a render needs into fields: profile settings and section layouts, the
        /// bill's header and five detail tables, word-drop line counts, section line counts, copy
        /// offsets, grouping and sort order, section titles, section heights in lines, and the page
        /// total. Callers set companyid and StrTranYear first, since the data queries take them.
        /// </summary>
        public void SubDataLoad(int IntSeqno,string strprntfor,int IntProfile,string strfmdate,string strtdate)
        {
            // Copy offsets are cleared first so a profile without copy layout does not keep the
            // last one.
            IntCopyAs = 0;
            widthCopyAs = 0;
            HeightCopyAs = 0;
            // IntSalesId is the bill sequence passed to each GetSalesValue call.
            int IntSalesId = IntSeqno; GolProfileID = IntProfile;
            dtprintheader = GetPrnHeader(IntProfile);
            dtprintheddetails = GetPrnDetails(IntProfile, PrintSection.PaperHeader, 0);
            dtprintdtdetails = GetPrnDetails(IntProfile, PrintSection.Details, 0);
            dtprintftdetails = GetPrnDetails(IntProfile, PrintSection.PaperFooter, 0);
            dtprintPageheddetails = GetPrnDetails(IntProfile, PrintSection.PageHeader, 0);
            dtprintPageftdetails = GetPrnDetails(IntProfile, PrintSection.PageFooter, 0);
            dtprintAckDetails = GetPrnDetails(IntProfile, PrintSection.Ack, 0);
            // Summary child rows: section 0 with the last argument 1.
            dtprintSummaryDetails = GetPrnDetails(IntProfile, 0, 1);
            dtsalesHeader = GetSalesValue(0, IntSalesId, strprntfor,companyid, StrTranYear,strfmdate,strtdate);
            dtsalesdetails = GetSalesValue(1, IntSalesId, strprntfor, companyid, StrTranYear,strfmdate,strtdate);
            dtRtndetails = GetSalesValue(2, IntSalesId, strprntfor, companyid, StrTranYear,strfmdate,strtdate);
            dtDCdetails = GetSalesValue(3, IntSalesId, strprntfor, companyid, StrTranYear,strfmdate,strtdate);
            // For sales ("S"), the DntPrintReplaceItemSal and DntPrintExpiryItemSal options set to
            // "1" leave those tables null, and every later check skips a null table.
            if (strprntfor == "S" && GetTitle("DntPrintReplaceItemSal", "0").Equals("1"))
            {
                dtReplacementdetails = null;
            }
            else
            {
                dtReplacementdetails = GetSalesValue(6, IntSalesId, strprntfor, companyid, StrTranYear,strfmdate,strtdate);
            }
            if (strprntfor == "S" && GetTitle("DntPrintExpiryItemSal", "0").Equals("1"))
            {
                dtExpRtndetails = null;
            }
            else
            {
                dtExpRtndetails = GetSalesValue(7, IntSalesId, strprntfor, companyid, StrTranYear,strfmdate,strtdate);
            }
 
 
            // Word-drop counts start at row introwcnt, so they cover a whole table only when
            // introwcnt is 0 on entry.
            IntSalesworddrop = getworddroplinecount(dtsalesdetails);
            IntRtnworddrop = getworddroplinecount(dtRtndetails);
            IntReplaceworddrop = getworddroplinecount(dtReplacementdetails);
            IntDcworddrop = getworddroplinecount(dtDCdetails);
            IntExpRtnworddrop = getworddroplinecount(dtExpRtndetails);
            // Sales row count taken before grouping adds heading and total rows.
            IntSalesRowCount = dtsalesdetails.Rows.Count;
            IntDcRowCount = 0;
            IntRtnRowCount = 0;
            IntReplaceRowCount = 0;
            IntExpRntRowCount = 0;
            // Each non-empty later section counts one extra line for its title.
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                IntDcRowCount = dtDCdetails.Rows.Count + 1;
            }
            else
            {
                IntRtnRowCount = 0;
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                IntRtnRowCount = dtRtndetails.Rows.Count + 1;
            }
            else
            {
                IntRtnRowCount = 0;
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                IntReplaceRowCount = dtReplacementdetails.Rows.Count + 1;
            }
            else
            {
                IntReplaceRowCount = 0;
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                IntExpRntRowCount = dtExpRtndetails.Rows.Count + 1;
            }
            else
            {
                IntExpRntRowCount = 0;
            }
 
 
 
            // The copy offset is the paper size plus the gap between copies: a 148 mm paper with a
            // 5 mm gap moves the copy 153 mm, converted to pixels.
            IntCopyAs = int.Parse(dtprintheader.Rows[0]["PPH_CopyTobottom"].ToString());
            if (IntCopyAs == 1)
            {
                HeightCopyAs = GetFltPixelValue(float.Parse(dtprintheader.Rows[0]["PPH_PaperHeight"].ToString()) + float.Parse(dtprintheader.Rows[0]["PPH_CopySpace"].ToString()));
            }
            else if (IntCopyAs == 2)
            {
                widthCopyAs = GetFltPixelValue(float.Parse(dtprintheader.Rows[0]["PPH_PaperWidth"].ToString()) + float.Parse(dtprintheader.Rows[0]["PPH_CopySpace"].ToString()));
            }
 
            // Grouping applies to the sales and supplied-item tables only.
            if (dtprintheader.Rows[0]["PPH_Groupby"].ToString() != "")
            {
                dtsalesdetails = Groupby(dtsalesdetails, dtprintheader.Rows[0]["PPH_Groupby"].ToString(), dtprintheader.Rows[0]["PPH_GroupTotal"].ToString());
                if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                {
                    dtDCdetails = Groupby(dtDCdetails, dtprintheader.Rows[0]["PPH_Groupby"].ToString(), dtprintheader.Rows[0]["PPH_GroupTotal"].ToString());
                }
            }
            // Without grouping the sales rows are sorted by PPH_Orderby when such a column exists.
            // With grouping the sort is GroupValue, then GroupOrder, then PPH_Orderby, which keeps
            // each heading first and its total last.
            if (dtprintheader.Rows[0]["PPH_Orderby"].ToString() != "")
            {
                if (dtprintheader.Rows[0]["PPH_Groupby"].ToString() == "")
                {
                    if (dtsalesdetails.Columns.Contains(dtprintheader.Rows[0]["PPH_Orderby"].ToString()))
                    {
                        DataView tableView = dtsalesdetails.DefaultView;
                        tableView.Sort = dtprintheader.Rows[0]["PPH_Orderby"].ToString();
                        dtsalesdetails = tableView.ToTable();
                    }
                        
                }
                else
                {
                    if (dtsalesdetails.Columns.Contains("GroupOrder"))
                    {
                        DataView tableView = dtsalesdetails.DefaultView;
                        // With PPH_Orderby "Prod_Name" the sort reads "GroupValue Asc,GroupOrder
                        // ASC,Prod_Name".
                        tableView.Sort = "GroupValue Asc,GroupOrder ASC," + dtprintheader.Rows[0]["PPH_Orderby"].ToString() ;
                        dtsalesdetails = tableView.ToTable();
                    }
                }
            }
 
            StrSRTitle = GetTitle(strprntfor+"-BillPrintSRTitle", "*** Sales Return ***");
            StrExpTitle = GetTitle(strprntfor + "-BillPrintExpTitle", "*** Expiry Replacement ***");
            StrDcTitle = GetTitle(strprntfor+"-BillPrintDcTitle", "*** Supplied Item***");
            StrExpRtnTitle = GetTitle(strprntfor + "-BillPrintEXPRtnTitle", "*** Expiry Return ***");
            BlnPrintBold = CommonUtil.ConvertToInt(GetTitle("PrntSRDCBold", "0"));
 
            // Extra pixels CurrentY adds to every measured line.
            IntLineSpace =  Convert.ToInt32(dtprintheader.Rows[0]["PPH_linespace"].ToString());
            // Header and footer heights in laser lines at 5 mm a line: a 40 mm header is 8 lines.
            Inthedline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()));
            Intftline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PaperFooter"].ToString()));
            strCopydesc = dtprintheader.Rows[0]["PPH_CopyDesc"].ToString();
            Intpagehedline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()));
            Intpageftline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageFooter"].ToString()));
            // With PPH_NoOfRows 0, the detail height is divided by a line height derived from the
            // tallest detail font; see GetlasrerSectionLine.
            if (Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString()) == 0)
            {
                Intdtline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageDetail"].ToString(),dtprintdtdetails));
            }
            else
            {
                Intdtline = Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString());
            }
            IntPaperModel = Convert.ToInt32(dtprintheader.Rows[0]["PPH_PaperModel"].ToString()); ///Paper Model: 0-Fixed Model,1-Auto Model,2-Continous

            // Total detail lines: sales rows, each later section's rows plus its title, and all
            // wrapped lines.
            int indtcnt = 0;
            if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
            {
               indtcnt +=  dtsalesdetails.Rows.Count;
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                indtcnt += dtRtndetails.Rows.Count+1;
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                indtcnt += dtExpRtndetails.Rows.Count+1;
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                indtcnt += dtReplacementdetails.Rows.Count+1;
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                indtcnt += dtDCdetails.Rows.Count +1;
            }
            indtcnt = indtcnt + IntSalesworddrop + IntDcworddrop + IntRtnworddrop + IntReplaceworddrop +IntExpRtnworddrop;
            int intdb = Intdtline;
            // Only a bill that overflows one page needs counting; otherwise the total is 1.
            if (indtcnt > intdb)
            {
                // Fixed model: Gettotalpage walks the sections in print order, following
                // PrintNextpageVaidate's break rule without drawing, and adds a page at each
                // break.
                if (IntPaperModel == 0)
                {
                    try
                    {
                        IntTotalPage = 0;
 
                        // The count reuses the printing counters, so they are cleared here, before
                        // each section, and again once counting ends.
                        linenochk = 0;
                        int rtncnt = IntDcRowCount + IntRtnRowCount + IntReplaceRowCount + IntExpRntRowCount;
                        Gettotalpage(dtsalesdetails, "", rtncnt, IntSalesworddrop);
                        
                        rtncnt = IntRtnRowCount + IntReplaceRowCount + IntExpRntRowCount;
                        if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                        {
                            intworddroprowcnt = 0;
                            intPrintedworddrop = 0;
                            intPrintedRecord = 0;
                            introwcnt = 0;
                            Gettotalpage(dtDCdetails, StrDcTitle, rtncnt, IntDcworddrop);
                            Strprintsec = "DC";
                        }
                        rtncnt = IntReplaceRowCount + IntExpRntRowCount;
                        if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                        {
                            intworddroprowcnt = 0;
                            intPrintedworddrop = 0;
                            intPrintedRecord = 0;
                            introwcnt = 0;
                            Gettotalpage(dtRtndetails, StrSRTitle, rtncnt, IntRtnworddrop);
                            Strprintsec = "SR";
                        }
                        rtncnt =  IntReplaceRowCount;
                        if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                        {
                            intworddroprowcnt = 0;
                            intPrintedworddrop = 0;
                            intPrintedRecord = 0;
                            introwcnt = 0;
                            Gettotalpage(dtExpRtndetails, StrExpRtnTitle, rtncnt, IntExpRtnworddrop);
                            Strprintsec = "ESR";
                        }
                        rtncnt = 0;
                        if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                        {
                            intworddroprowcnt = 0;
                            intPrintedworddrop = 0;
                            intPrintedRecord = 0;
                            introwcnt = 0;
                            Gettotalpage(dtReplacementdetails, StrExpTitle, rtncnt, IntReplaceworddrop);
                            Strprintsec = "EX";
                        }
                       
                        // Counters cleared again so printing starts at the first row.
                        introwcnt = 0;
 
                        intworddroprowcnt = 0;
                        intPrintedRecord = 0;
                        intPrintedworddrop = 0;
                        linenochk = 0;
                    }
                    catch
                    {
                        // Arithmetic total used when the count throws: whole pages of detail plus
                        // footer lines, then the rest. With 47 lines, 20 detail lines and 5 footer
                        // lines: 47 / 25 = 1, 22 / 20 = 1, and 22 % 20 = 2 adds 1, so 3 pages.
                        IntTotalPage = indtcnt / (intdb + Intftline);
                        IntTotalPage = IntTotalPage + (indtcnt % (intdb + Intftline) / intdb);
                        IntTotalPage = IntTotalPage + ((indtcnt % (intdb + Intftline) % intdb) == 0 ? 0 : 1);
                    }
                }
                else
                {
                    // Auto and continuous models: lines divided by detail lines, rounded up; 45
                    // lines at 20 a page give 2 + 1 = 3.
                    IntTotalPage = indtcnt / intdb;
                    IntTotalPage = IntTotalPage + ((indtcnt % intdb) == 0 ? 0 : 1);
                    return;
                }
            }
            else
            {
                IntTotalPage = 1;
            }
        }
        /// <summary>
        /// Counts pages for one section by walking its rows from introwcnt the way
        /// SubLaserPageDetail prints them, adding to IntTotalPage at each break and calling itself
        /// for the rest of the table. It shares linenochk and the printed counters with the other
        /// sections, so sections must be counted in print order.
        /// </summary>
        private void Gettotalpage(DataTable dtsales, string StrHeader = "", int IntRtnCnt = 0, int worddrop = 0, int nextdetailcnt = 0)
        {
            int iLineCnt = 0;
            int Inrtn = 0;
            // Distinct detail Y values; each is one layout line of a row.
            DataTable dtdpdetails = dtprintdtdetails.DefaultView.ToTable(true, new string[] { "PPD_Ypos" });
            if (StrHeader != "")
            {
                // The section title takes one line.
                linenochk++;
            }
            for (int i = introwcnt; i < dtsales.Rows.Count; i++)
            {
                intPrintedRecord++;
                DataRow dr = dtsales.Rows[i];
                foreach (DataRow dr1 in dtdpdetails.Rows)
                {
                    iLineCnt = 0;
                    // Only word-drop fields can add lines; a value split into three pieces adds
                    // two.
                    DataRow[] drDetail = dtprintdtdetails.Select("PPD_WordDrop=1 and PPD_Ypos="+ dr1[0]);
                    foreach (DataRow Row1 in drDetail)
                    {
                        string StrValue;
                        if (Row1["PPD_FieldType"].ToString() == "Field")
                        {
                            StrValue = dr[Row1["PPD_FieldName"].ToString()].ToString();
                        }
                        else
                        {
                            StrValue = Row1["PPD_FieldText"].ToString();
                        }
                        string[] StrWord = subWordDrop(StrValue, int.Parse(Row1["PPD_textlengh"].ToString()));
                        for (int w = 0; w < StrWord.Length; w++)
                        {
                            if (StrWord[w] != null && StrWord[w].Trim() != "")
                            {
                                if (w != 0)
                                {
                                    if (w > iLineCnt)
                                    {
                                        linenochk++;
                                        intPrintedworddrop++;
                                        Inrtn++;
                                    }
                                    if (iLineCnt == 0)
                                    {
                                        iLineCnt++;
                                    }
                                }
                            }
                        }
                    }
                    // The layout line itself.
                    linenochk++;
                    int linnmax = 0;
                    int stradd = 0;
                    if (StrHeader != "")
                    {
                        stradd = 1;
                    }
                    // Paper footer lines count as detail space while at least that many lines
                    // remain; paper header lines are added once the section has broken to a new
                    // page.
                    if ((dtsales.Rows.Count + worddrop + IntRtnCnt + stradd) - (intPrintedworddrop + intPrintedRecord) >= Intftline)
                    {
                        linnmax = Intftline;
                    }
                    if (introwcnt + intworddroprowcnt != 0)
                    {
                        linnmax = linnmax + Inthedline;
                    }
                    // Break when the page is full and something is still unprinted: the next page
                    // starts at the following row with linenochk cleared.
                    if (linenochk > (Intdtline + linnmax) && (dtsales.Rows.Count + IntRtnCnt + worddrop) != (intPrintedRecord + intPrintedworddrop))
                    {
                        IntTotalPage++;
                        introwcnt = i + 1;
                        linenochk = 0;
                        intworddroprowcnt = Inrtn + 1;
                        Gettotalpage(dtsales, StrHeader, IntRtnCnt, worddrop);
                        
                        return;
                    }
                }
            }
            // The last section (IntRtnCnt 0) adds the final, partly filled page.
            if (IntRtnCnt == 0 && linenochk > 0)
            {
                IntTotalPage++;
            }
        }
        /// <summary>
        /// Returns the estimated detail height in pixels for a continuous page: the height of one
        /// row, summed over each distinct detail Y at the largest font on that Y, times the total
        /// line count. Two layout lines of 18 and 20 px with 14 lines in all give 38 × 14 = 532. It
        /// reloads all data through SubDataLoad.
        /// </summary>
        public float getdetailheight(Graphics g, int IntProfile, int IntSeqno, string strprntfor,int intcompanyid, string tranyear,string FrmDate,string Tdate)
        {
            companyid = intcompanyid;
            StrTranYear = tranyear;
            Lgraph = g;
            SubDataLoad(IntSeqno, strprntfor, IntProfile,FrmDate,Tdate);
            float strYpos = float.Parse(dtprintdtdetails.Compute("min([PPD_YPos])", "").ToString());
            DataTable dtdpdetails = dtprintdtdetails.DefaultView.ToTable(true, new string[] { "PPD_Ypos" });
            float detailheight = 0;
            foreach (DataRow dr1 in dtdpdetails.Rows)
            {
                // strYpos here holds the largest font size on this Y, used to pick the row whose
                // font is measured.
                strYpos = float.Parse(dtprintdtdetails.Compute("max([PPD_FontSize])", "PPD_Ypos=" + dr1[0]).ToString());
                DataRow[] drfnt = dtprintdtdetails.Select("PPD_Ypos =" + dr1[0]+ "  and PPD_FontSize= " + strYpos);
                if (drfnt != null)
                {
                    // Size 0 counts as 10 points, as in GetFontStyle.
                    Font fnt = new Font(drfnt[0]["PPD_FontName"].ToString(), (float.Parse(drfnt[0]["PPD_FontSize"].ToString()) == 0) ? 10 : float.Parse(drfnt[0]["PPD_FontSize"].ToString()));
                    detailheight = detailheight + CurrentY("test", fnt);
                }
            }
                // Line count: sales rows, each later section's rows plus its title, and all
                // wrapped lines.
                int intLineCnt = (dtsalesdetails == null ? 0 :dtsalesdetails.Rows.Count);
                if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                {
                    intLineCnt = intLineCnt + dtDCdetails.Rows.Count + 1;
                }
                if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                {
                    intLineCnt = intLineCnt + dtRtndetails.Rows.Count + 1;
                }
                if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                {
                    intLineCnt = intLineCnt + dtReplacementdetails.Rows.Count + 1;
                }
                if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                {
                    intLineCnt = intLineCnt + dtExpRtndetails.Rows.Count + 1;
                }
                intLineCnt = intLineCnt + IntSalesworddrop + IntRtnworddrop + IntReplaceworddrop + IntDcworddrop + IntExpRtnworddrop;
                return detailheight * intLineCnt;
            
        }
 
        /// <summary>
        /// Counts the extra lines word-drop fields add over a table from row introwcnt: each piece
        /// after the first whose index passes iLineCnt adds one. A null table gives 0.
        /// </summary>
        private int getworddroplinecount(DataTable dtsales)
        {
            if (dtsales == null) { return 0; }
            int iLineCnt = 0;
            int Inrtn = 0;
            DataTable dtdpdetails = dtprintdtdetails.DefaultView.ToTable(true, new string[] { "PPD_Ypos" });
            for (int i = introwcnt; i < dtsales.Rows.Count; i++)
            {
                DataRow dr = dtsales.Rows[i];
                iLineCnt = 0;
                foreach (DataRow dr1 in dtdpdetails.Rows)
                {
                    // A label's own text is split the same way as a field value.
                    DataRow[] drDetail = dtprintdtdetails.Select("PPD_WordDrop=1 and PPD_Ypos=" + dr1[0]);
                    foreach (DataRow Row1 in drDetail)
                    {
                        string StrValue;
                        if (Row1["PPD_FieldType"].ToString() == "Field")
                        {
                            StrValue = dr[Row1["PPD_FieldName"].ToString()].ToString();
                        }
                        else
                        {
                            StrValue = Row1["PPD_FieldText"].ToString();
                        }
                        string[] StrWord = subWordDrop(StrValue, int.Parse(Row1["PPD_textlengh"].ToString()));
                        for (int w = 0; w < StrWord.Length; w++)
                        {
                            if (StrWord[w] != null && StrWord[w].Trim() != "")
                            {
                                if (w != 0)
                                {
                                    if (w > iLineCnt)
                                    {
                                        Inrtn++;
                                    }
                                    if (iLineCnt == 0)
                                    {
                                        iLineCnt++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Inrtn;
        }
        /// <summary>
        /// Draws one laser page per PrintPage call. The first call (BlnHasmore false) loads data,
        /// draws page one and starts the sections. When a section fills the page,
        /// PrintNextpageVaidate sets HasMorePages and BlnHasmore, and the next call takes the
        /// continuation branch, resuming at Strprintsec with the counters where the break left
        /// them. The same object must receive every call of one print job.
        /// </summary>
        public void SubLaserprint(System.Drawing.Graphics g, int IntProfile, int IntSeqno, System.Drawing.Printing.PrintPageEventArgs e, string strprntfor, int NoofCopy, int intcompanyid, string tranyear,string FrmDate,string Tdate,bool dataload=true, int frompage = 0, int topage=0)
        {
            if (!BlnHasmore)
            {
                // Saved so a page outside the range can be undone before the next one is drawn on
                // the same graphics.
                transState = e.Graphics.Save();
                StrPrintMode = "L";
                Blndotmatrix = false;
                BlnPrintDtl = false;
                companyid = intcompanyid;
                StrTranYear = tranyear;
                Frompage = frompage;
                Topage = topage;
                // With dataload false the tables from an earlier SubDataLoad are reused.
                if (dataload)
                {
                    SubDataLoad(IntSeqno, strprntfor, IntProfile,FrmDate,Tdate);
                }
                // Copy number picks the PPH_CopyDesc entry.
                IntNoofCopy = NoofCopy;
                Lgraph = g;
                Strprintsec="";
                // Without a header row nothing is drawn.
                if (dtsalesHeader.Rows.Count == 0)
                {
                    return;
                }
                Font fnt = new Font("Arial", 9);
                mmlaservalue = CurrentY("test", fnt);
                IntpageNo = 1;
                IntlastYpos = 0;
                // Start-of-page boxes, unshifted, before any text.
                SubDrawbox(IntProfile, false);
                SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader, 0F, 0F, true, 0F);
                SubLaserfooter(dtprintAckDetails, PrintSection.Ack, 0F, 0F, true, 0F);
                linenochk = 0;
                CutYpos = 0;
                // Paging counters start at the first row and first layout line of the sales table.
                introwcnt = 0;
                intresumeline = 0;
                intPrintedRecord = 0;
                intPrintedworddrop = 0;
                intworddroprowcnt = 0;
                intSnocnt=0;
                if (dtsalesdetails!=null && dtsalesdetails.Rows.Count > 0)
                {
                    SubLaserPageDetail(e, dtsalesdetails, "", IntSalesworddrop, IntRtnRowCount+IntDcRowCount+IntReplaceRowCount+IntExpRntRowCount);
                }
               
                // A later section starts on this page only when the previous one ended here;
                // otherwise the next call resumes the previous one first.
                if (!BlnHasmore && dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                {
                    intSnocnt = 0;
                    intworddroprowcnt = 0;
                    intPrintedworddrop = 0;
                    intPrintedRecord = 0;
                    introwcnt = 0;
                    SubLaserPageDetail(e, dtDCdetails, StrDcTitle, IntDcworddrop, IntRtnRowCount + IntExpRntRowCount + IntReplaceRowCount);
                    Strprintsec = "DC";
                }
                if (!BlnHasmore && dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                {
                    intSnocnt = 0;
                    intworddroprowcnt = 0;
                    intPrintedworddrop = 0;
                    intPrintedRecord = 0;
                    introwcnt = 0;
                    SubLaserPageDetail(e, dtRtndetails, StrSRTitle, IntRtnworddrop, IntReplaceRowCount + IntExpRntRowCount);
                    Strprintsec = "SR";
                }
                if (!BlnHasmore && dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                {
                    intSnocnt = 0;
                    intworddroprowcnt = 0;
                    intPrintedworddrop = 0;
                    intPrintedRecord = 0;
                    introwcnt = 0;
                    SubLaserPageDetail(e, dtExpRtndetails, StrExpRtnTitle, IntExpRtnworddrop, IntReplaceRowCount);
                    Strprintsec = "ESR";
                }
                if (!BlnHasmore && dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                {
                    intSnocnt = 0;
                    intworddroprowcnt = 0;
                    intPrintedworddrop = 0;
                    intPrintedRecord = 0;
                    introwcnt = 0;
                    SubLaserPageDetail(e, dtReplacementdetails, StrExpTitle, IntReplaceworddrop, 0);
                    Strprintsec = "EX";
                }
 
                // No detail section drew, so the page header is drawn here.
                if (!BlnPrintDtl)
                {
                    SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, 0F, 0F, true, 0F);
                }
                // Paper footer, closing boxes and summary appear only on the page where the bill
                // ends.
                if (!BlnHasmore)
                {
                    if (IntPaperModel != 2)
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, 0F);
                    }
                    else
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, CutYpos);
                    }
                }
                if (!BlnHasmore)
                {
                    SubDrawbox(IntProfile, false,false);
                }
                // Lines are drawn on every page, unshifted on page one.
                SubDrawline(IntProfile, false);
                if (dtprintSummaryDetails != null && dtprintSummaryDetails.Rows.Count>0 && !BlnHasmore)
                {
                    SubSummaryDataPrint(IntProfile, strprntfor);
                }
                
            }
            else
            {
                // Continuation page: the flag is cleared so a section that finishes here counts as
                // done, IntlastYpos is cleared so lines and boxes start from stored positions, and
                // the page number advances.
                BlnHasmore = false;
                linenochk = 0;
                IntlastYpos = 0;
                IntpageNo += 1;
                StrPrintMode = "L";
                Lgraph = g;
                // Start boxes shifted up by the paper header height, which is not repeated;
                // page-one boxes are skipped because IntpageNo is past 1.
                SubDrawbox(IntProfile, true, true);
                // Resumes at the section that broke and falls through to the later ones, clearing
                // the counters each time a section completes; Strprintsec then names the section
                // the next call resumes at.
                if (Strprintsec == "")
                {
                    SubLaserPageDetail(e, dtsalesdetails, "", IntSalesworddrop, IntRtnRowCount + IntDcRowCount + IntReplaceRowCount + IntExpRntRowCount);
                    if (!BlnHasmore)
                    {
                        Strprintsec = "DC";
                        intworddroprowcnt = 0;
                        intPrintedworddrop = 0;
                        intPrintedRecord = 0;
                        introwcnt = 0;
                        intSnocnt = 0;
                    }
                }
                if (Strprintsec == "DC" && !BlnHasmore)
                {
                    if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                    {
                        SubLaserPageDetail(e, dtDCdetails, StrDcTitle, IntDcworddrop, IntRtnRowCount + IntReplaceRowCount+IntExpRntRowCount);
                    }
                    if (!BlnHasmore)
                    {
                        Strprintsec = "SR";
                        intworddroprowcnt = 0;
                        intPrintedworddrop = 0;
                        intPrintedRecord = 0;
                        introwcnt = 0;
                        intSnocnt = 0;
                    }
                }
                if (Strprintsec == "SR" && !BlnHasmore)
                {
                    if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                    {
                        SubLaserPageDetail(e, dtRtndetails, StrSRTitle, IntRtnworddrop, IntReplaceRowCount + IntExpRntRowCount);
                        Strprintsec = "SR";
                    }
                    if (!BlnHasmore)
                    {
                        Strprintsec = "ESR";
                        intworddroprowcnt = 0;
                        intPrintedworddrop = 0;
                        intPrintedRecord = 0;
                        introwcnt = 0;
                        intSnocnt = 0;
                    }
                }
                if (Strprintsec == "ESR" && !BlnHasmore)
                {
                    if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                    {
                        SubLaserPageDetail(e, dtExpRtndetails, StrExpRtnTitle, IntExpRtnworddrop,  IntReplaceRowCount);
                        Strprintsec = "ESR";
                    }
                    if (!BlnHasmore)
                    {
                        Strprintsec = "EX";
                        intworddroprowcnt = 0;
                        intPrintedworddrop = 0;
                        intPrintedRecord = 0;
                        introwcnt = 0;
                        intSnocnt = 0;
                    }
                }
                if (Strprintsec == "EX" && !BlnHasmore)
                {
                    if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                    {
                        SubLaserPageDetail(e, dtReplacementdetails, StrExpTitle, IntReplaceworddrop,  0);
                        Strprintsec = "EX";
                    }
                }
                if (!BlnHasmore)
                {
                    if (IntPaperModel != 2)
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, 0F);
                    }
                    else
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, CutYpos);
                    }
                }
                if (!BlnHasmore)
                {
                    SubDrawbox(IntProfile, false, false);
                }
                // Lines shifted up by the paper header height, as the boxes were.
                SubDrawline(IntProfile, true);
                if (dtprintSummaryDetails != null && dtprintSummaryDetails.Rows.Count > 0 && !BlnHasmore)
                {
                    SubSummaryDataPrint(IntProfile, strprntfor);
                }
            }
            // Pages before Frompage are measured but not drawn, because every Draw method returns
            // early for them. Restoring the saved state and calling this method again at once
            // renders the next page onto the same PrintPage graphics, so skipped pages do not come
            // out as blank sheets. When the bill ends before Frompage, the job ends on this page.
            if (!FromPageValidate() && BlnHasmore)
            {
                e.HasMorePages = false;
                e.Graphics.Restore(transState);
                SubLaserprint(g, IntProfile, IntSeqno, e, strprntfor, NoofCopy, intcompanyid, tranyear, FrmDate, Tdate, dataload, frompage, topage);
            }
            // Checks the next page against Topage: with Topage 2, after page 2 the number becomes
            // 3 and the job ends; otherwise the number is put back.
            IntpageNo++;

            if (!ToPageValidate())
            {
                e.HasMorePages = false;
                BlnHasmore = false;
                return;
            }
            IntpageNo--;
 
        }
        /// <summary>
        /// Draws every layout row of one band (header, footer, page header or footer,
        /// acknowledgement) with values from dtsalesHeader row 0 or from the page and copy
        /// counters. lessypos and addypos shift every row; Blndefaultypos false puts each row at
        /// curypos and advances CutYpos by its line height; PrntSection selects the
        /// continuous-footer and fixed page-footer placements.
        /// </summary>
        public void SubLaserfooter(DataTable Dtprintdetail, int PrntSection, float lessypos = 0, float addypos = 0, bool Blndefaultypos = true, float curypos = 0)
        {
           
            string StrValue = "";
            float lessypos1 = 0;
            foreach (DataRow result1 in Dtprintdetail.Rows)
            {
 
                if (result1["PPD_FieldType"].ToString() == "Field")
                {
                    // Copy name from PPH_CopyDesc: with "Original,Duplicate,Triplicate", copy 2
                    // prints "Duplicate" and copy 4 prints nothing.
                    if (result1["PPD_FieldName"].ToString() == "PrintCopyDesc" && strCopydesc != "")
                    {
                        StrValue = "";
                        string[] splcopydesc = strCopydesc.Split(new char[] { ',' });
                        if (splcopydesc.Length >= IntNoofCopy && IntNoofCopy > 0)
                        {
                            StrValue = splcopydesc[IntNoofCopy - 1];
                        }
                    }
                    else if (result1["PPD_FieldName"].ToString() == "PageNo")
                    {
                        // PageNo shows the page being drawn; TotalPageNo shows SubDataLoad's
                        // total.
                        StrValue = IntpageNo.ToString();
                    }
                    else if (result1["PPD_FieldName"].ToString() == "TotalPageNo")
                    {
                        StrValue = IntTotalPage.ToString();
                    }
                    else
                    {
                        // A non-"0" PPD_Skipprnt hides zero numbers and empty text: "0.00" prints
                        // nothing, "12" prints.
                        if (result1["PPD_Skipprnt"].ToString() != "0")
                        {
                            if (IsNumeric(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()))
                            {
                                if (CommonUtil.ConvertToDecimal(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()) != 0)
                                {
                                    StrValue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                                }
                                else
                                {
                                    StrValue = "";
                                }
                            }
                            else if (!string.IsNullOrEmpty(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()))
                            {
                                StrValue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                            }
                            else
                            {
                                StrValue = "";
                            }
                        }
                        else
                        {
                            StrValue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                        }
                    }
                    
                }
                else
                {
                    // For a label, PPD_Skipprnt may name a header column; the label then prints
                    // only when that column's value is non-zero.
                    if (result1["PPD_Skipprnt"].ToString() != "0" && dtsalesHeader.Columns.Contains(result1["PPD_Skipprnt"].ToString()))
                    {
                        if (CommonUtil.ConvertToDecimal(dtsalesHeader.Rows[0][result1["PPD_Skipprnt"].ToString()].ToString()) != 0)
                        {
                            StrValue = result1["PPD_FieldText"].ToString();
                        }
                        else
                        {
                            StrValue = "";
                        }
                    }
                    else
                    {
                        StrValue = result1["PPD_FieldText"].ToString();
                    }
                    
                }
                // Stored Y by default, or curypos when Blndefaultypos is false.
                float strYpos = 0;
                if (!Blndefaultypos)
                {
                    strYpos = curypos;
                }
                else
                {
                    strYpos = float.Parse(result1["PPD_YPos"].ToString());
                }
                // Continuous paper footer: every row moves up by the smallest footer Y less
                // curypos, so the footer's top row lands on curypos and the rows keep their
                // spacing. Smallest Y 900 and curypos 420 give a shift of 480, moving a row at 930
                // to 450.
                if (IntPaperModel == 2 && PrntSection == PrintSection.PaperFooter)
                {
                    if (lessypos1 == 0)
                    {
                        float minymm = float.Parse(Dtprintdetail.Compute("min([PPD_YPos])", "").ToString());
                        lessypos1 = minymm - curypos;
                    }
                }
                // In the continuous model this replaces the Y chosen above; for bands other than
                // the paper footer the shift is 0, so the stored Y is used.
                if (IntPaperModel == 2)
                {
                    strYpos = float.Parse(result1["PPD_YPos"].ToString()) - lessypos1;
                }
                strYpos = strYpos - lessypos;
                strYpos = strYpos + addypos;
                // Fixed-model page footer rows all go 10 units below curypos, which callers set to
                // the Y where the page's detail ended.
                if (IntPaperModel == 0 && PrntSection == PrintSection.PageFooter)
                { strYpos = curypos + 10; }
                // Word-drop rows split on a literal backslash-n written in the text, or else by
                // subWordDrop at PPD_textlengh; each later piece goes one measured line of the
                // row's font lower.
                if (result1["PPD_WordDrop"].ToString() == "1")
                {
                    int rowsize = CurrentY("Test", GetFontStyle(result1));
 
                    string[] StrWord;
                    if(StrValue.Contains("\\n"))
                    {
                        StrWord = StrValue.Split(new string[] { "\\n" }, System.StringSplitOptions.None);
                    }
                    else
                    {
                        StrWord = subWordDrop(StrValue, int.Parse(result1["PPD_textlengh"].ToString()));
                    }
                    for (int w = 0; w < StrWord.Length; w++)
                    {
                        if (StrWord[w] != null && StrWord[w].Trim() != "")
                        {
                            if (w != 0)
                            {
                                strYpos = strYpos + rowsize;
                            }
                            DrawString(StrWord[w], result1, float.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                        }
                    }
                }
                else
                {
                    DrawString(StrValue, result1, float.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                }
                // When placed at curypos, CutYpos advances by this row's line height, so the
                // caller knows where the band ends.
                if (!Blndefaultypos)
                {
                    int addrowsize = CurrentY("Test", GetFontStyle(result1));
                    CutYpos = CutYpos + addrowsize;
                }
 
            }
        }
 
        /// <summary>
        /// Decides whether the detail page is full before tobeaddedline more lines. Returns true
        /// when the page has ended and the caller must stop drawing. For laser output the next
        /// PrintPage call continues; WD and PDF output start the next page here and call
        /// SubLaserPageDetail for the rest before returning. Continuous paper (model 2) never
        /// breaks.
        /// </summary>
        public bool PrintNextpageVaidate(System.Drawing.Printing.PrintPageEventArgs e, DataTable dtsales, string StrHeader, int tobeaddedline=0, int  worddrop =0,int Nextdetailcnt=0,int curprintline=0,int curprintdrop=0)
        {
            if (IntPaperModel == 1)
            {
                // Auto model: full once linenochk plus the new lines reaches Intdtline; the page
                // footer goes at its stored Y.
                if ((linenochk + tobeaddedline) >= Intdtline)
                {
                    IntlastYpos = CutYpos;
                    SubLaserfooter(dtprintPageftdetails,PrintSection.PageFooter,0F,0F,true,0F);
                    if (StrPrintMode == "L")
                    {
                        // No new page when every row of this section and the line counts of the
                        // sections after it are already printed.
                        if (intPrintedRecord != (dtsales.Rows.Count + Nextdetailcnt))
                        {
                            e.HasMorePages = true;
                            // Laser paging is event driven: HasMorePages asks for another
                            // PrintPage call, and BlnHasmore sends that call to the continuation
                            // branch.
                            BlnHasmore = true;
                            return true;
                        }
                    }
                    else if (StrPrintMode == "WD")
                    {
                        if (intPrintedRecord != (dtsales.Rows.Count + Nextdetailcnt))
                        {
                            // curprintline is the last row finished (−1 before any row), so
                            // printing resumes at the next row; a positive curprintdrop marks that
                            // the section broke.
                            if (curprintline >= 0)
                            {
                                introwcnt = curprintline + 1;
                            }
                            if (curprintdrop > 0)
                            {
                                intworddroprowcnt = curprintdrop + 1;
                            }
                            BlnHasmore = true;
                            subline();
                            if (FromPageValidate())
                            {
                                // newPage is called only for pages from Frompage on; earlier pages
                                // draw nothing.
                                DotMatrix.VBWinPrint.newPage();
                            }
                            IntpageNo++;
                            // Past Topage the rest is not laid out, and BlnHasmore stays true.
                            if (!ToPageValidate())
                            {
                                return true;
                            }
                            
                            // The recursive call continues the same section on the new page;
                            // linenochk 0 makes it draw the page header first.
                            BlnHasmore = false;
                            linenochk = 0;
                            SubLaserPageDetail(e, dtsales, StrHeader, worddrop,Nextdetailcnt);
 
                            return true;
                        }
                    }
                    else
                    {
 
                        if (intPrintedRecord != (dtsales.Rows.Count + Nextdetailcnt))
                        {
                            if (curprintline >= 0)
                            {
                                introwcnt = curprintline + 1;
                            }
                            if (curprintdrop > 0)
                            {
                                intworddroprowcnt = curprintdrop + 1;
                            }
                            BlnHasmore = true;
                            subline();
                            // PDF: finish the page's lines, open a new page with its start boxes
                            // and continue; Topage is not checked on this path.
                            pdfAddNewpage();
                            IntpageNo++;
                            BlnHasmore = false;
                            linenochk = 0;
                            SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                            return true;
                        }
                    }
                    
                }
            }
            else if (IntPaperModel == 0)
            {
                // Fixed-model limit: Intdtline, plus Intftline while at least that many lines
                // remain for this and the later sections, plus Inthedline once the section has
                // broken. With 20, 5 and 8 lines: 25 on the section's first page, 33 after a
                // break.
                int linnmax = 0;
                int stradd = 0;
                if (!string.IsNullOrEmpty(StrHeader))
                {
                    stradd = 1;
                }
                if ((dtsales.Rows.Count + Nextdetailcnt + worddrop + stradd) - (intPrintedRecord + intPrintedworddrop) >= Intftline)
                {
                    linnmax = Intftline;
                }
                if (introwcnt+intworddroprowcnt != 0)
                {
                    linnmax = linnmax + Inthedline;
                }
                // Breaks when the lines would pass the limit and something is still unprinted; the
                // page footer goes 10 units below the last detail Y.
                if ((linenochk + tobeaddedline) > (Intdtline + linnmax) && (dtsales.Rows.Count + Nextdetailcnt + worddrop) != (intPrintedRecord + intPrintedworddrop))
                {
                    IntlastYpos = CutYpos;
                    SubLaserfooter(dtprintPageftdetails,PrintSection.PageFooter,0F,0F,true,IntlastYpos);
                    if (StrPrintMode == "L")
                    {
                        e.HasMorePages = true;
                        BlnHasmore = true;
                        return true;
                    }
                    else if (StrPrintMode == "WD")
                    {
                        if (curprintline >= 0)
                        {
                            introwcnt = curprintline + 1;
                        }
                        if (curprintdrop > 0)
                        {
                            intworddroprowcnt = curprintdrop + 1;
                        }
                        BlnHasmore = true;
                        subline();
                        if (FromPageValidate())
                        {
                            DotMatrix.VBWinPrint.newPage();
                        }
                        IntpageNo++;
                        if (!ToPageValidate())
                        {
                            return true;
                        }
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                    else
                    {
                        if (curprintline >= 0)
                        {
                            introwcnt = curprintline + 1;
                        }
                        if (curprintdrop > 0)
                        {
                            intworddroprowcnt = curprintdrop +1;
                        }
                        BlnHasmore = true;
                        subline();
                        pdfAddNewpage();
                        IntpageNo++;
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                }
                else
                {
                    // A laser page that does not break is not continued from here.
                    if (StrPrintMode == "L")
                    {
                        e.HasMorePages = false;
                        BlnHasmore = false;
                    }
                }
 
            }
            return false;
        }
        /// <summary>
        /// Draws one detail section from row introwcnt, layout line intresumeline, down the page.
        /// Each row gets a serial number; each distinct detail Y is one layout line whose fields
        /// are drawn at CutYpos; word-drop fields add lines below. After every layout line
        /// PrintNextpageVaidate may end the page, and then the resume position is stored and the
        /// method returns.
        /// </summary>
        public void SubLaserPageDetail(PrintPageEventArgs e, DataTable dtsales, string StrHeader, int worddrop,int Nextdetailcnt)
        {
            int dtstrpos;
            float dropheight = 0;
            int intdropcnt = 0;
            bool BlnSelectBold = false;
            // Without detail layout rows nothing is drawn and BlnPrintDtl stays false.
            if (dtprintdtdetails.Rows.Count == 0)
            {
                return;
            }
            BlnPrintDtl = true;
            // Paper header height in pixels, 4.3 mm lines times the measured line height: 43 mm
            // and 18 px give 10 × 18 = 180.
            dtstrpos = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
 
            DataTable dtdpdetails = dtprintdtdetails.DefaultView.ToTable(true, new string[] { "PPD_Ypos" });
            // At the top of a page the page header is drawn and CutYpos is set to the first listed
            // detail Y. In the fixed model a resumed section shifts both up by dtstrpos, since the
            // paper header is not repeated on later pages.
            if ((IntPaperModel == 0) && linenochk == 0)
            {
                if (introwcnt == 0)
                {
                    SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, 0F, 0F, true, 0);
                    CutYpos = int.Parse(dtdpdetails.Rows[0][0].ToString());
                }
                else
                {
                    SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, dtstrpos, 0F, true, 0);
                    CutYpos = int.Parse(dtdpdetails.Rows[0][0].ToString()) - dtstrpos;
                }
               
            }
            else if (linenochk == 0)
            {
                SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, 0F, 0F, true, 0);
                CutYpos = int.Parse(dtdpdetails.Rows[0][0].ToString());
            }
            int addlineno = 0;
            if (StrHeader != "")
            {
                // Asks for two free lines, so a section title is drawn only when its first row
                // fits below it. Otherwise the page breaks and the title opens the next page.
                // A row index of -1 tells the break that no row of the section is printed yet.
                if (PrintNextpageVaidate(e, dtsales, StrHeader,2,worddrop,Nextdetailcnt, -1, 0))
                {
                    return;
                }
                bool blnrecordfound = false;
                // The title goes in the Prod_Name column; the bold switch changes the shared
                // layout row, so it is put back right after the draw.
                foreach (DataRow Row1 in dtprintdtdetails.Select("PPD_fieldName='Prod_Name'"))
                {
                    if (BlnPrintBold == 1 && Row1["PPD_FontBold"].ToString() == "0")
                    {
                        Row1["PPD_FontBold"] = "1";
                        BlnSelectBold = true;
                    }
                    blnrecordfound = true;
                    DrawString(StrHeader, Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                    if (BlnPrintBold == 1)
                    {
                        if (BlnSelectBold)
                        {
                            Row1["PPD_FontBold"] = "0";
                            BlnSelectBold = false;
                        }
                    }
                    // The title's line height comes from the second detail layout row, so the
                    // profile needs at least two.
                    addlineno = CurrentY("Test", GetFontStyle(dtprintdtdetails.Rows[1]));
                }
                CutYpos = CutYpos + addlineno;
                linenochk++;
                // Without a Prod_Name layout row the title goes in the Detail_SubTitle column.
                if (!blnrecordfound)
                {
                    foreach (DataRow Row1 in dtprintdtdetails.Select("PPD_fieldName='Detail_SubTitle'"))
                    {
                        if (BlnPrintBold == 1 && Row1["PPD_FontBold"].ToString() == "0")
                        {
                            Row1["PPD_FontBold"] = "1";
                            BlnSelectBold = true;
                        }
                        DrawString(StrHeader, Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                        if (BlnPrintBold == 1)
                        {
                            if (BlnSelectBold)
                            {
                                Row1["PPD_FontBold"] = "0";
                                BlnSelectBold = false;
                            }
                        }
                        addlineno = CurrentY("Test", GetFontStyle(dtprintdtdetails.Rows[1]));
                    }
                    CutYpos = CutYpos + addlineno;
                    linenochk++;
                }
            }
            int intdtdrop = 0;
            
            for (int i = introwcnt; i < dtsales.Rows.Count; i++)
            {
                DataRow dr = dtsales.Rows[i];
                // Group heading and total rows (GroupOrder 1 and 3) get Sno 0. Item rows are
                // numbered from intSnocnt, which carries over page breaks and is reset only when a
                // section begins. A row resumed after a break inside it keeps its number.
                if (i == introwcnt && intresumeline > 0)
                {
                }
                else if (dr.Table.Columns.Contains("GroupOrder"))
                {
                    if (dr["GroupOrder"].ToString() == "1" || dr["GroupOrder"].ToString()=="3")
                    {
                        dr["Sno"] = "0";
                    }
                    else
                    {
                        intSnocnt = intSnocnt + 1;
                        dr["Sno"] = intSnocnt;
                    }
                }
                else
                {
                    intSnocnt = intSnocnt + 1;
                    dr["Sno"] = intSnocnt;
                }
                
                // Counts this row's layout lines from 1, to compare with intresumeline.
                intdtdrop = 0;
 
                foreach (DataRow dr1 in dtdpdetails.Rows)
                {
                        intdtdrop = intdtdrop + 1;
                        // The lines a break inside this row left on the last page are not printed again.
                        if (i == introwcnt && intdtdrop <= intresumeline)
                        {
                            continue;
                        }
                        int dtnewline = 0;
                        // All fields on this Y. The line advance used below is the measured height
                        // of the last field handled, not the tallest.
                        DataRow[] drnewline = dtprintdtdetails.Select("PPD_Ypos=" + dr1[0]);
                        foreach (DataRow Row1 in drnewline)
                        {
                            // Group heading rows print Prod_Name bold: PPD_FontBold is set on the
                            // shared layout row and put back to 0 on the next non-heading row when
                            // this code set it.
                            if (dr.Table.Columns.Contains("GroupOrder"))
                            {
                                if (Row1["PPD_fieldName"].ToString() == "Prod_Name")
                                {
                                    if (dr["GroupOrder"].ToString() == "1")
                                    {
                                        if (Row1["PPD_FontBold"].ToString() == "0")
                                        {
                                            Row1["PPD_FontBold"] = "1";
                                            BlnSelectBold = true;
                                        }
                                    }
                                    else 
                                    {
                                        if (BlnSelectBold)
                                        {
                                            Row1["PPD_FontBold"] = "0";
                                        }
                                    }
                                }
                            }
                            if (Row1["PPD_WordDrop"].ToString() == "0")
                            {
                                if (Row1["PPD_FieldType"].ToString() == "Field")
                                {
                                    // PPD_Skipprnt "1": a zero number or an empty value prints
                                    // nothing, though its line height still counts.
                                    if (Row1["PPD_Skipprnt"].ToString() == "1")
                                    {
                                        if (IsNumeric(dr[Row1["PPD_FieldName"].ToString()].ToString()))
                                        {
                                            if (decimal.Parse(dr[Row1["PPD_FieldName"].ToString()].ToString()) != 0)
                                            {
                                                DrawString(dr[Row1["PPD_FieldName"].ToString()].ToString(), Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                                            }
                                        }
                                        else if (dr[Row1["PPD_FieldName"].ToString()].ToString() != "")
                                        {
                                            DrawString(dr[Row1["PPD_FieldName"].ToString()].ToString(), Row1, int.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                                        }
                                    }
                                    else
                                    {
                                        DrawString(dr[Row1["PPD_FieldName"].ToString()].ToString(), Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                                    }
                                    addlineno = CurrentY("Test", GetFontStyle(Row1));
                                }
                                else
                                {
                                    DrawString(Row1["PPD_FieldText"].ToString(), Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                                    addlineno = CurrentY("Test", GetFontStyle(Row1));
                                }
                            }
                            else
                            {
                                string StrValue;
                                if (Row1["PPD_FieldType"].ToString() == "Field")
                                {
                                    StrValue = dr[Row1["PPD_FieldName"].ToString()].ToString();
                                }
                                else
                                {
                                    StrValue = Row1["PPD_FieldText"].ToString();
                                }
 
                                string[] StrWord = subWordDrop(StrValue, int.Parse(Row1["PPD_textlengh"].ToString()));
 
                                // Wrapped pieces go one line apart below the field. CutYpos is
                                // restored afterwards and the extra height kept in dropheight, so
                                // other fields on the same Y still start on the first line.
                                float batlstypos = CutYpos;
                                for (int w = 0; w < StrWord.Length; w++)
                                {
                                    if (StrWord[w] != null && StrWord[w].Trim() != "")
                                    {
                                        if (w != 0)
                                        {
                                            // Only pieces past the deepest line already counted on
                                            // this Y add a page line, so two fields that each wrap
                                            // into two pieces add one line between them.
                                            if (w > dtnewline)
                                            {
                                                CutYpos = CutYpos + addlineno;
                                                dropheight = dropheight + addlineno;
                                                linenochk++;
                                                intdropcnt++;
                                                intPrintedworddrop++;
                                            }
                                            else
                                            {
                                                CutYpos = CutYpos + addlineno;
                                            }
                                            if (dtnewline == 0)
                                            {
                                                dtnewline++;
                                            }
                                        }
                                        DrawString(StrWord[w], Row1, float.Parse(Row1["PPD_Xpos"].ToString()), CutYpos);
                                        addlineno = CurrentY("Test", GetFontStyle(Row1));
                                    }
                                }
                                CutYpos = batlstypos;
                            }
                        }
                        // Advance past the layout line and any wrapped lines: with a line height
                        // of 18 and a field wrapped into three pieces, dropheight is 36 and
                        // CutYpos grows by 54.
                        if (dropheight == 0)
                        {                            
                            CutYpos = CutYpos + addlineno;
                            linenochk++;
                        }
                        else
                        {                          
                            CutYpos = CutYpos + dropheight + addlineno;
                            dropheight = 0;
                            linenochk++;
                        }
                        // Progress is recorded, and the page checked, after every layout line, not
                        // only after every row. A row is printed once its last layout line is.
                        intresumeline = intdtdrop < dtdpdetails.Rows.Count ? intdtdrop : 0;
                        // With three layout lines and a break after the second, intresumeline is
                        // 2, row i is not yet counted as printed, and the next page restarts row i
                        // at its third line.
                        intPrintedRecord = intresumeline > 0 ? i : i + 1;
                        if (PrintNextpageVaidate(e, dtsales, StrHeader,0,worddrop,Nextdetailcnt,intresumeline > 0 ? i - 1 : i,intdropcnt))
                        {
                            // The next page resumes at the row after the one just completed, or at
                            // the next layout line of a row the break fell inside.
                            introwcnt = intresumeline > 0 ? i : i + 1;
                            // Non-zero after any break, which makes the fixed model add the paper
                            // header lines on later pages.
                            intworddroprowcnt = intdropcnt + 1;
                            return;
                        }
                }
                // End of the last row drawn; detail-area lines and boxes stop here.
                IntlastYpos = CutYpos;
            }
        }
        /// <summary>
        /// Splits text into pieces of at most Textlenght characters. The first word is cut into
        /// chunks, with a hyphen on the first chunk when cut; later words join the last piece with
        /// a space while it fits and otherwise start a new piece, uncut even if longer.
        /// "PARACETAMOL 500MG TAB" at 10 gives "PARACETAMO-", "L 500MG", "TAB".
        /// </summary>
        public string[] subWordDrop(string StrValue, int Textlenght)
        {
            // A length of 0 means no limit, as it does for a field's printed text.
            if (Textlenght == 0)
            {
                Textlenght = int.MaxValue;
            }
            // Empty text leaves the only piece null; callers skip null pieces, so nothing prints.
            string[] Strspl = new string[1];
            string[] words = StrValue.TrimStart().TrimEnd().Split(' ');
            for (int i = 0; i < words.Length; i++)
            {
                if (i == 0) //Ist iteration
                {
                    int len = Textlenght;
                    // c steps by the limit: an 11-letter word at 10 gives chunks starting at 0 and
                    // 10.
                    for (int c = 0; c < words[i].Length; c += len)
                    {
                        if (c == 0)
                        {
                            if ((c + len) < words[i].Length)
                            {
                                Strspl[0] = words[i].Substring(c, len) + "-";
                            }
                            else
                            {
                                Strspl[0] = words[i].Substring(c);
                            }
                        }
                        else
                        {
                            Array.Resize(ref Strspl, Strspl.Length + 1);
                            if ((c + len) < words[i].Length)
                            {
                                Strspl[Strspl.Length - 1] = words[i].Substring(c, len);
                            }
                            else
                            {
                                Strspl[Strspl.Length - 1] = words[i].Substring(c);
                            }
                        }
                    }
                }
                else
                {
                    // The + 1 counts the joining space.
                    if ((Strspl[Strspl.Length - 1].Length + words[i].Length + 1) <= Textlenght)
                    {
                        Strspl[Strspl.Length - 1] = Strspl[Strspl.Length - 1] + " " + words[i];
                    }
                    else
                    {
                        Array.Resize(ref Strspl, Strspl.Length + 1);
                        Strspl[Strspl.Length - 1] = words[i];
                    }
                }
            }
            return Strspl;
        }
        /// <summary>
        /// Line height in pixels: the height TextRenderer measures for the text on Lgraph, replaced
        /// by 18 when over 25, plus IntLineSpace. A measured 16 with spacing 2 gives 18; a measured
        /// 30 gives 20. Lgraph must be set, even for PDF and WD output.
        /// </summary>
        public int CurrentY(string strtext, Font fnt)
        {
            Size szPreferredSize = System.Windows.Forms.TextRenderer.MeasureText(Lgraph, strtext, fnt);
            if (szPreferredSize.Height > 25)
            {
                szPreferredSize.Height = 18;
            }
            return szPreferredSize.Height + IntLineSpace;
        }
        /// <summary>
        /// Formats a value for printing. Empty stays empty; with PPD_decimalformat n a numeric
        /// value is written with n decimals in invariant culture ("12.5" at 2 gives "12.50");
        /// expiry fields split by '/' into three parts keep the last two unless the
        /// ExpiryDateFormat option is "2"; then the text is cut to PPD_textlengh + intrw
        /// characters.
        /// </summary>
        public string Getformat(string Strvalue, DataRow Row, int intrw = 0)
        {
            int intlenght = 0;
            string strfin = "";
            if (Strvalue == "")
                return strfin;
            if (int.Parse(Row["PPD_decimalformat"].ToString()) != 0 && IsNumeric(Strvalue))
            {
                string strdeciamlf = "F" + int.Parse(Row["PPD_decimalformat"].ToString());
                Strvalue = double.Parse(Strvalue).ToString(strdeciamlf, CultureInfo.InvariantCulture);
            }
            // Field names containing prod_expiry or bat_expiry, in any letter case.
            if (Row["PPD_FieldName"].ToString().ToLower().Contains("prod_expiry") || Row["PPD_FieldName"].ToString().ToLower().Contains("bat_expiry"))
            {
                try
                {
                    string[] Splexpiry = Strvalue.Split(new char[] { '/' });
                    if (!GlobalVariables.GetConfiguration("ExpiryDateFormat").Equals("2") && Splexpiry.Length == 3)
                    {
                        Strvalue = Splexpiry[1] + "/" + Splexpiry[2];
                    }

                }
                catch
                {

                }
            }
            // A length of 0 means no cut; length 5 cuts "ABCDEFG" to "ABCDE" and keeps "ABC".
            if (int.Parse(Row["PPD_textlengh"].ToString()) == 0)
            {
                intlenght = Strvalue.Length;
            }
            else if (int.Parse(Row["PPD_textlengh"].ToString()) + intrw <= Strvalue.Length)
            {
                intlenght = int.Parse(Row["PPD_textlengh"].ToString()) + intrw;
            }
            else
            {
                intlenght = Strvalue.Length;
            }
 
            strfin = Strvalue.Substring(0, intlenght);
            return strfin;
        }
        /// <summary>
        /// PPD_textalign 1 near, 2 far, 3 centre; any other value keeps the StringFormat default.
        /// </summary>
        public StringFormat GetTextalign(DataRow Row)
        {
            StringFormat Stringalign = new StringFormat();
            if (Row["PPD_textalign"].ToString() == "1")
            {
                Stringalign.Alignment = StringAlignment.Near;
            }
            if (Row["PPD_textalign"].ToString() == "2")
            {
                Stringalign.Alignment = StringAlignment.Far;
            }
            if (Row["PPD_textalign"].ToString() == "3")
            {
                Stringalign.Alignment = StringAlignment.Center;
            }
            return Stringalign;
        }
        /// <summary>
        /// Same mapping for PdfSharp; other values keep the XStringFormat default.
        /// </summary>
        public PdfSharp.Drawing.XStringFormat GetpdfTextalign(DataRow Row)
        {
            PdfSharp.Drawing.XStringFormat Stringalign = new PdfSharp.Drawing.XStringFormat();
            if (Row["PPD_textalign"].ToString() == "1")
            {
                Stringalign.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
            }
            else if (Row["PPD_textalign"].ToString() == "2")
            {
                Stringalign.Alignment = PdfSharp.Drawing.XStringAlignment.Far;
            }
            else if (Row["PPD_textalign"].ToString() == "3")
            {
                Stringalign.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
            }
            return Stringalign;
        }
        /// <summary>
        /// Builds the laser font from the row: size 0 means 10 points, and the three 0/1 flags pick
        /// the style, all 0 giving regular. The flags must parse as Int16.
        /// </summary>
        public Font GetFontStyle(DataRow Row)
        {
            Font StrFontstyle;
            StrFontstyle = new System.Drawing.Font(Row["PPD_FontName"].ToString(), (float.Parse(Row["PPD_FontSize"].ToString()) == 0) ? 10 : float.Parse(Row["PPD_FontSize"].ToString()));
            if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Italic | FontStyle.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Bold | FontStyle.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Bold | FontStyle.Italic);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Bold);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new System.Drawing.Font(StrFontstyle, FontStyle.Italic);
            }
 
            return StrFontstyle;
        }
        /// <summary>
        /// Same rules as GetFontStyle, producing a PdfSharp XFont.
        /// </summary>
        public PdfSharp.Drawing.XFont GetpdfFontStyle(DataRow Row)
        {
            string fhname = Row["PPD_FontName"].ToString();
            double fhsize = (float.Parse(Row["PPD_FontSize"].ToString()) == 0) ? 10 : float.Parse(Row["PPD_FontSize"].ToString());
            PdfSharp.Drawing.XFont StrFontstyle;
            if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Italic | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Italic | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Italic);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 1 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Bold);
            }
            else if (Int16.Parse(Row["PPD_FontBold"].ToString()) == 0 & Int16.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & Int16.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize, PdfSharp.Drawing.XFontStyleEx.Italic);
            }
            else
            {
                StrFontstyle = new PdfSharp.Drawing.XFont(fhname, fhsize);
            }
            return StrFontstyle;
        }
        /// <summary>
        /// Laser section height in lines at 5 mm a line: "40" gives 8.
        /// </summary>
        public double GetlasrerSectionLine(string mmval)
        {
            return (double.Parse(mmval) / 5);
        }
 
        /// <summary>
        /// Detail lines from the detail height and the tallest detail font: its pixel height plus
        /// IntLineSpace is turned into millimetres at 96 per inch and rounded, then the height is
        /// divided by it, floored and reduced by one. A 15 px font with spacing 4 is 19 px, 5 mm;
        /// 120 mm gives 24 − 1 = 23 lines.
        /// </summary>
        public double GetlasrerSectionLine(string mmval, DataTable Dt)
        {
            int defaultrowwidth = 5;
            // The largest PPD_FontSize, converted to int, picks the row to measure; with no
            // matching row, or a row height of 0, 5 mm is used.
            int fontsize = CommonUtil.ConvertToInt(Dt.Compute("max(PPD_FontSize)", string.Empty).ToString());
            DataRow[] dr = Dt.Select("PPD_FontSize=" + fontsize.ToString(), "");
            if (dr.Length > 0)
            {
                Font fnt = GetFontStyle(dr[0]);
                double rowdifence = fnt.Height + IntLineSpace;
                defaultrowwidth = Convert.ToInt32((rowdifence * 25.4) / 96);
                if (defaultrowwidth == 0)
                {
                    defaultrowwidth = 5;
                }
            }
            return (Math.Floor((double.Parse(mmval) / defaultrowwidth))) - 1;
        }
 
        /// <summary>
        /// Draws the profile's vertical and horizontal lines for the current page; blnless moves
        /// some of them up by the paper header height on continued pages. Each PPD_Section decides
        /// whether a line appears on this page and where it ends: section-2 lines follow the last
        /// detail row, section-3 lines appear only on the last page, and section-1 and section-6
        /// lines only on page one.
        /// </summary>
        public void SubDrawline(int IntProfile, bool blnless)
        {
             int dtstrpos;
             float addpos = 0;
            // Paper header height in pixels, the upward shift used when blnless is true.
            dtstrpos = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
            int dynamicypos = 0;
            if (!blnless)
            {
                dynamicypos = 0;
            }
            else
            {
                dynamicypos = dtstrpos;
            }
            
            DataTable dtLinevalues = GetPrnLine(IntProfile);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            pen.Width = 2;
            foreach (DataRow Row1 in dtLinevalues.Rows)
            {
                if (Row1["PPD_FieldType"].ToString() == "Vertical Line")
                {
                    if (Row1["PPD_Section"].ToString() == "2")
                    {
                        // Fixed model: a section-2 vertical line runs to 2 below the last detail
                        // row while more pages follow, and on the last page down to the sum of
                        // paper header, page header, detail and page footer heights, e.g. 40 + 20
                        // + 150 + 10 = 220 mm.
                        if (IntPaperModel == 0)
                        {
                            int intY = 0;
                            if (IntlastYpos == 0)
                            {
                                IntlastYpos = int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString());
                            }
                            intY = int.Parse(IntlastYpos.ToString()) + 2 + dynamicypos;
                            if (!BlnHasmore)
                            {
                                int totalheight = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                                totalheight = totalheight + int.Parse(dtprintheader.Rows[0]["PPH_PageFooter"].ToString());
                                intY = Convert.ToInt32(GetPixelValue(totalheight));
                            }
                            DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) + dynamicypos, int.Parse(Row1["PPD_Xpos"].ToString()), intY, CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                        }
                        else
                        {
 
                            // Other models draw the stored length from the stored Y.
                            DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                        }
                    }
                    else if (Row1["PPD_Section"].ToString() == "3")
                    {
                        // Section-3 vertical lines only on the last page.
                        if (!BlnHasmore)
                        {
                            DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                        }
                    }
                    else if (Row1["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                    // Paper header and acknowledgement lines belong to page one only.
                    else if ((Row1["PPD_Section"].ToString() != "1" && Row1["PPD_Section"].ToString() != "6") || IntpageNo == 1)
                    {
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                }
                else if (Row1["PPD_FieldType"].ToString() == "Horizontal Line")
                {
                    // Section-4 horizontal lines shift with the page header.
                    if (Row1["PPD_Section"].ToString() == "4")
                    {
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos, (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), int.Parse(Row1["PPD_Ypos"].ToString()) - dynamicypos, CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                    else if (Row1["PPD_Section"].ToString() == "5" && BlnHasmore)
                    {
                        // Section-5 lines go 2 below the last detail row, only while more pages
                        // follow; with no row printed yet they use their stored Y.
                        if (IntlastYpos == 0)
                        {
                            IntlastYpos = int.Parse(Row1["PPD_YPos"].ToString());
                        }
                        
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), int.Parse(IntlastYpos.ToString()) + 2, CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                    else if (Row1["PPD_Section"].ToString() == "1" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), int.Parse(Row1["PPD_Ypos"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                    else if (Row1["PPD_Section"].ToString() == "3" && !BlnHasmore)
                    {
                        int strpos = int.Parse(Row1["PPD_YPos"].ToString());
                        // Continuous footer lines move by the same amount as the footer text in
                        // SubLaserfooter: the smallest footer Y less IntlastYpos.
                        if (IntPaperModel == 2)
                        {
                            if (addpos == 0)
                            {
                                float minymm = float.Parse(dtprintftdetails.Compute("min([PPD_YPos])", "").ToString());
                                addpos = minymm - this.IntlastYpos;
                            }
                            strpos = int.Parse((float.Parse(Row1["PPD_YPos"].ToString()) - addpos).ToString());
                        }
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), strpos, (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), strpos, CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                
                    }
                    else if (Row1["PPD_Section"].ToString() == "2")
                    {
                        int strpos = int.Parse(Row1["PPD_YPos"].ToString());
                        if (IntPaperModel == 0)
                        {
                            if (IntlastYpos == 0)
                            {
                                IntlastYpos = int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString());
                            }
                            // A section-2 line less than 5 mm above the end of the detail area is
                            // treated as the detail's closing line and moves to the last row, or
                            // on the last page to the page footer's bottom. Area end 210 mm and a
                            // line at 207 mm differ by 3, so it moves.
                            int lessheight = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                            int intYpos = Convert.ToInt32(GetMMValue(double.Parse(Row1["PPD_Ypos"].ToString())));
                            if (((lessheight - intYpos) < 5) && (lessheight - intYpos) >0 )
                            {
                                strpos = int.Parse(IntlastYpos.ToString()) + 2 - dynamicypos;
                                if (!BlnHasmore)
                                {
                                    int totalheight = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                                    totalheight = totalheight + int.Parse(dtprintheader.Rows[0]["PPH_PageFooter"].ToString());
                                    strpos = Convert.ToInt32(GetPixelValue(totalheight));
                                }
                            }
                            else
                            {
                                strpos = int.Parse(Row1["PPD_YPos"].ToString()) ; 
                            }
                        }
                        else
                        {
                            strpos = int.Parse(Row1["PPD_YPos"].ToString());
                        }
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), strpos, (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), strpos, CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                
                    }
                    else if (Row1["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), (int.Parse(Row1["PPD_XPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString())), int.Parse(Row1["PPD_Ypos"].ToString()), CommonUtil.ConvertToInt(Row1["PPD_ColorCode"].ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// Prints summary blocks on the last laser page. Each Summary line row names a query
        /// (Ppd_QryID) and a box (its Y, with PPD_textlengh as height); its child layout rows,
        /// matched by Ppd_ParentId = PPD_FieldIndex, print once per returned data row, one measured
        /// line per child Y, until the next row would pass the box bottom. Each Summary row needs
        /// at least one child row, since CopyToDataTable throws on none.
        /// </summary>
        public void SubSummaryDataPrint(int IntProfile,string StrProfileFor)
        {
            float strYpos = 0;
            float rowdifence = 0;
            int recordcnt = 0;
            DataTable dtLinevalues1 = GetPrnLine(IntProfile);
            DataRow[] drSummaryparent = dtLinevalues1.Select("PPD_FieldType='Summary'");
            foreach (DataRow drSummaryparent1 in drSummaryparent)
            {
                DataTable dtsummay = GetSummarydatavale(StrProfileFor, CommonUtil.ConvertToInt(drSummaryparent1["Ppd_QryID"].ToString()), dtsalesHeader, dtsalesdetails);
                DataRow[] drSummary = dtprintSummaryDetails.Select("Ppd_ParentId='" + drSummaryparent1["PPD_FieldIndex"] + "'");
                DataTable dtValue = System.Data.DataTableExtensions.CopyToDataTable(drSummary);
                DataTable dtdpdetails = dtValue.DefaultView.ToTable(true, new string[] { "PPD_Ypos" });

                foreach (DataRow drtran1 in dtsummay.Rows)
                {
                    // Stop test: a box at Y 200, 100 high, with rows 18 high stops once 282 <
                    // strYpos + 18.
                    if ((CommonUtil.ConvertTofloat(drSummaryparent1["PPD_textlengh"].ToString()) + CommonUtil.ConvertTofloat(drSummaryparent1["PPD_YPos"].ToString()) - rowdifence) < (strYpos + rowdifence))
                    {
                        break;
                    }
                    foreach (DataRow dr1 in dtdpdetails.Rows)
                    {
                        DataRow[] qurdr = dtValue.Select("PPD_Ypos=" + dr1[0]);
                        // The first data row starts at the child's stored Y; each later layout
                        // line follows one line below the previous.
                        if (recordcnt == 0)
                        {
                            strYpos = CommonUtil.ConvertTofloat(dr1[0].ToString());
                        }
                        else
                        {
                            strYpos = strYpos + rowdifence;
                        }
                        foreach (DataRow result1 in qurdr)
                        {
                            rowdifence = CurrentY("Test", GetFontStyle(result1));
                            if (result1["PPD_FieldType"].ToString() == "Field")
                            {
                                if (result1["PPD_Skipprnt"].ToString() == "1")
                                {
                                    if (IsNumeric(drtran1[result1["PPD_FieldName"].ToString()].ToString()))
                                    {
                                        if (decimal.Parse(drtran1[result1["PPD_FieldName"].ToString()].ToString()) != 0)
                                        {
                                            DrawString(drtran1[result1["PPD_FieldName"].ToString()].ToString(), result1, float.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                                        }
                                    }
                                    else if (drtran1[result1["PPD_FieldName"].ToString()].ToString() != "")
                                    {
                                        DrawString(drtran1[result1["PPD_FieldName"].ToString()].ToString(), result1, int.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                                    }
                                }
                                else
                                {
                                    DrawString(drtran1[result1["PPD_FieldName"].ToString()].ToString(), result1, float.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                                }
                            }
                            else
                            {
                                DrawString(result1["PPD_FieldText"].ToString(), result1, float.Parse(result1["PPD_Xpos"].ToString()), strYpos);
                            }
                        }
                    }
                    recordcnt++; 
                }
            }
        }

        /// <summary>
        /// Draws the profile's Box rows: a QR code when PPD_FieldName names a bill header column,
        /// the stored image when PPD_ImageData holds one, otherwise a filled rectangle.
        /// blnprintstating true draws all boxes except section 3; false draws only section 3, on
        /// the last page. blnless shifts section-2 and section-4 boxes up by the paper header
        /// height.
        /// </summary>
        public void SubDrawbox(int IntProfile, bool blnless, bool blnprintstating = true)
        {
            System.IO.MemoryStream mStream = null;
            int dynamicypos1 = 0;
            int dtstrpos = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
            if (!blnless)
            {
                dynamicypos1 = 0;
            }
            else
            {
                dynamicypos1 = dtstrpos;
            }
            DataTable dtLinevalues = GetPrnLine(IntProfile);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            
            pen.Width = 1;
            System.Drawing.Image Imgv = null;
            
            DataRow[] dr = dtLinevalues.Select("PPD_FieldType='Box'");
            
            foreach (DataRow Row1 in dr)
            {
                Imgv = null;
                mStream = new System.IO.MemoryStream();
                // The start call skips section-3 boxes, and the closing call skips everything
                // else.
                if (blnprintstating)
                {
                    if (Row1["PPD_Section"].ToString() == "3")
                    {
                        continue;
                    }
                    
                }
                else if (Row1["PPD_Section"].ToString() != "3")
                    continue;
                // Empty or NULL PPD_ImageData draws a filled rectangle instead of an image.
                if (Row1["PPD_ImageData"] != DBNull.Value)
                {
                    mStream = new System.IO.MemoryStream((byte[])Row1["PPD_ImageData"]);
                }
                if(!string.IsNullOrEmpty(Row1["PPD_FieldName"].ToString()))
                {
                    // QR size from the QRxdimension option, with "13" as the default passed to the
                    // lookup; the alignment text and the bill value go to Barcode.GenerateQRCode.
                    float  x = CommonUtil.ConvertTofloat((new DatabaseUtil().GetValue("select optid from Options where optname='QRxdimension'", "13", false)).ToString());
                    Imgv = Barcode.GenerateQRCode(Row1["PPD_FieldAlaingMent"].ToString(),x, dtsalesHeader.Rows[0][Row1["PPD_FieldName"].ToString()].ToString());
                }
                if (Row1["PPD_Section"].ToString() == "4")
                {
                    
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()),Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), int.Parse(Row1["PPD_ColorCode"].ToString()));
                            
                            
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()));
                    }
                }
                else if (Row1["PPD_Section"].ToString() == "5")
                {
                    // Page footer boxes sit 2 below the last detail row.
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()),Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), int.Parse(Row1["PPD_ColorCode"].ToString()));
                            
                            
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()));
                    }
                }
                else if (Row1["PPD_Section"].ToString() == "1" && IntpageNo == 1)
                {
                    // Section-1 and section-6 boxes only on page one.
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()),Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), int.Parse(Row1["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()));
                    }
                }
                else if (Row1["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                {
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), int.Parse(Row1["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()));
                    }
                }
                else if (Row1["PPD_Section"].ToString() == "3" && !BlnHasmore)
                {
                    // Section-3 boxes only once no further page follows.
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()), int.Parse(Row1["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()), int.Parse(Row1["PPD_width"].ToString()), int.Parse(Row1["PPD_textlengh"].ToString()));
                    }
                }
                else if (Row1["PPD_Section"].ToString() == "2")
                {
                    // Section-2 boxes take IntlastYpos + 2 as their height argument, so they
                    // follow the rows printed; with IntlastYpos 0 the rectangle case first sets it
                    // from the stored Y plus height.
                    if (Imgv != null)
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, Imgv);
                    }
                    else if (mStream.Length == 0)
                    {
                        if (IntlastYpos == 0)
                        {
                            IntlastYpos = int.Parse(Row1["PPD_YPos"].ToString()) + int.Parse(Row1["PPD_textlengh"].ToString());
                        }
                        DrawRectangle(int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(IntlastYpos.ToString()) + 2, int.Parse(Row1["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(mStream, int.Parse(Row1["PPD_Xpos"].ToString()), int.Parse(Row1["PPD_YPos"].ToString()) - dynamicypos1, int.Parse(Row1["PPD_width"].ToString()), int.Parse(IntlastYpos.ToString()) + 2);
                    }
                }
            }
 
        }
 
 
        /// <summary>
        /// Puts font control text in front of (and, when openonly is false, after) a dot-matrix
        /// value. Without manual spacing the font name picks the prefix, used only in dot-matrix
        /// mode; with manual spacing the DraftFont row for the upper-case name supplies it, as
        /// character codes in "FontCmd" mode or as stored strings otherwise. An unknown name gets
        /// the default prefix.
        /// </summary>
        public string GetFont(string Strvalue, DataRow Row, bool openonly = false)
        {
            string strfont = "";
            if (!BlnFrontSpcDB)
            {
                // The three named draft fonts each get their own prefix; any other font, and any
                // font outside dot-matrix mode, gets the character with code 18.
                if (Row["PPD_FontName"].ToString() == "HeaderFont" && Blndotmatrix)
                {
                    strfont = Convert.ToChar(14) + Strvalue;
                }
                else if (Row["PPD_FontName"].ToString() == "Roman12cpi" && Blndotmatrix)
                {
                    strfont = Convert.ToChar(27) + "M" + Strvalue;
                }
                else if (Row["PPD_FontName"].ToString() == "Roman15cpi" && Blndotmatrix)
                {
                    strfont = Convert.ToChar(15) + Strvalue;
                }
                else
                {
                    strfont = Convert.ToChar(18) + Strvalue;
                }
            }
            else
            {
                DataRow[] dr = DraftFont.Select("pdf_FontName ='" + Row["PPD_FontName"].ToString().ToUpper() + "'");
                if (dr != null && dr.Length > 0)
                {
                    if (strfontmode == "FontCmd")
                    {
                        if (openonly)
                        {
 
                            // In the open-only path every comma-separated part must be a number;
                            // the full path copies non-numeric parts as text. Codes 65,66 become
                            // the characters A and B.
                            foreach (string StrFontcmd in dr[0]["pdf_OpenFontCmd"].ToString().Split(new char[] { ',' }))
                            {
                                int intf = Convert.ToInt32(StrFontcmd);
                                strfont = strfont + (char)intf;
                            }
                            strfont = strfont + Strvalue;
                        }
                        else
                        {
                            string[] StropStrcmd = dr[0]["pdf_OpenFontCmd"].ToString().Split(new char[] { ',' });
                            for (int s = 0; s < StropStrcmd.Length; s++)
                            {
                                if (IsNumeric(StropStrcmd[s]))
                                {
                                    int intf = Convert.ToInt32(StropStrcmd[s]);
                                    strfont = strfont + (char)intf;
                                }
                                else
                                {
                                    strfont = strfont + StropStrcmd[s];
                                }
                            }
                            strfont = strfont + Strvalue;
                            string[] StrclStrcmd = dr[0]["pdf_CloseFontCmd"].ToString().Split(new char[] { ',' });
                            for (int C = 0; C < StrclStrcmd.Length; C++)
                            {
                                if (IsNumeric(StrclStrcmd[C]))
                                {
                                    int intf = Convert.ToInt32(StrclStrcmd[C]);
                                    strfont = strfont + (char)intf;
                                }
                                else
                                {
                                    strfont = strfont + StrclStrcmd[C];
                                }
                            }
                        }
                    }
                    else
                    {
                        if (openonly)
                        {
                            // Function mode: the stored open string before the value and, unless
                            // openonly, the close string after it.
                            strfont = dr[0]["pdf_OpenFontFunc"].ToString() + Strvalue;
                        }
                        else
                        {
                            strfont = dr[0]["pdf_OpenFontFunc"].ToString() + Strvalue + dr[0]["pdf_CloseFontFunc"].ToString();
                        }
                    }
                }
                else
                {
                    strfont = Convert.ToChar(18) + Strvalue;
                }
            }
 
            return strfont;
        }
        /// <summary>
        /// Returns IntSpace spaces, or "" when negative. With manual spacing and onlyspace false
        /// the spaces are wrapped in the ROMAN12CPI row's open and close function strings, and ""
        /// is returned when that row is missing.
        /// </summary>
        public string getspace(int IntSpace,bool onlyspace=false)
        {
            if (IntSpace < 0)
            {
                return "";
            }
            string strspace = "";
 
            if (!onlyspace && BlnFrontSpcDB)
            {
                DataRow[] dr = DraftFont.Select("pdf_FontName ='ROMAN12CPI'");
 
                if (dr != null && dr.Length > 0)
                {
                    strspace = dr[0]["pdf_OpenFontFunc"] + Strings.Space(IntSpace) + dr[0]["pdf_CloseFontFunc"];
                }
            }
            else
            {
                strspace = Strings.Space(IntSpace);
            }
            return strspace;
        }
        /// <summary>
        /// Dot-matrix section heights are counted at 4.3 mm per line, so 43 gives 10.
        /// </summary>
        public double GetSectionLine(string mmval)
        {
            double dblmmPerLine = 4.3;
            return (double.Parse(mmval) / dblmmPerLine);
        }
        /// <summary>
        /// Builds the bill as lines of text in StrDtPrintLine, writes them to a new file under the
        /// application's DotMatrixBillPrint folder and, when blnprint is true, sends the file to
        /// the named printer. Order: feed lines, paper header, detail sections, paper footer,
        /// acknowledgement laid over page one's lines, final page count, feed lines.
        /// </summary>
        public void SubDotMatrix(string StrPrinterName, int IntProfile, int IntSeqno, string strprntfor, int intcompanyid, string tranyear,string strfmdate,string strtdate,bool blnprint=true, int NoofCopy = 1, int frompage = 0, int topage = 0)
        {
            Blndotmatrix = true;
            companyid = intcompanyid;
            StrTranYear = tranyear;
            Frompage = frompage;
            Topage = topage;
            IntdotDesSpace = 0;
            intRtnrowcnt = 0;
            intDCrowcnt = 0;
            intdtheaderfontspace = 0;
            // Manual spacing stays off unless the profile's PPH_manualSpc turns it on below.
            BlnFrontSpcDB = false;
            BlnPrintDtl = false;
            IntNoofCopy = NoofCopy;
            SubDataLoad(IntSeqno, strprntfor, IntProfile,strfmdate,strtdate);
            // DraftFont and the option values below are loaded only for dot-matrix output.
            DraftFont = getDraftFont();
            if (dtprintheader.Rows[0]["PPH_manualSpc"].ToString() == "1")
            {
                BlnFrontSpcDB = true;
            }
            strfontmode = (new DatabaseUtil().GetValue("select optdesc from Options where optname='DraftFontMode'", "FontFunc", false)).ToString();
            backwardsize = Convert.ToInt32((new DatabaseUtil().GetValue("select optid from Options where optname='Draftbackwardsize'", "72", false)).ToString());
            backwardnew = Convert.ToInt32((new DatabaseUtil().GetValue("select optid from Options where optname='Draftbackwardmode'", "0", false)).ToString());
            StrSRTitle = GetTitle(strprntfor + "-BillPrintSRTitle", "*** Sales Return ***");
            StrExpTitle = GetTitle(strprntfor + "-BillPrintEXPTitle", "*** Expiry Replacement ***");
            StrDcTitle = GetTitle(strprntfor + "-BillPrintDcTitle", "*** Supplied Item***");
            StrExpRtnTitle = GetTitle(strprntfor + "-BillPrintEXPRtnTitle", "*** Expiry Return ***");
            // Without a header row nothing is written and no file is opened.
            if (dtsalesHeader.Rows.Count == 0)
            {
                return;
            }
            // Section heights in 4.3 mm dot-matrix lines.
            Inthedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()));
            Intftline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperFooter"].ToString()));
            Intpagehedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()));
            Intpageftline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageFooter"].ToString()));
            intforward = Convert.ToInt32(dtprintheader.Rows[0]["pph_forward"].ToString());
            intbackward = Convert.ToInt32(dtprintheader.Rows[0]["PPH_Backward"].ToString());
            // With PPH_NoOfRows 0 the detail height is divided into 4.3 mm lines: 86 mm gives 20.
            if (Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString()) == 0)
            {
                Intdtline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageDetail"].ToString()));
            }
            else
            {
                Intdtline = Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString());
            }
            IntPaperModel = Convert.ToInt32(dtprintheader.Rows[0]["PPH_PaperModel"].ToString()); ///Paper Model: 0-Fixed Model,1-Auto Model,2-Continous
 
            string fileName;
            string spath = "";
            string Curdirorg;
            // If the folder cannot be made, spath stays "" and the file goes in the startup
            // folder.
            try
            {
                Curdirorg = System.Windows.Forms.Application.StartupPath;
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(Curdirorg, "DotMatrixBillPrint")))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Curdirorg, "DotMatrixBillPrint"));
                }
                if (System.IO.Directory.Exists(System.IO.Path.Combine(Curdirorg, "DotMatrixBillPrint")))
                {
                    spath = "//DotMatrixBillPrint";
                }
            }
            catch
            {
            }
 
            // The timestamp uses the current culture's date format with '/', ' ' and ':' replaced
            // by '_'.
            fileName = "//billPrint" + IntSeqno + NoofCopy + System.DateTime.Now.ToString().Replace("/", "_").Replace(" ", "_").Replace(":", "_") + ".txt";
            StrPPH_fileName = System.Windows.Forms.Application.StartupPath + spath +  fileName;
            swPrintFile = new System.IO.StreamWriter(StrPPH_fileName);
 
            int i;
            // Feed lines before the bill; the manual-spacing mode-1 form carries backwardsize, the
            // other form a fixed letter.
            for (i = 0; i <= intbackward - 1; i++)
            {
                if (BlnFrontSpcDB && backwardnew == 1)
                {
                    swPrintFile.WriteLine(Convert.ToChar(27) + "j" + backwardsize.ToString());
                }
                else
                {
                    swPrintFile.WriteLine(Convert.ToChar(27) + "j" + 'Z');
                }
            }
            // Line counts of the later sections, rows plus one title each, passed so the fixed
            // model knows more follows.
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                intRtnrowcnt = dtRtndetails.Rows.Count + 1;
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                intDCrowcnt = dtDCdetails.Rows.Count + 1;
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                intrplrowcnt = dtReplacementdetails.Rows.Count + 1;
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                IntExpRntRowCount = dtExpRtndetails.Rows.Count + 1;
            }
            linenochk = 0;
            IntpageNo = 1;
            // The page image starts empty for each bill.
            StrDtPrintLine = new String[0];
            SubDotMatrixHeader(dtprintheddetails, Inthedline,PrintSection.PaperHeader);
            if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtsalesdetails, intRtnrowcnt + intDCrowcnt + intrplrowcnt);
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtDCdetails, intRtnrowcnt + intrplrowcnt + IntExpRntRowCount, StrDcTitle);
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtRtndetails, intrplrowcnt+IntExpRntRowCount, StrSRTitle);
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtExpRtndetails, intrplrowcnt, StrExpRtnTitle);
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtReplacementdetails, 0, StrExpTitle);
            }
            // Paper footer only when the last page is within Topage.
            if (ToPageValidate())
            {
                SubDotMatrixHeader(dtprintftdetails, Intftline,PrintSection.PaperFooter);
            }
            // The acknowledgement belongs to page one, so the page number is set to 1 for the
            // range check and restored for the page count.
            int strpage = IntpageNo;
            IntpageNo = 1;
            if (FromPageValidate())
            {
                SubDotMatrixHeader(dtprintAckDetails, 0, PrintSection.Ack);
            }
            IntpageNo = strpage;
            // All lines go to the file at once, after the page count is final.
            Sub_Writefile(StrDtPrintLine);
            // Feed after the bill: the same sequence form in manual-spacing mode 1, empty lines
            // otherwise.
            for (i = 0; i <= intforward - 1; i++)
            {
                if (BlnFrontSpcDB && backwardnew == 1)
                {
                    swPrintFile.WriteLine(Convert.ToChar(27) + "J" + backwardsize.ToString());
                }
                else
                {
                    swPrintFile.WriteLine("");
                }
            }
            swPrintFile.Close();
            // A failed send only shows a message; the file stays on disk.
            if (blnprint)
            {
                // The path is rebuilt from the same parts as StrPPH_fileName.
                bool blnresult = RawPrinterHelper.SendFileToPrinter(StrPrinterName, System.Windows.Forms.Application.StartupPath + spath + fileName);
                if (!blnresult)
                {
                    AppMessages.DisplayAlertMessage("Please Check the Printer Setting");
                }
            }
        }
        /// <summary>
        /// Millimetres per character column for a dot-matrix font: HeaderFont 2.5, Roman12cpi 1.9,
        /// Roman15cpi 1, anything else 2, as is every font outside dot-matrix mode. X 38 mm at 1.9
        /// is column 20.
        /// </summary>
        public double Getdivvalue(DataRow Row)
        {
            double width = 0;
            if (Row["PPD_FontName"].ToString() == "HeaderFont" && Blndotmatrix)
            {
                width = 2.5;
            }
            else if (Row["PPD_FontName"].ToString() == "Roman12cpi" && Blndotmatrix)
            {
                width = 1.9;
            }
            else if (Row["PPD_FontName"].ToString() == "Roman15cpi" && Blndotmatrix)
            {
                width = 1;
            }
            else
            {
                width = 2;
            }
            return width;
        }
        /// <summary>
        /// Appends a band (paper header 1, paper footer 3, page header 4, page footer 5) to
        /// StrDtPrintLine, padded to lines; the acknowledgement (6, 0 lines) is laid over the lines
        /// from the top instead. A field goes to the line of its Y within the band at 4.3 mm a line
        /// and to the column of its X as in SubDotMatrixDetails, valued from dtsalesHeader's row.
        /// </summary>
        private void SubDotMatrixHeader(DataTable Dtprintdetail, int lines, int section)
        {
            DataRow drheader = dtprintheader.Rows[0];
            int intstart = section == PrintSection.Ack ? 0 : StrDtPrintLine.Length;
            Array.Resize(ref StrDtPrintLine, Math.Max(StrDtPrintLine.Length, intstart + lines));
            // Bands lie from the top as paper header, page header, detail, page footer, paper footer.
            double dblfoot = double.Parse(drheader["PPH_PaperHeight"].ToString()) - double.Parse(drheader["PPH_PaperFooter"].ToString());
            double dbltop = section == PrintSection.PageHeader ? double.Parse(drheader["PPH_PaperHeader"].ToString()) : section == PrintSection.PaperFooter ? dblfoot : section == PrintSection.PageFooter ? dblfoot - double.Parse(drheader["PPH_PageFooter"].ToString()) : 0;
            foreach (DataRow row in Dtprintdetail.Rows)
            {
                int intpos = Math.Max(0, Convert.ToInt32(GetSectionLine((GetMMValue(double.Parse(row["PPD_YPos"].ToString())) - dbltop).ToString())));
                // Clamped to the band's last line; the acknowledgement (0 lines) is not clamped
                // and may lengthen the array.
                intpos = intstart + (lines > 0 ? Math.Min(intpos, lines - 1) : intpos);
                if (intpos >= StrDtPrintLine.Length)
                {
                    Array.Resize(ref StrDtPrintLine, intpos + 1);
                }
                // Page number, copy name and total pages ("<~T~>", uncut for Sub_Writefile) print as text.
                DataRow drfield = row;
                string strname = row["PPD_FieldName"].ToString();
                if (row["PPD_FieldType"].ToString() == "Field" && (strname == "PageNo" || strname == "TotalPageNo" || (strname == "PrintCopyDesc" && strCopydesc != "")))
                {
                    string[] splcopydesc = strCopydesc.Split(',');
                    drfield = Dtprintdetail.NewRow();
                    drfield.ItemArray = row.ItemArray;
                    drfield["PPD_FieldType"] = "Label";
                    drfield["PPD_Skipprnt"] = "0";
                    drfield["PPD_FieldText"] = strname == "PageNo" ? IntpageNo.ToString() : strname == "TotalPageNo" ? "<~T~>" : splcopydesc.Length >= IntNoofCopy && IntNoofCopy > 0 ? splcopydesc[IntNoofCopy - 1] : "";
                    drfield["PPD_textlengh"] = strname == "TotalPageNo" ? "0" : row["PPD_textlengh"];
                }
                if (!BlnFrontSpcDB)
                {
                    intSpcace = Convert.ToInt32(Convert.ToInt32(GetMMValue(double.Parse(row["PPD_Xpos"].ToString()))) / Getdivvalue(row)) - (StrDtPrintLine[intpos] ?? "").Replace(Convert.ToChar(27) + "M", "").Length;
                }
                else
                {
                    // Manual spacing takes the field's stored space count instead.
                    intSpcace = int.Parse(row["PPD_FntSpace"].ToString());
                }
                strSpace = getspace(intSpcace, true);
                // The first field on a line also gets its font prefix from GetFont; later fields
                // are appended as text.
                StrDtPrintLine[intpos] = StrDtPrintLine[intpos] == null ? GetFont(SubDotMatrixDtLine(drfield, dtsalesHeader.Rows[0]), drfield, true) : StrDtPrintLine[intpos] + SubDotMatrixDtLine(drfield, dtsalesHeader.Rows[0]);
            }
        }
        /// <summary>
        /// Appends one detail section to StrDtPrintLine. It may break the page before the title,
        /// writes the page header (sales section) or the indented title, maps each detail field to
        /// a text line by its Y, then lays out each row line by line with wrapped pieces below,
        /// breaking pages by the paper model. The last section (RtnCnt 0) pads the page and adds
        /// the page footer.
        /// </summary>
        public void SubDotMatrixDetails(DataTable dtsales, int RtnCnt, string DefaultText = "")
        {
            if (dtprintdtdetails.Rows.Count == 0)
            {
                return;
            }
            double intWidthSpacePos = 0;
            int ICnt = 0;
            int icurCnt = 0;
            int icurPos = 0;
            int iSpcnt = 0;
            int lbdotrow = 0;
            int intattempt = 1;
            int iSalSlNo = 0;
            BlnPrintDtl = true;
            if (IntPaperModel == 1 || IntPaperModel == 0)
            {
                if (DefaultText != "")
                {
                    // Before a title, the auto model breaks when the title would sit at or past
                    // the last detail line; the fixed model breaks when it would pass Intdtline
                    // plus the footer lines added while more than a page of lines remains.
                    lbdotrow = linenochk + 1;
                    if (IntPaperModel == 1)
                    {
                        if (lbdotrow >= Intdtline)
                        {
                            if (lbdotrow == Intdtline)
                            {
                                Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                            }
                            SubDotMatrixHeader(dtprintPageftdetails, Intpageftline,PrintSection.PageFooter);
                            SubDotMatrixNextPage(IntPaperModel);
                            linenochk = 0;
                            IntpageNo++;
                            SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
 
                        }
                    }
                    else if (IntPaperModel == 0)
                    {
                        int iLineCnt = 0;
                        int Inrtn = 0;
                        if (!string.IsNullOrEmpty(DefaultText))
                        {
                            Inrtn = 1;
                        }
                        if (dtsales.Rows.Count + RtnCnt + Inrtn - iSpcnt > Intdtline)
                        {
                            iLineCnt = Intftline;
                        }
                        if (lbdotrow >= (Intdtline + iLineCnt) && iSpcnt != dtsales.Rows.Count) 
                        {
                            // Pads with blank lines up to Intdtline + Intftline before the page
                            // footer.
                            for (int i = 0; i < Intdtline + Intftline - lbdotrow; i++)
                            {
                                Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                            }
                            SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                            SubDotMatrixNextPage(0);
                            linenochk = 0;
                            if (!FromPageValidate())
                            {
                                // A page before Frompage is discarded before the next page starts,
                                // so its lines are never written.
                                Array.Resize(ref StrDtPrintLine, 0);
                            }
                            IntpageNo++;
                            if (!ToPageValidate())
                            {
                                return;
                            }
                            SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                        }
                    }
                }
            }
            if (DefaultText == "")
            {
                // Only the sales section starts with the page header.
                SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
            }
            if (DefaultText != "")
            {
                Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                if (BlnFrontSpcDB)
                {
                    intSpcace = intdtheaderfontspace;
                }
                else
                {
                    intSpcace = IntdotDesSpace;
                }
                if (intSpcace > 0)
                {
                    strSpace = getspace(intSpcace,false);
                }
                else
                {
                    strSpace = Strings.Space(0);
                }
                // Title indented to the Prod_Name column: intdtheaderfontspace with manual
                // spacing, IntdotDesSpace otherwise.
                StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                linenochk++;
            }
 
            // Maps each detail layout field, by PPD_FieldIndex, to the text line it prints on.
            DataTable dtdetails = new System.Data.DataTable();
            dtdetails.Columns.Add("LineNo", typeof(int));
            dtdetails.Columns.Add("FieldNmae", typeof(string));
            dtdetails.Columns.Add("FieldId", typeof(int));
            foreach (DataRow Row1 in dtprintdtdetails.Rows)
            {
                intmmYpos = Convert.ToInt32(GetMMValue(double.Parse(Row1["PPD_Ypos"].ToString())));
                intSpcace = 0;
                // Fields whose Y rounds to the same 4.3 mm line share a LineNo and print on one
                // text line; the distinct LineNo values below set the line order.
                intline = Inthedline - Convert.ToInt32(Math.Round(GetSectionLine(intmmYpos.ToString())));
                dtdetails.Rows.Add(intline, Row1["PPD_FieldName"].ToString(), Row1["PPD_FieldIndex"].ToString());
            }
            DataTable dtdpdetails = dtdetails.DefaultView.ToTable(true, new string[] { "LineNo" });
            int strpos = StrDtPrintLine.Length;
            if (strpos < 0)
            {
                strpos = 0;
            }
            // ICnt and iSpcnt tell whether rows remain, so no page break follows the section's
            // last row.
            ICnt = dtsales.Rows.Count;
            bool blnrecord = false;
            foreach (DataRow dr in dtsales.Rows)
            {
                 iSpcnt = iSpcnt + 1;
                 icurCnt = 0;
                 iSalSlNo = iSalSlNo + 1;
                // Serial numbers restart at 1 for each section.
                dr["Sno"] = iSalSlNo;
                foreach (DataRow dr1 in dtdpdetails.Rows)
                {
                    blnrecord = false;
 
                    // One new line slot for each layout line of the row.
                    Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                    DataRow[] drnew = dtdetails.Select("LineNo=" + dr1[0]);
                    foreach (DataRow row in drnew)
                    {
                        DataRow[] drrow = dtprintdtdetails.Select("PPD_FieldIndex=" + row["FieldId"]);
                        intmmXpos = Convert.ToInt32(GetMMValue(double.Parse( drrow[0]["PPD_Xpos"].ToString())));
                        if (!BlnFrontSpcDB)
                        {
                            // Later fields on a line divide by the character width of the line's
                            // first field, which sets it; spaces are the column less the visible
                            // text already on the line.
                            if (StrDtPrintLine[strpos] != null)
                            {
                                int fxWidthSpace = Convert.ToInt32(intmmXpos / intWidthSpacePos);
                                intSpcace = fxWidthSpace - StrDtPrintLine[strpos].Replace(Convert.ToChar(27) + "M", "").Length;
                                icurPos = fxWidthSpace - intSpcace;
                            }
                            else
                            {
                                intWidthSpacePos = Getdivvalue(drrow[0]);
                                intSpcace = Convert.ToInt32(intmmXpos / intWidthSpacePos);
                                int glbintdwidth = int.Parse(drrow[0]["PPD_textlengh"].ToString());
                                icurPos = intSpcace;
                            }
                        }
                        else
                        {
                            intSpcace = int.Parse(drrow[0]["PPD_FntSpace"].ToString());
                            // Manual spacing: the running column count grows by the field's stored
                            // spaces and width.
                            icurCnt = icurCnt + intSpcace + int.Parse(drrow[0]["PPD_textlengh"].ToString());
                        }
                        // The first Prod_Name field on a line records where titles are indented.
                        if (drrow[0]["PPD_FieldName"].ToString() == "Prod_Name" && !blnrecord)
                        {
                            blnrecord = true;
                            if (!BlnFrontSpcDB)
                            {
                                if (StrDtPrintLine[strpos] != null)
                                {
                                    IntdotDesSpace = intSpcace + StrDtPrintLine[strpos].Length + int.Parse(drrow[0]["PPD_textlengh"].ToString());
                                }
                                else
                                {
                                    IntdotDesSpace = intmmXpos;
                                }
                            }
                            else
                            {
                                IntdotDesSpace = icurCnt;
                                intdtheaderfontspace = icurCnt - int.Parse(drrow[0]["PPD_textlengh"].ToString());
                            }
 
                        }
                        strSpace = getspace(intSpcace, true);
                        // Plain fields are appended to the line; the first one on an empty line
                        // also gets its font prefix.
                        if (drrow[0]["PPD_WordDrop"].ToString() == "0")
                        {
                            if (StrDtPrintLine[strpos] == null)
                            {
                                StrDtPrintLine[strpos] = StrDtPrintLine[strpos] + GetFont(SubDotMatrixDtLine(drrow[0], dr), drrow[0], true);
                            }
                            else
                            {
                                StrDtPrintLine[strpos] = StrDtPrintLine[strpos] + SubDotMatrixDtLine(drrow[0], dr);
                            }
                        }
                        else
                        {
                            string StrValue;
                            if (drrow[0]["PPD_FieldType"].ToString() == "Field")
                            {
                                StrValue = dr[drrow[0]["PPD_FieldName"].ToString()].ToString();
                            }
                            else
                            {
                                StrValue = drrow[0]["PPD_FieldText"].ToString();
                            }
 
                            // Word-drop field: each later piece goes on the next line, led by
                            // spaces (icurCnt with manual spacing, else icurPos + 1 after icurPos
                            // is reduced by 10, so column 30 gives 21 spaces). strpos returns to
                            // the first line afterwards, and intattempt keeps the piece count so
                            // the row moves down by it.
                            string[] StrWord = subWordDrop(StrValue, int.Parse(drrow[0]["PPD_textlengh"].ToString()));
                            string strrstspc = "";
 
                            intattempt = StrWord.Length;
                            int strfstline = strpos;
                            icurPos -= 10;
                            icurCnt = icurCnt - int.Parse(drrow[0]["PPD_textlengh"].ToString());
                            for (int w = 0; w < StrWord.Length; w++)
                            {
                                if (StrWord[w] != null && StrWord[w].Trim() != "")
                                {
                                    if (w != 0)
                                    {
                                        Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                        strpos = strpos + 1;
                                        if (BlnFrontSpcDB)
                                        {
                                            strrstspc = getspace(icurCnt, false);
                                        }
                                        else
                                        {
                                            if (icurPos > 0)
                                            {
                                                strrstspc = Strings.Space(icurPos + 1);
                                            }
                                            else
                                            {
                                                strSpace = Strings.Space(0);
                                            }
                                        }
                                    }
                                    // The first piece follows strSpace on the current line; later
                                    // pieces follow the continuation spaces on their own lines.
                                    if (StrDtPrintLine[strpos] == null)
                                    {
                                        StrDtPrintLine[strpos] = StrDtPrintLine[strpos] + strrstspc + GetFont(Fn_Str(Getformat(StrWord[w], drrow[0], 0), int.Parse(drrow[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft), drrow[0], true);
                                    }
                                    else if (w != 0)
                                    {
                                        StrDtPrintLine[strpos] = StrDtPrintLine[strpos] + strrstspc + Fn_Str(Getformat(StrWord[w], drrow[0], 0), int.Parse(drrow[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft);
                                    }
                                    else
                                    {
                                        StrDtPrintLine[strpos] = StrDtPrintLine[strpos] + strSpace + Fn_Str(Getformat(StrWord[w], drrow[0], 0), int.Parse(drrow[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft);
                                    }
 
                                }
                            }
                            icurCnt = 0;
                            strpos = strfstline;
                        }
                    }
                    // Moves past this layout line and any pieces below it.
                    strpos = strpos + intattempt;
 
                    linenochk = linenochk + intattempt;
                    intattempt = 1;
 
                    // Auto model: break when the page's detail lines are used and rows remain; the
                    // title repeats on the new page.
                    if (IntPaperModel == 1)
                    {
                        if (linenochk >= Intdtline)
                        {
                            if (iSpcnt != ICnt)
                            {
                                if (!FromPageValidate())
                                {
                                    Array.Resize(ref StrDtPrintLine, 0);
                                }
                                SubDotMatrixHeader(dtprintPageftdetails, Intpageftline,PrintSection.PageFooter);
                                SubDotMatrixNextPage(1);
                                linenochk = 0;
                                if (!FromPageValidate())
                                {
                                    Array.Resize(ref StrDtPrintLine, 0);
                                }
                                IntpageNo++;
                                if (!ToPageValidate())
                                {
                                    return;
                                }
                                SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                                if (DefaultText != "")
                                {
                                    Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                    if (intSpcace > 0)
                                    {
                                        strSpace = getspace(IntdotDesSpace,false);
                                    }
                                    else
                                    {
                                        strSpace = getspace(0,false);
                                    }
                                    StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                                    linenochk++;
                                }
                                // The next row starts below the new page's header and title.
                                strpos = StrDtPrintLine.Length;
                            }
                        }
                    }
                    else if (IntPaperModel == 0)
                    {
                        // Fixed model: the same footer-line rule as before the title, but counting
                        // only rows still to print; the page is padded with blank lines to
                        // Intdtline + Intftline before the footer.
                        int iLineCnt = 0;
                        int Inrtn = 0;
                        if (!string.IsNullOrEmpty(DefaultText))
                        {
                            Inrtn = 1;
                        }
                        if (dtsales.Rows.Count + RtnCnt + Inrtn - iSpcnt > Intdtline)
                        {
                            iLineCnt = Intftline;
                        }
                        if (linenochk >= (Intdtline+iLineCnt) && iSpcnt != ICnt)
                        {
                            for (int i = 0; i < Intdtline + Intftline - linenochk; i++)
                            {
                                Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                if (intSpcace > 0)
                                {
                                    strSpace = getspace(IntdotDesSpace,false);
                                }
                                else
                                {
                                    strSpace = getspace(0,false);
                                }
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                            }
                            SubDotMatrixHeader(dtprintPageftdetails, Intpageftline,PrintSection.PageFooter);
                            SubDotMatrixNextPage(0);
                            linenochk = 0;
                            if (!FromPageValidate())
                            {
                                Array.Resize(ref StrDtPrintLine, 0);
                            }
                            IntpageNo++;
                            if (!ToPageValidate())
                            {
                                return;
                            }
                            SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                            if (DefaultText != "")
                            {
                                Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                if (intSpcace > 0)
                                {
                                    strSpace = getspace(IntdotDesSpace,false);
                                }
                                else
                                {
                                    strSpace = getspace(0,false);
                                }
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                                linenochk++;
                            }
                            strpos = StrDtPrintLine.Length;
                        }
                    }
                }
            }
            // After the last section, pad to Intdtline and add the page footer, except on
            // continuous paper.
            if (IntPaperModel != 2 && RtnCnt == 0)
            {
                if (Intdtline > linenochk)
                {
                    for (int i = 0; i < Intdtline - linenochk; i++)
                    {
                        Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                        if (intSpcace > 0)
                        {
                            strSpace = getspace(IntdotDesSpace,false);
                        }
                        else
                        {
                            strSpace = getspace(0,false);
                        }
                        StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                    }
 
                }
                SubDotMatrixHeader(dtprintPageftdetails, Intpageftline,PrintSection.PageFooter);
            }
 
        }
        /// <summary>
        /// Renders one dot-matrix field: strSpace, then the value from Tranrow (or the label text)
        /// formatted by Getformat and padded to PPD_textlengh, with the spaces first when
        /// PPD_textalign is 2. A zero number with PPD_Skipprnt "1", or a label whose named header
        /// column is zero, becomes blanks of the field width.
        /// </summary>
        public string SubDotMatrixDtLine(DataRow result1, DataRow Tranrow)
        {
            string strfield = "";
            PaddingType PadTyp = PaddingType.PadLeft;
            if (int.Parse(result1["PPD_textalign"].ToString()) == 2)
            {
                PadTyp = PaddingType.PadRight;
            }
            else
            {
                PadTyp = PaddingType.PadLeft;
            }
            if (result1["PPD_FieldType"].ToString() == "Field")
            {
                if (result1["PPD_Skipprnt"].ToString() == "1" && IsNumeric(Tranrow[result1["PPD_FieldName"].ToString()].ToString()))
                {
                    if (decimal.Parse(Tranrow[result1["PPD_FieldName"].ToString()].ToString()) != 0)
                    {
                        strfield = strSpace + Fn_Str(Getformat(Tranrow[result1["PPD_FieldName"].ToString()].ToString(), result1, 0), int.Parse(result1["PPD_textlengh"].ToString()), PadTyp);
                    }
                    else
                    {
                       strfield = strSpace + getspace(int.Parse(result1["PPD_textlengh"].ToString()),true);
                    }
                }
                else
                {
                    strfield = strSpace + Fn_Str(Getformat(Tranrow[result1["PPD_FieldName"].ToString()].ToString(), result1, 0), int.Parse(result1["PPD_textlengh"].ToString()), PadTyp);
                }
            }
            else if (result1["PPD_Skipprnt"].ToString() != "0" && dtsalesHeader.Columns.Contains(result1["PPD_Skipprnt"].ToString()))
            {
                if (Convert.ToDouble(dtsalesHeader.Rows[0][result1["PPD_Skipprnt"].ToString()].ToString()) != 0)
                {
                    strfield = strSpace + Fn_Str(Getformat(result1["PPD_FieldText"].ToString(), result1, 0), int.Parse(result1["PPD_textlengh"].ToString()), PadTyp);
                }
                else
                {
                    strfield = strSpace + getspace(int.Parse(result1["PPD_textlengh"].ToString()),true);
                }
            }
            else
            {
                strfield = strSpace+Fn_Str(Getformat(result1["PPD_FieldText"].ToString(), result1, 0), int.Parse(result1["PPD_textlengh"].ToString()), PadTyp);
            }
            return strfield;
        }
        /// <summary>
        /// Auto model only: after a page footer, Intftline blank lines stand in for the paper
        /// footer space.
        /// </summary>
        public void SubDotMatrixNextPage(int papermode)
        {
            
 
                if (papermode == 1)
                {
                    for (int i = 0; i < Intftline; i++)
                    {
                        Array.Resize(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                        StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                    }
                }
            
        }
        /// <summary>
        /// Writes the lines to the file: each non-null line gets two trailing control characters,
        /// the "~scrollDown~" marker becomes a feed sequence, and "&lt;~T~&gt;" becomes the final
        /// page count, known only now.
        /// </summary>
        private void Sub_Writefile(string[] StrDtPrintLine)
        {
            int lbldotrow = StrDtPrintLine.Length;
            for (int i = 0; i < lbldotrow; i++)
            {
                
                if (StrDtPrintLine[i] != null)
                {

                    if (StrDtPrintLine[i] == "~scrollDown~")
                    {
                        swPrintFile.WriteLine(Convert.ToChar(27) + "j" + Convert.ToChar(30));
                    }
                    else if (StrDtPrintLine[i].Contains("<~T~>"))
                    {
                        swPrintFile.WriteLine(StrDtPrintLine[i].Replace("<~T~>", IntpageNo.ToString()) + Convert.ToChar(18) + Convert.ToChar(20));
                    }
                    else
                    {
                        swPrintFile.WriteLine(StrDtPrintLine[i] + Convert.ToChar(18) + Convert.ToChar(20));
                    }
                }
                else if(IntPaperModel != 2)
                {
                   
                    // Null lines become empty lines, except on continuous paper where they are
                    // left out.
                    swPrintFile.WriteLine("");
                }
            }
        }
        /// <summary>
        /// Pads to maxlenght with spaces, after the text for PadLeft and before it for PadRight;
        /// longer text is not cut. "AB" at 5 with PadRight gives "   AB".
        /// </summary>
        private string Fn_Str(string StrValue,int maxlenght,PaddingType Pty)
        {
            string stradd = "";
            int cnt = 0;
            string spaceset = "";
            cnt = maxlenght - StrValue.Length;
            if (cnt > 0)
            {
                spaceset = Strings.Space(cnt);
            }
            else
            {
                spaceset = Strings.Space(0);
            }
            if (Pty == PaddingType.PadRight)
            {
                stradd = spaceset + StrValue;
            }
            else
            {
                stradd = StrValue + spaceset;
            }
            return stradd;
 
        }
        /// <summary>
        /// Writes a line of maxlenght dashes; swPrintFile must be open.
        /// </summary>
        public void PrintLine(int maxlenght)
        {
            int i;
            string strlength = "";
            for (i = 1; i <= maxlenght; i++)
            {
                strlength = strlength + "-";
            }
            swPrintFile.WriteLine(strlength);
        }
 
        /// <summary>
        /// Prints the bill through DotMatrix.VBWinPrint: sets printer and paper, draws the paper
        /// header and sections as laser output would, with page breaks calling newPage inside
        /// PrintNextpageVaidate, then the paper footer and acknowledgement, and ends the document.
        /// </summary>
        public void WinDotMatrix(int IntProfile, int IntSeqno, string strprntfor, System.Drawing.Graphics g,int intcompanyid,string tranyear,string FrmDate,string Tdate, string PrinterName, float paperheight, float paperwidth, bool landscape, int NoofCopy = 1, int frompage = 0, int topage = 0)
        {
            StrPrintMode = "WD";
            companyid = intcompanyid;
            StrTranYear = tranyear;
            IntNoofCopy = NoofCopy;
            Frompage = frompage;
            BlnPrintDtl = false;
            Topage = topage;
 
            // Each copy DisplayInvoice prints on the same instance starts from the first row.
            introwcnt = 0;
            intresumeline = 0;
            intPrintedRecord = 0;
            intPrintedworddrop = 0;
            intworddroprowcnt = 0;
            intSnocnt = 0;
            SubDataLoad(IntSeqno, strprntfor, IntProfile,FrmDate,Tdate);
            if (dtsalesHeader.Rows.Count == 0)
            {
                return;
            }
            Intprofileid = IntProfile;
 
            Font fnt = new Font("Arial", 9);
            Lgraph = g;
            mmlaservalue = CurrentY("test", fnt);
            // Printer and paper must be set before the first draw.
            DotMatrix.VBWinPrint.setPrinter(ref PrinterName);
            DotMatrix.VBWinPrint.setPaperSetting(ref paperwidth, ref paperheight, ref landscape);
            IntpageNo = 1;
            // Paper header only; the acknowledgement is drawn after the footer.
            SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader, 0F, 0F, true, 0F);
            linenochk = 0;
            CutYpos = 0;
            // Sections in print order, each given the line counts of the sections after it.
            if (dtsalesdetails!=null && dtsalesdetails.Rows.Count > 0)
            {
                 SubLaserPageDetail(null, dtsalesdetails, "", IntSalesworddrop, IntRtnRowCount + IntDcRowCount + IntReplaceRowCount + IntExpRntRowCount);
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtDCdetails, StrDcTitle, IntDcworddrop, IntRtnRowCount + IntExpRntRowCount+ IntReplaceRowCount);
                Strprintsec = "DC";
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtRtndetails, StrSRTitle, IntRtnworddrop, IntReplaceRowCount + IntExpRntRowCount);
                Strprintsec = "SR";
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtExpRtndetails, StrExpRtnTitle, IntExpRtnworddrop, IntReplaceRowCount);
                Strprintsec = "ESR";
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0;
                intPrintedworddrop = 0;
                intPrintedRecord = 0;
                introwcnt = 0;
                SubLaserPageDetail(null, dtReplacementdetails, StrExpTitle, IntReplaceworddrop,0);
                Strprintsec = "EX";
            }
 
            if (!BlnPrintDtl)
            {
                SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, 0F, 0F, true, 0F);
            }
            // Footer only within Topage; the acknowledgement is checked as page one, so Frompage
            // decides whether it prints.
            if (IntPaperModel != 2)
            {
                if (ToPageValidate())
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, 0F);
                }
                IntpageNo = 1;
                if (FromPageValidate())
                {
                    SubLaserfooter(dtprintAckDetails, PrintSection.Ack, 0F, 0F, true, 0F);
                }
            }
            else
            {
                // Continuous paper: the footer starts at CutYpos.
                SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0F, 0F, true, CutYpos);
            }
            // Ends the DotMatrix.VBWinPrint document after the last page.
            DotMatrix.VBWinPrint.endDoc();
 
        }
    }
}
