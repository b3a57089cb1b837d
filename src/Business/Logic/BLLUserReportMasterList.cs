namespace VellaNo.Business.Logic
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Npgsql;
    using VellaNo.Business.Entitites;
    using VellaNo.Global;

    /// <summary>
    /// The menus and user defined reports.
    /// </summary>
    public static class BLLUserReportMasterList
    {
        /// <summary>
        /// Gets the menus and reports in MenuIndex order.
        /// </summary>
        /// <param name="menusOnly">Whether the reports are left out.</param>
        /// <returns>The rows.</returns>
        public static DataTable Get(bool menusOnly)
        {
            return BLLDatabaseFunctions.Get(
                "SELECT \"UserReportMasterListId\", \"ParentUserReportMasterListId\", \"MenuCaption\", \"UserReportFileName\", \"IsReport\", " +
                "\"DetailDescription\", \"MenuIndex\", \"UserMasterId\" FROM \"UserReportMasterList\" WHERE NOT (@MenusOnly AND \"IsReport\") " +
                "ORDER BY \"MenuIndex\", \"UserReportMasterListId\"",
                "MenusOnly",
                menusOnly);
        }

        /// <summary>
        /// Deletes the rows and their user rights.
        /// </summary>
        /// <param name="ids">The ids, joined with ", ".</param>
        public static void Delete(string ids)
        {
            BLLDatabaseFunctions.Run(command =>
            {
                command.CommandText = "DELETE FROM \"UserReportListRights\" WHERE \"UserReportMasterListId\" = ANY(@Ids); " +
                    "DELETE FROM \"UserReportMasterList\" WHERE \"UserReportMasterListId\" = ANY(@Ids)";
                command.Parameters.AddWithValue("Ids", ids.Split(',').Select(id => decimal.Parse(id.Trim())).ToArray());
                return command.ExecuteNonQuery();
            });
        }

        /// <summary>
        /// Stores the MenuIndex and the menu of each report.
        /// </summary>
        /// <param name="reports">The report rows.</param>
        public static void UpdateManageReport(DataTable reports)
        {
            BLLDatabaseFunctions.Run(command =>
            {
                foreach (DataRow report in reports.Rows)
                {
                    Update(command, report["UserReportMasterListId"], null, report["MenuIndex"], report["ParentUserReportMasterListId"]);
                }

                return 0;
            });
        }

        /// <summary>
        /// Stores the menu tree of the organize window, row by row in table order. A row with id 0
        /// is inserted under the menu whose UniqueId is the row's ParentId (0 for the top level),
        /// which may have been inserted earlier in the same call; a row with an id is updated.
        /// </summary>
        /// <param name="menus">The working rows of the menu tree.</param>
        public static void InsertUpdate(DataTable menus)
        {
            BLLDatabaseFunctions.Run(command =>
            {
                Dictionary<int, decimal> idsByUniqueId = new Dictionary<int, decimal>();
                foreach (DataRow menu in menus.Rows)
                {
                    int parentUniqueId = Convert.ToInt32(menu["ParentId"]);
                    decimal parentId;
                    if (!idsByUniqueId.TryGetValue(parentUniqueId, out parentId))
                    {
                        parentId = parentUniqueId == 0 ? 0 : Convert.ToDecimal(menu["ParentUserReportMasterListId"]);
                    }

                    decimal id = Convert.ToDecimal(menu["UserReportMasterListId"]);
                    if (id == 0)
                    {
                        id = Insert(command, new UserReportMasterList
                        {
                            ParentUserReportMasterListId = parentId,
                            MenuCaption = menu["MenuCaption"].ToString(),
                            UserReportFileName = string.Empty,
                            DetailDescription = string.Empty,
                            MenuIndex = Convert.ToInt16(menu["MenuIndex"]),
                        });
                    }
                    else
                    {
                        Update(command, id, menu["MenuCaption"], menu["MenuIndex"], parentId);
                    }

                    idsByUniqueId[Convert.ToInt32(menu["UniqueId"])] = id;
                }

                return 0;
            });
        }

        /// <summary>
        /// Saves the menu or report and fills in its new id.
        /// </summary>
        /// <param name="item">The menu or report.</param>
        /// <param name="mode">What is done with it.</param>
        public static void InsertUpdate(UserReportMasterList item, GlobalRepository.Mode mode)
        {
            item.UserReportMasterListId = BLLDatabaseFunctions.Run(command => Insert(command, item));
        }

        private static decimal Insert(NpgsqlCommand command, UserReportMasterList item)
        {
            command.Parameters.Clear();
            command.CommandText = "INSERT INTO \"UserReportMasterList\" (\"ParentUserReportMasterListId\", \"MenuCaption\", \"UserReportFileName\", \"IsReport\", " +
                "\"DetailDescription\", \"MenuIndex\") VALUES (@Parent, @MenuCaption, @UserReportFileName, @IsReport, @DetailDescription, @MenuIndex) " +
                "RETURNING \"UserReportMasterListId\"";
            command.Parameters.AddWithValue("Parent", item.ParentUserReportMasterListId);
            command.Parameters.AddWithValue("MenuCaption", item.MenuCaption);
            command.Parameters.AddWithValue("UserReportFileName", item.UserReportFileName);
            command.Parameters.AddWithValue("IsReport", item.IsReport);
            command.Parameters.AddWithValue("DetailDescription", item.DetailDescription);
            command.Parameters.AddWithValue("MenuIndex", item.MenuIndex);
            return (decimal)command.ExecuteScalar();
        }

        private static void Update(NpgsqlCommand command, object id, object caption, object menuIndex, object parentId)
        {
            command.Parameters.Clear();
            command.CommandText = "UPDATE \"UserReportMasterList\" SET \"MenuCaption\" = COALESCE(@MenuCaption, \"MenuCaption\"), \"MenuIndex\" = @MenuIndex, " +
                "\"ParentUserReportMasterListId\" = @Parent WHERE \"UserReportMasterListId\" = @Id";
            command.Parameters.AddWithValue("MenuCaption", NpgsqlTypes.NpgsqlDbType.Varchar, caption ?? DBNull.Value);
            command.Parameters.AddWithValue("MenuIndex", Convert.ToInt16(menuIndex));
            command.Parameters.AddWithValue("Parent", Convert.ToDecimal(parentId));
            command.Parameters.AddWithValue("Id", Convert.ToDecimal(id));
            command.ExecuteNonQuery();
        }
    }
}
