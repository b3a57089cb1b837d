/*
 * Runs the tests one at a time, since every test empties and refills the one shared database.
 * Menu, Report, Department and User insert rows and return their new ids, and Tree condenses the
 * menu table into one line that tests can compare.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VellaNo.Reports.Tests
{
    using System.Data;
    using Npgsql;
    using VellaNo.Global;

    /// <summary>
    /// The tests' database: emptied before each test, filled and read with plain SQL.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// Empties every table and puts back the ACTION menu.
        /// </summary>
        public static void Reset()
        {
            // One statement empties the rights, user, department and menu tables.
            Query("TRUNCATE \"UserReportListRights\", \"UserMaster\", \"DepartmentMaster\", \"UserReportMasterList\"");
            // Root menus use parent id 0, which matches no row; ACTION is put back at index 1.
            Menu("ACTION", 0, 1);
        }

        public static decimal Menu(string caption, decimal parentId, int menuIndex)
        {
            // The index is passed as a short, the type the tests read MenuIndex back as.
            return Scalar(
                "INSERT INTO \"UserReportMasterList\" (\"MenuCaption\", \"ParentUserReportMasterListId\", \"MenuIndex\") VALUES (@p0, @p1, @p2) RETURNING \"UserReportMasterListId\"",
                caption, parentId, (short)menuIndex);
        }

        public static decimal Report(string caption, decimal parentId, int menuIndex)
        {
            // A report reuses the caption parameter for its file name, so By item is stored with
            // By item.mrf.
            return Scalar(
                "INSERT INTO \"UserReportMasterList\" (\"MenuCaption\", \"ParentUserReportMasterListId\", \"MenuIndex\", \"IsReport\", \"UserReportFileName\") " +
                "VALUES (@p0, @p1, @p2, true, @p0 || '.mrf') RETURNING \"UserReportMasterListId\"",
                caption, parentId, (short)menuIndex);
        }

        public static decimal Department(string name)
        {
            return Scalar("INSERT INTO \"DepartmentMaster\" (\"DepartmentName\") VALUES (@p0) RETURNING \"DepartmentMasterId\"", name);
        }

        public static decimal User(string name, decimal departmentId)
        {
            return Scalar("INSERT INTO \"UserMaster\" (\"UserName\", \"DepartmentMasterId\") VALUES (@p0, @p1) RETURNING \"UserMasterId\"", name, departmentId);
        }

        /// <summary>
        /// Gets the menu rows as "parent caption/caption index" lines, reports marked with a star,
        /// in the order of parent caption, index and caption.
        /// </summary>
        public static string Tree()
        {
            // A line looks like Sales/By item* 2. A root's parent id matches no row, so the LEFT
            // JOIN gives NULL; this shows as an empty prefix and sorts first under NULLS FIRST.
            // The caption breaks ties, so a menu and a report with equal index keep a fixed order.
            DataTable rows = Query(
                "SELECT COALESCE(p.\"MenuCaption\", '') || '/' || m.\"MenuCaption\" || CASE WHEN m.\"IsReport\" THEN '*' ELSE '' END || ' ' || m.\"MenuIndex\" " +
                "FROM \"UserReportMasterList\" m LEFT JOIN \"UserReportMasterList\" p ON p.\"UserReportMasterListId\" = m.\"ParentUserReportMasterListId\" " +
                "ORDER BY p.\"MenuCaption\" NULLS FIRST, m.\"MenuIndex\", m.\"MenuCaption\"");
            string tree = string.Empty;
            foreach (DataRow row in rows.Rows)
            {
                // Lines are joined with a comma and a space; an empty table gives an empty string.
                tree += (tree.Length == 0 ? string.Empty : ", ") + row[0];
            }

            return tree;
        }

        public static DataTable Query(string sql, params object[] values)
        {
            // Each call opens a new connection. The adapter's Fill opens and closes it itself, and
            // it also runs INSERT, UPDATE and TRUNCATE, which give an empty table when they return
            // no rows.
            using (NpgsqlConnection connection = new NpgsqlConnection(CommonParams.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Parameters are named p0, p1 and so on, to match @p0 and @p1 in the SQL text.
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }

                DataTable table = new DataTable();
                new NpgsqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        private static decimal Scalar(string sql, params object[] values)
        {
            // Takes the first column of the first row, which is the id from the RETURNING clause.
            return (decimal)Query(sql, values).Rows[0][0];
        }
    }
}
