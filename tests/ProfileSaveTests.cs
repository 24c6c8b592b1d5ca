/*
 * Exercises the profile designer's save path against a test database. Each test first builds and
 * saves a header through ClsPrintsave, and the profile ID that save returns then keys the later
 * reads and detail saves. One test edits and resaves an open header and checks that columns
 * written by plain SQL outside the object survive. The other saves one label twice through
 * PrintProfile.Savedetails and checks that the second save rewrites the same PrePrint_Details row
 * instead of adding another. Reads go back to the database through Cls_Print and DatabaseUtil, so
 * the asserts see stored values rather than object state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using GarreDor.Common;
using PrjPrinter.Resources;
using Xunit;

namespace PrjPrinter.Tests
{
    // Saving and loading print profiles through ClsPrintsave, as the designer does it.
    public class ProfileSaveTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the database setup and the Laser print
        /// mode are reset before each one; the mode matches the printmode.Laser passed to
        /// Savedetails.
        /// </summary>
        public ProfileSaveTests()
        {
            TestDb.Init();
            StringListConverter.prntmode = printmode.Laser.ToString();
        }

        // The header panel's values as Cmdsave_Click sets them, saved as a new profile.
        static ClsPrintsave NewHeader()
        {
            ClsPrintsave save = new ClsPrintsave();
            // A GUID suffix keeps the name distinct across runs that share the database.
            save.StrPPH_ProfileName = "Save test " + Guid.NewGuid().ToString("N");
            save.StrPPH_ProfileFor = "S";
            save.DblPPH_PaperHeight = 297; save.DblPPH_PaperWidth = 210;
            save.DblPPH_PaperHeader = 40; save.DblPPH_PageHeader = 20; save.DblPPH_PageDetail = 197;
            save.DblPPH_PageFooter = 20; save.DblPPH_PaperFooter = 20;
            save.DblPPH_AckWidth = 100; save.DblPPH_AckHeight = 30;
            save.IntPPH_NoOfRows = 12; save.IntPPH_NoOfCopy = 2; save.IntPPH_Winprint = 1; save.IntPPH_PaperModel = 1;
            save.StrPPH_PrinterName = "PDF"; save.IntPPH_forward = 3; save.IntPPH_Backward = 4; save.IntPPH_linespace = 5;
            save.IntPPH_GroupbyTotal = 1; save.IntPPH_Active = 1; save.IntPPH_Automail = 1; save.IntPPH_CopyTobottom = 2;
            save.DblPPH_CopySpace = 2.5f; save.IntPPH_rawkind = (int)PaperKind.A4; save.StrPPH_orientation = "L";
            save.StrPPH_Copydesc = "Original,Duplicate"; save.StrPPH_OrderName = "Sno"; save.StrPPH_GroupbyName = "Prod_Name";
            // The first save stores the header, and callers then read IntPPH_ProfileID, which the
            // tests expect this call to have set.
            save.SavePrintHeaderData();
            return save;
        }

        static PrnLabel Item(string type, string text, int left, int top, int section)
        {
            // Length 10 feeds the right-aligned X expected in the second test.
            return new PrnLabel { FieldType = type, Text = text, Left = left, Top = top, Section = section, Length = 10, SkipPrint = "0", Font = new Font("Arial", 9) };
        }

        static DataTable Details(int profileId)
        {
            // Ordering by section, then Y, then X gives a stable row order, and the profile ID is
            // bound as a parameter.
            return new DatabaseUtil().ExecuteQuery("select * from PrePrint_Details where PPD_ProfileID=@id order by PPD_Section, PPD_YPos, PPD_Xpos",
                new List<KeyValuePair> { new KeyValuePair("@id", profileId) });
        }

        [Fact]
        public void SavingAnOpenHeaderUpdatesItAndKeepsTheColumnsOthersWrite()
        {
            ClsPrintsave save = NewHeader();
            int id = save.IntPPH_ProfileID;
            // These two columns are written outside the object, so the resave below must leave
            // them as they are.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_ChildProfileIDs='1,2', PPH_mailbody='Dear <<Cus_Name>>' where PPH_ProfileID=@id",
                new List<KeyValuePair> { new KeyValuePair("@id", id) });

            save.StrPPH_ProfileName += " edited";
            save.DblPPH_PaperHeight = 148;
            save.IntPPH_Active = 0;
            save.SavePrintHeaderData();

            // An unchanged ID shows that the second save updated the open header instead of
            // inserting a new one.
            Assert.Equal(id, save.IntPPH_ProfileID);
            DataRow row = new Cls_Print().GetDSPrnHeader(id).Tables[0].Rows[0];
            Assert.Equal(save.StrPPH_ProfileName, row["PPH_ProfileName"].ToString());
            Assert.Equal("148", row["PPH_PaperHeight"].ToString());
            Assert.Equal("0", row["PPH_Active"].ToString());
            Assert.Equal("1,2", row["PPH_ChildProfileIDs"].ToString());
            Assert.Equal("Dear <<Cus_Name>>", row["PPH_mailbody"].ToString());
        }

        [Fact]
        public void LabelGetsItsIndexOnTheFirstSaveAndUpdatesItsRowOnTheNext()
        {
            int id = NewHeader().IntPPH_ProfileID;
            PrintProfile objprt = PrintProfile.Instance();
            PrnLabel label = Item("Label", "Total", 100, 20, PrintSection.PaperHeader);

            objprt.Savedetails(label, id, printmode.Laser);

            // The first save is expected to assign a nonzero index and copy it into Name.
            Assert.NotEqual(0, label.ID);
            Assert.Equal(label.ID.ToString(), label.Name);
            // Single fails unless the profile holds exactly one detail row, here and again after
            // the resave.
            DataRow row = Details(id).Rows.Cast<DataRow>().Single();
            Assert.Equal(label.ID.ToString(), row["PPD_FieldIndex"].ToString());
            Assert.Equal("Total", row["PPD_FieldText"].ToString());
            Assert.Equal("100", row["PPD_Xpos"].ToString());
            Assert.Equal("1", row["PPD_textalign"].ToString());

            int index = label.ID;
            label.Left = 120;
            label.Top = 40;
            label.Font = new Font("Arial", 12, FontStyle.Bold);
            label.TextAlign = ContentAlignment.MiddleRight;
            objprt.Savedetails(label, id, printmode.Laser);

            Assert.Equal(index, label.ID);
            row = Details(id).Rows.Cast<DataRow>().Single();
            Assert.Equal(index.ToString(), row["PPD_FieldIndex"].ToString());
            // The stored field name is built from the index, not taken from the label's Name.
            Assert.Equal("Text" + index, row["PPD_FieldName"].ToString());
            // Right-aligned: X moves to the right edge, 6 per character of the length 10.
            Assert.Equal("180", row["PPD_Xpos"].ToString());
            Assert.Equal("40", row["PPD_YPos"].ToString());
            Assert.Equal("2", row["PPD_textalign"].ToString());
            Assert.Equal(label.Font.Name, row["PPD_FontName"].ToString());
            Assert.Equal("12", row["PPD_FontSize"].ToString());
            Assert.Equal("1", row["PPD_FontBold"].ToString());
        }
    }
}
