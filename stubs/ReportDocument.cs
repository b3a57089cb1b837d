// Stand-in for the report engine's ReportDocument, which cannot be had here. It renders nothing:
// it holds the bytes of the report file it loaded and writes them back out when saved.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.IO;

    /// <summary>
    /// A report file held in memory.
    /// </summary>
    public class ReportDocument
    {
        private byte[] reportBytes = new byte[0];

        /// <summary>
        /// Loads the report file.
        /// </summary>
        /// <param name="filename">The report file to load.</param>
        public void Load(string filename)
        {
            this.reportBytes = File.ReadAllBytes(filename);
        }

        /// <summary>
        /// Saves the report. As the engine does, ".rpt" is appended to the given name.
        /// </summary>
        /// <param name="filename">The file name without the ".rpt" extension.</param>
        public void SaveAs(string filename)
        {
            File.WriteAllBytes(filename + ".rpt", this.reportBytes);
        }
    }
}
