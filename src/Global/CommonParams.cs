namespace VellaNo.Global
{
    using System;
    using System.Configuration;
    using System.IO;

    /// <summary>
    /// Settings of the program, read from the application configuration file.
    /// </summary>
    public static class CommonParams
    {
        /// <summary>
        /// Gets the connection string of the program's database.
        /// </summary>
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["VellaNo"].ConnectionString; }
        }

        /// <summary>
        /// Gets the folder of the user defined documents, ending with a separator. A relative
        /// setting is taken from the program's folder.
        /// </summary>
        public static string UserDefinedDocumentsPath
        {
            get
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["UserDefinedDocumentsPath"]);
                return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Gets the file extension of a revised transaction document.
        /// </summary>
        public static string TransactionDocumentRevisedExtension
        {
            get { return ".rmrf"; }
        }
    }
}
