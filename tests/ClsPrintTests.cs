/*
 * Runs Cls_Print against the test database that TestDb.Init prepares before each test. The tests
 * check the profile lists of a document type, what an unknown type gives, and how a summary query
 * takes a value from a header row. Rows are added with plain SQL through DatabaseUtil, and the
 * results are read back as DataTables.
 */
using System.Data;
using System.Linq;
using GarreDor.Common;
using Xunit;
using static PrjPrinter.Tests.TestDb;

namespace PrjPrinter.Tests
{
    // Cls_Print against the database: the profile lists.
    public class ClsPrintTests
    {
        public ClsPrintTests() { TestDb.Init(); }

        static int AddProfile(string name, int isDefault, object active)
        {
            // Adds a profile of type T and returns its new PPD_ProfileID through the returning
            // clause.
            return (int)new DatabaseUtil().GetValue("insert into PrePrint_Header (PPH_ProfileName, PPH_ProfileFor, PPH_Default, PPH_Active) values (@name, @for, @def, @active) returning PPH_ProfileID",
                Prms("@name", name, "@for", "T", "@def", isDefault, "@active", active), 0);
        }

        [Fact]
        public void ProfileListOfADocumentTypeKeepsActiveOnesWithTheDefaultFirst()
        {
            // Clearing type T first means that the lists hold only the four profiles added below.
            new DatabaseUtil().ExecuteStatement("delete from PrePrint_Header where PPH_ProfileFor=@for", Prms("@for", "T"));
            // Unset has a null PPH_Active, Inactive has 0, and only Main is the default.
            int plain = AddProfile("Plain", 0, 1), unset = AddProfile("Unset", 0, null), inactive = AddProfile("Inactive", 0, 0), main = AddProfile("Main", 1, 1);

            DataTable all = new Cls_Print().GetProfileName("T");
            DataTable active = new Cls_Print().GetProfileName("T", true);

            // The default comes first and the rest keep the order they were added in. Sorted by
            // name, Inactive would lead.
            Assert.Equal(new[] { main, plain, unset, inactive }, all.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
            // The active list drops only the profile with 0. The one with a null flag stays.
            Assert.Equal(new[] { main, plain, unset }, active.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
        }

        // A document type that PrePrint_ProfileFor does not hold has no name and no rows.
        [Fact]
        public void AnUnknownDocumentTypeHasNoNameAndNoRows()
        {
            Assert.Equal("", new Cls_Print().GetProfileFor("ZZ"));
            Assert.Null(new Cls_Print().GetSalesValue(0, 1, "ZZ", 1, "2026", "", ""));
        }

        // A summary query's header value goes in as a value, a quote in a name included.
        [Fact]
        public void SummaryQueryTakesAHeaderValueHoldingAQuote()
        {
            // The query's <<name>> placeholder is paired with the header column Cus_Name in
            // PFQ_HdrClm.
            int qry = (int)new DatabaseUtil().GetValue("insert into PrePrint_Footer_Qry (PFQ_Sht, PFQ_Qry, PFQ_HdrClm, PFQ_DtlClm) values ('T', @qry, 'name|Cus_Name|1', '') returning PFQ_ID",
                Prms("@qry", "select c.cus_name \"Name\" from customer_master c where c.cus_name <> '<<name>>' order by 1"), 0);
            DataTable header = new DataTable();
            header.Columns.Add("Cus_Name");
            // The quote in this name would end the SQL string early if the value were pasted into
            // the text unescaped.
            header.Rows.Add("D'Souza Traders");

            DataTable rows = new Cls_Print().GetSummarydatavale("T", qry, header, null);

            // The result holds every customer whose name differs from the header value.
            Assert.Equal(new[] { "Anand Stores", "Walk-in Customer" }, rows.Rows.Cast<DataRow>().Select(r => (string)r["Name"]));
        }
    }
}
