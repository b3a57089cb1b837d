/*
 * Exercises the Organize Menus & Reports dialog against a real database. The constructor seeds a
 * Sales menu with three child menus and three reports. Each test drives the dialog's private
 * controls by reflection as a user would, then checks the stored result through the one-line
 * summary from TestDatabase.Tree. Click presses a button and fails the test if any message box
 * appears; Messages instead returns the boxes' texts for tests that expect a refusal. Rename edits
 * the selected node in place, so the tests rely on the add buttons leaving the new node selected.
 */
namespace VellaNo.Reports.Tests
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using VellaNo.Presentation.Windows.Reports;
    using Xunit;

    /// <summary>
    /// The Organize Menus &amp; Reports dialog, opened as the program opens it, loading from the
    /// database.
    /// </summary>
    public class OrganizeMenusAndReportsTests : IDisposable
    {
        /// <summary>
        /// Database id of the Sales root menu, the parent of every menu and report the fixture adds
        /// besides ACTION.
        /// </summary>
        private readonly decimal salesId;
        private winfOrganizeMenusAndReports dialog;

        /// <summary>
        /// The reports are inserted out of index order (2, 1, 3), so a listing of By region, By
        /// item, By week shows that the dialog orders them by MenuIndex rather than by insertion.
        /// The dialog is created only after the rows exist, since it loads from the database when
        /// it opens.
        /// </summary>
        public OrganizeMenusAndReportsTests()
        {
            TestDatabase.Reset();
            this.salesId = TestDatabase.Menu("Sales", 0, 2);
            TestDatabase.Menu("Monthly", this.salesId, 1);
            TestDatabase.Menu("Weekly", this.salesId, 2);
            TestDatabase.Menu("Daily", this.salesId, 3);
            TestDatabase.Report("By item", this.salesId, 2);
            TestDatabase.Report("By region", this.salesId, 1);
            TestDatabase.Report("By week", this.salesId, 3);
            this.dialog = Dialogs.Show(new winfOrganizeMenusAndReports());
        }

        /// <summary>
        /// Each test gets a new dialog from the constructor, and it is released here even when a
        /// test fails before pressing OK or Close.
        /// </summary>
        public void Dispose()
        {
            this.dialog.Dispose();
        }

        [Fact]
        public void ManageReportsReordersTheReportsAndStoresTheOrderOnOk()
        {
            ListBox reports = this.Control<ListBox>("lstReports");
            this.Select("tvwManageReportMenus", "Sales");
            Assert.Equal("By region, By item, By week", this.Listed());
            // A moved report stays selected and the list does not wrap at its ends. Up moves By
            // week to the middle. Of the two Downs, the first takes it back to the bottom and the
            // second does nothing. Up on By region at the top does nothing, and Down swaps it with
            // By item, giving By item, By region, By week.
            reports.SelectedIndex = 2;
            this.Click("btnUp");
            Assert.Equal("By region, By week, By item", this.Listed());
            this.Click("btnDown");
            this.Click("btnDown");
            reports.SelectedIndex = 0;
            this.Click("btnUp");
            this.Click("btnDown");
            Assert.Equal("By item, By region, By week", this.Listed());

            this.Select("tvwManageReportMenus", "Monthly");
            // Monthly has no reports, so there is nothing to move, yet the delete button stays
            // enabled; of the menus tried here, only ACTION disables it.
            Assert.False(this.Control<Button>("btnUp").Enabled || this.Control<Button>("btnDown").Enabled);
            Assert.True(this.Control<Button>("btnDeleteReport").Enabled);
            this.Select("tvwManageReportMenus", "ACTION");
            Assert.False(this.Control<Button>("btnDeleteReport").Enabled);

            this.Click("btnOK");
            // Only the reports are renumbered, by their list order (By item 1, By region 2, By
            // week 3). The menus keep their indexes, and the two kinds share index values under
            // one parent.
            Assert.Equal("/ACTION 1, /Sales 2, Sales/By item* 1, Sales/Monthly 1, Sales/By region* 2, Sales/Weekly 2, Sales/By week* 3, Sales/Daily 3", TestDatabase.Tree());
            Assert.True(this.dialog.IsDisposed);
        }

        [Fact]
        public void XRemovesAReportWhichOkDeletes()
        {
            this.Select("tvwManageReportMenus", "Sales");
            // Index 1 is By item, the middle entry of the index-ordered list.
            this.Control<ListBox>("lstReports").SelectedIndex = 1;
            this.Click("btnDeleteReport");
            Assert.Equal("By region, By week", this.Listed());

            this.Click("btnOK");
            // By week keeps its stored index 3 after By item is removed, so a deletion alone
            // leaves a gap in the report indexes instead of renumbering them.
            Assert.Equal("/ACTION 1, /Sales 2, Sales/By region* 1, Sales/Monthly 1, Sales/Weekly 2, Sales/By week* 3, Sales/Daily 3", TestDatabase.Tree());
        }

        [Fact]
        public void NewMenusAreRenamedAndStoredUnderTheirParentsOnOk()
        {
            this.Customize();
            // Rename works on the selected node, so this relies on each add button selecting the
            // node it creates. That is why the second btnAddChild adds under Inwards, not under
            // Stores.
            this.Click("btnAddMain");
            this.Rename("Stores");
            this.Click("btnAddChild");
            this.Rename("Inwards");
            this.Click("btnAddChild");
            this.Select("tvwCustomizeMenus", "Weekly");
            this.Rename("Weeks");
            this.Select("tvwCustomizeMenus", "Monthly");
            this.Click("btnAddChild");

            this.Click("btnOK");
            // The new root takes index 3 after ACTION and Sales. The default caption New node 1 is
            // stored once under Inwards and once under Monthly, each at index 1. Rows sort by
            // parent caption, so the Inwards and Monthly lines come before the Sales and Stores
            // ones.
            Assert.Equal(
                "/ACTION 1, /Sales 2, /Stores 3, Inwards/New node 1 1, Monthly/New node 1 1, Sales/By region* 1, Sales/Monthly 1, " +
                "Sales/By item* 2, Sales/Weeks 2, Sales/By week* 3, Sales/Daily 3, Stores/Inwards 1",
                TestDatabase.Tree());
        }

        [Fact]
        public void SystemMenuNamesAreRefused()
        {
            this.Customize();
            this.Select("tvwCustomizeMenus", "Weekly");
            // The mixed casings show that the refusal ignores case. Each attempt gives exactly one
            // message box and leaves the caption as it was.
            foreach (string name in new[] { "ACTION", "new", "Organize", "exit" })
            {
                Assert.Equal(new[] { "ACTION, NEW, ORGANIZE and EXIT are system menus; choose another name." }, Dialogs.Answering(DialogResult.OK, () => this.Rename(name)));
                Assert.Equal("Weekly", this.Node("tvwCustomizeMenus", "Weekly").Text);
            }

            this.Click("btnOK");
            Assert.Contains("Sales/Weekly 2", TestDatabase.Tree());
        }

        [Fact]
        public void DeleteRemovesAMenuWithItsSubtree()
        {
            this.Customize();
            this.Click("btnAddMain");
            this.Rename("Stores");
            this.Select("tvwCustomizeMenus", "Weekly");
            this.Click("btnAddChild");
            this.Rename("Week 1");
            this.Select("tvwCustomizeMenus", "Sales");
            this.Click("btnDeleteMenu");
            this.Click("btnOK");
            // Sales goes with all its child menus, including Week 1 under Weekly, but its three
            // reports stay in the table. Their parent id now matches no row, so Tree prints them
            // with an empty parent.
            Assert.Equal("/ACTION 1, /By region* 1, /By item* 2, /By week* 3, /Stores 3", TestDatabase.Tree());
        }

        [Fact]
        public void UpAndDownMoveAChildMenuWrappingAtTheEnds()
        {
            this.Customize();
            this.Select("tvwCustomizeMenus", "Monthly");
            // Monthly is the first child, so Up wraps it to the end, and Down on the last child
            // wraps it back to the front; unlike the report list, this tree wraps at both ends.
            this.Click("btnMoveUp");
            Assert.Equal("Weekly, Daily, Monthly", this.Children());
            this.Click("btnMoveDown");
            Assert.Equal("Monthly, Weekly, Daily", this.Children());
            this.Select("tvwCustomizeMenus", "Weekly");
            this.Click("btnMoveDown");
            Assert.Equal("Monthly, Daily, Weekly", this.Children());
            // Sales is the root after ACTION, and Up leaves the root order as it was.
            this.Select("tvwCustomizeMenus", "Sales");
            this.Click("btnMoveUp");
            Assert.Equal("ACTION, Sales", string.Join(", ", this.Control<TreeView>("tvwCustomizeMenus").Nodes.Cast<TreeNode>().Select(n => n.Text)));

            this.Click("btnOK");
            // The child menus are stored at their new positions 1 to 3, while the reports keep
            // theirs.
            Assert.Contains("Sales/Monthly 1, Sales/By item* 2, Sales/Daily 2, Sales/By week* 3, Sales/Weekly 3", TestDatabase.Tree());
        }

        [Fact]
        public void TheActionMenuLocksTheMenuButtons()
        {
            this.Customize();
            // All six menu buttons, Apply included, are locked while ACTION is selected and
            // enabled again for an ordinary menu.
            string[] buttons = { "btnMoveUp", "btnMoveDown", "btnAddMain", "btnAddChild", "btnDeleteMenu", "btnApply" };
            this.Select("tvwCustomizeMenus", "ACTION");
            Assert.DoesNotContain(buttons, b => this.Control<Button>(b).Enabled);
            this.Select("tvwCustomizeMenus", "Sales");
            Assert.All(buttons, b => Assert.True(this.Control<Button>(b).Enabled));
        }

        [Fact]
        public void ApplyStoresTheTreeAndReloadsIt()
        {
            this.Customize();
            this.Select("tvwCustomizeMenus", "Daily");
            this.Click("btnDeleteMenu");
            this.Click("btnAddMain");
            this.Rename("Stores");
            this.Click("btnAddChild");

            // Apply stores the edits but leaves the dialog open. Daily is gone and the new menus
            // get indexes, while the reports keep theirs.
            this.Click("btnApply");
            Assert.Equal("/ACTION 1, /Sales 2, /Stores 3, Sales/By region* 1, Sales/Monthly 1, Sales/By item* 2, Sales/Weekly 2, Sales/By week* 3, Stores/New node 1 1", TestDatabase.Tree());
            // The id of the new Stores row is read back to check that both trees were reloaded
            // with database ids. The Stores node carries the id under UserReportMasterListId, and
            // its child carries it as its parent id.
            decimal storesId = (decimal)TestDatabase.Query("SELECT \"UserReportMasterListId\" FROM \"UserReportMasterList\" WHERE \"MenuCaption\" = 'Stores'").Rows[0][0];
            Assert.Equal(storesId, this.Extended("tvwManageReportMenus", "Stores"));
            Assert.Equal(storesId, this.Extended("tvwCustomizeMenus", "Stores"));
            Assert.Equal(storesId, this.Extended("tvwCustomizeMenus", "New node 1", "ParentUserReportMasterListId"));

            // The row is renamed outside the dialog. With nothing edited since Apply, OK writes no
            // caption back, so Stock survives.
            TestDatabase.Query("UPDATE \"UserReportMasterList\" SET \"MenuCaption\" = 'Stock' WHERE \"MenuCaption\" = 'Stores'");
            this.Click("btnOK");
            Assert.Contains("/Stock 3", TestDatabase.Tree());
        }

        [Fact]
        public void AnEditAfterApplyIsStoredOnOk()
        {
            this.Customize();
            this.Click("btnApply");
            this.Select("tvwCustomizeMenus", "Weekly");
            // An edit made after Apply still counts as a change, so OK stores Weeks.
            this.Rename("Weeks");
            this.Click("btnOK");
            Assert.Contains("Sales/Weeks 2", TestDatabase.Tree());
        }

        [Fact]
        public void OkAndApplyRefuseTwoMenusOfOneCaptionUnderOneParent()
        {
            this.Customize();
            this.Select("tvwCustomizeMenus", "Monthly");
            // Monthly takes its sibling's caption, and the rename itself shows no message box; the
            // duplicate is caught only when storing.
            this.Rename("Weekly");

            string[] refused = { "The menu name 'Weekly' is used more than once under the same menu." };
            // Apply and OK each show the same single message and store nothing: the dialog stays
            // open and Monthly is unchanged in the table.
            Assert.Equal(refused, this.Messages("btnApply"));
            Assert.Equal(refused, this.Messages("btnOK"));
            Assert.False(this.dialog.IsDisposed);
            Assert.Contains("Sales/Monthly 1", TestDatabase.Tree());
        }

        [Fact]
        public void CloseStoresNothing()
        {
            // The summary is taken before any edit, so the test can show that Close leaves every
            // row as it was.
            string before = TestDatabase.Tree();
            this.Customize();
            this.Click("btnAddMain");
            this.Select("tvwCustomizeMenus", "Weekly");
            this.Click("btnDeleteMenu");
            this.Click("btnClose");
            Assert.True(this.dialog.IsDisposed);
            Assert.Equal(before, TestDatabase.Tree());
        }

        /// <summary>
        /// Switches the tab control to its second page before working on tvwCustomizeMenus and its
        /// buttons.
        /// </summary>
        private void Customize()
        {
            this.Control<TabControl>("tabctrlAllControl").SelectedIndex = 1;
        }

        private void Click(string button)
        {
            // PerformClick runs the button's handlers synchronously, so any message box appears
            // while Answering watches; an empty list shows that the click raised none.
            Assert.Empty(this.Messages(button));
        }

        private System.Collections.Generic.List<string> Messages(string button)
        {
            // Every box is answered with OK, and the texts come back in the order the boxes were
            // found.
            return Dialogs.Answering(DialogResult.OK, this.Control<Button>(button).PerformClick);
        }

        private void Select(string tree, string caption)
        {
            // Setting SelectedNode in code raises the same selection events as a user's click.
            this.Control<TreeView>(tree).SelectedNode = this.Node(tree, caption);
        }

        private TreeNode Node(string tree, string caption)
        {
            // Searches depth-first through every root and descendant and takes the first node
            // whose caption matches. It throws if none matches, and for a repeated caption such as
            // New node 1 it returns the first in tree order.
            return this.Control<TreeView>(tree).Nodes.Cast<TreeNode>().SelectMany(Dialogs.Flatten).First(n => n.Text == caption);
        }

        private object Extended(string tree, string caption, string key = "UserReportMasterListId")
        {
            // The dialog's nodes are CMTreeNode instances. This reads one of their
            // ExtendedProperties, by default the key holding the node's own row id.
            return ((VellaNo.Presentation.Windows.Controls.CMTreeNode)this.Node(tree, caption)).ExtendedProperties[key];
        }

        /// <summary>
        /// Renames the selected menu in place, as a user types over its caption.
        /// </summary>
        private void Rename(string caption)
        {
            TreeView tree = this.Control<TreeView>("tvwCustomizeMenus");
            TreeNode node = tree.SelectedNode;
            if (!node.IsEditing)
            {
                node.BeginEdit();
            }

            ((TextBox)typeof(TreeView).GetField("edit_text_box", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).Text = caption;
            // The caption is typed into the TreeView's private edit box, fetched by reflection.
            // EndEdit(false) then commits rather than cancels, so the tree raises its label-edit
            // event with the new caption, where the dialog may refuse it.
            node.EndEdit(false);
        }

        private string Listed()
        {
            // The items are DataRowView rows, so the captions are read from their MenuCaption
            // column in displayed order.
            return string.Join(", ", this.Control<ListBox>("lstReports").Items.Cast<DataRowView>().Select(r => r["MenuCaption"]));
        }

        private string Children()
        {
            // Child captions of Sales in the customize tree, in their current display order.
            return string.Join(", ", this.Node("tvwCustomizeMenus", "Sales").Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        private T Control<T>(string name)
        {
            return Dialogs.Control<T>(this.dialog, name);
        }
    }
}
