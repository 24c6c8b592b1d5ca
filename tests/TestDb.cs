using GarreDor.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrjPrinter.Tests
{
    // The sample database of db/ and stubs/erp.sql: company 1, year 2026, as Program.Main sets them.
    public static class TestDb
    {
        static TestDb()
        {
            GlobalVariables.ReadINI();
            GlobalVariables.companyCode = 1;
            GlobalVariables.TranYear = "2026";
            GlobalVariables.DateFormat = "dd/MM/yyyy";
        }

        public static void Init() { }
    }
}
