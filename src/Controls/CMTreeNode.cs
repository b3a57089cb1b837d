namespace VellaNo.Presentation.Windows.Controls
{
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// A tree node that carries named values.
    /// </summary>
    public class CMTreeNode : TreeNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CMTreeNode"/> class.
        /// </summary>
        /// <param name="text">The text of the node.</param>
        public CMTreeNode(string text)
            : base(text)
        {
            this.ExtendedProperties = new PropertyCollection();
        }

        /// <summary>
        /// Gets or sets the named values of the node.
        /// </summary>
        public PropertyCollection ExtendedProperties { get; set; }

        /// <summary>
        /// Creates a node with the same text.
        /// </summary>
        /// <returns>The new node.</returns>
        public override object Clone()
        {
            return new CMTreeNode(this.Text);
        }
    }
}
