using System;
using System.Linq;
using System.Data; 
using System.Data.SqlClient; 
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Globalization; 
using System.IO;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using GarreDor.Common;

namespace PrjPrinter
{
    /// <summary>
    /// Holds the whole state of one print run in instance fields: the loaded tables, page and line
    /// counters, the resume position of the detail loop and the active output backend. Each public
    /// entry point sets up the parts it uses and then drives the shared layout methods.
    /// </summary>
    class ClsReportPrintPreView:Cls_Print
    {
        /// <summary>
        /// Written by Instance() on every call and returned at once, so each call hands out a fresh
        /// object with all counters at their initial values.
        /// </summary>
        static ClsReportPrintPreView instance; 
        /// <summary>
        /// Bill data of the run: dtsalesHeader gives the single header row that fixed sections
        /// read, dtsalesdetails the main detail rows. SubDataLoad sets dtRtndetails, dtDCdetails,
        /// dtReplacementdetails and dtExpRtndetails to null. DraftFont holds the rows loaded by
        /// SubDotMatrix for GetFont and getspace.
        /// </summary>
        private DataTable dtPrinter, dtsalesHeader, dtsalesdetails, dtRtndetails, dtDCdetails,DraftFont,
                dtReplacementdetails, dtExpRtndetails;
        /// <summary>
        /// Open only inside SubDotMatrix, from file creation until Close; PrintLine and
        /// Sub_Writefile write through it and need it open.
        /// </summary>
        StreamWriter swPrintFile;
        /// <summary>
        /// Blndotmatrix makes GetFont and Getdivvalue honour the dot-matrix font names. BlnHasmore
        /// is set while a page break is pending; it decides whether SubLaserprint starts a job or
        /// continues one, and whether the last-page items (paper footer, section 3 boxes and lines)
        /// are drawn. BillRowNo counts the rows of the current bill on report 3109.
        /// </summary>
        bool Blndotmatrix = false, BlnHasmore = false;int BillRowNo=0;
        /// <summary>
        /// strSpace is the padding SubDotMatrixDtLine puts before every value, so callers must
        /// assign it first; strfrmdate and StrBillNo hold the bill date and bill number last seen
        /// on report 3109.
        /// </summary>
        private string strSpace = "",strfrmdate="",StrBillNo="";
        /// <summary>
        /// BlnFrontSpcDB (PPH_manualSpc equal to 1) switches dot-matrix spacing to each field's
        /// PPD_FntSpace and fonts to DraftFont rows. BlnPrintDtl is set once a detail loop starts;
        /// callers print the page header themselves when it stays false.
        /// </summary>
        private Boolean BlnFrontSpcDB = false,BlnPrintDtl=false;
        /// <summary>
        /// IntCopyAs makes GDI+ output draw each item twice, the second copy below (1) or beside
        /// (2) the first; strCopydesc is the comma list of copy names for the PrintCopyDesc field;
        /// strfontmode, FontCmd or FontFunc, picks which DraftFont columns GetFont uses.
        /// </summary>
        int IntCopyAs = 0;string strCopydesc = "";private string strfontmode="FontFunc";
        /// <summary>
        /// HeightCopyAs and widthCopyAs are the pixel offsets of that second copy; PrintReportID is
        /// the report being printed, and report 3109 takes its own bill-grouping path in the detail
        /// loop.
        /// </summary>
        float HeightCopyAs = 0;int PrintReportID = 0;
        float widthCopyAs = 0;
        /// <summary>
        /// IntpageNo is the page that FromPageValidate and ToPageValidate test and that PageNo
        /// prints; Intprofileid feeds subdrawbox and subline and is set only by Savepdf and
        /// WinDotMatrix.
        /// </summary>
        int IntpageNo = 0, Intprofileid;
        /// <summary>
        /// Title lines printed above each extra detail section, read from GetTitle with built-in
        /// defaults.
        /// </summary>
        string StrSRTitle="",StrExpTitle="",StrDcTitle="",StrExpRtnTitle="";
        /// <summary>
        /// IntTotalPage is what the TotalPageNo field prints and is computed once in SubDataLoad;
        /// Strprintsec names the last section reached and is empty while the main details are still
        /// in progress.
        /// </summary>
        int IntTotalPage = 1;string Strprintsec="";
        /// <summary>
        /// Layout field tables of the profile, one per print section, plus dtprintLines with its
        /// lines and boxes, which SubDrawline and SubDrawbox reload on every call.
        /// </summary>
        DataTable dtprintheader, dtprintheddetails, dtprintdtdetails, dtprintftdetails,
                  dtprintPageftdetails, dtprintLines, dtprintPageheddetails,dtprintAckDetails;
        /// <summary>
        /// BlnPrintBold equal to 1 prints section titles bold; IntPaperModel, 0, 1 or 2, selects
        /// the page break rule in PrintNextpageVaidate and how the paper footer is placed.
        /// </summary>
        int BlnPrintBold = 0,InttotPaperline=0,IntPaperModel=0;
        /// <summary>
        /// Y in pixels of the next detail line on the current page. It starts at the first detail
        /// layout Y and only ever moves by whole pixel counts, which lets IntlastYpos, copied from
        /// it, be read back with int.Parse.
        /// </summary>
        float CutYpos = 0;
        /// <summary>
        /// Section heights turned into line counts, at 5 mm a line on the graphical paths and 4.3
        /// mm on the text path; intdtheaderfontspace is the manual-spacing column of the product
        /// name, used to indent dot-matrix section titles.
        /// </summary>
        int Inthedline = 0; int IntLineSpace = 0; int Intpagehedline = 0; int Intpageftline = 0; int intdtheaderfontspace = 0;
        string _StrPPH_fileName = "";

        /// <summary>
        /// Full path of the text file last written by SubDotMatrix.
        /// </summary>
        public string StrPPH_fileName
        {
            get { return _StrPPH_fileName; }
            set { _StrPPH_fileName = value; }
        }
        /// <summary>
        /// Intdtline is the number of detail lines per page and Intftline the paper footer's line
        /// count; intmmYpos, intmmXpos and intSpcace are scratch values of the text path.
        /// </summary>
        int Intdtline = 0; int Intftline = 0; int intmmYpos = 0; int intmmXpos = 0; int intSpcace = 0;
        /// <summary>
        /// Cursor of the detail loop: introwcnt is the next row to print, intPrintedRecord and
        /// intPrintedworddrop count rows and extra wrap lines done, and intworddroprowcnt becomes
        /// non-zero after a break, which gives continuation pages the header allowance. intSnocnt
        /// is the running serial number; intbackward and intforward are feed line counts;
        /// intRtnrowcnt, intDCrowcnt and intrplrowcnt are section sizes plus one title line for the
        /// text path.
        /// </summary>
        int intbackward = 0, intforward = 0, introwcnt = 0, intworddroprowcnt = 0,
                    intPrintedRecord = 0, intPrintedworddrop = 0, intSnocnt = 0, intRtnrowcnt = 0, intDCrowcnt = 0, intrplrowcnt = 0;
        /// <summary>
        /// Layout lines of row introwcnt already printed when a page break fell inside the row; 0
        /// when the row starts afresh.
        /// </summary>
        int intresumeline = 0;
        /// <summary>
        /// intline is reused by SubDotMatrixDetails as a field's line key; IntdotDesSpace is the
        /// non-manual column for section titles; mmlaservalue is the pixel height of one Arial 9
        /// line from CurrentY; IntNoofCopy is the 1-based copy number; linenochk counts the lines
        /// used on the current page.
        /// </summary>
        int intline = 0; int IntdotDesSpace = 0; int mmlaservalue = 0;int IntNoofCopy = 0; int linenochk = 0;
        /// <summary>
        /// Bottom of the printed detail rows, used to place section 2 and 5 lines and boxes; 0
        /// means not yet set, and those draws then fall back to their layout positions.
        /// </summary>
        float IntlastYpos = 0;
        /// <summary>
        /// Line buffer of the text path; a null entry is written as an empty line unless the paper
        /// model is 2.
        /// </summary>
        string[] StrDtPrintLine = new string[0];

        /// <summary>
        /// Target of the current PDF page, replaced by pdfAddNewpage for each new page.
        /// </summary>
        XGraphics Pgraph;
        /// <summary>
        /// GDI+ target in L mode and also the measuring surface for CurrentY in every mode, so it
        /// must be assigned before any layout runs.
        /// </summary>
        Graphics Lgraph;
        System.Drawing.SolidBrush BlackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
        PdfSharp.Pdf.PdfDocument pdf;
        /// <summary>
        /// L draws on Lgraph, P on Pgraph, WD through DotMatrix.VBWinPrint; DrawLine, DrawRectangle
        /// and DrawImage have no WD branch.
        /// </summary>
        public string StrPrintMode = "L";
        /// <summary>
        /// Frompage and Topage bound the pages that are output; 0 leaves that side open.
        /// </summary>
        string StrTranYear;int companyid = 0;int Frompage = 0; int Topage = 0;
        /// <summary>
        /// pdfpaperheight caches the PDF page height in pixels so the profile is read once per
        /// document.
        /// </summary>
        private int GolProfileID=0;private int pdfpaperheight = 0;

        /// <summary>
        /// Extra lines that word-wrapped fields add across each table, counted by
        /// getworddroplinecount.
        /// </summary>
        private int IntSalesworddrop = 0,IntRtnworddrop=0,IntReplaceworddrop=0,IntDcworddrop=0,IntExpRtnworddrop=0;
        /// <summary>
        /// Row count of each extra section plus one for its title line, or 0 when the section is
        /// empty.
        /// </summary>
        private int IntSalesRowCount = 0, IntRtnRowCount = 0, IntReplaceRowCount = 0, IntDcRowCount = 0, IntExpRntRowCount = 0;
        /// <summary>
        /// Graphics state saved on the first page of a GDI+ job, restored when a page before
        /// Frompage is skipped.
        /// </summary>
        GraphicsState transState;
        /// <summary>
        /// Values from the Options table read by SubDotMatrix and written as feed commands when
        /// manual spacing is on.
        /// </summary>
        private int backwardsize = 0, backwardnew = 0;

      
        /// <summary>
        /// Each call replaces the static field, so a job started through an earlier instance keeps
        /// its own state.
        /// </summary>
        public static ClsReportPrintPreView Instance()
        {
            instance = new ClsReportPrintPreView();
            return instance;
        }
        /// <summary>
        /// Appends a portrait page sized from the profile's paper width and height, points Pgraph
        /// at it and draws every box except those of section 3, which belong to the last page.
        /// </summary>
        public void pdfAddNewpage()
        {
            // The height is converted once and then reused for later pages; Savepdf clears it so a
            // new document reads it afresh.
            if (pdfpaperheight == 0)
            {
                pdfpaperheight = Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperHeight"].ToString())));
            }
            PdfSharp.Pdf.PdfPage PdfPg = pdf.AddPage();
            PdfPg.Orientation = PdfSharp.PageOrientation.Portrait;
            PdfPg.Height = pdfpaperheight;
            PdfPg.Width = Convert.ToInt32(GetPixelValue(double.Parse(dtprintheader.Rows[0]["PPH_PaperWidth"].ToString())));
            Pgraph = PdfSharp.Drawing.XGraphics.FromPdfPage(PdfPg);
             subdrawbox(true);
        }
        /// <summary>
        /// Print Data using PDF
        /// </summary>
        /// <returns></returns>
        public string Savepdf(int IntProfile, int ReportID,string strprntfor, System.Drawing.Graphics g, int intcompanyid, string tranyear,DataTable DtHeader,DataTable Dtdetail)
        {
            // Builds the whole document in one call: with no page event, PrintNextpageVaidate adds
            // pages itself in P mode, so the detail loop runs to the end before the file is saved.
            // Returns the saved path, or an empty string when nothing is printed.
            pdf = new PdfSharp.Pdf.PdfDocument();
            StrPrintMode = "P"; companyid = intcompanyid;
            StrTranYear = tranyear; IntNoofCopy = 1;
            PrintReportID = ReportID;
            BlnPrintDtl = false; 
            // Loads the layout and data and works out IntTotalPage before any page exists.
            SubDataLoad(ReportID, strprntfor, IntProfile,DtHeader,Dtdetail);
            // No header row means nothing to print; the caller gets an empty path.
            if (dtsalesHeader.Rows.Count == 0)
            {
                return "";
            }
            // Detail rows are needed unless the supplied-item table has rows; SubDataLoad leaves
            // that table null, so empty details end here.
            if (dtsalesdetails.Rows.Count == 0 || dtsalesdetails == null)
            {
                if (dtDCdetails == null || dtDCdetails.Rows.Count == 0)
                {
                    return "";
                }
            }
            Intprofileid = IntProfile;
            pdf.Info.Title = "Invoice Copy"; 
            // Lgraph serves only for measuring text in this mode; mmlaservalue becomes the height
            // of an Arial 9 line on g plus the profile line space.
            System.Drawing.Font myFont = new System.Drawing.Font("Arial", 9);
            Lgraph = g;
            mmlaservalue = CurrentY("test", myFont);
            // Cleared so pdfAddNewpage reads this profile's paper height instead of a value cached
            // from an earlier run.
            pdfpaperheight = 0;
            // Page one's boxes (paper header and acknowledgement) are drawn only when IntpageNo is 1.
            IntpageNo = 1;
            pdfAddNewpage();
            string pdfname = "";
            // The file is named bill number, report id and a ddMMyyyyHHmmss stamp; when the header
            // lacks FBillno, or reading it throws, strprntfor takes the bill number's place.
            if (dtsalesHeader.Columns.Contains("FBillno"))
            {
                try
                {
                    pdfname = dtsalesHeader.Rows[0]["FBillno"].ToString() + "_" + ReportID + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf";
                }
                catch { pdfname = strprntfor + "_" + ReportID + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf"; }
                
            }
            else
            {
                pdfname = strprntfor + "_" + ReportID + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".pdf";

            }

            // The Export folder sits one level above the current working directory and is created
            // when missing.
            string pdfdir = Path.Combine(Environment.CurrentDirectory, @"../Export");
            if (!Directory.Exists(pdfdir))
            {
                Directory.CreateDirectory(pdfdir);
            }
            // Slashes and backslashes in the bill number would otherwise be read as subfolders.
            pdfdir = pdfdir + @"\" + pdfname.Replace(@"\", "-").Replace("/", "-");
            IntpageNo = 1;
            // Paper header and acknowledgement are printed once, on page one, before the details
            // move CutYpos.
            SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader);
            SubLaserfooter(dtprintAckDetails, PrintSection.Ack);
            linenochk = 0;
            CutYpos = 0;
            // Only the main detail table is printed here; the last argument tells the break check
            // how many rows of other sections still follow.
            if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
            {
                SubLaserPageDetail(null, dtsalesdetails, "",IntSalesworddrop, IntRtnRowCount + IntDcRowCount + IntReplaceRowCount);
            }
            // SubLaserPageDetail prints the page header itself, so it is printed here only when no
            // detail loop ran.
            if (!BlnPrintDtl)
            {
                SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader);
            }

