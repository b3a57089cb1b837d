namespace VellaNo.Business.Entitites
{
    using System;

    /// <summary>
    /// A menu or a user defined report of the report menus.
    /// </summary>
    public class UserReportMasterList
    {
        /// <summary>
        /// Gets or sets the id, filled in when the row is saved.
        /// </summary>
        public decimal UserReportMasterListId { get; set; }

        /// <summary>
        /// Gets or sets the id of the menu that holds this one, 0 for the top level.
        /// </summary>
        public decimal ParentUserReportMasterListId { get; set; }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string MenuCaption { get; set; }

        /// <summary>
        /// Gets or sets the report file name, with its extension.
        /// </summary>
        public string UserReportFileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this is a report rather than a menu.
        /// </summary>
        public bool IsReport { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string DetailDescription { get; set; }

        /// <summary>
        /// Gets or sets the place among the items of the same menu.
        /// </summary>
        public Int16 MenuIndex { get; set; }
    }
}
