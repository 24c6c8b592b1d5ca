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
            return (int)new DatabaseUtil().GetValue("insert into PrePrint_Header (PPH_ProfileName, PPH_ProfileFor, PPH_Default, PPH_Active) values (@name, @for, @def, @active) returning PPH_ProfileID",
                Prms("@name", name, "@for", "T", "@def", isDefault, "@active", active), 0);
        }

        [Fact]
        public void ProfileListOfADocumentTypeKeepsActiveOnesWithTheDefaultFirst()
        {
            new DatabaseUtil().ExecuteStatement("delete from PrePrint_Header where PPH_ProfileFor=@for", Prms("@for", "T"));
            int plain = AddProfile("Plain", 0, 1), unset = AddProfile("Unset", 0, null), inactive = AddProfile("Inactive", 0, 0), main = AddProfile("Main", 1, 1);

            DataTable all = new Cls_Print().GetProfileName("T");
            DataTable active = new Cls_Print().GetProfileName("T", true);

            Assert.Equal(new[] { main, plain, unset, inactive }, all.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
            Assert.Equal(new[] { main, plain, unset }, active.Rows.Cast<DataRow>().Select(r => (int)r["PPH_ProfileID"]));
        }
    }
}
