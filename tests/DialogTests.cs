/*
 * Tests the designer's helper dialogs against the test database. Each test builds its rows with
 * NewProfile or direct SQL, shows the dialog modeless so its controls can be driven without a
 * modal loop, finds controls by name, clicks OK, and checks what the dialog returned or stored.
 * FrmPreView is fed an XML file written the way the export writes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarreDor.Common;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // The designer's own dialogs, each shown modeless and driven through its controls.
    public class DialogTests
    {
        readonly string mark = NewMark();

        public DialogTests()
        {
            // The database is prepared again for every test, since xUnit makes a new instance for
            // each one.
            TestDb.Init();
        }

        /// <summary>
        /// Inserts one detail row in section 3 and returns the largest PPD_FieldIndex of the
        /// profile, taken to be the row just inserted.
        /// </summary>
        static int NewItem(int profileId, string type, string fieldName, int parentId = 0, int qryId = 0)
        {
            new DatabaseUtil().ExecuteStatement("insert into PrePrint_Details (PPD_ProfileID, PPD_Section, PPD_FieldType, PPD_FieldName, Ppd_ParentId, Ppd_QryID) values (@id, 3, @type, @name, @parent, @qry)",
                Prms("@id", profileId, "@type", type, "@name", fieldName, "@parent", parentId, "@qry", qryId));
            return Convert.ToInt32(new DatabaseUtil().GetValue("select max(PPD_FieldIndex) from PrePrint_Details where PPD_ProfileID=@id", Prms("@id", profileId), 0));
        }

        static T Ctl<T>(Form form, string name) where T : Control
        {
            // Find searches nested controls as well; Single throws when the name is missing or
            // found twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SummaryColumnsReturnsNewColumnsInTheDesignerQueueShape()
        {
            int id = NewProfile(mark);
            // The first footer query for "S" is the one the summary box is built on.
            int qry = Convert.ToInt32(new DatabaseUtil().GetValue("select min(PFQ_ID) from PrePrint_Footer_Qry where PFQ_Sht=@sht", Prms("@sht", "S"), 0));
            // The summary box is a detail row pointing at that query; the field row below it, with
            // the box as parent, is the column already in the box.
            int box = NewItem(id, "Summary", "", 0, qry);
            NewItem(id, "Field", "TaxPer", box);
            using (FrmSummaryColumns form = new FrmSummaryColumns(id.ToString(), "S", "Summary", qry.ToString(), box.ToString(), "3"))
            {
                form.Show();
                CheckedListBox columns = Ctl<CheckedListBox>(form, "ChkColumns");
                // The list offers the query's columns, the one already in the box included.
                Assert.Equal(new[] { "TaxPer", "TaxableAmt", "TaxAmt" }, columns.Items.Cast<object>().Select(o => o.ToString()));
                // The column already in the box is shown ticked and is not returned again.
                Assert.True(columns.GetItemChecked(0));
                // Index 2 is TaxAmt; TaxableAmt stays unticked, so only one new column should come
                // back.
                columns.SetItemChecked(2, true);
                Ctl<Button>(form, "BtnOk").PerformClick();

                // The designer's queue (FrmNewPrintProfile_Load) takes the rows by name.
                DataTable queue = new DataTable();
                queue.Columns.Add("ControlName", typeof(string));
                queue.Columns.Add("ControlString", typeof(string));
                queue.Columns.Add("ControlSection", typeof(int));
                foreach (DataRow dr in form.dtControl.Rows)
                    queue.ImportRow(dr);
                // One row only: the newly ticked column, with the PaperFooter section.
                Assert.Equal(new object[] { "Field", "TaxAmt", PrintSection.PaperFooter }, queue.Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        [Fact]
        public void ChildProfileSavesTheTickedProfilesAsACommaList()
        {
            int id = NewProfile(mark), child1 = NewProfile(mark), child2 = NewProfile(mark);
            // Only child1 is stored as a child at the start.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_ChildProfileIDs=@ids where PPH_ProfileID=@id", Prms("@ids", child1.ToString(), "@id", id));
            using (FrmChildProfile form = new FrmChildProfile(id.ToString(), "S", "Main"))
            {
                form.Show();
                CheckedListBox profiles = Ctl<CheckedListBox>(form, "ChkProfiles");
                List<string> ids = profiles.Items.Cast<DataRowView>().Select(r => r["PPH_ProfileID"].ToString()).ToList();
                // The profile itself is not offered as its own child.
                Assert.DoesNotContain(id.ToString(), ids);
                Assert.Equal(new[] { child1.ToString() }, profiles.CheckedItems.Cast<DataRowView>().Select(r => r["PPH_ProfileID"].ToString()));
                // The row for child2 is found by its id, because the list order is not fixed by
                // the test.
                profiles.SetItemChecked(ids.IndexOf(child2.ToString()), true);
                Ctl<Button>(form, "BtnOk").PerformClick();
            }
            // The ticked ids are joined with commas and no spaces, the old child first.
            Assert.Equal(child1 + "," + child2, new DatabaseUtil().GetValue("select PPH_ChildProfileIDs from PrePrint_Header where PPH_ProfileID=@id", Prms("@id", id), "").ToString());
        }

        [Fact]
        public void PreViewShowsTheHeaderAndDetailsOfAnExportedProfile()
        {
            int id = NewProfile(mark);
            // Written as exportprofile writes it.
            Cls_Print objprint = new Cls_Print();
            DataSet ds = objprint.GetDSPrnHeader(id);
            // Header and details are renamed to the table names the preview reads and merged into
            // one DataSet, so a single XML file holds both.
            ds.Tables[0].TableName = "Prnt_Header";
            DataSet details = objprint.GetDSPrnDetails(id, 0);
            details.Tables[0].TableName = "Prnt_Details";
            ds.Merge(details);
            string path = Path.Combine(Path.GetTempPath(), "preview" + id + ".xml");
            ds.WriteXml(path);
            using (FrmPreView form = new FrmPreView())
            {
                form.Show();
                // ShowProfile reads the file after Show, as the designer does when it opens the
                // view.
                form.ShowProfile(path);
                DataGridView header = Ctl<DataGridView>(form, "DgvHeader");
                Assert.Equal(1, header.Rows.Count);
                Assert.Equal(id.ToString(), header.Rows[0].Cells["PPH_ProfileID"].Value.ToString());
                // The same 15 detail rows the profile was made with.
                Assert.Equal(15, Ctl<DataGridView>(form, "DgvDetails").Rows.Count);
            }
            File.Delete(path);
        }
    }
}
