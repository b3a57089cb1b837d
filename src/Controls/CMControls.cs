/*
 * Extends the Windows Forms button, list box, tab control and text box with settable properties
 * for other code to read. These classes only store the values and add no behaviour of their own;
 * the tab control adds nothing at all.
 */
namespace VellaNo.Presentation.Windows.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// The program's button.
    /// </summary>
    public class CMButton : Button
    {
        public string Condition { get; set; }

        public object DatasourceForOtherInfo { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        /// <summary>
        /// Typed as an enum that declares no named values.
        /// </summary>
        public PresentationRepository.SearchFor TableName { get; set; }
    }

    /// <summary>
    /// The program's list box.
    /// </summary>
    public class CMListBox : ListBox
    {
        public bool GotoNextControlWithEnterKey { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }
    }

    /// <summary>
    /// The program's tab control.
    /// </summary>
    public class CMTabControl : TabControl
    {
    }

    /// <summary>
    /// The program's text box.
    /// </summary>
    public class CMTextBox : TextBox
    {
        public bool AllowAllWorkOrderProcess { get; set; }

        public bool AllowEmptyField { get; set; }

        public CMAutoGenerateCode AutoGenerateCode { get; set; }

        public bool ConsiderReProcess { get; set; }

        public decimal ItemMasterIdForSearchBatchNo { get; set; }

        public decimal MRSAgainstWorkOrderId { get; set; }

        public decimal OtherBranchGodownMasterId { get; set; }

        /// <summary>
        /// Search settings: whether a selection is compulsory, a condition, and whether several
        /// items may be picked.
        /// </summary>
        public CMSearch Search { get; set; }

        public bool SearchForBatchNo { get; set; }

        public bool SearchProcessAsPerWorkOrder { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        /// <summary>
        /// Carries the precision and scale of the entries the box accepts.
        /// </summary>
        public ValidationOptions TypeOfEntry { get; set; }

        public decimal WorkOrderRaisedDetailsId { get; set; }
    }
}
