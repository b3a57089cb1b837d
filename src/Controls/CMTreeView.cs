namespace VellaNo.Presentation.Windows.Controls
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// The program's tree view. It can build a two level tree from a table: parent rows and, under
    /// each, the child rows that share its parent code.
    /// </summary>
    public class CMTreeView : TreeView
    {
        public string ChildCode { get; set; }

        public string ChildName { get; set; }

        public string ChildSearchCondition { get; set; }

        public string ParentCode { get; set; }

        public string ParentSearchCondition { get; set; }

        public CMStatusStripHelp StatusStripHelp { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a click on a node toggles its check.
        /// </summary>
        public bool CheckOnClick { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the check boxes are hidden.
        /// </summary>
        public bool HideCheckBox
        {
            get { return !this.CheckBoxes; }
            set { this.CheckBoxes = !value; }
        }

        /// <summary>
        /// Adds a node for each row that matches ParentSearchCondition and, under it, a node for
        /// each row that matches ChildSearchCondition with the same ParentCode value. The text of a
        /// node is the row's ChildName and its Tag the row's ParentCode or ChildCode value.
        /// </summary>
        /// <param name="table">The rows of the tree.</param>
        /// <param name="isChecked">Whether the nodes start checked.</param>
        public void LoadParentTree(DataTable table, bool isChecked)
        {
            foreach (DataRow parentRow in table.Select(this.ParentSearchCondition))
            {
                TreeNode parentNode = new CMTreeNode(parentRow[this.ChildName].ToString());
                parentNode.Tag = Convert.ToDecimal(parentRow[this.ParentCode]);
                parentNode.Checked = isChecked;
                this.Nodes.Add(parentNode);

                foreach (DataRow childRow in table.Select("(" + this.ChildSearchCondition + ") AND " + this.ParentCode + " = " + parentNode.Tag))
                {
                    TreeNode childNode = new CMTreeNode(childRow[this.ChildName].ToString());
                    childNode.Tag = Convert.ToDecimal(childRow[this.ChildCode]);
                    childNode.Checked = isChecked;
                    parentNode.Nodes.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Toggles the check of a node clicked beside its check box, when CheckOnClick is set.
        /// </summary>
        /// <param name="e">The click.</param>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (this.CheckOnClick && this.CheckBoxes && e.Button == MouseButtons.Left &&
                this.HitTest(e.Location).Location == TreeViewHitTestLocations.Label)
            {
                e.Node.Checked = !e.Node.Checked;
            }
        }
    }
}
