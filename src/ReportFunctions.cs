/*
 * Declares an internal class whose only member is an empty public constructor, so instances hold
 * no state.
 */
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using VellaNo.Business;

namespace VellaNo.Presentation.Windows.Reports
{
    class ReportFunctions
    {
        #region Methods

        public ReportFunctions()
        {

        }

        #endregion
    }
}
