/*
 * Tests the Save User Defined Reports dialog, which stores a report file as an entry under a
 * chosen menu. The constructor seeds menus, reports, two departments and three users, clears the
 * documents folder and writes a small source file. Open loads that file into a ReportDocument and
 * shows the dialog on it. Tests set the dialog's private controls by reflection and press its
 * buttons while Dialogs answers any message box. They then check the saved row, the copied file
 * and the rights rows. Node finds menus by node name, so it relies on the dialog naming each node
 * after its caption.
 */
namespace VellaNo.Reports.Tests
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using VellaNo.Global;
    using VellaNo.Presentation.Windows.Controls;
    using VellaNo.Presentation.Windows.Reports;
    using Xunit;

    /// <summary>
    /// The Save User Defined Reports dialog, opened as the program opens it, on a report file.
    /// </summary>
    public class SaveUserDefinedReportsTests : IDisposable
    {
        private readonly decimal salesId;
        private readonly decimal salesDepartmentId;
        private readonly decimal annaId;
        private readonly decimal benId;
        private readonly decimal carlId;
        /// <summary>
        /// Source report file in the temp folder; each test rewrites it, and its text is what a
        /// saved copy must hold.
        /// </summary>
        private readonly string reportPath = Path.Combine(Path.GetTempPath(), "Sales.rpt");
        /// <summary>
        /// Folder for saved report files. File names are appended to it directly, so the tests
        /// assume it ends with a path separator.
        /// </summary>
        private readonly string documents = CommonParams.UserDefinedDocumentsPath;
        private winfSaveUserDefinedReports dialog;

        public SaveUserDefinedReportsTests()
        {
            TestDatabase.Reset();
            this.salesId = TestDatabase.Menu("Sales", 0, 2);
            TestDatabase.Menu("Monthly", this.salesId, 1);
            TestDatabase.Report("By item", this.salesId, 2);
            TestDatabase.Report("By region", this.salesId, 1);
            this.salesDepartmentId = TestDatabase.Department("Sales staff");
            this.annaId = TestDatabase.User("Anna", this.salesDepartmentId);
            this.benId = TestDatabase.User("Ben", this.salesDepartmentId);
            this.carlId = TestDatabase.User("Carl", TestDatabase.Department("Stores"));
            // The folder is removed with its contents, so each test starts with no saved files and
            // no folder.
            if (Directory.Exists(this.documents))
            {
                Directory.Delete(this.documents, true);
            }

            // Saved copies are later compared with this exact text.
            File.WriteAllText(this.reportPath, "report bytes");
        }

        public void Dispose()
        {
            this.dialog.Dispose();
        }

        [Fact]
        public void OpensWithTheMenusTheUsersAndTheExtension()
        {
            this.Open();
            // Only menus appear in this tree, not the reports under Sales. FullPath joins captions
            // with the tree's backslash separator.
            Assert.Equal(new[] { "ACTION", "Sales", "Sales\\Monthly" }, this.Menus.Nodes.Cast<TreeNode>().SelectMany(Dialogs.Flatten).Select(n => n.FullPath));
            TreeNode department = this.Users.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales staff");
            // Department nodes carry the department id in Tag, and their user nodes carry the user
            // ids, in insertion order.
            Assert.Equal(this.salesDepartmentId, department.Tag);
            Assert.Equal(new object[] { this.annaId, this.benId }, department.Nodes.Cast<TreeNode>().Select(n => n.Tag));
            Assert.True(this.Users.CheckBoxes);
            Assert.Equal(".mrf", this.Control<Label>("lblExtension").Text);

            // The first dialog is disposed here, because Dispose only releases the one held in the
            // field when the test ends.
            this.dialog.Dispose();
            string revised = Path.ChangeExtension(this.reportPath, CommonParams.TransactionDocumentRevisedExtension);
            File.WriteAllText(revised, "revised");
            // A source file with the revised extension makes the dialog show that extension
            // instead of .mrf.
            this.Open(revised);
            Assert.Equal(CommonParams.TransactionDocumentRevisedExtension, this.Control<Label>("lblExtension").Text);
        }

        [Fact]
        public void SelectingAMenuListsItsReportsAndActionDisablesSave()
        {
            this.Open();
            this.Menus.SelectedNode = this.Node("Sales");
            // The Sales reports come in MenuIndex order, although By item was inserted first.
            Assert.Equal(new[] { "By region", "By item" }, this.Reports.Items.Cast<DataRowView>().Select(r => r["MenuCaption"]));
            Assert.True(this.Control<Button>("btnSave").Enabled);

            this.Menus.SelectedNode = this.Node("ACTION");
            Assert.False(this.Control<Button>("btnSave").Enabled);

            TreeNode monthly = this.Node("Monthly");
            monthly.EnsureVisible();
            // OnMouseClick is protected, so it is invoked by reflection with a right-button click
            // 5 pixels inside the node's bounds. EnsureVisible makes those bounds valid first. The
            // test expects the node under the point to become selected and its reports, none for
            // Monthly, to be listed.
            Click(this.Menus, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, monthly.Bounds.X + 5, monthly.Bounds.Y + 5, 0));
            Assert.Same(monthly, this.Menus.SelectedNode);
            Assert.Empty(this.Reports.Items);
        }

        [Fact]
        public void TheFileNameFollowsTheReportNameUntilTypedInto()
        {
            this.Open();
            TextBox fileName = this.Control<TextBox>("txtReportFileName");
            this.Control<TextBox>("txtReportName").Text = "Sales by day";
            // Until the file name is typed into, it copies the report name.
            Assert.Equal("Sales by day", fileName.Text);

            // An Enter key press does not count as typing, so the file name keeps following the
            // report name.
            Click(fileName, "OnKeyPress", new KeyPressEventArgs('\r'));
            this.Control<TextBox>("txtReportName").Text = "Sales by week";
            Assert.Equal("Sales by week", fileName.Text);

            // A letter key press marks the file name as typed into; after that, the report name no
            // longer changes it.
            Click(fileName, "OnKeyPress", new KeyPressEventArgs('d'));
            fileName.Text = "daily";
            this.Control<TextBox>("txtReportName").Text = "Sales by month";
            Assert.Equal("daily", fileName.Text);
        }

        [Fact]
        public void SaveStoresTheReportItsFileAndTheRightsOfTheCheckedUsers()
        {
            this.Open();
            this.Fill("Sales by day");
            this.Control<TextBox>("txtDescription").Text = "Every day";
            TreeNode salesStaff = this.Users.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales staff");
            // Sales staff and Anna are checked and Ben is not. Carl is checked under the unchecked
            // Stores department. Only Anna gets a rights row.
            salesStaff.Checked = true;
            salesStaff.Nodes.Cast<TreeNode>().Single(n => n.Text == "Anna").Checked = true;
            TreeNode stores = this.Users.Nodes.Cast<TreeNode>().Single(n => n.Text == "Stores");
            stores.Nodes[0].Checked = true;

            Assert.Empty(Dialogs.Answering(DialogResult.OK, this.Control<Button>("btnSave").PerformClick));

            DataRow saved = TestDatabase.Query("SELECT * FROM \"UserReportMasterList\" WHERE \"MenuCaption\" = 'Sales by day'").Rows[0];
            // The file name is the report name plus .mrf. MenuIndex is 3, one past the two reports
            // already under Sales, and it reads back as a short.
            Assert.Equal(new object[] { this.salesId, "Sales by day.mrf", true, "Every day", (short)3 }, new[] { saved["ParentUserReportMasterListId"], saved["UserReportFileName"], saved["IsReport"], saved["DetailDescription"], saved["MenuIndex"] });
            // The saved copy holds the source file's text.
            Assert.Equal("report bytes", File.ReadAllText(this.documents + "Sales by day.mrf"));
            DataTable rights = TestDatabase.Query("SELECT \"UserMasterId\", \"UserReportMasterListId\" FROM \"UserReportListRights\"");
            Assert.Equal(new object[] { this.annaId, saved["UserReportMasterListId"] }, rights.Rows.Cast<DataRow>().Single().ItemArray);
            Assert.True(this.dialog.IsDisposed);
        }

        [Fact]
        public void SaveWantsAMenuAndAName()
        {
            this.Open();
            this.Fill("Sales by day");
            // Opening Customize Menus and closing it at once leaves no menu selected, so Save is
            // refused for want of a menu.
            Dialogs.Using<winfOrganizeMenusAndReports>(organize => organize.Close(), this.Control<Button>("btnCustomizeMenus").PerformClick);
            Assert.Equal(new[] { "At least select one menu." }, Dialogs.Answering(DialogResult.OK, this.Control<Button>("btnSave").PerformClick));

            // A name of only white space counts as no data.
            this.Fill(" ");
            Assert.Equal(new[] { "There is no data to save." }, Dialogs.Answering(DialogResult.OK, this.Control<Button>("btnSave").PerformClick));
            // Only the two fixture reports exist, and no file was written.
            Assert.Equal(2, TestDatabase.Query("SELECT * FROM \"UserReportMasterList\" WHERE \"IsReport\"").Rows.Count);
            Assert.False(Directory.Exists(this.documents) && Directory.EnumerateFileSystemEntries(this.documents).Any());
        }

        [Theory]
        [InlineData(DialogResult.Cancel, 0, "old bytes")]
        [InlineData(DialogResult.No, 1, "old bytes")]
        [InlineData(DialogResult.Yes, 1, "report bytes")]
        public void SaveOverAnExistingFileAsks(DialogResult answer, int rowsSaved, string fileHolds)
        {
            // An existing file of the same name makes Save ask once, naming the file. Cancel
            // stores nothing, No stores the row but keeps the old file, and Yes stores the row and
            // overwrites the file.
            Directory.CreateDirectory(this.documents);
            File.WriteAllText(this.documents + "Sales by day.mrf", "old bytes");
            this.Open();
            this.Fill("Sales by day");

            string message = Dialogs.Answering(answer, this.Control<Button>("btnSave").PerformClick).Single();

            Assert.Contains("Sales by day.mrf", message);
            Assert.Equal(rowsSaved, TestDatabase.Query("SELECT * FROM \"UserReportMasterList\" WHERE \"MenuCaption\" = 'Sales by day'").Rows.Count);
            Assert.Equal(fileHolds, File.ReadAllText(this.documents + "Sales by day.mrf"));
            // Whatever the answer, only that one file is left in the folder.
            Assert.Equal(new[] { "Sales by day.mrf" }, Directory.GetFiles(this.documents).Select(Path.GetFileName));
        }

        [Fact]
        public void AFailedSaveIsRolledBack()
        {
            // The test relies on a directory at this path making the save fail with an exception.
            // The user boxes are checked so that rights rows would be written too.
            Directory.CreateDirectory(this.documents + "Sales by day.mrf.rpt");
            this.Open();
            this.Fill("Sales by day");
            this.Users.Nodes[0].Checked = true;
            this.Users.Nodes[0].Nodes[0].Checked = true;

            // The exception passes out of PerformClick and through Answering, whose finally block
            // only disposes its timer.
            Assert.ThrowsAny<Exception>(() => Dialogs.Answering(DialogResult.OK, this.Control<Button>("btnSave").PerformClick));

            // Neither the report row nor any rights row remains, and the dialog stays open.
            Assert.Equal(0, TestDatabase.Query("SELECT * FROM \"UserReportMasterList\" WHERE \"MenuCaption\" = 'Sales by day'").Rows.Count);
            Assert.Equal(0, TestDatabase.Query("SELECT * FROM \"UserReportListRights\"").Rows.Count);
            Assert.False(this.dialog.IsDisposed);
        }

        [Fact]
        public void CustomizeMenusOrganizesTheMenusAndReloadsThem()
        {
            this.Open();
            // The callback runs from the timer while the modal organize dialog is open. It adds a
            // child under Sales on the customize page and presses OK, which closes that dialog and
            // lets the btnCustomizeMenus click return.
            Dialogs.Using<winfOrganizeMenusAndReports>(
                organize =>
                {
                    Dialogs.Control<TabControl>(organize, "tabctrlAllControl").SelectedIndex = 1;
                    TreeView menus = Dialogs.Control<TreeView>(organize, "tvwCustomizeMenus");
                    menus.SelectedNode = menus.Nodes.Cast<TreeNode>().Single(n => n.Text == "Sales");
                    Dialogs.Control<Button>(organize, "btnAddChild").PerformClick();
                    Dialogs.Control<Button>(organize, "btnOK").PerformClick();
                },
                this.Control<Button>("btnCustomizeMenus").PerformClick);

            // The new child takes index 2 after Monthly, and the save dialog's own menu tree shows
            // it afterwards.
            Assert.Equal("/ACTION 1, /Sales 2, Sales/By region* 1, Sales/Monthly 1, Sales/By item* 2, Sales/New node 1 2", TestDatabase.Tree());
            Assert.NotNull(this.Node("New node 1"));
        }

        [Fact]
        public void CloseLeavesWithoutSaving()
        {
            this.Open();
            this.Fill("Sales by day");
            this.Control<Button>("btnClose").PerformClick();
            Assert.True(this.dialog.IsDisposed);
            // Close disposes the dialog without storing the filled-in report.
            Assert.Equal(0, TestDatabase.Query("SELECT * FROM \"UserReportMasterList\" WHERE \"MenuCaption\" = 'Sales by day'").Rows.Count);
        }

        private TreeView Menus
        {
            get { return this.Control<TreeView>("tvwMenus"); }
        }

        private TreeView Users
        {
            get { return this.Control<TreeView>("tvUserRights"); }
        }

        private ListBox Reports
        {
            get { return this.Control<ListBox>("lstReports"); }
        }

        /// <summary>
        /// Calls a protected On... event method by reflection, so the control raises its event as
        /// if the input had really happened.
        /// </summary>
        private static void Click(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        private void Open(string path = null)
        {
            ReportDocument report = new ReportDocument();
            // The report is loaded from the same path that is passed to the dialog.
            report.Load(path ?? this.reportPath);
            this.dialog = Dialogs.Show(new winfSaveUserDefinedReports(path ?? this.reportPath, report));
        }

        private void Fill(string reportName)
        {
            // Selects Sales as the target menu, then sets the report name, which the file name
            // follows.
            this.Menus.SelectedNode = this.Node("Sales");
            this.Control<TextBox>("txtReportName").Text = reportName;
        }

        private TreeNode Node(string caption)
        {
            // TreeNodeCollection.Find matches node names, not captions, at every level, and this
            // gives null when nothing matches; it finds menus by caption only if the dialog names
            // nodes after their captions.
            return this.Menus.Nodes.Find(caption, true).FirstOrDefault();
        }

        private T Control<T>(string name)
        {
            return Dialogs.Control<T>(this.dialog, name);
        }
    }
}
