namespace VellaNo.Global
{
    /// <summary>
    /// Enumerations shared across the program.
    /// </summary>
    public static class GlobalRepository
    {
        /// <summary>
        /// What a business call does with an entity.
        /// </summary>
        public enum Mode
        {
            Save
        }

        /// <summary>
        /// Database tables that are written in bulk. The name of each value is the table name.
        /// </summary>
        public enum DatabaseSqlTableName
        {
            UserReportListRights
        }
    }
}
