/*
 * Runs the menu and report business calls against the test database and checks the stored rows
 * through TestDatabase. Each test starts from a reset database, which the expected trees show
 * holds one top-level row, ACTION at index 1.
 */
namespace VellaNo.Reports.Tests
{
    using System.Data;
    using VellaNo.Business.Entitites;
    using VellaNo.Business.Logic;
    using VellaNo.Global;
    using Xunit;

    /// <summary>
    /// The rules of the data layer that the dialogs rest on.
    /// </summary>
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            TestDatabase.Reset();
        }

        [Fact]
        public void InsertUpdateStoresNewMenusUnderTheirNewParentsAndUpdatesTheOthers()
        {
            decimal salesId = TestDatabase.Menu("Sales", 0, 2);
            // Clone takes the columns of Get's result without its rows, and the two working
            // columns that InsertUpdate reads are then added.
            DataTable menus = BLLUserReportMasterList.Get(false).Clone();
            menus.Columns.Add("ParentId", typeof(int));
            menus.Columns.Add("UniqueId", typeof(int));
            Add(menus, salesId, 0, "Sales 2024", 2, 0, 1);
            Add(menus, 0, 0, "Stores", 3, 0, 2);
            // Daily names Stores' UniqueId 2, so it is stored under the id Stores got one row
            // earlier; Morning then finds Daily's id, and Yearly finds Sales' id through UniqueId
            // 1.
            Add(menus, 0, 0, "Daily", 1, 2, 3);
            Add(menus, 0, 0, "Morning", 1, 3, 4);
            Add(menus, 0, 0, "Yearly", 1, 1, 5);

            BLLUserReportMasterList.InsertUpdate(menus);

            Assert.Equal("/ACTION 1, /Sales 2024 2, /Stores 3, Daily/Morning 1, Sales 2024/Yearly 1, Stores/Daily 1", TestDatabase.Tree());
        }

        [Fact]
        public void DeleteRemovesTheRowsAndTheirRights()
        {
            decimal salesId = TestDatabase.Menu("Sales", 0, 2);
            decimal reportId = TestDatabase.Report("By item", salesId, 1);
            TestDatabase.Report("By region", salesId, 2);
            TestDatabase.Query("INSERT INTO \"UserReportListRights\" (\"UserMasterId\", \"UserReportMasterListId\") VALUES (@p0, @p1)", TestDatabase.User("Anna", TestDatabase.Department("Sales staff")), reportId);

            // The id 0 matches no row, and By region stays because only the listed ids are
            // deleted.
            BLLUserReportMasterList.Delete(salesId + ", " + reportId + ", 0");

            Assert.Equal("/ACTION 1, /By region* 2", TestDatabase.Tree());
            Assert.Equal(0, TestDatabase.Query("SELECT * FROM \"UserReportListRights\"").Rows.Count);
        }

        [Fact]
        public void ARolledBackTransactionStoresNothing()
        {
            // Closes any transaction left open, since the transaction is shared static state; with
            // none open this does nothing.
            BLLDatabaseFunctions.RollbackTransaction();
            BLLDatabaseFunctions.BeginTransaction();
            UserReportMasterList report = new UserReportMasterList { MenuCaption = "By item", UserReportFileName = "By item.mrf", DetailDescription = string.Empty, IsReport = true, MenuIndex = 1 };
            BLLUserReportMasterList.InsertUpdate(report, GlobalRepository.Mode.Save);
            // Get joins the open transaction, so it sees the new row beside ACTION.
            Assert.Equal(2, BLLUserReportMasterList.Get(false).Rows.Count);

            BLLDatabaseFunctions.RollbackTransaction();

            // The item keeps the id that RETURNING gave, even though its row is rolled back.
            Assert.NotEqual(0m, report.UserReportMasterListId);
            Assert.Equal("/ACTION 1", TestDatabase.Tree());
        }

        private static void Add(DataTable menus, decimal id, decimal parentId, string caption, int menuIndex, int parentUniqueId, int uniqueId)
        {
            DataRow row = menus.NewRow();
            row["UserReportMasterListId"] = id;
            row["ParentUserReportMasterListId"] = parentId;
            row["MenuCaption"] = caption;
            row["MenuIndex"] = menuIndex;
            row["ParentId"] = parentUniqueId;
            row["UniqueId"] = uniqueId;
            menus.Rows.Add(row);
        }
    }
}
