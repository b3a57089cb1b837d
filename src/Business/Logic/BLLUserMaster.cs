namespace VellaNo.Business.Logic
{
    using System.Data;

    /// <summary>
    /// The departments and their users.
    /// </summary>
    public static class BLLUserMaster
    {
        /// <summary>
        /// Gets the departments (UserOrDepartment 'D', the name in UserName) and the users ('U')
        /// in one table.
        /// </summary>
        /// <param name="userMasterId">The user to get, or 0 for all users.</param>
        /// <returns>The rows.</returns>
        public static DataTable Get(decimal userMasterId)
        {
            return BLLDatabaseFunctions.Get(
                "SELECT \"DepartmentMasterId\", 0::numeric(18,0) AS \"UserMasterId\", \"DepartmentName\" AS \"UserName\", 'D' AS \"UserOrDepartment\" " +
                "FROM \"DepartmentMaster\" UNION ALL " +
                "SELECT \"DepartmentMasterId\", \"UserMasterId\", \"UserName\", 'U' FROM \"UserMaster\" WHERE @UserMasterId = 0 OR \"UserMasterId\" = @UserMasterId " +
                "ORDER BY 4, 3",
                "UserMasterId",
                userMasterId);
        }
    }
}
