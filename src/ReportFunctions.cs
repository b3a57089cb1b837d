using VellaNo.Business.Helpers;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using static VellaNo.Global.Generics.GenericExtensions.DateTimeExtensions;
using VellaNo.Entities;
using System.Data.SqlClient;
using VellaNo.Resources;
using VellaNo.Business.Methods;
using VellaNo.Business.Enums;
using VellaNo.Business;
using VellaNo.Controls.Windows.Views;
using static VellaNo.Global.Globals.AccessLevels;

namespace VellaNo.Presentation.Windows.Reports
{
    /// <summary>
    /// Has no members beyond a parameterless constructor, so creating an instance does nothing and
    /// it holds no state.
    /// </summary>
    class ReportFunctions
    {
        #region Methods

        /// <summary>
        /// Constructor is empty; creating an instance has no side effects.
        /// </summary>
        public ReportFunctions()
        {

        }

        #endregion
    }
}
