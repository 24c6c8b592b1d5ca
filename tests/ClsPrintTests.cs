using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarreDor.Common;
using Xunit;

namespace PrjPrinter.Tests
{
    // Cls_Print against the database: profile lists, field lists from the document's procedures, bill numbers, bill rows.
    public class ClsPrintTests
    {
        public ClsPrintTests() { TestDb.Init(); }

        static int AddProfile(string name, int isDefault, object active)
        {
            return (int)new DatabaseUtil().GetValue("insert into PrePrint_Header (PPH_ProfileName, PPH_ProfileFor, PPH_Default, PPH_Active) values (@name, 'T', @def, @active) returning PPH_ProfileID",
                new List<KeyValuePair> { new KeyValuePair("@name", name), new KeyValuePair("@def", isDefault), new KeyValuePair("@active", active) }, 0);
        }

        [Fact]
        public void ProfileListOfADocumentTypeKeepsActiveOnesWithTheDefaultFirst()
        {
            new DatabaseUtil().ExecuteStatement("delete from PrePrint_Header where PPH_ProfileFor='T'");
            int plain = AddProfile("Plain", 0, 1), unset = AddProfile("Unset", 0, null), inactive = AddProfile("Inactive", 0, 0), main = AddProfile("Main", 1, 1);

            DataTable all = new Cls_Print().GetProfileName("T");
            DataTable active = new Cls_Print().GetProfileName("T", true);

            Assert.Equal(new[] { main, plain, unset, inactive }, all.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
            Assert.Equal(new[] { main, plain, unset }, active.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
        }

        [Fact]
        public void FieldListsComeFromTheDocumentsHeaderAndDetailProcedures()
        {
            List<string> header = new Cls_Print().GetColumnName(0, 0, "S").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            List<string> detail = new Cls_Print().GetColumnName(1, 0, "S").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();

            Assert.Contains("FBillno", header);
            Assert.Contains("Cus_Name", header);
            Assert.Contains("Sno", detail);
            Assert.Contains("Prod_Name", detail);
            Assert.DoesNotContain("Prod_Name", header);
            Assert.Null(new Cls_Print().GetColumnName(2, 0, "S"));
        }

        [Fact]
        public void BillNumberMapsToItsSequenceNumberAndTheBillsRows()
        {
            int seqno = new Cls_Print().GetSeqno(102, "S");
            DataTable header = new Cls_Print().GetSalesValue(0, seqno, "S", 1, "2026", "", "");
            DataTable detail = new Cls_Print().GetSalesValue(1, seqno, "S", 1, "2026", null, null);

            Assert.Equal(2, seqno);
            Assert.Equal("Walk-in Customer", header.Rows[0]["Cus_Name"].ToString());
            Assert.Equal(2, detail.Rows.Count);
            Assert.Equal(new[] { "1", "2" }, detail.Rows.Cast<DataRow>().Select(r => r["Sno"].ToString()));
            Assert.Null(new Cls_Print().GetSalesValue(2, seqno, "S", 1, "2026", "", ""));
        }
    }
}
