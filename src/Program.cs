namespace VellaNo.Presentation.Windows.Reports
{
    using System;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Starts the dialogs: Organize Menus &amp; Reports with no argument, Save User Defined Reports
    /// with the path of a report file.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 0)
            {
                Application.Run(new winfOrganizeMenusAndReports());
            }
            else
            {
                ReportDocument report = new ReportDocument();
                report.Load(args[0]);
                Application.Run(new winfSaveUserDefinedReports(args[0], report));
            }
        }
    }
}