            // The paper footer goes on the last page only; model 2 places it just below the last
            // detail line instead of at its layout Y.
            if (!BlnHasmore)
            {
                if (IntPaperModel != 2)
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter);
                }
                else
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0, 0, true, CutYpos);
                }

            }
            // Section 3 boxes, then all lines, are drawn last because their positions depend on
            // where the details ended.
            subdrawbox(false);
            subline();
            pdf.Save(pdfdir);
            return pdfdir;

        }
        /// <summary>
        /// Check value is Numrtic or not
        /// </summary>
        /// <param name="Strvalue"></param>
        /// <returns></returns>
        public bool IsNumeric(string Strvalue)
        {
            // Uses double.Parse with the current culture and its default number styles, so a
            // thousands separator or surrounding spaces still pass, while an empty or non-numeric
            // string returns false.
            if (Strvalue == null) return false;
            try {
                double.Parse(Strvalue);
              

                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Print Rectangle box i Paper
        /// </summary>
        public void subdrawbox(bool blnstrart=true)
        {
            // Draws this profile's boxes; true draws every section but 3, false only section 3.
            SubDrawbox(Intprofileid, false, blnstrart);
        }
        /// <summary>
        /// Print Line In Paper
        /// </summary>
        public void subline()
        {
            // Draws the profile's lines on the current page without shifting for a missing paper
            // header.
            SubDrawline(Intprofileid, false);
        }

        /// <summary>
        /// Condition for loading only from report
        /// </summary>
        /// <returns></returns>
        private bool FromPageValidate()
        {
            // Pages before Frompage are still laid out so counters stay right, but every Draw
            // method returns at once for them.
            if (Frompage != 0 && IntpageNo < Frompage)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Condition for reporting only own given pagenumber;
        /// </summary>
        /// <returns></returns>
        private bool ToPageValidate()
        {
            // Returns false once IntpageNo passes Topage; 0 means no upper bound.
            if (Topage != 0 && IntpageNo > Topage)
            {
                return false;
            }
            return true;
        }
        public void DrawString(string StrDrawstring, DataRow row, float xpos, float ypos)
        {
            // Nothing is drawn on pages before Frompage.
            if (!FromPageValidate()) return;
            if (StrPrintMode == "L")
            {
                // The value is formatted and cut by Getformat, then drawn in the row's font and
                // alignment at the point TextAt returns.
                Lgraph.DrawString(Getformat(StrDrawstring, row), GetFontStyle(row), BlackBrush, TextAt(Lgraph, xpos, ypos), GetTextalign(row));
                // With a second copy on the page, the same text is drawn again at the copy offset.
                if (IntCopyAs != 0)
                {
                    // The copy shows the next copy name: with strCopydesc "Original,Duplicate" and
                    // IntNoofCopy 1, the first copy prints Original (chosen in SubLaserfooter) and
                    // the second prints Duplicate.
                    if (row["PPD_FieldName"].ToString() == "PrintCopyDesc" && strCopydesc != "")
                    {
                        string[] strarr = strCopydesc.Split(',');
                        if (strarr.Length >= (IntNoofCopy + 1) && (IntNoofCopy + 1) > 0)
                        {
                            StrDrawstring = strarr[(IntNoofCopy + 1) - 1];
                        }
                    }
                    Lgraph.DrawString(Getformat(StrDrawstring, row), GetFontStyle(row), BlackBrush, TextAt(Lgraph, xpos + widthCopyAs, ypos + HeightCopyAs), GetTextalign(row));
                }
            }
            else if (StrPrintMode == "WD")
            {
                // Hands the text, the position converted by GetMMValue and every font and size
                // attribute of the layout row to DotMatrix.VBWinPrint.
                DotMatrix.VBWinPrint.printText(Getformat(StrDrawstring, row), GetMMValue(xpos), GetMMValue(ypos), "", float.Parse(row["PPD_Xpos"].ToString()), float.Parse(row["PPD_YPos"].ToString()), row["PPD_FontName"].ToString(), float.Parse(row["PPD_FontSize"].ToString()), short.Parse(row["PPD_FontBold"].ToString()), short.Parse(row["PPD_FontIntalic"].ToString()), short.Parse(row["PPD_FontUnderLine"].ToString()), short.Parse(row["PPD_textalign"].ToString()), short.Parse(row["PPD_textlengh"].ToString()), row["PPD_ColorCode"].ToString(), short.Parse(row["PPD_width"].ToString()), "");
            }
            else
            {
                // P mode, and any mode other than L and WD, draws through PDFsharp in black.
                Pgraph.DrawString(Getformat(StrDrawstring, row), GetpdfFontStyle(row), PdfSharp.Drawing.XBrushes.Black, xpos, ypos, GetpdfTextalign(row));
            }
        }
        public void DrawLine(int xpos1, int ypos1, int xpos2, int ypos2)
        {
            // Skipped on pages before Frompage; in WD mode neither branch runs, so no line is
            // output.
            if (!FromPageValidate()) return;
            if (StrPrintMode == "L")
            {
                // A one-pixel black pen, with the line repeated at the copy offset when a second
                // copy is on.
                System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black);
                myPen.Width = 1;
                Lgraph.DrawLine(myPen, xpos1, ypos1, xpos2, ypos2);
                if (IntCopyAs != 0)
                {
                    Lgraph.DrawLine(myPen, xpos1 + widthCopyAs, ypos1 + HeightCopyAs, xpos2 + widthCopyAs, ypos2 + HeightCopyAs);
                }
            }
            else if (StrPrintMode == "P")
            {
                PdfSharp.Drawing.XPen myPen = new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black);
                myPen.Width = 1;
                Pgraph.DrawLine(myPen, xpos1, ypos1, xpos2, ypos2);
            }
        }
        public void DrawRectangle(int xpos1, int ypos1, int width, int height, int intColor)
        {
            if (!FromPageValidate()) return;
            if (StrPrintMode == "L")
            {
                System.Drawing.Pen myPen = new System.Drawing.Pen(System.Drawing.Color.Black);
                myPen.Width = 2;
                // The copy offsets are rounded up because the fill rectangle takes whole pixels;
                // the outline uses the exact float offsets.
                int intwidth = Convert.ToInt32(Math.Ceiling(widthCopyAs));
                int intheight = Convert.ToInt32(Math.Ceiling(HeightCopyAs));
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(xpos1, ypos1, width, height);
                // The box is filled with the ARGB colour from the layout first, then outlined with
                // a two-pixel pen so the border stays on top.
                Lgraph.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(intColor)), rect);
                Lgraph.DrawRectangle(myPen, xpos1, ypos1, width, height);
                if (IntCopyAs != 0)
                {
                    System.Drawing.Rectangle rectCopy = new System.Drawing.Rectangle(xpos1 + intwidth, ypos1 + intheight, width, height);
                    Lgraph.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(intColor)), rectCopy);
                    Lgraph.DrawRectangle(myPen, xpos1 + widthCopyAs, ypos1 + HeightCopyAs, width, height);
                }
            }
            else if (StrPrintMode == "P")
            {
                PdfSharp.Drawing.XPen myPen = new PdfSharp.Drawing.XPen(XColors.Black);
                myPen.Width = 2;
                // PDFsharp fills and outlines in one call with the same colour and pen width as
                // the GDI+ branch.
                PdfSharp.Drawing.XSolidBrush RectBrush = new PdfSharp.Drawing.XSolidBrush(XColor.FromArgb(intColor));
                Pgraph.DrawRectangle(myPen, RectBrush, xpos1, ypos1, width, height);
            }
        }
        public void DrawImage(MemoryStream MStream, int xpos1, int ypos1, int width, int height)
        {
            if (!FromPageValidate()) return;
            if (StrPrintMode == "L")
            {
                // A new image is decoded from the stream for each draw, including the copy.
                Lgraph.DrawImage(System.Drawing.Image.FromStream(MStream), xpos1, ypos1, width, height);
                if (IntCopyAs != 0)
                {
                    Lgraph.DrawImage(System.Drawing.Image.FromStream(MStream), xpos1 + widthCopyAs, ypos1 + HeightCopyAs, width, height);
                }
            }
            else if (StrPrintMode == "P")
            {
                // PDFsharp takes the bitmap here saved as PNG.
                System.Drawing.Bitmap bitmp = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromStream(MStream, true, true);
                PdfSharp.Drawing.XImage img = GetXImage(bitmp);
                Pgraph.DrawImage(img, xpos1, ypos1, width, height); 
            }
        }

        private DataTable Groupby(DataTable Dtable, string GroupByColumnName,string GroupTotal)
        {
            // Adds GroupOrder and GroupValue to the caller's table itself, so the table must not
            // have them already. GroupOrder 1 marks a group heading, 2 an item and 3 a group
            // total; sorting by GroupValue then GroupOrder puts each heading before its items and
            // the total after them.
            DataColumn dcolorder = new DataColumn("GroupOrder", typeof(int));
            dcolorder.DefaultValue = "2";
            Dtable.Columns.Add(dcolorder); 
            DataColumn dcolgrvalue = new DataColumn("GroupValue", typeof(string));
            dcolgrvalue.DefaultValue = "";
            Dtable.Columns.Add(dcolgrvalue);
            // The result starts as an empty copy of the schema and is filled group by group.
            DataTable resultdt = Dtable.Clone();
            // LINQ grouping keeps groups in the order their first row appears: rows keyed A, B, A
            // give group A with two rows, then group B.
            var results = from row in Dtable.AsEnumerable() group row by row[GroupByColumnName];
            foreach(IGrouping<object,DataRow> grp in results)
            {
                DataRow NewGroupRow = resultdt.NewRow();
                // The heading row carries the group key in Prod_Name so it prints in the product
                // column.
                NewGroupRow["Prod_Name"] = grp.Key.ToString();
                NewGroupRow["GroupOrder"] = "1";
                NewGroupRow["GroupValue"] = grp.Key.ToString();
                // Rows whose key is empty or DBNull get no heading row, but still get a total row
                // when totals are on.
                if (!string.IsNullOrEmpty(grp.Key.ToString()))
                {
                    resultdt.Rows.Add(NewGroupRow);
                }
                foreach (DataRow r in grp)
                {
                    r["GroupValue"] = grp.Key.ToString();
                    // ImportRow adds a copy of each item row, with GroupValue now filled, to the
                    // result.
                    resultdt.ImportRow(r);
                }
                // group total 
                if (GroupTotal == "1")
                {
                    try
                    {
                        DataRow NewGrpToalRow = resultdt.NewRow();
                        NewGrpToalRow["Prod_Name"] = "Group Total";
                        NewGrpToalRow["GroupOrder"] = "3";
                        NewGrpToalRow["GroupValue"] = grp.Key.ToString();
                        // Each detail field flagged PPD_Total=1 is summed over the rows of this
                        // group only, with single quotes in the key doubled for the filter
                        // expression.
                        foreach (DataRow grtotrows in dtprintdtdetails.Select("PPD_Total=1"))
                        {
                            NewGrpToalRow[grtotrows["PPD_FieldName"].ToString()] = Dtable.Compute("Sum([" + grtotrows["PPD_FieldName"] + "])", GroupByColumnName + "='" + grp.Key.ToString().Replace("'", "''") + "'").ToString();
                        }
                        resultdt.Rows.Add(NewGrpToalRow);
                    }
                    catch { }
                }
            }
            return resultdt;
        }
        /// <summary>
        /// load data to print layout
        /// </summary>
        /// <param name="IntSeqno"></param>
        public void SubDataLoad(int IntSeqno, string strprntfor, int IntProfile, DataTable dtheader, DataTable dtdetail)
        {
            // The copy offsets are cleared first so a profile without copies does not inherit
            // offsets from an earlier run.
            IntCopyAs = 0; widthCopyAs = 0; HeightCopyAs = 0;
            GolProfileID = IntProfile;
            // Layout header row of the profile; everything below reads its first row.
            dtprintheader = GetPrnHeader(IntProfile);
            // The layout fields of each print section.
            dtprintheddetails = GetPrnDetails(IntProfile, PrintSection.PaperHeader);
            dtprintdtdetails = GetPrnDetails(IntProfile, PrintSection.Details);
            dtprintftdetails = GetPrnDetails(IntProfile, PrintSection.PaperFooter);
            dtprintPageheddetails = GetPrnDetails(IntProfile, PrintSection.PageHeader);
            dtprintPageftdetails = GetPrnDetails(IntProfile, PrintSection.PageFooter);
            dtprintAckDetails = GetPrnDetails(IntProfile, PrintSection.Ack);

                    dtsalesHeader = dtheader;
                    dtsalesdetails = dtdetail;
                    dtRtndetails = null;
                    dtDCdetails = null;
                    dtReplacementdetails = null;
                    dtExpRtndetails = null;
                    // Counted from row introwcnt, so these totals depend on the start row current
                    // when SubDataLoad is called.
                    IntSalesworddrop = getworddroplinecount(dtsalesdetails);
                    IntRtnworddrop = getworddroplinecount(dtDCdetails);
                    IntReplaceworddrop = getworddroplinecount(dtRtndetails);
                    IntDcworddrop = getworddroplinecount(dtReplacementdetails);
                    IntExpRtnworddrop = getworddroplinecount(dtExpRtndetails);
                    //Row Count Variavle
                    IntSalesRowCount = dtsalesdetails.Rows.Count;
                    IntDcRowCount = 0;
                    IntRtnRowCount = 0;
                    IntReplaceRowCount = 0;
                    IntExpRntRowCount = 0;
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
                    // 1 puts the second copy one paper height plus the copy gap lower, 2 one paper
                    // width plus the gap to the right; other values draw one copy.
                    IntCopyAs = int.Parse(dtprintheader.Rows[0]["PPH_CopyTobottom"].ToString());
                    // to bottom and Top
                    if (IntCopyAs == 1)
                    {
                        HeightCopyAs = GetFltPixelValue(float.Parse(dtprintheader.Rows[0]["PPH_PaperHeight"].ToString()) + float.Parse(dtprintheader.Rows[0]["PPH_CopySpace"].ToString()));
                    }// left and right
                    else if (IntCopyAs == 2)
                    {
                        widthCopyAs = GetFltPixelValue(float.Parse(dtprintheader.Rows[0]["PPH_PaperWidth"].ToString()) + float.Parse(dtprintheader.Rows[0]["PPH_CopySpace"].ToString()));
                    }
                    // Groupby
                    if (dtprintheader.Rows[0]["PPH_Groupby"].ToString() != "")
                    {
                       dtsalesdetails = Groupby(dtsalesdetails, dtprintheader.Rows[0]["PPH_Groupby"].ToString(), dtprintheader.Rows[0]["PPH_GroupTotal"].ToString());
                    }
                    // Orderby
                    if (dtprintheader.Rows[0]["PPH_Orderby"].ToString() != "")
                    {
                        // Without grouping, the sort column is applied only when the detail table
                        // has it.
                        if (dtprintheader.Rows[0]["PPH_Groupby"].ToString() == "")
                        {
                            if (dtsalesdetails.Columns.Contains(dtprintheader.Rows[0]["PPH_Orderby"].ToString()))
                            {
                                DataView dv = dtsalesdetails.DefaultView;
                                dv.Sort = dtprintheader.Rows[0]["PPH_Orderby"].ToString();
                                dtsalesdetails = dv.ToTable();
                            }
                        }
                        else
                        {
                            if (dtsalesdetails.Columns.Contains("GroupOrder"))
                            {
                                DataView dv = dtsalesdetails.DefaultView;
                                // With grouping, groups sort by key and keep heading, items and
                                // total together, then rows inside each part follow PPH_Orderby.
                                dv.Sort = "GroupValue Asc,GroupOrder ASC," + dtprintheader.Rows[0]["PPH_Orderby"].ToString();
                                dtsalesdetails = dv.ToTable();
                            }
                        }
                    }
                    // title;
                    StrSRTitle = GetTitle(strprntfor + "-BillPrintSRTitle", "*** Sales Return ***");
                    StrExpTitle = GetTitle(strprntfor + "-BillPrintExpTitle", "*** Expiry Replacement ***");
                    StrDcTitle = GetTitle(strprntfor + "-BillPrintDcTitle", "*** Supplied Item***");
                    StrExpRtnTitle = GetTitle(strprntfor + "-BillPrintEXPTitle", "*** Expiry Return ***");
                    // Option PrntSRDCBold set to 1 makes SubLaserPageDetail print section titles
                    // bold.
                    BlnPrintBold = GarreDor.Common.CommonUtil.ConvertToInt(GetTitle("PrntSRDCBold", "0"));



                    IntLineSpace = Convert.ToInt32(dtprintheader.Rows[0]["PPH_linespace"].ToString());
                    // Section heights become line counts at 5 mm a line and are rounded to even: a
                    // 32 mm header gives 6.4, so 6 lines.
                    Inthedline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()));
                    Intftline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PaperFooter"].ToString()));
                    strCopydesc = dtprintheader.Rows[0]["PPH_CopyDesc"].ToString();
                    Intpagehedline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()));
                    Intpageftline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageFooter"].ToString()));
                    // PPH_NoOfRows of 0 means the detail line count comes from the page detail
                    // height and the largest detail font.
                    if (Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString()) == 0)
                    {
                        Intdtline = Convert.ToInt32(GetlasrerSectionLine(dtprintheader.Rows[0]["PPH_PageDetail"].ToString(), dtprintdtdetails));
                    }
                    else
                    {
                        Intdtline = Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString());
                    }


                    IntPaperModel = Convert.ToInt32(dtprintheader.Rows[0]["PPH_PaperModel"].ToString());
                    // if paper type continous the check last page
                    int InttotRowcnt = 0;
                    if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
                    {
                        InttotRowcnt += dtsalesdetails.Rows.Count;
                    }
                    if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                    {
                        InttotRowcnt += dtRtndetails.Rows.Count;
                        InttotRowcnt++;
                    }
                 
                    if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                    {
                        InttotRowcnt += dtExpRtndetails.Rows.Count;
                        InttotRowcnt++;
                    }
                    if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                    {
                        InttotRowcnt += dtReplacementdetails.Rows.Count;
                        InttotRowcnt++;
                    }
                    if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                    {
                        InttotRowcnt += dtDCdetails.Rows.Count;
                        InttotRowcnt++;
                    }

                    InttotRowcnt=InttotRowcnt + IntSalesworddrop+IntDcworddrop+IntRtnworddrop+IntReplaceworddrop+IntExpRtnworddrop;
                    // More lines than one page holds means more pages; otherwise the report is one
                    // page.
                    if (InttotRowcnt > Intdtline)
                    {
                        if (IntPaperModel == 0)
                        {
                        try
                        {
                            // Model 0 pages are counted by simulating the break rule of the print
                            // loop section by section; Gettotalpage adds to IntTotalPage, so it
                            // starts at 0.
                            IntTotalPage = 0;
                            linenochk = 0;
                            // Each section is simulated with the row count of the sections after
                            // it, the same count the print loop passes as Nextdetailcnt.
                            int finaladdline = IntDcRowCount + IntRtnRowCount + IntReplaceRowCount + IntExpRntRowCount;
                            Gettotalpage(dtsalesdetails, "",finaladdline, IntSalesworddrop);
                            finaladdline = IntRtnRowCount + IntReplaceRowCount + IntExpRntRowCount;
                            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
                            {
                                // The row cursor and printed counters restart for each section
                                // while linenochk carries over, since a section continues on the
                                // page where the previous one ended.
                                intworddroprowcnt=0;intPrintedworddrop=0;intPrintedRecord=0;introwcnt=0;
                                Gettotalpage(dtDCdetails, StrDcTitle, finaladdline, IntDcworddrop);
                                Strprintsec = "DC";
                            }
                            finaladdline = IntReplaceRowCount + IntExpRntRowCount;
                            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
                            {
                                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
 
                                Gettotalpage(dtRtndetails, StrSRTitle, finaladdline,IntRtnworddrop );
                                Strprintsec = "SR";
                            }
                            finaladdline = IntReplaceRowCount ;
                            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
                            {
                                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
 
                                Gettotalpage(dtExpRtndetails, StrExpRtnTitle, finaladdline, IntExpRtnworddrop);
                                Strprintsec = "ESR";
                            }
                            finaladdline = 0;
                            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
                            {
                                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
 
                                Gettotalpage(dtReplacementdetails, StrExpTitle, finaladdline, IntReplaceworddrop);
                                Strprintsec = "EX";
                            }
                            // The cursor is reset so the real print starts again at the first row.
                            introwcnt = 0;
                            intworddroprowcnt = 0;
                            intPrintedRecord = 0; intPrintedworddrop = 0;
                            linenochk = 0;
                        }
                        catch
                        {
                            // Fallback when the simulation throws: full pages of Intdtline+Intftline
                            // lines, then the remainder. Example: 60 lines with 20 + 5 gives 2
                            // pages plus 1 for the remaining 10, so 3 pages.
                            IntTotalPage = InttotRowcnt / (Intdtline + Intftline);
                            IntTotalPage += InttotRowcnt % (Intdtline + Intftline) / Intdtline;
                            IntTotalPage += (InttotRowcnt % (Intdtline + Intftline)) % Intdtline == 0 ? 0 : 1;
                        }
                        }
                        else
                        {
                            // Other models break after a fixed number of lines, so pages are a
                            // ceiling division: 45 lines at 20 a page give 2 plus 1 for the
                            // remainder, 3 pages.
                            IntTotalPage = InttotRowcnt / Intdtline;
                            IntTotalPage += InttotRowcnt % Intdtline == 0 ? 0 : 1;
                        }
                    }
                    else
                    {
                        IntTotalPage = 1;
                    }
                }

        /// <summary>
        /// for to next Page
        /// when print multipage 
        /// </summary>
        private void Gettotalpage(DataTable dtsales, string StrHeader = "", int IntRtnCnt = 0, int worddrop = 0, int nextdetailcnt = 0)
        {
            // Simulates the page breaks of PrintNextpageVaidate for model 0 on one table and adds
            // to IntTotalPage. IntRtnCnt is the line count of the sections still to come, worddrop
            // this table's extra wrap lines.
            int ladeddline = 0; int wordadddrop = 0;
            // The distinct detail Y values are the layout lines of one row, in the order they
            // first appear in the layout table.
            DataTable dtpagedrow = dtprintdtdetails.DefaultView.ToTable(true, "PPD_Ypos");
            // A section title takes one line; the recursion after a break counts it again, as
            // SubLaserPageDetail prints the title again at the top of each continuation page.
            if (StrHeader != "")
            {
                linenochk++;
            }
            for (int inti = introwcnt; inti < dtsales.Rows.Count; inti++)
            {
                intPrintedRecord++;
               DataRow dr= dtsales.Rows[inti];
                foreach (DataRow ditemrow in dtpagedrow.Rows)
                {
                    ladeddline = 0;
                    //Table Column Details
                    DataRow[] drItemArr = dtprintdtdetails.Select("PPD_WordDrop=1 and PPD_Ypos=" + ditemrow[0]);
                    foreach (DataRow drItem in drItemArr)
                    {
                        string strfiledvalue = "";
                        //field Value
                        if(drItem["PPD_FieldType"].ToString()=="Field")
                        {
                            strfiledvalue = dr[drItem["PPD_FieldName"].ToString()].ToString();
                        }
                        else
                        {
                            strfiledvalue = drItem["PPD_FieldText"].ToString();
                        }
                        // Wrap lines are counted as in the print loop: ladeddline never rises
                        // above 1, so a field's second piece adds a line only if no earlier field
                        // on that layout line wrapped, and its third and later pieces always do.
                        // Fields of 3 and 2 pieces on one layout line add 2 lines; 3 and 4 pieces
                        // add 4.
                        string[] Strarr = subWordDrop(strfiledvalue, int.Parse(drItem["PPD_textlengh"].ToString()));
                        for (int i = 0; i < Strarr.Length; i++)
                        {
                            if (Strarr[i] != null && Strarr[i].Trim() != "")
                            {
                                if (i != 0)
                                {
                                    if (i > ladeddline)
                                    {
                                        linenochk++;
                                        intPrintedworddrop++;
                                        wordadddrop++;
                                    }
                                    if (ladeddline == 0)
                                    {
                                        ladeddline++;
                                    }
                                }
                            }
                        }
                    }
                    // Every layout line of a row takes one line of its own besides its wrap lines.
                    linenochk++;
                    int intline=0;
                    int intaddline = 0;
                    if (StrHeader != "")
                    {
                        intaddline = 1;
                    }
                    // While at least a footer's worth of lines remains, this page is not the last,
                    // so the paper footer will not print on it and its lines are counted as room
                    // for details.
                    if (dtsales.Rows.Count + worddrop + IntRtnCnt + intaddline- (intPrintedworddrop + intPrintedRecord) >= Intftline)
                    {
                        intline = Intftline;
                    }
                    // After the first break the paper header is not printed again, so its lines
                    // are added to the room as well.
                    if (introwcnt + intworddroprowcnt != 0)
                    {
                        intline += Inthedline;
                    }
                    // A page is full once the lines used exceed that room, unless everything has
                    // been counted; the count goes up and counting restarts on a new page from the
                    // row after the current one.
                    if (linenochk > (Intdtline + intline) && dtsales.Rows.Count + IntRtnCnt + worddrop != intPrintedRecord + intPrintedworddrop)
                    {
                        IntTotalPage++;
                        introwcnt = inti + 1;
                        linenochk = 0;
                        intworddroprowcnt=wordadddrop+1;
                        Gettotalpage(dtsales, StrHeader, IntRtnCnt, worddrop);
                        return;
                    }
                }
            }
            // The last page is counted only for the final section, since earlier sections' rows
            // continue on that same page.
            if (IntRtnCnt == 0)
            {
                if (linenochk > 0)
                {
                    IntTotalPage++;
                }
            }
        }

        /// <summary>
        /// Returns how many extra lines the word-wrapped fields of the table's rows add, using the
        /// same counting rule as Gettotalpage; a null table gives 0.
        /// </summary>
        private int getworddroplinecount(DataTable dtsales)
        {
            if (dtsales == null)
            {
                return 0;
            }
            int worddrop = 0;int ladeddline=0;
            DataTable dtpagedrow = dtprintdtdetails.DefaultView.ToTable(true, "PPD_Ypos");
            // Starts at introwcnt, the current resume row, not at the first row.
            for (int inti = introwcnt; inti < dtsales.Rows.Count; inti++)
            {
                DataRow dr = dtsales.Rows[inti];
                ladeddline = 0;
                foreach (DataRow ditemrow in dtpagedrow.Rows)
                {
                    //Table Column Details
                    DataRow[] drItemArr = dtprintdtdetails.Select("PPD_WordDrop=1 and PPD_Ypos=" + ditemrow[0]);
                    foreach (DataRow drItem in drItemArr)
                    {
                        string strfiledvalue = "";
                        //field Value
                        if (drItem["PPD_FieldType"].ToString() == "Field")
                        {
                            strfiledvalue = dr[drItem["PPD_FieldName"].ToString()].ToString();
                        }
                        else
                        {
                            strfiledvalue = drItem["PPD_FieldText"].ToString();
                        }
                        string[] Strarr = subWordDrop(strfiledvalue, int.Parse(drItem["PPD_textlengh"].ToString()));
                        for (int i = 0; i < Strarr.Length; i++)
                        {
                            if (Strarr[i] != null && Strarr[i].Trim() != "")
                            {
                                if (i != 0)
                                {
                                    if (i > ladeddline)
                                    {
                                        worddrop++;
                                    }
                                    if (ladeddline == 0)
                                    {
                                        ladeddline++;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return worddrop;
        }
        /// <summary>
        /// Print Data Text
        /// </summary>
        /// <param name="g"></param>
        /// <param name="IntProfile"></param>
        /// <param name="ReportID"></param>
        /// <param name="e"></param>
        public void SubLaserprint(System.Drawing.Graphics g, int IntProfile, int ReportID, PrintPageEventArgs e, string strprntfor,int intcompanyid,string tranyear,DataTable DtHeader,DataTable Dtdetail,bool dataload=true, int frompage = 0, int topage = 0)
        {
            // Called once per page by the print system. The first call sets up the job and prints
            // page one; while BlnHasmore is set, later calls continue the detail rows on a new
            // page. The method reports more pages through e.HasMorePages, set by the break logic.
            if (!BlnHasmore)
            {
                PrintReportID = ReportID;
                // Saved so a page skipped because it is before Frompage can be undone before the
                // next page is laid out into the same event.
                transState = e.Graphics.Save();
                StrPrintMode = "L"; Blndotmatrix = false;
                BlnPrintDtl = false;
                companyid = intcompanyid; StrTranYear = tranyear;Frompage = frompage; Topage = topage;
                if (dataload)
                {
                    // dataload false lets a caller reprint with the tables and page total already
                    // loaded.
                    SubDataLoad(ReportID, strprntfor, IntProfile, DtHeader, Dtdetail);
                }
                IntNoofCopy = 1;
                Lgraph = g; Strprintsec = "";
                // With no header row the event ends without drawing anything.
                if (dtsalesHeader.Rows.Count == 0)
                {
                    return;
                }
                System.Drawing.Font myFont = new System.Drawing.Font("Arial", 9);
                mmlaservalue = CurrentY("test", myFont);
                IntpageNo = 1;
                IntlastYpos = 0;
                // Page one draws every box except those of section 3, at layout positions.
                SubDrawbox(IntProfile, false);
                SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader);
                SubLaserfooter(dtprintAckDetails, PrintSection.Ack);
                linenochk = 0;
                // The detail cursor and serial number start from the first row for a new job.
                CutYpos = 0; introwcnt = 0; intresumeline = 0; intPrintedRecord = 0; intPrintedworddrop = 0; intworddroprowcnt = 0;
                intSnocnt = 0;
                if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
                {
                    // The last argument counts the rows of the sections still to follow, so the
                    // break check knows whether rows remain after this table.
                    SubLaserPageDetail(e, dtsalesdetails, "", IntSalesworddrop, 
                        IntRtnRowCount + IntDcRowCount + IntReplaceRowCount+IntExpRntRowCount);
                }
                if (!BlnPrintDtl)
                {
                    SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader);
                }
                // Only the last page gets the paper footer and section 3 boxes; BlnHasmore is
                // still set when the details broke onto another page.
                if (!BlnHasmore)
                {
                    if (IntPaperModel != 2)
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter);
                    }
                    else
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0, 0, true, CutYpos);
                    }
                }
                if (!BlnHasmore)
                {
                    SubDrawbox(IntProfile, false,false);
                }
                SubDrawline(IntProfile,false);
            }
            else
            {
                BlnHasmore = false;
                linenochk = 0;
                IntlastYpos = 0;                
                PrintReportID = ReportID;
                // A continuation page: the page number goes up and boxes and lines are shifted up
                // by the height of the paper header, which is not repeated.
                IntpageNo++;
                StrPrintMode = "L";
                Lgraph = g;
                SubDrawbox(IntProfile, true);
                // Only the main detail section continues through the page event; once it finishes,
                // Strprintsec becomes DC and the cursor is reset.
                if (Strprintsec == "")
                {
                    SubLaserPageDetail(e, dtsalesdetails, "",IntSalesworddrop,
                       IntRtnRowCount + IntDcRowCount + IntReplaceRowCount);
                    if (!BlnHasmore)
                    {
                        Strprintsec = "DC";
                        intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
                        intSnocnt = 0;
                    }
                }
                if (!BlnHasmore)
                {
                    if (IntPaperModel != 2)
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter);
                    }
                    else
                    {
                        SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0, 0, true, CutYpos);
                    }
                }
                if (!BlnHasmore)
                {
                    SubDrawbox(IntProfile, false,false);
                }
                SubDrawline(IntProfile,true);
            }
            // A page before Frompage is laid out but not drawn, so the graphics state is restored
            // and the next page is produced at once into the same page event, by recursion. When
            // the report ends before Frompage, the job ends on this page.
            if (!FromPageValidate() && BlnHasmore)
            {
                e.HasMorePages = false; 
                e.Graphics.Restore(transState);
                SubLaserprint(g, IntProfile, ReportID, e, strprntfor, intcompanyid, tranyear, DtHeader, Dtdetail, dataload, frompage, topage);
            }
            // Looks one page ahead: when the next page number would pass Topage, the job ends
            // here; otherwise the number is put back. With Topage 2, on page 2 the test sees 3 and
            // stops.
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
        /// Print Single Text in Paper
        /// </summary>
        public void SubLaserfooter(DataTable Dtprintdetail, int PrntSection, float lessypos = 0,float addypos=0, bool Blndefaultypos = true, float curypos = 0)
        {
            // Prints every field of a fixed section once, using the header row for Field values.
            // Field rows resolve to the copy name, page number, total pages or a header column;
            // Label rows print their text, optionally only when a header column is nonzero.
            // lessypos and addypos shift the whole section.
            string Strvalue = "";
            float defaultypos = 0;
            float MMCovertYPixel = 0;
            foreach (DataRow result1 in Dtprintdetail.Rows)
            {
                {
                    if (result1["PPD_FieldType"].ToString() == "Field")
                    {
                        if (result1["PPD_FieldName"].ToString() == "PrintCopyDesc" && strCopydesc != "")
                        {
                            string[] strarr = strCopydesc.Split(',');
                            // The copy name is picked by the 1-based copy number: with
                            // "Original,Duplicate" and IntNoofCopy 2 the field prints Duplicate.
                            if (strarr.Length >= (IntNoofCopy) && (IntNoofCopy) > 0)
                            {
                                Strvalue = strarr[(IntNoofCopy) - 1];
                            }
                        }
                        else if (result1["PPD_FieldName"].ToString() == "PageNo")
                        {
                            Strvalue = IntpageNo.ToString();
                        }
                        else if (result1["PPD_FieldName"].ToString() == "TotalPageNo")
                        {
                            Strvalue = IntTotalPage.ToString();
                        }
                        else if (result1["PPD_Skipprnt"].ToString() != "0")
                        {
                            if (IsNumeric(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()))
                            {

                                if (CommonUtil.ConvertToDecimal(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()) != 0)
                                {
                                    Strvalue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                                }
                                else
                                {
                                    Strvalue = "";
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString()))
                                {
                                    Strvalue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                                }
                                else
                                {
                                    Strvalue = "";
                                }
                            }
                        }
                        else
                        {
                            Strvalue = dtsalesHeader.Rows[0][result1["PPD_FieldName"].ToString()].ToString();
                        }
                    }
                    else
                    {
                        // For a label, PPD_Skipprnt may name a header column; the text prints only
                        // when CommonUtil.ConvertToDecimal of that column is nonzero.
                        if (result1["PPD_Skipprnt"].ToString() != "0" && dtsalesHeader.Columns.Contains(result1["PPD_Skipprnt"].ToString()))
                        {
                            if (CommonUtil.ConvertToDecimal(dtsalesHeader.Rows[0][result1["PPD_Skipprnt"].ToString()].ToString()) != 0)
                            {
                                Strvalue = result1["PPD_FieldText"].ToString();
                            }
                            else
                            {
                                Strvalue = "";
                            }
                           
                        }
                        else
                        {
                            Strvalue = result1["PPD_FieldText"].ToString();
                        }
                    }
                    // Blndefaultypos true places each field at its layout Y; when false, the first
                    // field goes to curypos and later fields follow the running CutYpos.
                    if (!Blndefaultypos && defaultypos == 0)
                    {
                        defaultypos = curypos;
                    }
                    else if (Blndefaultypos)
                    {
                        defaultypos = float.Parse(result1["PPD_YPos"].ToString());
                    }
                    else if (!Blndefaultypos && CutYpos != 0)
                    {
                        defaultypos = CutYpos;
                    }
                    // In model 2 the paper footer is moved so its topmost field lands at curypos,
                    // the end of the details: with a topmost footer Y of 500 and curypos 320,
                    // every footer field moves up 180 pixels, so a field at 520 prints at 340.
                    if (IntPaperModel == 2 && PrntSection == PrintSection.PaperFooter)
                    {
                        if (MMCovertYPixel == 0)
                        {
                            float minvalue = float.Parse(Dtprintdetail.Compute("min([PPD_YPos])", "").ToString());
                            MMCovertYPixel = minvalue - curypos;
                        }
                    }
                    // For other sections of model 2 the offset is still 0, so they keep their
                    // layout Y.
                    if (IntPaperModel == 2)
                    {
                        defaultypos = float.Parse(result1["PPD_YPos"].ToString()) - MMCovertYPixel;
                    }
                    defaultypos = defaultypos - lessypos;
                    defaultypos = defaultypos + addypos;
                    if (result1["PPD_WordDrop"].ToString() == "1")
                    {
                        int IntTextheigt = CurrentY("Test", GetFontStyle(result1));
                        string[] Strarr;
                        // A value containing a backslash followed by n, as two characters, is
                        // split there; otherwise it is wrapped to the field's text length by
                        // subWordDrop.
                        if (Strvalue.Contains("\\n"))
                        {
                            Strarr = Strvalue.Split(new string[] { "\\n" }, StringSplitOptions.None);
                        }
                        else
                        {
                            Strarr = subWordDrop(Strvalue, int.Parse(result1["PPD_textlengh"].ToString()));
                        }

                        // Each later non-blank piece goes one text height lower; blank pieces are
                        // skipped and do not move the Y.
                        for (int i = 0; i < Strarr.Length; i++)
                        {
                            if (Strarr[i] != null && Strarr[i].Trim() != "")
                            {
                                if (i != 0)
                                {
                                    defaultypos += IntTextheigt;
                                }
                                DrawString(Strarr[i], result1, float.Parse(result1["PPD_Xpos"].ToString()), defaultypos);
                            }
                        }
                    }
                    else
                    {
                        DrawString(Strvalue, result1, float.Parse(result1["PPD_Xpos"].ToString()), defaultypos);
                    }
                    // Report 3109 counts one detail line for each field of a section printed with
                    // a downward shift.
                    if (PrintReportID == 3109)
                    {
                        if (Blndefaultypos && addypos > 0)
                        {
                            linenochk++;
                        }
                    }
                    // In running-Y mode every field, printed or blank, moves CutYpos down by its
                    // text height.
                    if (!Blndefaultypos)
                    {
                        int IntTextheigt = CurrentY("Test", GetFontStyle(result1));
                        CutYpos += IntTextheigt;
                    }
                }
            }
        }
        /// <summary>
        /// Funtion need to print page detail
        /// </summary>
        /// <param name="e"></param>
        public bool PrintNextpageVaidate(PrintPageEventArgs e, DataTable dtsales, string StrHeader,
                                        int tobeaddedline = 0, int worddrop = 0, int Nextdetailcnt = 0,
                                        int curprintline = 0, int curprintdrop = 0)
        {
            // Returns true when the current page is closed. Model 1 closes a page when the lines
            // used plus tobeaddedline reach Intdtline. The page footer is printed whenever the
            // page is full, even if every row is done and no break follows.
            if (IntPaperModel == 1)
            {
                if (linenochk + tobeaddedline >= Intdtline)
                {
                    // The footer and the later lines and boxes use IntlastYpos as the bottom of
                    // the details.
                    IntlastYpos = CutYpos;
                    SubLaserfooter(dtprintPageftdetails, PrintSection.PageFooter);
                    // In L mode the break is only signalled: the print system calls SubLaserprint
                    // again and the loop resumes from introwcnt.
                    if (StrPrintMode == "L" && intPrintedRecord != dtsales.Rows.Count + Nextdetailcnt)
                    {
                        e.HasMorePages = true;
                        BlnHasmore = true;
                        return true;
                    }
                    else if (StrPrintMode == "WD" && intPrintedRecord != dtsales.Rows.Count + Nextdetailcnt)
                    {
                        // curprintline is the last row fully printed, so the next page starts
                        // after it; -1, passed before a section title, leaves the resume row
                        // unchanged.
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
                        // WD and P modes open the next page themselves and continue the detail
                        // loop by recursion, one level per page, so the call that broke returns
                        // only when the table is done.
                        if (FromPageValidate())
                        {
                            DotMatrix.VBWinPrint.newPage();
                        }
                        IntpageNo++;
                        // Past Topage the output stops, returning true with BlnHasmore still set,
                        // which keeps the paper footer from being printed.
                        if (!ToPageValidate()) { return true; }
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                    else if (StrPrintMode == "P" && intPrintedRecord != dtsales.Rows.Count + Nextdetailcnt)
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
                        // pdfAddNewpage runs before the page number goes up.
                        pdfAddNewpage(); IntpageNo++; 
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                }
            }
            else if (IntPaperModel == 0)
            {
                // Model 0 gives the details extra room on pages that lack the paper footer or
                // paper header, by the same rule Gettotalpage uses to count pages.
                int intlineaddline = 0;
                int intaddline = 0;
                if (!string.IsNullOrEmpty(StrHeader))
                {
                    intaddline = 1;
                }
                // While remaining rows, wrap lines and the title reach a footer's worth of lines,
                // this page is not the last and may use the footer's lines.
                if (dtsales.Rows.Count+Nextdetailcnt + worddrop + intaddline - (intPrintedRecord + intPrintedworddrop) >= Intftline)
                {
                    intlineaddline = Intftline;
                }
                // After the first break the paper header is no longer printed, so its lines are
                // added too.
                if (introwcnt + intworddroprowcnt != 0)
                {
                    intlineaddline += Inthedline;
                }
                // The page breaks only when it overflows and rows or wrap lines remain; a full
                // page with nothing left becomes the last page.
                if (linenochk + tobeaddedline > (Intdtline + intlineaddline) && dtsales.Rows.Count + Nextdetailcnt + worddrop != intPrintedRecord + intPrintedworddrop)
                {
                    IntlastYpos = CutYpos;
                    // The page footer is moved down by the footer's height in pixels (Intftline
                    // lines of mmlaservalue each), into the space the paper footer would use.
                    SubLaserfooter(dtprintPageftdetails, PrintSection.PageFooter, 0, Intftline * mmlaservalue);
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
                        if (!ToPageValidate()) { return true; }
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                    else if (StrPrintMode == "P")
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
                        pdfAddNewpage(); IntpageNo++;
                        BlnHasmore = false;
                        linenochk = 0;
                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                        return true;
                    }
                }
                else if (StrPrintMode == "L")
                {
                    e.HasMorePages = false;
                    BlnHasmore = false;
                }
            }
            // Model 2 never breaks, so details run on as far as the data goes.
            return false;
        }

        /// <summary>
        /// print Data in Paper
        /// </summary>
        /// <param name="e"></param>
        public void SubLaserPageDetail(PrintPageEventArgs e, DataTable dtsales, string StrHeader, int worddrop, int Nextdetailcnt)
        {
            // Prints detail rows of one table from introwcnt until the table ends or
            // PrintNextpageVaidate closes the page. Every row is printed layout line by layout
            // line, with wrapped fields taking extra lines, and the cursor fields record where to
            // resume. It also writes the serial number into each data row and, on report 3109,
            // rewrites bill rows and titles in the data tables.
            int inthedline = 0;
            float layoutlineno = 0;
            float dremovepageheight = 0;int intlastaddint=0;
            float dsavecutypos = 0;
            int intlineheight = 0;
            bool blnbold = false;

            int ladeddline = 0;
            // A profile without detail fields prints no rows and leaves BlnPrintDtl false, so
            // callers print the page header.
            if (dtprintdtdetails.Rows.Count == 0)
            {
                return;
            }
            BlnPrintDtl = true;
            //minus from section
            inthedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
            if (PrintReportID == 3109)
            {
                string strTitle = dtsalesHeader.Rows[0]["SubTilte"].ToString();
                // The subtitle is rewritten once; the added word Register stops later calls from
                // rewriting it again.
                if (!strTitle.Contains("Register"))
                {
                    // Keeps the text after the first '='; with no '=' IndexOf returns -1, so the
                    // whole text is kept. "Type=Cash AND BILL DATE 1" becomes "Cash " plus "
                    // Register".
                    int strsplit = strTitle.IndexOf('=')+1;
                    string strRpttitle = strTitle.Substring(strsplit, strTitle.Length - strsplit);
                    if (strRpttitle.ToUpper().IndexOf("AND BILL DATE") > 0)
                    {
                        strRpttitle = strRpttitle.Substring(0, strRpttitle.ToUpper().IndexOf("AND BILL DATE")) + " Register";
                    }
                    else if (strRpttitle.ToUpper().IndexOf("BILL DATE") == 0)
                    {
                        strRpttitle = dtsalesHeader.Rows[0]["Report_Title"].ToString();
                    }
                    else if (!string.IsNullOrEmpty(strRpttitle))
                    {
                        strRpttitle = strRpttitle + " Register";
                    }

                    dtsalesHeader.Rows[0]["SubTilte"] = strRpttitle;
                }
                // A new bill date at the resume row restarts the serial number and the page
                // number, so each date is numbered from page 1.
                if (strfrmdate != dtsales.Rows[introwcnt]["sd_billdate"].ToString())
                {
                    strfrmdate = dtsales.Rows[introwcnt]["sd_billdate"].ToString();
                    intSnocnt = 0; IntpageNo = 1;
                }
                DateTime frmdate = CommonUtil.ParseDate(strfrmdate);
                dtsalesHeader.Rows[0]["SubTilte1"] = "Report Date : " + frmdate.ToString(GlobalVariables.DateFormat);
            }
            // The distinct Y values are the layout lines of a row, taken in the order they first
            // appear in the layout table; the first one is the Y where details start.
            DataTable dtpagedrow = dtprintdtdetails.DefaultView.ToTable(true, "PPD_Ypos");
            //if line space add
            if (IntPaperModel == 0)
            {
                // A fresh page starts with the page header. On model 0 continuation pages the
                // paper header is absent, so the page header and the details start higher by its
                // height.
                if (linenochk == 0)
                {
                    if (introwcnt == 0)
                    {
                        SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader);
                        CutYpos = int.Parse(dtpagedrow.Rows[0][0].ToString());
                    }
                    else
                    {
                        SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader, inthedline);
                        CutYpos = int.Parse(dtpagedrow.Rows[0][0].ToString()) - inthedline;
                    }
                }
            }
            else 
            {
                // Other models keep every page's details at the layout Y.
                if (linenochk == 0)
                {
                    SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader);
                    CutYpos = int.Parse(dtpagedrow.Rows[0][0].ToString());
                }
            }

            // An extra section starts with a title line. The break check reserves 2 lines so the
            // title is not left alone at the bottom of a page. A row index of -1 tells the break
            // that no row of the section is printed yet.
            if (StrHeader != "")
            {
                if (PrintNextpageVaidate(e, dtsales, StrHeader, 2, worddrop, Nextdetailcnt, -1))
                {
                    return;
                }
                DataRow[] drItemArr = dtprintdtdetails.Select("PPD_fieldName='Prod_Name'");
                foreach (DataRow drItem in drItemArr)
                {
                    // With BlnPrintBold the title is drawn bold by setting the flag on the
                    // Prod_Name layout row for the draw and clearing it afterwards.
                    if (BlnPrintBold == 1 && drItem["PPD_FontBold"].ToString() == "0")
                    {
                        drItem["PPD_FontBold"] = "1";
                        blnbold = true;
                    }
                    DrawString(StrHeader, drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                    if (BlnPrintBold == 1)
                    {
                        if (blnbold)
                        {
                            drItem["PPD_FontBold"] = "0";
                            blnbold = false;
                        }
                    }
                    // The title line height uses the font of the second detail layout row, so the
                    // profile needs at least two detail fields.
                    intlineheight = CurrentY("Test", GetFontStyle(dtprintdtdetails.Rows[1]));
                }
                CutYpos += intlineheight;
                linenochk ++;
            }
            DataRow drTemp = null;
                // The loop resumes at introwcnt, which the break logic sets to the first row not
                // fully printed.
                for (int inti = introwcnt; inti < dtsales.Rows.Count; inti++)
                {
                    DataRow dr = dtsales.Rows[inti];
                    drTemp = dr;
                    // A row resumed after a page break inside it is numbered already.
                    if (inti == introwcnt && intresumeline > 0)
                    {
                    }
                    else if (PrintReportID == 3109)
                    {
                        // On report 3109 rows are grouped by bill number: a change of bill starts
                        // a new bill block and may first finish the previous one.
                        if (StrBillNo != dr["sh_billNo"].ToString())
                        {
                            // When the previous bill had fewer than four rows, the customer name,
                            // address and place it could not carry are printed on their own lines
                            // under dr_name before the new bill.
                            if (BillRowNo == 1 || BillRowNo == 2 || BillRowNo == 3)
                            {
                                int intprevrow = inti - 1;
                                if (intprevrow < 0)
                                {
                                    intprevrow = 0;
                                }
                                DataRow drprevrow = dtsales.Rows[intprevrow];
                                 if (BillRowNo == 1)
                                {
                                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                                    foreach (DataRow drItem in drHdItemArr1)
                                    {
                                        DrawString(drprevrow["cus_name"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                        CutYpos += intlineheight;
                                        linenochk++;
                                    }
                                    BillRowNo++;
                                }
                                if (BillRowNo == 2 && !string.IsNullOrEmpty(drprevrow["cus_address"].ToString()))
                                {
                                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                                    foreach (DataRow drItem in drHdItemArr1)
                                    {
                                        DrawString(drprevrow["cus_address"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                        CutYpos += intlineheight;
                                        linenochk++;
                                    }
                                    BillRowNo++;
                                }
                                if (BillRowNo == 3 && !string.IsNullOrEmpty(drprevrow["cus_place"].ToString()))
                                {
                                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                                    foreach (DataRow drItem in drHdItemArr1)
                                    {
                                        DrawString(drprevrow["cus_place"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                        CutYpos += intlineheight;
                                        linenochk++;
                                    }
                                }
                                // A new bill date ends the page: state is saved so the next page
                                // resumes at this row with the serial, bill row and page numbering
                                // restarted.
                                if (strfrmdate != dr["sd_billdate"].ToString())
                                {
                                    CutYpos = CutYpos + dremovepageheight + intlineheight;
                                    strfrmdate = dr["sd_billdate"].ToString();
                                    if (e != null)
                                    {
                                        e.HasMorePages = true;
                                    }
                                    BlnHasmore = true;
                                    intPrintedRecord = inti;
                                    intSnocnt = 0;
                                    BillRowNo = 0;
                                    // The page number is set to 0 because the next page adds one,
                                    // giving page 1 for the new date.
                                    IntpageNo = 0;
                                    IntlastYpos = CutYpos;
                                    introwcnt = inti;
                                    intworddroprowcnt = intlastaddint + 1;
                                    if (e == null)
                                    {
                                        // PDF and Windows print have no page event, so the next date's page is opened here.
                                        subline();
                                        if (StrPrintMode == "P") { pdfAddNewpage(); } else if (FromPageValidate()) { DotMatrix.VBWinPrint.newPage(); }
                                        IntpageNo++; BlnHasmore = false; linenochk = 0;
                                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                                    }
                                    return;
                                }
                                // A new bill is set off from the previous one by one empty line.
                                intlineheight = CurrentY("Test", GetFontStyle(dtprintdtdetails.Rows[1]));
                                CutYpos += intlineheight;
                                linenochk++;
                                BillRowNo = 1;
                                StrBillNo = dr["sh_billNo"].ToString();
                                intSnocnt++;
                                dr["Sno"] = intSnocnt;
                                
                            }
                            else
                            {
                                if (strfrmdate != dr["sd_billdate"].ToString())
                                {
                                    CutYpos = CutYpos + dremovepageheight + intlineheight;
                                    strfrmdate = dr["sd_billdate"].ToString();
                                    if (e != null)
                                    {
                                        e.HasMorePages = true;
                                    }
                                    BlnHasmore = true;
                                    intPrintedRecord = inti;
                                    intSnocnt = 0;
                                    BillRowNo = 0;
                                    IntpageNo = 0;
                                    IntlastYpos = CutYpos;
                                    introwcnt = inti;
                                    intworddroprowcnt = intlastaddint + 1;
                                    if (e == null)
                                    {
                                        // PDF and Windows print have no page event, so the next date's page is opened here.
                                        subline();
                                        if (StrPrintMode == "P") { pdfAddNewpage(); } else if (FromPageValidate()) { DotMatrix.VBWinPrint.newPage(); }
                                        IntpageNo++; BlnHasmore = false; linenochk = 0;
                                        SubLaserPageDetail(e, dtsales, StrHeader, worddrop, Nextdetailcnt);
                                    }
                                    return;
                                }
                                // Outside the 1 to 3 case the gap line is added only when the page
                                // number is not 1.
                                if (IntpageNo != 1)
                                {
                                    intlineheight = CurrentY("Test", GetFontStyle(dtprintdtdetails.Rows[1]));
                                    CutYpos += intlineheight;
                                    linenochk++;
                                }
                                BillRowNo = 1;
                                StrBillNo = dr["sh_billNo"].ToString();
                                intSnocnt++;
                                dr["Sno"] = intSnocnt;
                            }
                        }
                        else
                        {
                            // Rows of the same bill count on. The second, third and fourth rows
                            // carry the customer name, address and place in dr_name, and all rows
                            // after the first get Sno and sh_billNo set to 0.
                            BillRowNo++;
                        }
                        if (BillRowNo == 2)
                        {
                            dr["dr_name"] = dr["cus_name"];
                            dr["Sno"] = "0";
                            dr["sh_billNo"] = "0";
                        }
                        else if (BillRowNo == 3)
                        {
                            dr["Sno"] = "0";
                            dr["sh_billNo"] = "0";
                            dr["dr_name"] = dr["cus_address"];
                        }
                        else if (BillRowNo == 4)
                        {
                            dr["Sno"] = "0";
                            dr["sh_billNo"] = "0";
                            dr["dr_name"] = dr["cus_place"];
                        }
                        else
                        {
                            if (BillRowNo != 1)
                            {
                                dr["Sno"] = "0";
                                dr["sh_billNo"] = "0";
                                dr["dr_name"] = "";
                            }
                        }
                    }
                    else
                    {
                        // Group heading and total rows get Sno 0 and do not advance the serial;
                        // item rows are numbered from intSnocnt, which runs on across pages.
                        if (dr.Table.Columns.Contains("GroupOrder"))
                        {
                            if (dr["GroupOrder"].ToString() == "1" || dr["GroupOrder"].ToString()=="3")
                            {
                                dr["Sno"] = "0";
                            }
                            else
                            {
                               intSnocnt++;
                               dr["Sno"] = intSnocnt;
                            }
                        }
                        else
                        {
                            intSnocnt++;
                            dr["Sno"] = intSnocnt;
                        }
                    }

                   
                    layoutlineno = 0;
                    // Each distinct layout Y is one printed line of the row; all fields sharing
                    // that Y are drawn on it.
                    foreach (DataRow ditemrow in dtpagedrow.Rows)
                    {
                        layoutlineno++;
                        // The lines a break inside this row left on the last page are not printed again.
                        if (inti == introwcnt && layoutlineno <= intresumeline)
                        {
                            continue;
                        }
                        ladeddline = 0;
                        //Table Column Details
                        DataRow[] drItemArr = dtprintdtdetails.Select("PPD_Ypos=" + ditemrow[0]);
                        foreach (DataRow drItem in drItemArr)
                        {
                            // In a group heading row the product column is drawn bold by setting
                            // the layout row's flag; the flag is cleared at the next non-heading
                            // row.
                            if (dr.Table.Columns.Contains("GroupOrder") && drItem["PPD_fieldName"].ToString() == "Prod_Name")
                            {
                                if (dr["GroupOrder"].ToString() == "1")
                                {
                                    if (drItem["PPD_FontBold"].ToString() == "0")
                                    {
                                        drItem["PPD_FontBold"] = "1";
                                        blnbold = true;
                                    }

                                }
                                else
                                {
                                    if (blnbold)
                                    {
                                        drItem["PPD_FontBold"] = "0";
                                    }
                                }
                            }
                            if (drItem["PPD_WordDrop"].ToString() == "0")
                            {
                                if (drItem["PPD_FieldType"].ToString() == "Field")
                                {
                                    // PPD_Skipprnt 1 hides a numeric zero or an empty string in
                                    // the detail row.
                                    if (drItem["PPD_Skipprnt"].ToString() == "1")
                                    {
                                        if (IsNumeric(dr[drItem["PPD_FieldName"].ToString()].ToString()))
                                        {
                                            if (decimal.Parse(dr[drItem["PPD_FieldName"].ToString()].ToString()) != 0)
                                            {
                                                DrawString(dr[drItem["PPD_FieldName"].ToString()].ToString(), drItem,
                                        float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                            }
                                        }
                                        else
                                        {
                                            if (dr[drItem["PPD_FieldName"].ToString()].ToString() != "")
                                            {
                                                DrawString(dr[drItem["PPD_FieldName"].ToString()].ToString(), drItem,
                                        int.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        DrawString(dr[drItem["PPD_FieldName"].ToString()].ToString(), drItem,
                                        float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                    }
                                    // The line height is that of the last field drawn on the line.
                                    intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                }
                                else
                                {
                                    DrawString(drItem["PPD_FieldText"].ToString(), drItem,
                                    float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                                    intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                }
                            }
                            else
                            {
                                string strfiledvalue = "";
                                //field Value
                                if (drItem["PPD_FieldType"].ToString() == "Field")
                                {
                                    strfiledvalue = dr[drItem["PPD_FieldName"].ToString()].ToString();
                                }
                                else
                                {
                                    strfiledvalue = drItem["PPD_FieldText"].ToString();
                                }
                                // Wrapped pieces go one line height lower each, then CutYpos
                                // returns to the line's Y so the next field on the same layout
                                // line starts there.
                                string[] Strarr = subWordDrop(strfiledvalue, int.Parse(drItem["PPD_textlengh"].ToString()));
                                dsavecutypos = CutYpos;
                                for (int i = 0; i < Strarr.Length; i++)
                                {
                                    if (Strarr[i] != null && Strarr[i].Trim() != "")
                                    {
                                        if (i != 0)
                                        {
                                            // Extra wrap lines are counted as in Gettotalpage; a
                                            // piece that does not count still moves down to keep
                                            // its own lines apart.
                                            if (i > ladeddline)
                                            {
                                                CutYpos = CutYpos + intlineheight;
                                                dremovepageheight += intlineheight;
                                                linenochk++;
                                                intlastaddint++;
                                                intPrintedworddrop++;
                                            }
                                            else
                                            {
                                                CutYpos = CutYpos + intlineheight;
                                            }
                                            if (ladeddline == 0)
                                            {
                                                ladeddline++;
                                            }
                                        }
                                        DrawString(Strarr[i], drItem,
                                            float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);

                                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                                    }
                                }
                                CutYpos = dsavecutypos;
                            }

                        }
                        // The cursor moves down one line plus the height of the counted wrap
                        // lines: with 17-pixel lines and a field wrapped into 3 pieces, 34 plus
                        // 17, 51 pixels.
                        if (dremovepageheight == 0)
                        {
                            CutYpos = CutYpos + intlineheight;
                            linenochk++;
                        }
                        else
                        {
                            CutYpos = CutYpos + dremovepageheight + intlineheight;
                            dremovepageheight = 0;
                            linenochk++;
                        }
                        // A row counts as printed once its last layout line is; a break before that
                        // resumes the row at its next layout line.
                        intresumeline = layoutlineno < dtpagedrow.Rows.Count ? (int)layoutlineno : 0;
                        intPrintedRecord = intresumeline > 0 ? inti : inti + 1;
                        // PrintNextpageVaidate resumes at the row after curprintline, so passing
                        // the previous row index makes a partly printed row resume itself.
                        if (PrintNextpageVaidate(e, dtsales, StrHeader, 0, worddrop, Nextdetailcnt, intresumeline > 0 ? inti - 1 : inti, intlastaddint))
                        {
                            introwcnt = intresumeline > 0 ? inti : inti + 1;
                            intworddroprowcnt = intlastaddint +1;
                            return;
                        }
                    }
                    // After each row the bottom of the details is recorded for the lines and boxes
                    // drawn after the loop.
                    IntlastYpos = CutYpos;
                }
                // BillRowNo changes only on the report 3109 path, so these blocks print the last
                // bill's remaining customer lines only there: the name, then the address and the
                // place when they are not empty.
                if (BillRowNo == 1)
                {
                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                    foreach (DataRow drItem in drHdItemArr1)
                    {
                        DrawString(drTemp["cus_name"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                        CutYpos += intlineheight;
                        linenochk++;
                    }
                    BillRowNo++;
                    IntlastYpos = CutYpos;
                }
                if (BillRowNo == 2 && !string.IsNullOrEmpty(drTemp["cus_address"].ToString()))
                {
                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                    foreach (DataRow drItem in drHdItemArr1)
                    {
                        DrawString(drTemp["cus_address"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                        CutYpos += intlineheight;
                        linenochk++;
                    }
                    BillRowNo++;
                    IntlastYpos = CutYpos;
                }
                if (BillRowNo == 3 && !string.IsNullOrEmpty(drTemp["cus_place"].ToString()))
                {
                    DataRow[] drHdItemArr1 = dtprintdtdetails.Select("PPD_fieldName='dr_name'");
                    foreach (DataRow drItem in drHdItemArr1)
                    {
                        DrawString(drTemp["cus_place"].ToString(), drItem, float.Parse(drItem["PPD_Xpos"].ToString()), CutYpos);
                        intlineheight = CurrentY("Test", GetFontStyle(drItem));
                        CutYpos += intlineheight;
                        linenochk++;
                    }
                    IntlastYpos = CutYpos;
                }
        }
        public string[] subWordDrop(string StrValue, int Textlenght)
        {
            // Splits on single spaces after trimming. The first word is cut into chunks of
            // Textlenght, with "-" added to the first chunk when more chunks follow. Later words
            // are added greedily and are never cut. Example with width 8: "ABCDEFGHIJK LMNOP QR"
            // gives "ABCDEFGH-", "IJK", "LMNOP", "QR". A Textlenght of 0 means no limit, as it does
            // for a field's printed text. An empty value returns one null piece, which callers skip.
            if (Textlenght == 0)
            {
                Textlenght = int.MaxValue;
            }
            string[] Strarr = new string[1];

            // Consecutive spaces give empty words, each of which adds one space to the current
            // piece when it still fits.
            string[] wordarr = StrValue.TrimStart().TrimEnd().Split(' ');
            for (int i = 0; i < wordarr.Length; i++)
            {
                if (i == 0)
                {
                    int chlenght = Textlenght;
                    for (int j = 0; j < wordarr[i].Length; j += chlenght)
                    {
                        if (j == 0)
                        {
                            if (j + chlenght < wordarr[i].Length)
                            {
                                Strarr[0] = wordarr[i].Substring(j, chlenght) + "-";
                            }
                            else
                            {
                                Strarr[0] = wordarr[i].Substring(j);
                            }
                        }
                        else
                        {
                            Array.Resize<string>(ref Strarr, Strarr.Length + 1);
                            if (j + chlenght < wordarr[i].Length)
                            {
                                Strarr[Strarr.Length - 1] = wordarr[i].Substring(j, chlenght);
                            }
                            else
                            {
                                Strarr[Strarr.Length - 1] = wordarr[i].Substring(j);
                            }
                        }
                    }
                }
                else
                {
                    if ((Strarr[Strarr.Length - 1].Length + wordarr[i].Length) + 1 <= Textlenght)
                    {
                        Strarr[Strarr.Length - 1] = Strarr[Strarr.Length - 1] + " " + wordarr[i];
                    }
                    else
                    {
                        Array.Resize<string>(ref Strarr, Strarr.Length + 1);
                        Strarr[Strarr.Length - 1] = wordarr[i];
                    }
                }
            }

            return Strarr;
        }
        /// <summary>
        /// Current text y pos value in lasser print
        /// </summary>
        /// <returns></returns>
        public int CurrentY(string strtext, System.Drawing.Font fnt)
        {
            // Measures on Lgraph, which must already be set. Heights above 25 pixels are replaced
            // by 18, then the profile line space is added: a 20-pixel font with line space 2 gives
            // 22, a 30-pixel font gives 20.
            System.Drawing.Size stringSize = System.Windows.Forms.TextRenderer.MeasureText(Lgraph, strtext, fnt);
            if (stringSize.Height > 25)
            {
                stringSize.Height = 18;
            }
            return stringSize.Height + IntLineSpace;
        }
        /// <summary>
        /// Get Value in format
        /// </summary>
        /// <param name="Strvalue"></param>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string Getformat(string Strvalue, DataRow Row, int intrw=0)
        {
            // Returns the value formatted and cut for one layout field; an empty value gives an
            // empty result before any column is read.
            int intlength = 0; string strresult = "";
            if (Strvalue == "")
            {
                return strresult;
            }
            // A nonzero PPD_decimalformat fixes the decimals of numeric values, written with a dot
            // whatever the culture: "12.5" with 2 becomes "12.50".
            if (int.Parse(Row["PPD_decimalformat"].ToString()) != 0 && IsNumeric(Strvalue))
            {
                string decformat = "F" + int.Parse(Row["PPD_decimalformat"].ToString());
                Strvalue = double.Parse(Strvalue).ToString(decformat, CultureInfo.InvariantCulture);
            }
            // The result is cut to PPD_textlengh plus intrw characters, 0 meaning no limit:
            // "1234.50" with length 5 prints "1234.".
            if (int.Parse(Row["PPD_textlengh"].ToString()) == 0)
            {
                intlength = Strvalue.Length;
            }
            else if (int.Parse(Row["PPD_textlengh"].ToString())+intrw <= Strvalue.Length)
            {
                intlength = int.Parse(Row["PPD_textlengh"].ToString()) + intrw;
            }
            else
            {
                intlength = Strvalue.Length;
            }
            strresult = Strvalue.Substring(0, intlength);
            return strresult;
        }
        /// <summary>
        /// get Text align
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public System.Drawing.StringFormat GetTextalign(DataRow Row)
        {
            // Codes 1, 2 and 3 give near, far and centre; any other code keeps the default format.
            System.Drawing.StringFormat sformat = new StringFormat();
            if (Row["PPD_textalign"].ToString() == "1")
            {
                sformat.Alignment = StringAlignment.Near;
            }
            if (Row["PPD_textalign"].ToString() == "2")
            {
                sformat.Alignment = StringAlignment.Far;
            }
            if (Row["PPD_textalign"].ToString() == "3")
            {
                sformat.Alignment = StringAlignment.Center;
            }
            return sformat;
        }
        /// <summary>
        /// Same alignment codes as GetTextalign, for PDF text.
        /// </summary>
        public PdfSharp.Drawing.XStringFormat GetpdfTextalign(DataRow Row)
        {
            PdfSharp.Drawing.XStringFormat pdfformat = new PdfSharp.Drawing.XStringFormat();
            if (Row["PPD_textalign"].ToString() == "1")
            {
                pdfformat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
            }
            if (Row["PPD_textalign"].ToString() == "2")
            {
                pdfformat.Alignment = PdfSharp.Drawing.XStringAlignment.Far;
            }
            if (Row["PPD_textalign"].ToString() == "3")
            {
                pdfformat.Alignment = PdfSharp.Drawing.XStringAlignment.Center;
            }
            return pdfformat;
        }
        /// <summary>
        /// get font style
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public System.Drawing.Font GetFontStyle(DataRow Row)
        {
            // Size 0 in the layout means 10 points. Bold, italic and underline are read as 0 or 1
            // flags; all zero, or any other value, gives the regular style.
            System.Drawing.Font MyFont = new System.Drawing.Font(Row["PPD_FontName"].ToString(), (float.Parse(Row["PPD_FontSize"].ToString()) == 0 ? 10 : float.Parse(Row["PPD_FontSize"].ToString())));

            if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Bold);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                MyFont = new System.Drawing.Font(MyFont, System.Drawing.FontStyle.Italic);
            }
            return MyFont;
        }
        public PdfSharp.Drawing.XFont GetpdfFontStyle(DataRow Row)
        {
            string strfontname = Row["PPD_FontName"].ToString();
            // Same size default and flag combinations as GetFontStyle, built as a PDFsharp font.
            double FSize = float.Parse(Row["PPD_FontSize"].ToString()) == 0 ? 10 : float.Parse(Row["PPD_FontSize"].ToString());
            PdfSharp.Drawing.XFont fnt;
            if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Italic | PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Italic | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Bold | PdfSharp.Drawing.XFontStyleEx.Italic);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 && short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 && short.Parse(Row["PPD_FontUnderLine"].ToString()) == 1)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Underline);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 1 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 0 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Bold);
            }
            else if (short.Parse(Row["PPD_FontBold"].ToString()) == 0 & short.Parse(Row["PPD_FontIntalic"].ToString()) == 1 & short.Parse(Row["PPD_FontUnderLine"].ToString()) == 0)
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize, PdfSharp.Drawing.XFontStyleEx.Italic);
            }
            else
            {
                fnt = new PdfSharp.Drawing.XFont(strfontname, FSize);
            }
            return fnt;
        }
        /// <summary>
        /// convert mm to line count
        /// </summary>
        /// <param name="mmval"></param>
        /// <returns></returns>
        public double GetlasrerSectionLine(string mmval)
        {
            // Turns a section height in mm into lines at 5 mm a line: 30 mm gives 6.
            double constheight = 5;
            return double.Parse(mmval) / (constheight);
        }
        /// <summary>
        /// Returns the detail lines of a page. The line height in mm is taken from the largest
        /// detail font: its pixel height plus the line space, times 25.4 / 96, rounded, with 5 mm
        /// kept when no row has that exact size or the result is 0. The page then holds the whole
        /// lines of the height, less one.
        /// </summary>
        public double GetlasrerSectionLine(string mmval,DataTable Dt)
        {
            int intLineHeightMM = 5;
            int MaxFontSize = CommonUtil.ConvertToInt(Dt.Compute("max(PPD_FontSize)", string.Empty).ToString());
            DataRow[] MaxFontrow = Dt.Select("PPD_FontSize=" + MaxFontSize.ToString(), "");
            if (MaxFontrow .Length>0)
            {
            System.Drawing.Font fnt = GetFontStyle(MaxFontrow[0]);
            double singleLineHeight = fnt.Height+IntLineSpace;
            // A font 18 pixels high with line space 2 gives 20 pixels, 5.29 mm, rounded to 5; a
            // 120 mm detail band then gives 24 less 1, 23 lines.
            intLineHeightMM = Convert.ToInt32(singleLineHeight * 25.4 / 96);
                if (intLineHeightMM == 0)
                {
                    intLineHeightMM = 5;
                }
            }
            return Math.Floor(double.Parse(mmval) / intLineHeightMM) -1;
        }
        /// <summary>
        /// print min line in paper
        /// </summary>
        /// <param name="IntProfile"></param>
        public void SubDrawline(int IntProfile,bool blnless)
        {
            // Draws the profile's vertical and horizontal lines for the current page. Detail (2)
            // and page footer (5) lines follow IntlastYpos, the bottom of the printed rows;
            // sections 1 and 6 are drawn on page one only and section 3 on the last page only.
            // blnless moves lines up by the paper header's height on continuation pages.
            int inthedline = 0;
            int inthedline1 = 0;float lastpadypos = 0;
            //minus from section
            inthedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
            if (!blnless)
            {
                inthedline1 = 0;
            }
            else
            {
                inthedline1 = inthedline;
            }
            dtprintLines = GetPrnLine(IntProfile);
            foreach (DataRow result1 in dtprintLines.Rows)
            {
                if (result1["PPD_FieldType"].ToString() == "Vertical Line")
                {
                    //Section 2 Only
                    if (result1["PPD_Section"].ToString() == "2")
                    {
                        // On model 0 a detail vertical line runs from its layout Y to two pixels
                        // below the last printed row; when IntlastYpos is unset it runs its layout
                        // length.
                        if (IntPaperModel == 0)
                        {
                            if(PrintReportID==3109)
                            {
                            int IntCurrentvalue = 0;
                            if (IntlastYpos == 0)
                            {
                                IntlastYpos = int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString());

                            }
                            IntCurrentvalue = int.Parse(IntlastYpos.ToString()) + 2 + inthedline1;
                            DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                             (int.Parse(result1["PPD_YPos"].ToString()) + inthedline1), int.Parse(result1["PPD_Xpos"].ToString()), IntCurrentvalue);
                            }
                            else
                            {
                            int IntCurrentvalue = 0;
                            if (IntlastYpos == 0)
                            {
                                IntlastYpos = int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString());

                            }
                            IntCurrentvalue = int.Parse(IntlastYpos.ToString()) + 2 + inthedline1;
                            // Outside report 3109, the last page extends detail vertical lines to
                            // the bottom of the detail band, the sum of paper header, page header
                            // and page detail heights converted by GetPixelValue.
                            if (!BlnHasmore)
                            {
                                inthedline = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) 
                                    + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString())
                                    + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                                IntCurrentvalue = Convert.ToInt32(GetPixelValue(inthedline));
                            }
                            DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                             (int.Parse(result1["PPD_YPos"].ToString()) + inthedline1), int.Parse(result1["PPD_Xpos"].ToString()), IntCurrentvalue);
                            }
                            
                        }
                        else
                        {
                            // On other models a detail vertical line keeps its layout position and
                            // length.
                            DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                             int.Parse(result1["PPD_YPos"].ToString()), int.Parse(result1["PPD_Xpos"].ToString()),
                             (int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString())));
                        }

                    }
                    else if (result1["PPD_Section"].ToString() == "3")
                    {
                        if (!BlnHasmore)
                        {
                            DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            int.Parse(result1["PPD_YPos"].ToString()), int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString())));
                        }
                    }
                    else if (result1["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            int.Parse(result1["PPD_YPos"].ToString())-inthedline1, int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString())));
                    }
                    // Paper header and acknowledgement lines belong to page one only.
                    else if ((result1["PPD_Section"].ToString() != "1" && result1["PPD_Section"].ToString() != "6") || IntpageNo == 1)
                    {
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            int.Parse(result1["PPD_YPos"].ToString())-inthedline1, int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString())));
                    }
                }
                else if (result1["PPD_FieldType"].ToString() == "Horizontal Line")
                {
                    // Section 4 horizontal lines move up by the missing paper header on
                    // continuation pages.
                    if (result1["PPD_Section"].ToString() == "4")
                    {
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString()) - inthedline1), int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            (int.Parse(result1["PPD_Ypos"].ToString()) - inthedline1));

                      
                    }
                    else if (result1["PPD_Section"].ToString() == "5")
                    {
                        // A section 5 horizontal line is drawn two pixels below the last printed
                        // row, or at its layout Y when that is unset.
                        if (IntlastYpos == 0)
                        {
                            IntlastYpos = int.Parse(result1["PPD_YPos"].ToString());

                        }
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(IntlastYpos.ToString()) + 2), int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            (int.Parse(IntlastYpos.ToString()) + 2));
                    }
                    else if (result1["PPD_Section"].ToString() == "1" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString())), int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            (int.Parse(result1["PPD_Ypos"].ToString())));
                    }
                    else if (result1["PPD_Section"].ToString() == "3" && !BlnHasmore)
                    {
                        int curypos = int.Parse(result1["PPD_YPos"].ToString());
                        // On model 2 the footer lines move by the same offset as the footer fields
                        // in SubLaserfooter: with a topmost footer field at 500 and details ending
                        // at 320, a line at 540 is drawn at 360.
                        if (IntPaperModel == 2)
                        {
                            if (lastpadypos == 0)
                            {
                                float minvalue = float.Parse(dtprintftdetails.Compute("min([PPD_YPos])", "").ToString());
                                lastpadypos = minvalue - IntlastYpos;
                            }
                            curypos = int.Parse((float.Parse(result1["PPD_YPos"].ToString()) - lastpadypos).ToString());
                        }
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            (curypos), int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            (curypos));
                    }
                    else if (result1["PPD_Section"].ToString() == "2")
                    {
                        int curypos = int.Parse(result1["PPD_YPos"].ToString());
                        // On model 0, a detail horizontal line lying less than 5 above the bottom
                        // of the detail band (the band height less GetMMValue of the line's Y) is
                        // moved to just below the last printed row; other lines keep their layout
                        // Y.
                        if (IntPaperModel == 0)
                        {
                            if (PrintReportID == 3109)
                            {
                                if (IntlastYpos == 0)
                                {
                                    IntlastYpos = int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString());
                                }
                                int paperheaerheight = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                                int diffpixelheight = Convert.ToInt32(GetMMValue(double.Parse(result1["PPD_Ypos"].ToString())));
                                int diffheight = paperheaerheight - diffpixelheight;
                                if (diffheight < 5 && diffheight > 0)
                                {
                                    curypos = int.Parse(IntlastYpos.ToString()) + 2 - inthedline1;
                                }
                            }
                            else
                            {
                            if (IntlastYpos == 0)
                            {
                                IntlastYpos = int.Parse(result1["PPD_YPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString());
                            }
                            int paperheaerheight = int.Parse(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()) + int.Parse(dtprintheader.Rows[0]["PPH_PageDetail"].ToString());
                            int diffpixelheight = Convert.ToInt32(GetMMValue(double.Parse(result1["PPD_Ypos"].ToString())));
                            int diffheight = paperheaerheight - diffpixelheight;
                            if (diffheight < 5 && diffheight > 0)
                            {
                                curypos = int.Parse(IntlastYpos.ToString()) + 2 - inthedline1;
                            }
                            else
                            {
                                curypos = int.Parse(result1["PPD_YPos"].ToString());
                            }
                            // Outside report 3109, the last page keeps detail horizontal lines at
                            // their layout Y.
                            if (!BlnHasmore)
                            {
                                curypos = int.Parse(result1["PPD_YPos"].ToString());
                            }
                            }
                        }
                        else
                        {
                            curypos = int.Parse(result1["PPD_YPos"].ToString());
                        }
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            curypos, int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            curypos);
                    }
                    else if (result1["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                    {
                        DrawLine(int.Parse(result1["PPD_Xpos"].ToString()),
                            (int.Parse(result1["PPD_YPos"].ToString())), int.Parse(result1["PPD_XPos"].ToString()) + int.Parse(result1["PPD_textlengh"].ToString()),
                            (int.Parse(result1["PPD_Ypos"].ToString())));
                    }
                    
                }
                

            }
        }
        /// <summary>
        /// Print rectangle box in Paper
        /// </summary>
        public void SubDrawbox(int IntProfile, bool blnless, bool blnprintstating = true)
        {
            // Draws the profile's boxes, as filled rectangles or as stored images. blnprintstating
            // true draws every section but 3, false draws section 3 alone, on the last page;
            // blnless moves boxes up by the paper header's height on continuation pages.
            byte[] imagedata; MemoryStream MStream = null; int intlinek = 0;
            int inthedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()) * mmlaservalue);
            //m inus from page
            if (!blnless)
            {
                intlinek = 0;
            }
            else
            {
                intlinek = inthedline;
            }

            dtprintLines = GetPrnLine(IntProfile);
            DataRow[] drBoxArr = dtprintLines.Select("PPD_FieldType='Box'");
            foreach (DataRow drBox in drBoxArr)
            {
                if (blnprintstating)
                {
                    if (drBox["PPD_Section"].ToString() == "3")
                    {
                        continue;
                    }
                }
                else
                {
                    if (drBox["PPD_Section"].ToString() != "3")
                    {
                            continue;
                    }

                }
                // Empty or NULL image data draws the plain rectangle.
                MStream = new MemoryStream();
                if (drBox["PPD_ImageData"] != System.DBNull.Value)
                {
                    imagedata = (System.Byte[])drBox["PPD_ImageData"];
                    MStream = new MemoryStream(imagedata);
                    
                }
                // Section 4 boxes keep their layout Y, less the paper header height when shifted.
                if (drBox["PPD_Section"].ToString() == "4")
                {
                    if (MStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()) - intlinek,
                         int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()), int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()) - intlinek,
                          int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()));
                    }
                }
                else if (drBox["PPD_Section"].ToString() == "5")
                {
                    if (MStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2,
                         int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()), int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(IntlastYpos.ToString()) + 2,
                          int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()));
                    }
                }
                else if (drBox["PPD_Section"].ToString() == "1" && IntpageNo == 1)
                {
                    if (MStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                    int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()), int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                        int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()));
                    }

                }
                else if (drBox["PPD_Section"].ToString() == "6" && IntpageNo == 1)
                {
                    if (MStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                    int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()), int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                        int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()));
                    }

                }
                else if (drBox["PPD_Section"].ToString() == "3" && !BlnHasmore)
                {
                    if (MStream.Length == 0)
                    {
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                        int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()), int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()),
                        int.Parse(drBox["PPD_width"].ToString()), int.Parse(drBox["PPD_textlengh"].ToString()));
                    }
                }
                else if (drBox["PPD_Section"].ToString() == "2")
                {
                    if (MStream.Length == 0)
                    {
                        if (IntlastYpos == 0)
                        {
                            IntlastYpos = int.Parse(drBox["PPD_YPos"].ToString()) + int.Parse(drBox["PPD_textlengh"].ToString());
                        }
                        DrawRectangle(int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()) - intlinek
                         , int.Parse(drBox["PPD_width"].ToString()), int.Parse(IntlastYpos.ToString()) + 2,
                         int.Parse(drBox["PPD_ColorCode"].ToString()));
                    }
                    else
                    {
                        DrawImage(MStream, int.Parse(drBox["PPD_Xpos"].ToString()), int.Parse(drBox["PPD_YPos"].ToString()) - intlinek,
                        int.Parse(drBox["PPD_width"].ToString()), int.Parse(IntlastYpos.ToString()) + 2);
                    }
                }
            }
        }
    

        /// <summary>
        /// get font name and text according font.
        /// </summary>
        /// <param name="Strvalue"></param>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetFont(string Strvalue, DataRow Row, bool openonly = false)
        {
            // Prefixes text with a font selection for the text path. Without manual spacing the
            // prefix is a control character, or escape and M, chosen by the layout font name, and
            // the character of code 18 otherwise. With manual spacing the sequences come from the
            // DraftFont row of the upper-cased font name; openonly leaves out the closing
            // sequence.
            string Strvalue1 = "";
            if (!BlnFrontSpcDB)
            {
                if (Row["PPD_FontName"].ToString() == "HeaderFont" && Blndotmatrix)
                {
                    Strvalue1 = (char)14 + Strvalue;
                }
                else if (Row["PPD_FontName"].ToString() == "Roman12cpi" && Blndotmatrix)
                {
                    Strvalue1 = (char)27 + "M" + Strvalue;
                }
                else if (Row["PPD_FontName"].ToString() == "Roman15cpi" && Blndotmatrix)
                {
                    Strvalue1 = (char)15 + Strvalue;
                }
                else
                {
                    Strvalue1 = (char)18 + Strvalue;
                }
            }
            else
            {
                DataRow[] drArr = DraftFont.Select("pdf_FontName ='" + Row["PPD_FontName"].ToString().ToUpper() + "'");
                if (drArr != null && drArr.Length > 0)
                {
                    if (strfontmode == "FontCmd")
                    {
                        // In FontCmd mode the stored commands are comma lists of character codes
                        // turned into characters, so "65,66" adds "AB". The open-only form
                        // requires every entry to be an integer; the full form copies non-numeric
                        // entries as text.
                        if (openonly)
                        {
                            string[] straryesc = drArr[0]["pdf_OpenFontCmd"].ToString().Split(',');
                            foreach (string strCode in straryesc)
                            {
                                int drchar = Convert.ToInt32(strCode);
                                Strvalue1 = Strvalue1 + (char)drchar;
                            }
                            Strvalue1 = Strvalue1 + Strvalue;
                        }
                        else
                        {
                            string[] strarr = drArr[0]["pdf_OpenFontCmd"].ToString().Split(',');
                            for (int i = 0; i < strarr.Length; i++)
                            {
                                if (this.IsNumeric(strarr[i]))
                                {
                                    int drchar = Convert.ToInt32(strarr[i]);
                                    Strvalue1 = Strvalue1 + (char)drchar;
                                }
                                else
                                {
                                    Strvalue1 = Strvalue1 + strarr[i];
                                }
                            }
                            Strvalue1 = Strvalue1 + Strvalue;

                            string[] strcloarr = drArr[0]["pdf_CloseFontCmd"].ToString().Split(',');
                            for (int i = 0; i < strcloarr.Length; i++)
                            {
                                if (this.IsNumeric(strcloarr[i]))
                                {
                                    int drchar = Convert.ToInt32(strcloarr[i]);
                                    Strvalue1 = Strvalue1 + (char)drchar;
                                }
                                else
                                {
                                    Strvalue1 = Strvalue1 + strcloarr[i];
                                }
                            }
                        }
                    }
                    else
                    {
                        // In FontFunc mode the stored open and close strings are placed around the
                        // text as they are.
                        if (openonly)
                        {
                            Strvalue1 = drArr[0]["pdf_OpenFontFunc"] + Strvalue;
                        }
                        else
                        {
                            Strvalue1 = drArr[0]["pdf_OpenFontFunc"] + Strvalue + drArr[0]["pdf_CloseFontFunc"];
                        }
                    }
                }
                else
                {
                    Strvalue1 = (char)18 + Strvalue;
                }
            }
            return Strvalue1;
        }

        public string getspace(int IntSpace,bool onlyspace=false)
        {
            // Negative counts, which arise when text already passes the wanted column, give no
            // spaces.
            if (IntSpace < 0)
            {
                return "";
            }
            string Strvalue1 = "";
            // With manual spacing, the spaces are wrapped in the ROMAN12CPI open and close strings
            // so they print at that pitch; no such DraftFont row gives an empty string.
            if (!onlyspace && BlnFrontSpcDB)
            {
                DataRow[] drArr = DraftFont.Select("pdf_FontName ='ROMAN12CPI'");
                if (drArr != null && drArr.Length > 0)
                {
                     Strvalue1 = drArr[0]["pdf_OpenFontFunc"] + Microsoft.VisualBasic.Strings.Space(IntSpace) + drArr[0]["pdf_CloseFontFunc"];
                }
            }
            else
            {
                Strvalue1 = Microsoft.VisualBasic.Strings.Space(IntSpace);
            }
            return Strvalue1;
        }

        /// <summary>
        /// convert mm to line count
        /// </summary>
        /// <param name="mmval"></param>
        /// <returns></returns>
        public double GetSectionLine(string mmval)
        {
            // Turns a height in mm into lines at 4.3 mm a line: 43 mm gives 10.
            double constheight = 4.3;
            return double.Parse(mmval) / constheight;
        }

        /// <summary>
        /// Save the Dotmatrix text to files
        /// </summary>
        /// <param name="StrPrinterName"></param>
        /// <param name="IntProfile"></param>
        /// <param name="IntSeqno"></param>
        /// <param name="strprntfor"></param>
        /// <param name="intcompanyid"></param>
        /// <param name="tranyear"></param>
        /// <param name="Dtheader"></param>
        /// <param name="DtDetail"></param>
        public void SubDotMatrix(string StrPrinterName, int IntProfile, int IntSeqno,string strprntfor,int intcompanyid,string tranyear,DataTable Dtheader,DataTable DtDetail,
                                    bool blnprint=true , int frompage = 0, int topage = 0)
        {
            // Builds the dot-matrix text in StrDtPrintLine: paper header, main details, each extra
            // section with its title, paper footer and acknowledgement. It writes the buffer to a
            // file between feed lines and, when blnprint is set, sends the file to the printer.
            Blndotmatrix = true;
           companyid = intcompanyid;
           StrTranYear = tranyear;
           Frompage = frompage; Topage = topage;
           IntdotDesSpace = 0;intRtnrowcnt=0;intDCrowcnt=0;
           intdtheaderfontspace = 0;
           BlnFrontSpcDB = false;
           BlnPrintDtl = false;
           IntNoofCopy = 1;
            // The draft fonts and options are read after the data so the spacing mode and feed
            // settings apply to this profile.
            SubDataLoad(IntSeqno, strprntfor, IntProfile, Dtheader, DtDetail);
           DraftFont = getDraftFont();
           if (dtprintheader.Rows[0]["PPH_manualSpc"].ToString() == "1")
           {
               BlnFrontSpcDB = true;
           }
           strfontmode = new DatabaseUtil().GetValue("select optdesc from Options where optname='DraftFontMode'", "FontFunc",false).ToString();
           backwardsize = Convert.ToInt32(new DatabaseUtil().GetValue("select optid from Options where optname='Draftbackwardsize'", "72",false).ToString());
           backwardnew = Convert.ToInt32(new DatabaseUtil().GetValue("select optid from Options where optname='Draftbackwardmode'", "0",false).ToString());
            // title;
           StrSRTitle = GetTitle(strprntfor + "-BillPrintSRTitle", "*** Sales Return ***");
           StrExpTitle = GetTitle(strprntfor + "-BillPrintExpTitle", "*** Expiry Replacement ***");
           StrDcTitle = GetTitle(strprntfor + "-BillPrintDcTitle", "*** Supplied Item***");
           StrExpRtnTitle = GetTitle(strprntfor + "-BillPrintEXPTitle", "*** Expiry Return ***");
           // Returns before any file is created when there is no header row.
           if (dtsalesHeader.Rows.Count == 0)
           {
               return;
           }
            // The text path counts lines at 4.3 mm, not the 5 mm of the graphical paths.
            Inthedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperHeader"].ToString()));
            Intftline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PaperFooter"].ToString()));
            Intpagehedline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageHeader"].ToString()));
            Intpageftline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageFooter"].ToString()));
            intforward = Convert.ToInt32(dtprintheader.Rows[0]["pph_forward"].ToString());
            intbackward = Convert.ToInt32(dtprintheader.Rows[0]["PPH_Backward"].ToString());
            if (Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString()) == 0)
            {
            Intdtline = Convert.ToInt32(GetSectionLine(dtprintheader.Rows[0]["PPH_PageDetail"].ToString()));
            }
            else
            {
                Intdtline = Convert.ToInt32(dtprintheader.Rows[0]["PPH_NoOfRows"].ToString());
            }

            IntPaperModel = Convert.ToInt32(dtprintheader.Rows[0]["PPH_PaperModel"].ToString());

            string strfoldername="";
            string bilprintFolder;
            // The file goes to a DotMatrixBillPrint folder under the application path; if creating
            // or checking it throws, the file goes to the application path itself.
            try
            {
                bilprintFolder = System.Windows.Forms.Application.StartupPath;
                if (!Directory.Exists(Path.Combine(bilprintFolder, @"DotMatrixBillPrint")))
                { 
                    Directory.CreateDirectory(Path.Combine(bilprintFolder, @"DotMatrixBillPrint")); 
                }
                if (Directory.Exists(Path.Combine(bilprintFolder, @"DotMatrixBillPrint")))
                {
                    strfoldername = @"//DotMatrixBillPrint";
                }
            }
            catch { }

            // The file name joins billPrint, the sequence number, "1" and the current time in the
            // culture's format with slashes, spaces and colons turned into underscores.
            string strfilename = @"//billPrint" + IntSeqno.ToString() + "1" + DateTime.Now.ToString().Replace("/", "_").Replace(" ", "_").Replace(":", "_") + ".txt";


            StrPPH_fileName = System.Windows.Forms.Application.StartupPath + strfoldername + strfilename;
                swPrintFile = new StreamWriter(System.Windows.Forms.Application.StartupPath + strfoldername + strfilename);
                

            // intbackward lines are written before the text, each the escape character, 'j' and
            // either backwardsize as digits (manual spacing with Draftbackwardmode 1) or the
            // character of code 90.
            for (int backloop = 0; backloop < intbackward; backloop++)
            {
                if (BlnFrontSpcDB && backwardnew == 1)
                {
                    swPrintFile.WriteLine((char)27 + "j" + backwardsize.ToString());
                }
                else
                {
                swPrintFile.WriteLine((char)27 + "j"+(char)90);
                }
            }
            // Each non-empty extra section counts its rows plus a title line, so earlier sections
            // know how many rows still follow.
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
            StrDtPrintLine = new string[0];
            SubDotMatrixHeader(dtprintheddetails, Inthedline, PrintSection.PaperHeader);
            if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
            {
                // Each section is passed the row count of the sections after it; the section
                // passed 0 pads the last page and prints the page footer.
                SubDotMatrixDetails(dtsalesdetails, intRtnrowcnt + intDCrowcnt + intrplrowcnt);
            }
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtDCdetails, intRtnrowcnt + intrplrowcnt + IntExpRntRowCount, StrDcTitle);
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtRtndetails, intrplrowcnt + IntExpRntRowCount, StrSRTitle);
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtExpRtndetails, intrplrowcnt,StrExpRtnTitle);
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                SubDotMatrixDetails(dtReplacementdetails, 0, StrExpTitle);
            }
            // The paper footer is added only if the last page is not past Topage.
            if (ToPageValidate())
            {
                SubDotMatrixHeader(dtprintftdetails, Intftline, PrintSection.PaperFooter);
            }
            // The acknowledgement belongs to page one, so IntpageNo is 1 for its Frompage test and
            // then restored, leaving the last page number for Sub_Writefile to put in place of the
            // total-page token.
            int IntPageNoti = IntpageNo; IntpageNo = 1;
            if (FromPageValidate())
            {
                SubDotMatrixHeader(dtprintAckDetails, 0, PrintSection.Ack);
            }
            IntpageNo = IntPageNoti;
            Sub_Writefile(StrDtPrintLine);
            // intforward lines follow the text, each either escape, 'J' and backwardsize as
            // digits, or an empty line.
            for (int forwardloop = 0; forwardloop < intforward; forwardloop++)
            {
                if (BlnFrontSpcDB && backwardnew == 1)
                {
                    swPrintFile.WriteLine((char)27 + "J" + backwardsize.ToString());
                }
                else
                {
                swPrintFile.WriteLine("");
                }
            }
            swPrintFile.Close();
            if (blnprint)
            {
                bool blnsend;
                    // RawPrinterHelper sends the finished file to the named printer; a false
                    // result shows an alert.
                    blnsend = DotMatrix.RawPrinterHelper.SendFileToPrinter(StrPrinterName, System.Windows.Forms.Application.StartupPath + strfoldername + strfilename);
                    if (!blnsend)
                    {
                        GarreDor.Common.AppMessages.DisplayAlertMessage("Please Check the Printer Setting");
                    }
            }
        }

        /// <summary>
        /// Texy need to drop as per width
        /// </summary>
        /// <returns></returns>
        public double Getdivvalue(DataRow Row)
        {
            // Divisor that turns a field's X (GetMMValue) into a text column: 60 with the default
            // 2 gives column 30. The dot-matrix font names get their own divisors only while
            // Blndotmatrix is set.
            double divcontant = 0;
            if (Row["PPD_FontName"].ToString() == "HeaderFont" && Blndotmatrix)
            {
                divcontant = 2.5;
            }
            else if (Row["PPD_FontName"].ToString() == "Roman12cpi" && Blndotmatrix)
            {
                divcontant = 1.9;
            }
            else if (Row["PPD_FontName"].ToString() == "Roman15cpi" && Blndotmatrix)
            {
                divcontant = 1;
            }
            else
            {
                divcontant = 2;
            }
            return divcontant;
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
            // The acknowledgement is laid over the buffer from its first line; every other band is
            // appended after the current last line.
            int intstart = section == PrintSection.Ack ? 0 : StrDtPrintLine.Length;
            Array.Resize(ref StrDtPrintLine, Math.Max(StrDtPrintLine.Length, intstart + lines));
            // Bands lie from the top as paper header, page header, detail, page footer, paper footer.
            double dblfoot = double.Parse(drheader["PPH_PaperHeight"].ToString()) - double.Parse(drheader["PPH_PaperFooter"].ToString());
            // dbltop is the top of the band in mm, counted from the paper header down or from the
            // paper bottom up, depending on the band.
            double dbltop = section == PrintSection.PageHeader ? double.Parse(drheader["PPH_PaperHeader"].ToString()) : section == PrintSection.PaperFooter ? dblfoot : section == PrintSection.PageFooter ? dblfoot - double.Parse(drheader["PPH_PageFooter"].ToString()) : 0;
            foreach (DataRow row in Dtprintdetail.Rows)
            {
                int intpos = Math.Max(0, Convert.ToInt32(GetSectionLine((GetMMValue(double.Parse(row["PPD_YPos"].ToString())) - dbltop).ToString())));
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
                // Without manual spacing the gap is the field's column less the visible length of
                // the line so far, the escape and M pair not counted: X 61.4 gives 61, divided by
                // 2 is 30.5, rounded to 30, and 12 characters already there leave 18 spaces.
                if (!BlnFrontSpcDB)
                {
                    intSpcace = Convert.ToInt32(Convert.ToInt32(GetMMValue(double.Parse(row["PPD_Xpos"].ToString()))) / Getdivvalue(row)) - (StrDtPrintLine[intpos] ?? "").Replace(Convert.ToChar(27) + "M", "").Length;
                }
                else
                {
                    intSpcace = int.Parse(row["PPD_FntSpace"].ToString());
                }
                strSpace = getspace(intSpcace, true);
                // The first text on a line gets the font prefix; later fields are appended without
                // one.
                StrDtPrintLine[intpos] = StrDtPrintLine[intpos] == null ? GetFont(SubDotMatrixDtLine(drfield, dtsalesHeader.Rows[0]), drfield, true) : StrDtPrintLine[intpos] + SubDotMatrixDtLine(drfield, dtsalesHeader.Rows[0]);
            }
        }
        /// <summary>
        /// Print Bill Details in Paper
        /// </summary>
        public void SubDotMatrixDetails(DataTable dtsales,int RtnCnt, string DefaultText = "")
        {
            // Appends rows of one table to StrDtPrintLine. Each layout line of a row is one text
            // line, fields placed by column; wrapped fields continue on the lines below. RtnCnt
            // counts rows of sections still to follow and DefaultText is the section title. Page
            // breaks insert page footer, page header and the title again.
            if (dtprintdtdetails.Rows.Count == 0)
            {
                return;
            }
            double divval = 0;
            int Introwcnt = 0; int Introw = 0; int intworddroprow = 0; int intaddspace = 0; int Intline = 1;int introwwithworddrop=0;
            BlnPrintDtl = true;
            // Before a titled section, model 1 checks that the title still fits on the page and
            // breaks first when it does not.
            if ((IntPaperModel == 1 || IntPaperModel == 0) && DefaultText != "")
            {
                intworddroprow = (linenochk + 1) ;
                if (IntPaperModel == 1)
                {
                    if (intworddroprow >= Intdtline)
                    {
                        // When the page is exactly full, one empty line is added before the
                        // footer.
                        if (intworddroprow == Intdtline)
                        {
                            Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                            StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                        }
                        SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                        SubDotMatrixNextPage(IntPaperModel);
                        linenochk = 0;
                        IntpageNo++;
                        SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                    }
                }
                else
                {
                    int intline = 0;
                    int introwval=0;
                    if (!string.IsNullOrEmpty(DefaultText))
                    {
                        introwval = 1;
                    }
                    if (dtsales.Rows.Count + RtnCnt + introwval - Introw > Intdtline)
                    {
                        intline = Intftline;
                    }
                    if (intworddroprow >= Intdtline + intline && Introw != Introwcnt)
                    {
                        for (int j = 0; j < Intdtline + Intftline - intworddroprow; j++)
                        {
                            Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                            StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                        }
                        SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                        SubDotMatrixNextPage(0);
                        linenochk = 0;
                        if (!FromPageValidate())
                        {
                            Array.Resize<string>(ref StrDtPrintLine, 0);
                        }
                        IntpageNo++;
                        if (!ToPageValidate()) { return; }
                        SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                    }
                }
            }
            else if (DefaultText == "")
            {
                SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
            }
            // The title is indented to the product name column recorded while printing earlier
            // rows: intdtheaderfontspace with manual spacing, IntdotDesSpace otherwise.
            if (DefaultText != "")
            {
                Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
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
                        strSpace = getspace(intSpcace);
                    }
                    else
                    {
                        strSpace = Microsoft.VisualBasic.Strings.Space(0);
                    }
                StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                linenochk ++;
            }

            DataTable dtLinePrinter = new DataTable();
            dtLinePrinter.Columns.Add("LineNo", typeof(int));
            dtLinePrinter.Columns.Add("FieldNmae", typeof(string));
            dtLinePrinter.Columns.Add("FieldId", typeof(int));
            // Fields are keyed by their rounded Y at 4.3 mm a line; the key only groups fields
            // that share a line, and lines print in the order their first field appears in the
            // layout.
            foreach (DataRow drLayoutField in dtprintdtdetails.Rows)
            {
                intmmYpos = Convert.ToInt32(GetMMValue(double.Parse(drLayoutField["PPD_Ypos"].ToString())));
                intSpcace = 0;
                intline = Inthedline - Convert.ToInt32(Math.Round(GetSectionLine(intmmYpos.ToString()), MidpointRounding.ToEven));
                dtLinePrinter.Rows.Add(new object[] { intline, drLayoutField["PPD_FieldName"].ToString(), drLayoutField["PPD_FieldIndex"].ToString() });
            }

            
            DataTable dtrow = dtLinePrinter.DefaultView.ToTable(true, "LineNo");
            DataRow[] Rowdtarr;DataRow[] Rowdtarr1;
            int intcurline = StrDtPrintLine.Length;
            if (intcurline < 0)
            {
                intcurline = 0;
            }
            Introwcnt = dtsales.Rows.Count;
            bool blnprodname = false;
            foreach (DataRow drICol in dtsales.Rows)
            {
                Introw++;
                introwwithworddrop = 0;

                // The serial is written into the data row, counting from 1 in each section.
                drICol["Sno"] = Introw;
                foreach (DataRow drLine in dtrow.Rows)
                {
                    blnprodname = false;
                    // Each layout line adds one buffer line; the fields found for it are appended
                    // in layout table order.
                    Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                    Rowdtarr = dtLinePrinter.Select("LineNo=" + drLine[0]);
                    foreach (DataRow drLineField in Rowdtarr)
                    {
                        Rowdtarr1 = dtprintdtdetails.Select("PPD_FieldIndex=" + drLineField["FieldId"]);

                        intmmXpos = Convert.ToInt32(GetMMValue(double.Parse(Rowdtarr1[0]["PPD_Xpos"].ToString())));
                        if (!BlnFrontSpcDB)
                        {
                            // The divisor comes from the line's first field and is reused for its
                            // later fields. For a later field intaddspace is the visible length
                            // before its gap, for the first field its column.
                            if (StrDtPrintLine[intcurline] != null)
                            {
                                int intvalue = Convert.ToInt32(intmmXpos / divval);
                                intSpcace = intvalue - StrDtPrintLine[intcurline].Replace((char)27 + "M", "").Length;
                                intaddspace = intvalue - intSpcace;
                            }
                            else
                            {
                                divval = Getdivvalue(Rowdtarr1[0]);
                                intSpcace = Convert.ToInt32(intmmXpos / divval);
                                int intcheklength = int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString());
                                intaddspace = intSpcace;
                            }
                        }
                        else
                        {
                            // With manual spacing the gap is the field's PPD_FntSpace, and
                            // introwwithworddrop sums gaps and widths up to the end of this field.
                            intSpcace = int.Parse(Rowdtarr1[0]["PPD_FntSpace"].ToString());

                            introwwithworddrop = introwwithworddrop + intSpcace + int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString());
                        }
                        // The first product name field on a line records where section titles go:
                        // column plus width without manual spacing, the start of the field with
                        // it.
                        if (Rowdtarr1[0]["PPD_FieldName"].ToString() == "Prod_Name" && !blnprodname)
                        {
                            blnprodname = true;
                            if (!BlnFrontSpcDB)
                            {
                                if (StrDtPrintLine[intcurline] != null)
                                {
                                    //DesHeader
                                    IntdotDesSpace = intSpcace + StrDtPrintLine[intcurline].Length + int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString());
                                }
                                else
                                {
                                    IntdotDesSpace = intmmXpos;
                                }
                            }
                            else
                            {
                                IntdotDesSpace = introwwithworddrop;
                                intdtheaderfontspace = introwwithworddrop - int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString());
                            }
                        }

                        strSpace = getspace(intSpcace,true);
                        // Non-wrapping fields get their gap, value and padding from
                        // SubDotMatrixDtLine, after strSpace is set just above.
                        if (Rowdtarr1[0]["PPD_WordDrop"].ToString() == "0")
                        {
                            if (StrDtPrintLine[intcurline] == null)
                            {
                                StrDtPrintLine[intcurline] = StrDtPrintLine[intcurline] + GetFont(SubDotMatrixDtLine(Rowdtarr1[0], drICol), Rowdtarr1[0], true);
                            }
                            else
                            {
                                StrDtPrintLine[intcurline] = StrDtPrintLine[intcurline] + SubDotMatrixDtLine(Rowdtarr1[0], drICol);
                            }
                        }
                        else
                        {
                            string strfiledvalue = "";
                            //field Value
                            if (Rowdtarr1[0]["PPD_FieldType"].ToString() == "Field")
                            {
                                strfiledvalue = drICol[Rowdtarr1[0]["PPD_FieldName"].ToString()].ToString();
                            }
                            else
                            {
                                strfiledvalue = Rowdtarr1[0]["PPD_FieldText"].ToString();
                            }

                            // Pieces after the first go on the following lines, indented by the
                            // manual-spacing width before the field or by intaddspace less 10,
                            // plus one space; each piece is padded to the field width,
                            // left-aligned.
                            string[] Strarr = subWordDrop(strfiledvalue, int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString()));
                            string strWrapIndent = "";
                            Intline = Strarr.Length;
                            int saveint = intcurline;
                            intaddspace = intaddspace - 10;
                            introwwithworddrop = introwwithworddrop - int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString());
                            for (int j = 0; j < Strarr.Length; j++)
                            {
                                if (Strarr[j] != null && Strarr[j].Trim() != "")
                                {
                                    if (j != 0)
                                    {
                                        Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                        intcurline++;

                                        if (BlnFrontSpcDB)
                                        {
                                            strWrapIndent = getspace(introwwithworddrop, false);
                                        }
                                        else if (intaddspace > 0)
                                        {
                                            strWrapIndent = Microsoft.VisualBasic.Strings.Space(intaddspace + 1);
                                        }
                                        else
                                        {
                                            strSpace = Microsoft.VisualBasic.Strings.Space(0);
                                        }
                                    }
                                    if (StrDtPrintLine[intcurline] == null)
                                    {
                                        StrDtPrintLine[intcurline] = StrDtPrintLine[intcurline] + strWrapIndent + GetFont(Fn_Str(Getformat(Strarr[j], Rowdtarr1[0]), int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft), Rowdtarr1[0], true);
                                    }
                                    else if (j != 0)
                                    {
                                        StrDtPrintLine[intcurline] = StrDtPrintLine[intcurline] + strWrapIndent + Fn_Str(Getformat(Strarr[j], Rowdtarr1[0]), int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft);
                                    }
                                    else
                                    {
                                        StrDtPrintLine[intcurline] = StrDtPrintLine[intcurline] + strSpace + Fn_Str(Getformat(Strarr[j], Rowdtarr1[0]), int.Parse(Rowdtarr1[0]["PPD_textlengh"].ToString()), PaddingType.PadLeft);
                                    }
                                }
                            }
                            introwwithworddrop = 0;
                            // The line cursor returns to the row's line so other fields on it are
                            // placed there; the wrap depth is added once the line is done.
                            intcurline = saveint;
                        }
                    }
                    // Both cursors move by the piece count of the last wrapped field, 1 when none
                    // wrapped.
                    intcurline+=Intline;
                    linenochk+=Intline;

                    Intline = 1;
                    if (IntPaperModel == 1)
                    {
                        // Model 1 breaks once the page's detail lines are used and rows remain.
                        // Pages before Frompage are dropped from the buffer and output stops past
                        // Topage; the next page begins with the page header and the title again.
                        if (linenochk >= Intdtline && Introw != Introwcnt)
                        {
                            if (!FromPageValidate())
                            {
                                Array.Resize<string>(ref StrDtPrintLine, 0);
                            }
                            SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                            SubDotMatrixNextPage(1);
                            linenochk = 0;
                            if (!FromPageValidate())
                            {
                                Array.Resize<string>(ref StrDtPrintLine, 0);
                            }
                            IntpageNo++;
                            if (!ToPageValidate()) { return; }
                            SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                            if (DefaultText != "")
                            {
                                Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                if (intSpcace > 0)
                                {
                                    strSpace = getspace(IntdotDesSpace);
                                }
                                else
                                {
                                    strSpace = getspace(0);
                                }
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                                linenochk++;
                            }
                            intcurline = StrDtPrintLine.Length;
                        }
                    }
                    else if (IntPaperModel == 0)
                    {
                        int intline = 0;int intaddline = 0;
                        if (DefaultText != "")
                        {
                            intaddline = 1;
                        }
                        // Model 0 lets a page use the paper footer's lines while more rows remain
                        // than a page holds, since that page cannot be the last.
                        if (dtsales.Rows.Count + RtnCnt + intaddline - Introw > Intdtline)
                        {
                            intline = Intftline;
                        }
                        if (linenochk >= Intdtline + intline && Introw != Introwcnt)
                        {
                            // The page is padded to detail plus footer lines: 20 and 5 with 24
                            // used leaves 1 empty line; a page already past that gets none.
                            for (int j = 0; j < Intdtline + Intftline - linenochk; j++)
                            {
                                Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                if (intSpcace > 0)
                                {
                                    strSpace = getspace(IntdotDesSpace);
                                }
                                else
                                {
                                    strSpace = getspace(0);
                                }
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                            }
                            SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                            SubDotMatrixNextPage(0);
                            linenochk = 0;
                            if (!FromPageValidate())
                            {
                                Array.Resize<string>(ref StrDtPrintLine, 0);
                            }
                            IntpageNo++;
                            if (!ToPageValidate()) { return; }
                         
                            SubDotMatrixHeader(dtprintPageheddetails, Intpagehedline, PrintSection.PageHeader);
                            if (DefaultText != "")
                            {
                                Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                                if (intSpcace > 0)
                                {
                                    strSpace = getspace(IntdotDesSpace);
                                }
                                else
                                {
                                    strSpace = getspace(0);
                                }
                                StrDtPrintLine[StrDtPrintLine.Length - 1] = strSpace + DefaultText;
                                linenochk++;
                            }
                            
                            intcurline = StrDtPrintLine.Length;
                        }
                    }
                   
                }

            }
            // After the last section the page is padded to its detail lines and closed with the
            // page footer; model 2 gets neither.
            if (IntPaperModel != 2)
            {
                if (RtnCnt == 0)
                {
                    if (Intdtline > linenochk)
                    {
                        for (int j = 0; j < Intdtline - linenochk; j++)
                        {
                            Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                            if (intSpcace > 0)
                            {
                                strSpace = getspace(IntdotDesSpace);
                            }
                            else
                            {
                                strSpace = getspace(0);
                            }
                            StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                        }
                    }
                    SubDotMatrixHeader(dtprintPageftdetails, Intpageftline, PrintSection.PageFooter);
                }
            }
        }

        public string SubDotMatrixDtLine(DataRow result1, DataRow Tranrow)
        {
            // Formats one field from a data row, or a label, to its width, preceded by strSpace.
            // Alignment code 2 puts the spaces first, so "12.5" in a width of 6 becomes "  12.5";
            // others put them after.
            string strval = ""; PaddingType Pty = PaddingType.PadLeft;
            if (int.Parse(result1["PPD_textalign"].ToString()) == 2)
            {
                Pty = PaddingType.PadRight;
            }
            else
            {
                Pty = PaddingType.PadLeft;
            }

            if (result1["PPD_FieldType"].ToString() == "Field")
            {
                // PPD_Skipprnt 1 prints a numeric zero as blanks of the field width so later
                // columns keep their place.
                if (result1["PPD_Skipprnt"].ToString() == "1" && IsNumeric(Tranrow[result1["PPD_FieldName"].ToString()].ToString()))
                {
                    if (decimal.Parse(Tranrow[result1["PPD_FieldName"].ToString()].ToString()) != 0)
                    {
                        strval = strSpace + Fn_Str(Getformat(Tranrow[result1["PPD_FieldName"].ToString()].ToString(), result1), int.Parse(result1["PPD_textlengh"].ToString()), Pty);
                    }
                    else
                    {
                        strval = strSpace + getspace(int.Parse(result1["PPD_textlengh"].ToString()), true);
                    }
                }
                else
                {
                    strval = strSpace + Fn_Str(Getformat(Tranrow[result1["PPD_FieldName"].ToString()].ToString(), result1), int.Parse(result1["PPD_textlengh"].ToString()), Pty);
                }
            }
            else
            {
                // A label whose PPD_Skipprnt names a header column prints as blanks when that
                // column is zero.
                if (result1["PPD_Skipprnt"].ToString() != "0" && dtsalesHeader.Columns.Contains(result1["PPD_Skipprnt"].ToString()))
                {
                    if (Convert.ToDouble(dtsalesHeader.Rows[0][result1["PPD_Skipprnt"].ToString()].ToString()) != 0)
                    {
                        strval = strSpace + Fn_Str(Getformat(result1["PPD_FieldText"].ToString(), result1), int.Parse(result1["PPD_textlengh"].ToString()), Pty);
                    }
                    else
                    {
                        strval = strSpace + getspace(int.Parse(result1["PPD_textlengh"].ToString()), true);
                    }
                }
                else
                {
                    strval = strSpace + Fn_Str(Getformat(result1["PPD_FieldText"].ToString(), result1), int.Parse(result1["PPD_textlengh"].ToString()), Pty);
                }
            }
            return strval;
        }

        /// <summary>
         /// new is to print extra row when one bill details over to rows
         /// </summary>
         /// <param name="papermode"></param>
        public void SubDotMatrixNextPage(int papermode)
        {
            // Model 1 pads the paper footer's lines after each page; other models add nothing
            // here.
            if (papermode == 1)
            {
                for (int j = 0; j < Intftline; j++)
                {
                    Array.Resize<string>(ref StrDtPrintLine, StrDtPrintLine.Length + 1);
                    StrDtPrintLine[StrDtPrintLine.Length - 1] = "";
                }
            }
        }




        /// <summary>
        /// Print text in file
        /// </summary>
        private void Sub_Writefile(string[] StrDtPrintLine)
        {
            // Writes the buffer out. A null line is written empty except on model 2, where it is
            // left out entirely; text lines end with the characters of codes 18 and 20.
            int totline = StrDtPrintLine.Length;
            for (int intj = 0; intj < totline; intj++)
            {
                if (StrDtPrintLine[intj] != null)
                {
                    if (StrDtPrintLine[intj] == "~scrollDown~")
                    {
                        swPrintFile.WriteLine((char)27 + "j" + (char)30);
                    }
                    else if (StrDtPrintLine[intj].Contains("<~T~>"))
                    {
                        // The total-page token takes the page number current at write time, which
                        // is the last page, since writing happens after all pages are built.
                        swPrintFile.WriteLine(StrDtPrintLine[intj].Replace("<~T~>", IntpageNo.ToString()) + (char)18 + (char)20);
                    }
                    else
                    {
                        swPrintFile.WriteLine(StrDtPrintLine[intj] + (char)18 + (char)20);
                    }
                }
                else
                {
                    if (IntPaperModel != 2)
                    {
                        swPrintFile.WriteLine("");
                    }
                }
            }
        }



        /// <summary>
        /// functrion for value print formate
        /// </summary>
        /// <returns></returns>
        private string Fn_Str(string StrValue, int maxlenght, PaddingType Pty)
        {
            // Pads a value with spaces to maxlenght and never cuts it: "AB" in 5 gives "   AB" for
            // PadRight and "AB   " otherwise; longer values pass unchanged.
            string Strval = "";
            int intspacelength = 0;
            string strSpaceval = "";
            intspacelength = maxlenght - StrValue.Length;
            if (intspacelength > 0)
            {
                strSpaceval = Microsoft.VisualBasic.Strings.Space(intspacelength);
            }
            else
            {
                strSpaceval = Microsoft.VisualBasic.Strings.Space(0);
            }
            if (Pty == PaddingType.PadRight)
            {
                Strval = strSpaceval + StrValue;
            }
            else
            {
                Strval = StrValue + strSpaceval;
            }
            return Strval;
        }

        /// <summary>
        /// funtion for get the line 
        /// </summary>
        /// <returns></returns>
        public void PrintLine(int maxlenght)
        {
            // Writes a line of maxlenght dashes; the print file must be open.
            int intline;
            string strlne = "";
            for (intline = 1; intline <= maxlenght; intline++)
            {
                strlne = strlne + "-";
            }
            swPrintFile.WriteLine(strlne);
        }

        /// <summary>
        /// Print Dot-matrix paper wise
        /// </summary>
        /// <param name="g"></param>
        /// <param name="IntProfile"></param>
        public void WinDotMatrix(int IntProfile, int IntReport, string strprntfor, System.Drawing.Graphics g,int intcompanyid,string tranyear, DataTable Dtheader, DataTable Dtdetail,string PrinterName,float paperheight,float paperwidth,bool landscape, int NoofCopy = 1, int frompage = 0, int topage = 0)
        {
            // Prints through DotMatrix.VBWinPrint page by page. The detail loop opens new pages
            // itself, so every section is printed in turn in one call; Lgraph is kept only for
            // measuring text. endDoc closes the document at the end.
            StrPrintMode = "WD";
           companyid = intcompanyid;
           StrTranYear = tranyear;
            IntNoofCopy = NoofCopy;
            Frompage = frompage;
            PrintReportID = IntReport;
            BlnPrintDtl = false;
            Topage = topage;
           SubDataLoad(IntReport, strprntfor, IntProfile, Dtheader, Dtdetail);
            if (dtsalesHeader.Rows.Count == 0)
            {
                return;
            }
            Intprofileid = IntProfile;
            System.Drawing.Font myFont = new System.Drawing.Font("Arial", 9); 
            Lgraph = g; 
            mmlaservalue = CurrentY("test", myFont);
            // Printer and paper size must be set before the first text is sent.
            DotMatrix.VBWinPrint.setPrinter(ref PrinterName);
            DotMatrix.VBWinPrint.setPaperSetting(ref paperwidth, ref paperheight, ref landscape);
            IntpageNo = 1;
            SubLaserfooter(dtprintheddetails, PrintSection.PaperHeader);
            linenochk = 0;

            CutYpos = 0;
            if (dtsalesdetails != null && dtsalesdetails.Rows.Count > 0)
            {
                
                SubLaserPageDetail(null, dtsalesdetails, "", IntSalesworddrop, IntRtnRowCount + IntDcRowCount + IntReplaceRowCount);
            }
            // Each extra section restarts the row cursor but keeps linenochk, so it continues on
            // the page where the previous section ended.
            if (dtDCdetails != null && dtDCdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0; 
                SubLaserPageDetail(null, dtDCdetails, StrDcTitle,IntDcworddrop,IntRtnRowCount + IntExpRntRowCount + IntReplaceRowCount );
                Strprintsec = "DC";
            }
            if (dtRtndetails != null && dtRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
                SubLaserPageDetail(null, dtRtndetails, StrSRTitle,IntRtnworddrop,IntReplaceRowCount + IntExpRntRowCount );
                Strprintsec = "SR";
            }
            if (dtExpRtndetails != null && dtExpRtndetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
                SubLaserPageDetail(null, dtExpRtndetails, StrExpRtnTitle, IntExpRtnworddrop, IntReplaceRowCount);
                Strprintsec = "ESR";
            }
            if (dtReplacementdetails != null && dtReplacementdetails.Rows.Count > 0)
            {
                intworddroprowcnt = 0; intPrintedworddrop = 0; intPrintedRecord = 0; introwcnt = 0;
                SubLaserPageDetail(null, dtReplacementdetails, StrExpTitle,IntReplaceworddrop,0);
                Strprintsec = "EX";
            }

            if (!BlnPrintDtl)
            {
                SubLaserfooter(dtprintPageheddetails, PrintSection.PageHeader);
            }
            // Outside model 2 the acknowledgement prints last, with the page number set to 1 for
            // its Frompage test; model 2 places the paper footer below the details and prints no
            // acknowledgement.
            if (IntPaperModel != 2)
            {
                if (ToPageValidate())
                {
                    SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter);
                }
                IntpageNo = 1;
                if (FromPageValidate())
                {
                    SubLaserfooter(dtprintAckDetails, PrintSection.Ack);
                }
            }
            else
            {
                SubLaserfooter(dtprintftdetails, PrintSection.PaperFooter, 0, 0, true, CutYpos);
            }
            DotMatrix.VBWinPrint.endDoc();
        }
    }
}
