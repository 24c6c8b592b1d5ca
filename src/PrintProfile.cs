/*
 * Saves one design-surface label as a print profile detail and reads draft font commands for the
 * configured printer type. Savedetails copies the label's position, font, size, alignment and
 * colour into the shared ClsPrintsave field and calls SavePrintDetailsData. It then copies the
 * field index back onto the label's ID and Name. Fields set only in some branches are not reset
 * here, so they keep the value from an earlier call on the same instance.
 */
using System;
using System.Data;
using PrjPrinter.Resources;
using System.Drawing;
using VarthagamSoft.Common;
using DotMatrix;
using System.Windows.Forms;


namespace PrjPrinter
{
    class PrintProfile
    {
        /// <summary>
        /// Each call to Instance overwrites this.
        /// </summary>
        static PrintProfile instance;

        ClsPrintsave ObjPrint = new ClsPrintsave();

        public PrintProfile()
        {

        }

        public static PrintProfile Instance()
        {
            // A new object is created on every call, so no state is shared between the objects it
            // returns.
            instance = new PrintProfile();
            return instance;
        }
        public DataTable getDraftFont()
        {

            try
            {
                // The printer type is read from the IsStockAffect column of the DraftFont option
                // and defaults to "N".
                string PrinterType = new DatabaseUtil().GetValue("select IsStockAffect from Options where optname='DraftFont'", "N", false).ToString();
                return new DatabaseUtil().ExecuteQuery(@"Select [pdf_FontName], [pdf_OpenFontCmd], [pdf_OpenFontFunc], [pdf_CloseFontCmd], [pdf_CloseFontFunc], [pdf_PrinterType]  from prePrint_DraftFont where [pdf_PrinterType]='" + PrinterType.Replace("'", "''") + "'", false);


            }
            catch (Exception ex)
            {

                // On failure the error is logged and null is returned, so callers must check for
                // null.
                CommonUtil.WriteErrorLog("UpdateDraftFont", ex.Message);
                return null;
            }
        }
        public void Savedetails(object sender, int profileid, printmode prnmode)
        {
            // A sender that is not a PrnLabel gives null here, and the next line then throws.
            Resources.PrnLabel CurLabel = sender as Resources.PrnLabel;
            ObjPrint.IntPPD_ProfileID = profileid;
            if (CurLabel.FieldType == "Label")
            {
                // A label is stored under its ID, so ID 5 becomes "Text5"; other field types use
                // their text as the name.
                ObjPrint.StrPPD_FieldName = "Text" + CurLabel.ID;
            }
            else
            {
                ObjPrint.StrPPD_FieldName = CurLabel.Text;
            }
            ObjPrint.IntPPD_FieldIndex = CurLabel.ID;
            ObjPrint.StrPPD_FieldType = CurLabel.FieldType;
            ObjPrint.StrPPD_FieldAlaingMent = CurLabel.FieldAlaingMent;
            ObjPrint.IntPPD_ViewOnly = 0;
            ObjPrint.DblPPD_Xpos = float.Parse(CurLabel.Left.ToString());
            ObjPrint.DblPPD_YPos = float.Parse(CurLabel.Top.ToString());
            ObjPrint.IntPPD_Section = CurLabel.Section;
            // In the two dot-matrix modes, the DotMatrixfnt name is used when present, otherwise
            // the label's font.
            if (prnmode == printmode.DotMatrix || prnmode == printmode.DotWindows)
            {
                if (CurLabel.DotMatrixfnt != null)
                {
                    ObjPrint.StrPPD_FontName = CurLabel.DotMatrixfnt;
                }
                else
                {
                    ObjPrint.StrPPD_FontName = CurLabel.Font.Name;
                }

            }
            else
            {
                ObjPrint.StrPPD_FontName = CurLabel.Font.Name;
            }
            ObjPrint.DblPPD_FontSize = float.Parse(CurLabel.Font.Size.ToString());
            ObjPrint.IntPPD_FontBold = CurLabel.Font.Bold == true ? 1 : 0;
            ObjPrint.IntPPD_FontIntalic = CurLabel.Font.Italic == true ? 1 : 0;
            ObjPrint.IntPPD_FontUnderLine = CurLabel.Font.Underline == true ? 1 : 0;
            ObjPrint.IntPPD_WordConvert = 0;
            ObjPrint.StrPPD_SkipPrint = CurLabel.SkipPrint;
            ObjPrint.IntPPD_FntSpace = CurLabel.FrontSpace;
            ObjPrint.BlnwrdDrop = CurLabel.WordDrop;
            ObjPrint.Blntotal = CurLabel.GroupTotal;
            ObjPrint.IntPpd_ParentId = CurLabel.ParentID;
            // The text length holds the line width, the line height, or the box height (with width
            // stored separately); otherwise it holds the character length, which defaults to 10
            // when zero.
            if (CurLabel.FieldType == "Horizontal Line")
            {
                ObjPrint.IntPPD_textlengh = CurLabel.Width;
            }
            else if (CurLabel.FieldType == "Vertical Line")
            {
                ObjPrint.IntPPD_textlengh = CurLabel.Height;
            }
            else if (CurLabel.FieldType == "Box" || CurLabel.FieldType == "Summary")
            {
                ObjPrint.IntPPD_textlengh = CurLabel.Height;
                ObjPrint.IntPPD_width = CurLabel.Width;
                ObjPrint.IntPPD_QryID = CurLabel.QryID;
            }
            else
            {
                ObjPrint.IntPPD_textlengh = CurLabel.Length == 0 ? 10 : CurLabel.Length;
            }
            ObjPrint.IntPPD_decimalformat = CurLabel.NumFormat;
            if (CurLabel.FieldType == "Label")
            {
                ObjPrint.StrPPD_FieldValue = CurLabel.Text;
            }
            else
            {
                ObjPrint.StrPPD_FieldValue = "";
            }
            // Only Summary keeps its query ID, so the one set for Box above is cleared here.
            if (CurLabel.FieldType != "Summary")
            {
                ObjPrint.IntPPD_QryID = 0;
            }
            // The codes are 1 for left, 2 for right and 3 for centre; any other ContentAlignment
            // keeps 1.
            ObjPrint.IntPPD_Textalign = 1;
            if (CurLabel.TextAlign == ContentAlignment.MiddleRight)
            {
                ObjPrint.IntPPD_Textalign = 2;
                if (StringListConverter.prntmode != "DotWindows" && CurLabel.FrontSpace == 0)
                {
                    // The mode is taken from StringListConverter, not the prnmode argument. X
                    // moves right 6 units per character, so Left 100 and Length 10 give 160.
                    ObjPrint.DblPPD_Xpos = float.Parse((CurLabel.Left + (CurLabel.Length * 6)).ToString());
                }
            }
            else if (CurLabel.TextAlign == ContentAlignment.MiddleLeft)
            {
                ObjPrint.IntPPD_Textalign = 1;
            }
            else if (CurLabel.TextAlign == ContentAlignment.MiddleCenter)
            {
                ObjPrint.IntPPD_Textalign = 3;
            }
            if (CurLabel.FieldType == "Label" || CurLabel.FieldType == "Field")
            {
                // The colour is stored as its ARGB integer in text form.
                ObjPrint.strPPD_Colorcode = CurLabel.ForeColor.ToArgb().ToString();
            }
            else
            {
                ObjPrint.strPPD_Colorcode = CurLabel.BackColor.ToArgb().ToString();
            }
            ObjPrint.PPD_ImageData = CurLabel.BKimage;
            ObjPrint.SavePrintDetailsData();
            // The label takes whatever field index ObjPrint holds after the save.
            CurLabel.ID = ObjPrint.IntPPD_FieldIndex;
            CurLabel.Name = ObjPrint.IntPPD_FieldIndex.ToString();
        }
    }
}
