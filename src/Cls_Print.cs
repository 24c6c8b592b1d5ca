/*
 * Reads and writes pre-print layout profiles, and the sales, purchase order and customer values
 * used when printing or mailing bills, in a SQL Server database; it also holds one profile's page
 * measurements. SetpageSize loads a profile's header row and turns its stored sizes into
 * pixel-scale integers through GetPixelValue, which uses the mmvalue ratio set in the constructor.
 * GetProfileDetails keeps the profile's top-level layout rows in dtDetails. Most other methods
 * build query text or a stored-procedure parameter list, run it through a new DatabaseUtil on each
 * call, and return a table, a scalar or nothing. Most string inputs placed into query text first
 * pass through SqlText, and static helpers cover Mono's text placement, file opening and PDFsharp
 * font setup.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient ;
using System.Data;
using System.Drawing;
using System.IO;
using GarreDor.Common;
using System.Windows.Forms;
using System.Drawing .Printing;
using System.Text.RegularExpressions;

namespace PrjPrinter
{
    /// <summary>
    /// Holds one profile's page geometry in instance properties and provides the queries and
    /// updates behind layout profiles and bill printing; apart from those properties, each call
    /// stands alone.
    /// </summary>
    class Cls_Print
    {
        /// <summary>
        /// Instance() overwrites this on every call and returns the new object, so each caller gets
        /// a fresh Cls_Print with its own page settings rather than a shared one.
        /// </summary>
        static Cls_Print instance;
        /// <summary>
        /// Ratio used by every conversion method: a pixel value times this gives the mm value, and
        /// an mm value divided by it gives pixels; the constructor sets it to 0.2646.
        /// </summary>
        double _mmvalue;
        /// <summary>
        /// Header through Ackwidth are filled by SetpageSize from the profile's header row, each
        /// divided by mmvalue and rounded to an int.
        /// </summary>
        int _Header;
        int _footer;
        /// <summary>
        /// PrintType and Printwin hold the raw integer values of PPH_printerType and PPH_WinPrint,
        /// with no unit conversion.
        /// </summary>
        int _printtype ;
        int _printwin ;
        int _pageHeader;
        int _pagefooter;
        int _pagewidth;
        int _pageheight;
        int _Ackheight;
        int _Ackwidth;
        int _lineheight;
        /// <summary>
        /// Set by GetProfileName to the filter it was last given, including an empty string when no
        /// filter was used.
        /// </summary>
        string _ProfileFor;
        string _PrinterName;
        /// <summary>
        /// Filled by GetProfileDetails with the profile's layout rows whose Ppd_ParentId is 0.
        /// </summary>
        DataTable _dtDetails;

        public double mmvalue
        {
            get { return _mmvalue; }
            set { _mmvalue = value; }
        }
        public int Header
        {
            get { return _Header; }
            set { _Header = value; }
        }
        public int footer
        {
            get { return _footer; }
            set { _footer = value; }
        }

        public int PrintType
        {
            get { return _printtype; }
            set { _printtype = value; }
        }
        public int Printwin
        {
            get { return _printwin; }
            set { _printwin = value; }
        }
        public int pageHeader
        {
            get { return _pageHeader; }
            set { _pageHeader = value; }
        }
        public int pagefooter
        {
            get { return _pagefooter; }
            set { _pagefooter = value; }
        }
        public int pagewidth
        {
            get { return _pagewidth; }
            set { _pagewidth = value; }
        }
        public int pageheight
        {
            get { return _pageheight; }
            set { _pageheight = value; }
        }

        public int Ackheight
        {
            get { return _Ackheight; }
            set { _Ackheight = value; }
        }
        public int Ackwidth
        {
            get { return _Ackwidth; }
            set { _Ackwidth = value; }
        }
        
        public int lineheight
        {
            get { return _lineheight; }
            set { _lineheight = value; }
        }
        public string ProfileFor
        {
            get { return _ProfileFor; }
            set { _ProfileFor = value; }
        }
        public string PrinterName
        {
            get { return _PrinterName; }
            set { _PrinterName = value; }
        }

        public DataTable dtDetails
        {
            get { return _dtDetails; }
            set { _dtDetails = value; }
        }

        /// <summary>
        /// Always builds a new object, so two calls return two objects whose page settings don't
        /// affect each other.
        /// </summary>
        public static Cls_Print Instance()
        {
            instance = new Cls_Print();

            return instance;
        }
        // Mono (libgdiplus) differs from .NET in printing and in opening files.
        internal static readonly bool BlnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Runs once, before the first use of any member of this class, so PDFsharp's global font
        /// settings are in place before GetXImage or any other PDF work reached through it.
        /// </summary>
        static Cls_Print()
        {
            // PDF fonts: Windows' own under Windows, elsewhere PDFsharp's built-in Segoe WP for every name.
            PdfSharp.Fonts.GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }
        public Cls_Print()
        {
            // All conversions rely on this ratio: GetMMValue(100.0) gives 26.46, and
            // GetPixelValue(26.46) gives back 100.
            mmvalue = 0.2646;
        }

        #region Mm Convertion
        /// <summary>
        /// Where text is drawn on a printer page. Under Mono, libgdiplus places a printed text's
        /// origin in points while shapes keep the page unit, so the origin is scaled to match.
        /// </summary>
        public static PointF TextAt(Graphics g, float x, float y)
        {
            // The scale applies only when all three conditions hold (Mono, Display page unit,
            // horizontal DPI other than 96); e.g. (100, 50) becomes (72, 36), and in every other
            // case the point is returned unchanged.
            float k = BlnMono && g.PageUnit == GraphicsUnit.Display && g.DpiX != 96 ? 0.72f : 1f;
            return new PointF(x * k, y * k);
        }
        /// <summary>
        /// Opens a file or folder with the program the desktop associates with it. Mono's shell
        /// execute only runs programs, so there the path goes to xdg-open.
        /// </summary>
        public static void OpenFile(string StrPath)
        {
            // Under Mono, surrounding quotes are stripped and backslashes become forward slashes
            // before the path is quoted again as one argument, so folder\file name.pdf reaches
            // xdg-open as "folder/file name.pdf".
            if (BlnMono)
                System.Diagnostics.Process.Start("xdg-open", "\"" + StrPath.Trim('"').Replace('\\', '/') + "\"");
            else
                System.Diagnostics.Process.Start(StrPath);
        }
        /// <summary>
        /// A bitmap as PDFsharp takes it: saved as PNG and read back.
        /// </summary>
        public static PdfSharp.Drawing.XImage GetXImage(Image Img)
        {
            // PNG keeps the bitmap's pixels without lossy compression and carries any transparency
            // into the image PDFsharp reads back.
            MemoryStream png = new MemoryStream();
            Img.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            return PdfSharp.Drawing.XImage.FromStream(png);
        }
        /// <summary>
        /// Pixels to mm: 100 × 0.2646 = 26.46 with the default ratio.
        /// </summary>
        public double GetMMValue(double PixelValue)
        {
            return PixelValue * mmvalue;
        }
        public float GetMMValue(float PixelValue)
        {
            // The float overload goes through the double's text form; ToString and float.Parse
            // both use the current culture, so they agree on the decimal separator. For example,
            // 100f gives 26.46f.
            return PixelValue * float.Parse(mmvalue.ToString());
        }
        public double GetPixelValue(double mmval)
        {
            // Inverse of GetMMValue: 26.46 / 0.2646 = 100. Double division by a zero ratio yields
            // infinity or NaN rather than throwing.
            return mmval / mmvalue;
        }
        public float GetFltPixelValue(float mmval)
        {
            // Float version of GetPixelValue, with the same text round trip of mmvalue as the
            // float GetMMValue.
            return mmval / float.Parse(mmvalue.ToString());
        }
        #endregion

        /// <summary>
        /// Loads one profile's header row and fills the geometry properties. Size columns are
        /// divided by mmvalue and rounded by Convert.ToInt32; e.g. a PPH_PaperWidth of 210 gives
        /// 210 / 0.2646 ≈ 793.65, stored as 794. When the query returns null, every property keeps
        /// its previous value.
        /// </summary>
        public void SetpageSize(string StrProfileId)
        {
            DataTable dt = new DatabaseUtil().ExecuteQuery("Select * From PrePrint_Header where PPH_ProfileID='" + SqlText(StrProfileId) + "'");
            if (dt != null)
            {
                // Only the first row of the result is read.
                DataRow dr = dt.Rows[0];
                Header = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PaperHeader"].ToString())));
                footer = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PaperFooter"].ToString())));
                pageHeader = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PageHeader"].ToString())));
                pagefooter = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PageFooter"].ToString())));
                pagewidth = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PaperWidth"].ToString())));
                pageheight = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_PaperHeight"].ToString())));
                Ackheight = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_AckHeight"].ToString())));
                Ackwidth = Convert.ToInt32(GetPixelValue(double.Parse(dr["PPH_AckWidth"].ToString())));
                // The line height is fixed, not read from the profile: 4.3 / 0.2646 ≈ 16.25, which
                // rounds to 16.
                lineheight = Convert.ToInt32(GetPixelValue(double.Parse("4.3")));
                // The printer type, Windows print flag and printer name are copied as stored, with
                // no conversion.
                PrintType = Convert.ToInt32(dr["PPH_printerType"].ToString());
                Printwin = Convert.ToInt32(dr["PPH_WinPrint"].ToString());
                PrinterName = dr["PPH_PrinterName"].ToString();
            }
        }

        /// <summary>
        /// Stores the profile's top-level layout rows (Ppd_ParentId 0) in dtDetails instead of
        /// returning them, ordered by field name descending.
        /// </summary>
        public void GetProfileDetails(string StrProfileId)
        {
            dtDetails = new DatabaseUtil().ExecuteQuery("Select * from PrePrint_Details where Ppd_ParentId=0 and PPD_ProfileID='" + SqlText(StrProfileId) + "' Order by PPD_fieldname desc");
        }
        /// <summary>
        /// Same columns and ordering as dtDetails, but for the children of one parent id instead of
        /// 0.
        /// </summary>
        public DataTable GetSummaryDetails(string StrProfileId, string Parentid)
        {
            return  new DatabaseUtil().ExecuteQuery("Select * from PrePrint_Details where Ppd_ParentId='" + SqlText(Parentid) + "' and PPD_ProfileID='" + SqlText(StrProfileId) + "' Order by PPD_fieldname desc");
        }

        /// <summary>
        /// Lists each profile kind's description and short code; the short code is the ProfileFor
        /// value that the lookups below match against PPF_sht.
        /// </summary>
        public DataTable GetProfileFor()
        {
            return new DatabaseUtil().ExecuteQuery("select PPF_desc,PPF_sht from PrePrint_ProfileFor");
        }

        /// <summary>
        /// Returns every column of the default-value rows stored for one field name.
        /// </summary>
        public DataTable Getdefaultvalue(string Strdefault)
        {
            return new DatabaseUtil().ExecuteQuery("Select * from preprint_DefaultVal where PDV_fieldname='" + SqlText(Strdefault) + "'");
        }

        /// <summary>
        /// Starts the WHERE clause from 1=1 so each optional filter can simply append an "and"
        /// clause. An empty strProfileFor lists profiles of every kind. Default profiles sort
        /// first, then by id, and the filter is also kept in ProfileFor.
        /// </summary>
        public DataTable GetProfileName(string strProfileFor = "", bool chkactive=false)
        {
            ProfileFor = strProfileFor;
            string strqry = " Where  1=1 ";
            if (strProfileFor != "")
            {
                strqry = strqry + "  and  PPH_ProfileFor='" + SqlText(strProfileFor) + "'";
            }
            if (chkactive)
            {
                // isnull(...,1) counts a null PPH_Active as active, so only rows explicitly set to
                // another value are dropped.
                strqry += " and isnull(PPH_Active,1)=1  ";
            }
            strqry += " Order by PPH_Default desc,PPH_ProfileID";
            return new DatabaseUtil().ExecuteQuery("select PPH_ProfileID,PPH_ProfileName,PPH_Active From PrePrint_Header " + strqry);
        }
        

        /// <summary>
        /// One row per name reported by PrinterSettings.InstalledPrinters, in a single PrinterName
        /// column; with no installed printers the table is empty.
        /// </summary>
        public DataTable GetPrinterName()
        {
            DataTable dt = new DataTable();
                dt.Columns.Add("PrinterName", typeof(string));
                foreach(string st in PrinterSettings.InstalledPrinters)
                {
                    dt.Rows.Add(st);
                }
                return dt;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the installed printer names. It stops at the
        /// first match and returns false when nothing matches or no printers are installed.
        /// </summary>
        public bool validatePrinterName(string PrinterName)
        {
            bool Availasble = false;
            foreach (string st in PrinterSettings.InstalledPrinters)
            {
                if (st == PrinterName)
                {
                    Availasble = true;
                    break;
                }
            }
            return Availasble;
        }
        /// <summary>
        /// Reads the printer type from the Options row named DraftFont (with "N" as GetValue's
        /// second argument), then returns that type's draft-font open and close commands with font
        /// names upper-cased. Any exception is logged under the name UpdateDraftFont and gives
        /// null.
        /// </summary>
        public DataTable  getDraftFont()
        {
            try
            {
                string strPrinterType = new DatabaseUtil().GetValue("select IsStockAffect from Options where optname='DraftFont'", "N").ToString(); 

                return new  DatabaseUtil().ExecuteQuery("Select UPPER([pdf_FontName]) [pdf_FontName], [pdf_OpenFontCmd], [pdf_OpenFontFunc], [pdf_CloseFontCmd], [pdf_CloseFontFunc], [pdf_PrinterType]  from prePrint_DraftFont where [pdf_PrinterType]='" + SqlText(strPrinterType) + "'");
            }
            catch (Exception Ex)
            {
                CommonUtil.WriteErrorLog("UpdateDraftFont", Ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Joins the profile header to this machine's PrePrint_systemdt row by
        /// Environment.MachineName. The left join keeps the header when no printer is stored for
        /// this machine, leaving the PPS_ columns null; UpdatePrinter writes the row this join
        /// reads.
        /// </summary>
        public DataTable GetPrnHeader(int  IntProfile)
        {
            return new DatabaseUtil().ExecuteQuery("Select * From PrePrint_Header As H left join PrePrint_systemdt As S On H.PPH_ProfileID=S.PPS_ProfileID and PPS_systemName='"+ Environment.MachineName +"' where PPH_ProfileID='" + IntProfile + "'");
        }
        
         #region Sales Bill PAram
         /// <summary>
         /// A companycode of 0 means the current company from GlobalVariables, and the sales
         /// lookups below follow the same rule. Returns the printed flag as text, with a null
         /// column read as 0.
         /// </summary>
         public string isprinted(string Seqno, int companycode =0)
         {
             if (companycode == 0)
             {
                 companycode = GlobalVariables.companyCode;
             }
             return new DatabaseUtil().GetValue("select isnull(sh_isprinted,0) from sales_header where sh_seqno='" + SqlText(Seqno) + "' and sh_companyID='"+ companycode.ToString() +"'", "0").ToString();
         }
         /// <summary>
         /// Returns the tax, CGST and cess amounts summed as text. isnull wraps the whole sum, so
         /// if any one of the three columns is null the result is 0.
         /// </summary>
         public string IsTaxBillvalue(string Seqno, int companycode = 0)
         {
             if (companycode == 0)
             {
                 companycode = GlobalVariables.companyCode;
             }
            return new DatabaseUtil().GetValue("select isnull((sh_taxamount+sh_CGSTAmt+sh_cessamt),0) from sales_header where sh_seqno='" + SqlText(Seqno) + "'"+
                 " and sh_companyID='" + companycode.ToString() + "'", "0").ToString();
         }
         /// <summary>
         /// Returns the bill's serial prefix as text, with "0" as GetValue's second argument.
         /// </summary>
         public string GetBillSerial(string Seqno, int companycode = 0)
         {
             if (companycode == 0)
             {
                 companycode = GlobalVariables.companyCode;
             }
             return new DatabaseUtil().GetValue("select sh_billserial from sales_header where sh_seqno='" + SqlText(Seqno) + "'" + " and sh_companyID='" + companycode.ToString() + "'", "0").ToString();
         }

         /// <summary>
         /// Follows the bill's customer code to Customer_Detail and returns that customer's number
         /// of bill copies, with a null read as 0; ConvertToInt turns the returned text into an
         /// int.
         /// </summary>
         public int IsCustomerNoofCopy(string Seqno, int companycode = 0)
         {
             if (companycode == 0)
             {
                 companycode = GlobalVariables.companyCode;
             }
             return CommonUtil.ConvertToInt(new DatabaseUtil().GetValue("Select Isnull(Cusd_NoofBill,0) From Sales_Header Inner Join Customer_Detail on Cusd_Code=sh_custcode "+
                 " Where sh_seqno='" + SqlText(Seqno) + "'" + " and sh_companyID='" + companycode.ToString() + "'", "0").ToString());
                 
               
               
         }
         #endregion
         #region PurOr Bill PAram
        #endregion


        #region UpdateDraftFontCommand
        /// <summary>
        /// Makes one profile the default of its kind in two statements: set the flag on the chosen
        /// id, then clear it on every other profile with the same ProfileFor. Because the second
        /// statement excludes the chosen id, the two don't undo each other.
        /// </summary>
        public void UpdateDefaultprofile(int IntProfile, string Strprofilefor)
        {
            new DatabaseUtil ().ExecuteStatement ("UPDATE preprint_header set PPH_Default=1 where PPH_ProfileFor='" + SqlText(Strprofilefor) + "' and PPH_ProfileID='" + IntProfile + "'");

            new DatabaseUtil ().ExecuteStatement ("UPDATE preprint_header set PPH_Default=0 where PPH_ProfileFor='" + SqlText(Strprofilefor) + "' and PPH_ProfileID!='" + IntProfile + "'");
        }
        /// <summary>
        /// Replaces this machine's stored printer for a profile. The delete runs before the insert
        /// so repeated calls don't pile up rows for the same machine and profile.
        /// </summary>
        public void UpdatePrinter(string Strprinter, int IntProfile)
        {
            new DatabaseUtil().ExecuteStatement("Delete PrePrint_systemdt  where PPS_systemName='" + Environment.MachineName + "' and PPS_ProfileID='" + IntProfile + "'");
            new DatabaseUtil().ExecuteStatement("insert into  PrePrint_systemdt (PPS_systemName,PPS_printerName,PPS_ProfileID)  values ('" + Environment.MachineName + "','" + SqlText(Strprinter) + "','" + IntProfile + "')");
        }

        /// <summary>
        /// Only PrintFor "O" has any effect: it marks the purchase order's mail as sent for the
        /// current company and transaction year. Any other value does nothing.
        /// </summary>
        public void SentUpdate(string Seqno, string PrintFor) 
        {
            if (PrintFor == "O")
            {
                new DatabaseUtil().ExecuteStatement("UPDATE PurOrd_header SET poh_mailsent=1 WHERE poh_seqno='" + SqlText(Seqno) + "' AND poh_CompanyID=" + GlobalVariables .companyCode+
                    " AND poh_tranyear='"+ GlobalVariables.TranYear +"'");
            }
        }

        /// <summary>
        /// Finds the bill's customer through a subquery on sales_header and reads its web
        /// auto-upload flag. A companycode of 0 and an empty Tranyear fall back to the globals. A
        /// null result becomes false; otherwise bool.Parse needs the value's text to be "True" or
        /// "False".
        /// </summary>
        public bool GetAutoMail(string Seqno, int companycode = 0, string Tranyear ="")
        {
            object value;
            if (companycode == 0)
            {
                companycode = GlobalVariables.companyCode;
            }
            if (Tranyear == "")
            {
               Tranyear= GlobalVariables.TranYear ;
            }
            value = new DatabaseUtil().GetValue("select isnull(Cus_WebBillAutoUpload,0) from customer_master where Cus_Code in "+
                  " (select sh_custCode from sales_header where  sh_seqno='" + SqlText(Seqno) + "'"  +
                  " and sh_companyID='" + companycode.ToString() + "'   and sh_tranyear='" + SqlText(Tranyear.ToString()) + "'  )" , null);
            if (value == null)
            {
                value = false;
            }
            return bool.Parse(value.ToString());
        }
        /// <summary>
        /// Same customer lookup as GetAutoMail, but against Customer_detail, and the value is read
        /// as an integer: 1 means true, while any other number or null means false.
        /// </summary>
        public bool GetAutoWhatsapp(string Seqno, int companycode = 0, string Tranyear = "")
        {
            object value;
            if (companycode == 0)
            {
                companycode = GlobalVariables.companyCode;
            }
            if (Tranyear == "")
            {
                Tranyear = GlobalVariables.TranYear;
            }
            value = new DatabaseUtil().GetValue("select isnull(Cusd_AutoWhatsapp,0) from Customer_detail where Cusd_Code in " +
                  " (select sh_custCode from sales_header where  sh_seqno='" + SqlText(Seqno) + "'" +
                  " and sh_companyID='" + companycode.ToString() + "'   and sh_tranyear='" + SqlText(Tranyear.ToString()) + "'  )", null);
            if (value == null)
            {
                value = false;
            }
            else
            {
                if (CommonUtil.ConvertToInt(value.ToString()) == 1)
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
            }
            // Every branch above leaves a bool in value, so this parse always gets "True" or
            // "False".
            return bool.Parse(value.ToString());
        }

        /// <summary>
        /// Builds the bill number in SQL from the serial and the number, then turns slashes into
        /// dashes; e.g. serial "A/" and number 15 join to "A/15" and come back as "A-15". A
        /// companycode of 0 and an empty Tranyear still fall back to the globals.
        /// </summary>
        public string GetBillno(string Seqno, int companycode, string Tranyear)
        {
            if (companycode == 0)
            {
                companycode = GlobalVariables.companyCode;
            }
            if (Tranyear == "")
            {
                Tranyear = GlobalVariables.TranYear;
            }
            return new DatabaseUtil().GetValue("select replace(Replace(sh_billserial+cast(sh_billno as varchar(10)),'','-'),'/','-') BillNo from sales_header where sh_seqno='" + SqlText(Seqno) + "'" +
                  " and sh_companyID='" + companycode.ToString() + "'   and sh_tranyear='" + SqlText(Tranyear) + "' ", "").ToString();
        }
        #endregion

        #region ProfileFor
        /// <summary>
        /// Returns the description for one profile short code, or an empty string when the code
        /// isn't found.
        /// </summary>
        public string GetProfileFor(string ProfileFor)
        {
            return new DatabaseUtil().GetValue("select PPF_desc from PrePrint_ProfileFor where PPF_sht='" + SqlText(ProfileFor) + "' ", "").ToString();
        }

        
        /// <summary>
        /// Returns, as text, the id of the profile of this kind that is flagged for auto-mail, or
        /// "0" when none is.
        /// </summary>
        public string GetAutomailProfile(string ProfileFor)
        {
            return new DatabaseUtil().GetValue("Select isnull(PPH_ProfileID,0) from PrePrint_Header where PPH_ProfileFor='" + SqlText(ProfileFor) + "' and PPH_Automail=1", "0").ToString();
        }

        /// <summary>
        /// Returns the file format set for mailing this kind in the current company, or "PDF" when
        /// none is set.
        /// </summary>
        public string GetMailFileFormat(string ProfileFor)
        {
            return new DatabaseUtil().GetValue("Select MAS_FileFormat from MailSetting where MAS_ProfileSht='" + SqlText(ProfileFor) + "'" +
            " and MAS_companyid='" + GlobalVariables.companyCode + "' " , "PDF").ToString();
        }

        /// <summary>
        /// Returns the id of the sender mail account set for this kind and company, or 0 when none
        /// is set.
        /// </summary>
        public int GetMailFromMail(string ProfileFor)
        {
            return CommonUtil .ConvertToInt (new DatabaseUtil().GetValue("Select MAS_FromMailId from MailSetting where MAS_ProfileSht='" + SqlText(ProfileFor) + "'" +
                " and MAS_companyid='" + GlobalVariables.companyCode + "' ", "0").ToString());
        }

        /// <summary>
        /// Returns the configuration value named TitleFor for conf_role_id 1 and the current
        /// company, or DefaultValue when there is none.
        /// </summary>
        public string GetTitle(string TitleFor, string DefaultValue)
        {
            return new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='" + SqlText(TitleFor) + "' and conf_role_id=1 " +
              " and  conf_company_id='" + GlobalVariables.companyCode + "' " , DefaultValue).ToString();
        }
        #endregion

        #region Call Procss
        public DataTable GetPrnDetails(int IntProfile, int Getsection,int IsChild=0)
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@Profileid", IntProfile));
            lstParam.Add(new KeyValuePair("@gettype", Getsection));
            lstParam.Add(new KeyValuePair("@fldonly", 1));
            lstParam.Add(new KeyValuePair("@ChildField", IsChild));

            DataSet dsDetails = new DatabaseUtil().ExecuteDataSetProcedure("GetPrintDetails", lstParam);
            return dsDetails .Tables[0];
        }

        /// <summary>
        /// Returns the first result table of GetPrintline for the profile.
        /// </summary>
        public DataTable GetPrnLine(int IntProfile)
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@Profileid", IntProfile));

            DataSet dsDetails  = new DatabaseUtil().ExecuteDataSetProcedure("GetPrintline", lstParam);
            return dsDetails.Tables[0];
        }

        /// <summary>
        /// Returns every result table of GetPrintHeader, not just the first.
        /// </summary>
        public DataSet GetDSPrnHeader(int IntProfile)
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@Profileid", IntProfile));

             return new DatabaseUtil().ExecuteDataSetProcedure("GetPrintHeader", lstParam);
        }
        public DataSet GetDSPrnDetails(int IntProfile, int Getsection)
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@Profileid", IntProfile));
            lstParam.Add(new KeyValuePair("@gettype", Getsection));
            lstParam.Add(new KeyValuePair("@fldonly", 0));
            lstParam.Add(new KeyValuePair("@ChildField", 0));
             return new DatabaseUtil().ExecuteDataSetProcedure("GetPrintDetails", lstParam);
        }

        /// <summary>
        /// Returns the first table of getoptionList for the option named PrntRawKind.
        /// </summary>
        public DataTable Getpapersize()
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@optname", "PrntRawKind"));
            DataSet dsSize = new DatabaseUtil().ExecuteDataSetProcedure("getoptionList", lstParam);
            return dsSize.Tables[0];
        }

        /// <summary>
        /// Looks up the procedure names configured for a profile kind and runs the one IntType
        /// selects: 0 header, 1 details, 2 to 7 the return, DC, mail, Excel, replacement and
        /// export-return procedures, each only when its name is set. Empty header or detail names,
        /// an unmatched parameter count, an unset or unknown type, and any exception all give null;
        /// otherwise the first result table is returned.
        /// </summary>
        public DataTable GetSalesValue(int IntType, int Seqno, string ProfileFor, int companyid, string StrTranyear, string StrFrmDate, string StrToDate)
        {
            DataSet dsPrint1 = null;
            string StrStrprcs = "";
            string StrDtlStrprcs = "";
            string StrRtnStrprcs = "";
            string StrDCStrprcs = "";
            string StrMailStrprcs = "";
            string Strparm = "";
            string StrExcelSP = "";
            string StrReplaceSP = "";
            string StrExpReturnSP = "";

            try
            {

                DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_ProfileFor where PPF_sht='" + SqlText(ProfileFor) + "'");
                if (dt != null)
                {
                    DataRow dr = dt.Rows[0];
                    StrDtlStrprcs = dr["PPF_dtlStorePrcs"].ToString();
                    StrStrprcs = dr["PPF_hrdStorePrcs"].ToString();
                    StrRtnStrprcs = dr["PPF_RtnStorePrcs"].ToString();
                    StrDCStrprcs = dr["PPF_DcStorePrcs"].ToString();
                    StrMailStrprcs = dr["PPF_mailStorePrcs"].ToString();
                    StrExcelSP = dr["PPF_ExcelSP"].ToString();
                        StrReplaceSP = dr["PPF_replacemnet"].ToString();
                        StrExpReturnSP = dr["PPF_ExpRtnSP"].ToString(); 
                }
                // Both the header and detail names must be set even when IntType selects another
                // procedure.
                if (StrStrprcs == "")
                {
                    return null;
                }
                if (StrDtlStrprcs == "")
                {
                    return null;
                }
                if (IntType == 0)
                {
                    // Counts syscolumns rows for the procedure's object id, which for a stored
                    // procedure are its parameters; the count picks the argument set below.
                    Strparm = new DatabaseUtil().GetValue("Select Count(0) as [Param_order] from sysobjects t1 inner join syscolumns t2 on t1.[id]=t2.[id] inner join systypes t3 on t2.xtype=t3.xtype Where t1.[name]='" + SqlText(StrStrprcs) + "' order by [Param_order]").ToString();
                }
                else if (IntType == 1)
                {
                    Strparm = new DatabaseUtil().GetValue("Select Count(0) as [Param_order] from sysobjects t1 inner join syscolumns t2 on t1.[id]=t2.[id] inner join systypes t3 on t2.xtype=t3.xtype Where t1.[name]='" + SqlText(StrDtlStrprcs) + "' order by [Param_order]").ToString();
                }
                else
                {
                    // Types 2 to 7 skip the catalog check and are sent @seqno plus the two common
                    // parameters.
                    Strparm = "3";
                }

                List<KeyValuePair> lstParam = new List<KeyValuePair>();
                // The count includes @companycode and @tranyear, which are added after this block.
                // So 3 means @seqno only, 4 means the date range, and 5 means both; e.g. a
                // five-parameter detail procedure gets @seqno, @FromDate, @ToDate, @companycode
                // and @tranyear.
                if (Strparm == "3")
                {
                    lstParam.Add(new KeyValuePair("@seqno", Seqno));
                }
                else if (Strparm == "4")
                {
                    lstParam.Add(new KeyValuePair("@FromDate", CommonUtil.GetDate(StrFrmDate)));
                    lstParam.Add(new KeyValuePair("@ToDate", CommonUtil.GetDate(StrToDate)));
                }
                else if (Strparm == "5")
                {
                    lstParam.Add(new KeyValuePair("@seqno", Seqno));
                    lstParam.Add(new KeyValuePair("@FromDate", CommonUtil.GetDate(StrFrmDate)));
                    lstParam.Add(new KeyValuePair("@ToDate", CommonUtil.GetDate(StrToDate)));
                }
                else
                {
                    return null;
                }
                lstParam.Add(new KeyValuePair("@companycode", companyid));
                lstParam.Add(new KeyValuePair("@tranyear", StrTranyear));

                // The catalog count was read only for types 0 and 1; the other types are
                // dispatched by IntType alone and need their configured name to be non-empty.
                if (IntType == 0)
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrStrprcs, lstParam);
                }
                else if (IntType == 1)
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrDtlStrprcs, lstParam);
                }
                else if (IntType == 2 && StrRtnStrprcs != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrRtnStrprcs, lstParam);
                }
                else if (IntType == 3 && StrDCStrprcs != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrDCStrprcs, lstParam);
                }
                else if (IntType == 4 && StrMailStrprcs != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrMailStrprcs, lstParam);
                }
                else if (IntType == 5 && StrExcelSP != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrExcelSP, lstParam);
                }
                else if (IntType == 6 && StrReplaceSP != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrReplaceSP, lstParam);
                }
                else if (IntType == 7 && StrExpReturnSP != "")
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrExpReturnSP, lstParam);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {

            }
            // dsPrint1 is still null when an exception was caught before the procedure ran, and
            // that gives null here too.
            return dsPrint1 == null ? null : dsPrint1.Tables[0];
        }

        /// <summary>
        /// With a single section selected, sorting by section has no effect, so rows come back
        /// ordered by X and then Y. PPD_FieldIndex is the key that DeleteDetailsData takes.
        /// </summary>
        public DataTable GetPrintField(int IntProfile, string Seaction)
        {
            // Sections 1 to 6 map to display names, and anything else shows as Other. A Label
            // shows its text in brackets and a Field shows its field name. IntProfile is the profile
            // id. Rows are sorted by section, then X, then Y.
            return new DatabaseUtil().ExecuteQuery(" Select (Case "+
                                                    " when PPD_Section=1 then 'Paper Header' when PPD_Section=2 then 'Details' "+
                                                 " when PPD_Section=3 then 'Paper Footer' "+
                                                 " when PPD_Section=4 then 'Page Header' "+
                                               " when PPD_Section=5 then 'Page Footer' "+
                                              " when PPD_Section=6 then 'Acknowledgement' else 'Other' "+
                                         " End)  HeaderNode, PPD_FieldType + case when PPD_FieldType='Label' then ' ['+ PPD_FieldText +']' "+
                                              " when PPD_FieldType='Field' then ' ['+ PPD_FieldName +']' else '' end DetailNode,PPD_FieldIndex,PPD_Section "+
                                              " from PrePrint_details where PPD_ProfileID=" + IntProfile + " and PPD_Section='" + SqlText(Seaction) + "'  Order by PPD_Section,PPD_Xpos,PPD_YPos");
        }
        /// <summary>
        /// Uses the same section labels as GetPrintField, returning one row for each distinct label
        /// and section the profile uses. There is no ORDER BY, so row order is whatever the server
        /// returns.
        /// </summary>
        public DataTable GetPrintSeaction(int IntProfile)
        {
            return new DatabaseUtil().ExecuteQuery(" Select distinct (Case "+
                                                    " when PPD_Section=1 then 'Paper Header' when PPD_Section=2 then 'Details' "+
                                                 " when PPD_Section=3 then 'Paper Footer' "+
                                                 " when PPD_Section=4 then 'Page Header' "+
                                               " when PPD_Section=5 then 'Page Footer' "+
                                              " when PPD_Section=6 then 'Acknowledgement' else 'Other' "+
                                         " End)  HeaderNode,PPD_Section  from PrePrint_details where PPD_ProfileID=" + IntProfile +" ");
        }
 
        /// <summary>
        /// For IntType 0, reads the source named in PPF_HrdStorePrcs as a table or view filtered on
        /// rh_report_id '0' and returns only its column names. For 1, returns the print-allowed
        /// column names from Report_dtl for ReportID. Any other type, an unknown kind, or any
        /// exception gives null.
        /// </summary>
        public DataTable GetColumnNameReport(int IntType, int Seqno, string ProfileFor,int ReportID)
        {
            DataTable dt1 = null;
            try
            {
                DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_ProfileFor where PPF_sht='" + SqlText(ProfileFor) + "'");
                if (dt != null)
                {
                    if (IntType == 0)
                    {
                        // Only the columns of this result matter: getcolumnName keeps their names
                        // and ignores the rows.
                        DataTable dt2 = new DatabaseUtil().ExecuteQuery ("Select * from " + dt.Rows[0]["PPF_HrdStorePrcs"] + " where rh_report_id='0'");

                        dt1 = getcolumnName(dt2);
                    }
                    else if (IntType == 1)
                    {
                        dt1 = new DatabaseUtil().ExecuteQuery("Select rd_column_name ColumnName from Report_dtl  where rd_report_id='" + ReportID  + "' and rd_print_allowed=1");
                    }
                }
                if (dt1 == null)
                {
                    return null;
                }
                return dt1;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs PrePrintQRCode with the kind as a quoted literal argument; any exception gives
        /// null.
        /// </summary>
        public DataTable GetQRCodeFields(string ProfileFor)
        {
            try
            {
                return new DatabaseUtil().ExecuteQuery("Exec PrePrintQRCode '" + SqlText(ProfileFor) + "'");
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads one footer query for a kind, fills its placeholders with GetQueryReplace, runs it
        /// and returns only the names of its result columns. Returns null when there is no query or
        /// any exception occurs.
        /// </summary>
        public DataTable GetSummaryColumns(string ProfileFor, int QryID)
        {
            DataTable dt1 = null;
            try
            {
                DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Footer_Qry where PFQ_Sht='" + SqlText(ProfileFor) + "'  and PFQ_ID='" + QryID + "' ");
                if (dt != null)
                {
                    DataTable dt2 = new DatabaseUtil().ExecuteQuery (GetQueryReplace (dt.Rows[0]["PFQ_Qry"].ToString(), dt.Rows[0]["PFQ_HdrClm"].ToString(), dt.Rows[0]["PFQ_DtlClm"].ToString()));
                    dt1 = getcolumnName(dt2);
                }
                if (dt1 == null)
                {
                    return null;
                }
                return dt1;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        private string GetQueryReplace(string strQty, string HederParam, string DetailParam)
        {
            strQty = strQty.Replace("<<@COMPANYCODES>>", GlobalVariables.companyCode.ToString());
            strQty = strQty.Replace("<<@Tranyear>>", GlobalVariables.TranYear );
            string[] SplParam;
            if (!string.IsNullOrEmpty(HederParam))
            {
                foreach (string str_Param in HederParam.Split(','))
                {
                    SplParam = str_Param.Split('|');
                    strQty = strQty.Replace("<<" + SplParam[0] + ">>", SplParam[2]);
                }
            }


            if (!string.IsNullOrEmpty(DetailParam))
            {
                foreach (string str_Param in DetailParam.Split(','))
                {
                    SplParam = str_Param.Split('|');
                    strQty = strQty.Replace("<<" + SplParam[0] + ">>", SplParam[2]);
                }
            }
            return strQty;
        }
            

        /// <summary>
        /// Returns the result column names of a kind's header (IntType 0) or detail (1) procedure,
        /// running it with the current company and year. A nonzero PPF_ReportID hands the work to
        /// GetColumnNameReport. Parameters are chosen by count as in GetSalesValue, and any other
        /// IntType leaves the count empty and returns null.
        /// </summary>
        public DataTable GetColumnName(int IntType, int Seqno, string ProfileFor)
        {
            DataSet dsPrint1 = null;
            string StrStrprcs = "";
            string StrDtlStrprcs = "";
            string Strparm = "";

            try
            {
                DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_ProfileFor where PPF_sht='" + SqlText(ProfileFor) + "'");
                if (dt != null)
                {
                    DataRow dr = dt.Rows[0];
                    if (CommonUtil.ConvertToInt(dr["PPF_ReportID"].ToString()) != 0)
                    {
                        return GetColumnNameReport( IntType,  Seqno,  ProfileFor, CommonUtil.ConvertToInt(dr["PPF_ReportID"].ToString()));
                    }
                    
                    StrDtlStrprcs = dr["PPF_dtlStorePrcs"].ToString();
                    StrStrprcs = dr["PPF_hrdStorePrcs"].ToString();
                }
                if (StrStrprcs == "")
                {
                    return null;
                }
                if (StrDtlStrprcs == "")
                {
                    return null;
                }
                if (IntType == 0)
                {
                    Strparm = new DatabaseUtil().GetValue("Select Count(0) as [Param_order] from sysobjects t1 inner join syscolumns t2 on t1.[id]=t2.[id] inner join systypes t3 on t2.xtype=t3.xtype Where t1.[name]='" + SqlText(StrStrprcs) + "' order by [Param_order]").ToString();
                }
                else if (IntType == 1)
                {
                    Strparm = new DatabaseUtil().GetValue("Select Count(0) as [Param_order] from sysobjects t1 inner join syscolumns t2 on t1.[id]=t2.[id] inner join systypes t3 on t2.xtype=t3.xtype Where t1.[name]='" + SqlText(StrDtlStrprcs) + "' order by [Param_order]").ToString();
                }
                List<KeyValuePair> lstParam = new List<KeyValuePair>();
                if (Strparm == "3")
                {
                    lstParam.Add(new KeyValuePair("@seqno", Seqno));
                }
                else if (Strparm == "4")
                {
                    // Today's date is formatted with the app's date format and read back by
                    // GetDate, so the range covers a single day.
                    lstParam.Add(new KeyValuePair("@FromDate", CommonUtil.GetDate(System.DateTime.Now.ToString(GlobalVariables.DateFormat))));
                    lstParam.Add(new KeyValuePair("@ToDate", CommonUtil.GetDate(System.DateTime.Now.ToString(GlobalVariables.DateFormat))));
                }
                else if (Strparm == "5")
                {
                    lstParam.Add(new KeyValuePair("@seqno", Seqno));
                    lstParam.Add(new KeyValuePair("@FromDate", CommonUtil.GetDate(System.DateTime.Now.ToString(GlobalVariables.DateFormat))));
                    lstParam.Add(new KeyValuePair("@ToDate", CommonUtil.GetDate(System.DateTime.Now.ToString(GlobalVariables.DateFormat))));
                }
                else
                {
                    return null;
                }
                lstParam.Add(new KeyValuePair("@companycode", GlobalVariables.companyCode));
                lstParam.Add(new KeyValuePair("@tranyear", GlobalVariables.TranYear));

                if (IntType == 0)
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrStrprcs, lstParam);
                }
                else if (IntType == 1)
                {
                    dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrDtlStrprcs, lstParam);
                }
                if (dsPrint1 == null)
                {
                    return null;
                }
                return getcolumnName(dsPrint1.Tables[0]);
            }
            catch (Exception Ex)
            {
                return null;
            }
        }
        

        /// <summary>
        /// Returns a one-column table with one row per column of Dtvalue, in column order. Rows are
        /// ignored, so an empty result set still gives its column names.
        /// </summary>
        public DataTable  getcolumnName(DataTable Dtvalue)
        {
            DataTable dtcolumn = new DataTable();
            dtcolumn.Columns.Add("ColumnName", typeof(string));

            DataRow dr;
            foreach (DataColumn dc in Dtvalue.Columns)
            {
                dr = dtcolumn.NewRow();
                dr[0] = dc.ColumnName;
                dtcolumn.Rows.Add(dr);
            }
            return dtcolumn;
        }
        /// <summary>
        /// Deletes the profile's Field entries whose name appears in dtfrom's ColumnName but not in
        /// dtto's; e.g. dtfrom listing A and B with dtto listing only A deletes the Field rows
        /// named B. The RowFilter used for each check stays set on dtto's default view after the
        /// call.
        /// </summary>
        public void ProfileMisMatchColumnRemove(int IntProfile, DataTable dtfrom, DataTable dtto)
        {
            string strqry;
            foreach (DataRow dr in dtfrom.Rows)
            {
                dtto.DefaultView.RowFilter = "ColumnName='" + dr["ColumnName"].ToString() + "'";
                if (dtto.DefaultView.Count == 0)
                {
                    strqry = "Delete From PrePrint_Details Where PPD_ProfileID='" + IntProfile + "' and PPD_fieldtype='Field' and PPD_FieldName='" + SqlText(dr["ColumnName"].ToString()) + "' ";
                    new DatabaseUtil().ExecuteQuery(strqry);
                }
            }

        }

        /// <summary>
        /// Deletes one layout row by its PPD_FieldIndex, the key that GetPrintField returns.
        /// </summary>
        public void DeleteDetailsData(string StrId)
        {
            string strqry = "Delete From PrePrint_Details Where PPD_FieldIndex='" + SqlText(StrId) + "'";
            new DatabaseUtil().ExecuteQuery(strqry);
        }

        public int GetSeqno(int IntBillNo, string ProfileFor)
        {
            int Seqno = 0;
            string StrStrprcs = "";
            DataSet dsPrint1 = null;
            DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_ProfileFor where PPF_sht='" + SqlText(ProfileFor) + "'");
            if (dt != null)
            {
                DataRow dr = dt.Rows[0];
                StrStrprcs = dr["PPF_HrdTable"].ToString();
            }
            if (StrStrprcs == "")
            {
                return IntBillNo;
            }


            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@BillNo", IntBillNo));
            lstParam.Add(new KeyValuePair("@companycode", GlobalVariables.companyCode));
            lstParam.Add(new KeyValuePair("@tranyear", GlobalVariables.TranYear));
            dsPrint1 = new DatabaseUtil().ExecuteDataSetProcedure(StrStrprcs, lstParam);

            if (dsPrint1.Tables[0] != null && dsPrint1.Tables[0].Rows.Count > 0)
            {
                DataRow drh = dsPrint1.Tables[0].Rows[0];
                if (drh != null)
                {
                    Seqno = int.Parse(drh[0].ToString());
                }
            }

          return Seqno;
        }

        /// <summary>
        /// Runs convertSection with the profile id and the section text.
        /// </summary>
        public void ConvertSection(string StrCnt, int ProfileID)
        {
            List<KeyValuePair> lstParam = new List<KeyValuePair>();
            lstParam.Add(new KeyValuePair("@ProfileID", ProfileID));
            lstParam.Add(new KeyValuePair("@Section", StrCnt));
            string strvalue = (string)new DatabaseUtil().ExecuteNonQueryProcedure("convertSection", lstParam);
        }

        #endregion


        /// <summary>
        /// Like GetSummaryColumns, but returns the footer query's data for one bill. Header
        /// placeholders become SQL parameters filled from dtHeader's first row, and lstParam is
        /// filled by GetQuerydataReplace before it is passed along with the query. Returns null
        /// when there is no query or any exception occurs.
        /// </summary>
        public DataTable GetSummarydatavale(string ProfileFor, int QryID,DataTable dtHeader,DataTable Dtdetail)
        {
            DataTable dt1 = null;
            try
            {
                DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Footer_Qry where PFQ_Sht='" + SqlText(ProfileFor) + "'  and PFQ_ID='" + QryID + "' ");
                if (dt != null)
                {
                    List<KeyValuePair> lstParam = new List<KeyValuePair>();
                    dt1 = new DatabaseUtil().ExecuteQuery(GetQuerydataReplace(dt.Rows[0]["PFQ_Qry"].ToString(), dt.Rows[0]["PFQ_HdrClm"].ToString(), dt.Rows[0]["PFQ_DtlClm"].ToString(),dtHeader,Dtdetail,lstParam), lstParam);
               
                }
                if (dt1 == null)
                {
                    return null;
                }
                return dt1;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        private string GetQuerydataReplace(string strQty, string HederParam, string DetailParam, DataTable DtHead, DataTable DtDetail, List<KeyValuePair> lstParam)
        {
            strQty = strQty.Replace("<<@COMPANYCODES>>", GlobalVariables.companyCode.ToString());
            strQty = strQty.Replace("<<@Tranyear>>", GlobalVariables.TranYear);
            string[] SplParam;
            if (!string.IsNullOrEmpty(HederParam))
            {
                foreach (string str_Param in HederParam.Split(','))
                {
                    SplParam = str_Param.Split('|');
                    // A header value goes in as a parameter, in place of the placeholder and its
                    // quotes, so a quote in the value (a name like O'Brien) stays part of it.
                    strQty = Regex.Replace(strQty, "'?<<" + Regex.Escape(SplParam[0]) + ">>'?", "@" + SplParam[0]);
                    // DtHead needs at least one row and the column named in the entry's second
                    // part, or this throws; GetSummarydatavale turns that into null.
                    lstParam.Add(new KeyValuePair("@" + SplParam[0], DtHead.Rows[0][SplParam[1]].ToString()));
                }
            }


            if (!string.IsNullOrEmpty(DetailParam))
            {
                foreach (string str_Param in DetailParam.Split(','))
                {
                    SplParam = str_Param.Split('|');
                    strQty = strQty.Replace("<<" + SplParam[0] + ">>", SplParam[2]);
                }
            }
            return strQty;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside a quoted SQL literal, e.g. O'Brien becomes
        /// O''Brien; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
