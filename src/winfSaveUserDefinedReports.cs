/*
 * Files a report document passed in by the caller under a chosen menu of user-defined reports,
 * writes it to the user-defined documents folder and grants it to the users checked in a rights
 * tree. The constructor loads the menu list once, splits it into root menus and child rows, and
 * builds the menu tree from them. Selecting a menu lists the reports already under it. Save first
 * asks CommonValidation whether to overwrite an existing file. Then, inside one database
 * transaction, it inserts the menu entry, writes the file when allowed and bulk-copies one rights
 * row per checked user node below a checked top node.
 */
namespace VellaNo.Presentation.Windows.Reports
{
    using VellaNo.Business.Entitites;
    using VellaNo.Business.Logic;
    using VellaNo.Global;
    using VellaNo.Presentation.Windows.Controls;
    using VellaNo.Presentation.Windows.Resources;
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Class that holds properties and methods to save the user defined reports.
    /// </summary>
    public sealed class winfSaveUserDefinedReports : tmpltBase
    {
        #region Variables

        /// <summary>
        /// Full menu list as last loaded; its DefaultView is re-filtered on each menu selection to
        /// feed the reports list.
        /// </summary>
        private DataTable dtAllReports;
        /// <summary>
        /// Report given by the caller; Save writes it out only when the overwrite answer is Yes.
        /// </summary>
        private ReportDocument rptCurrentReport;
        /// <summary>
        /// Caller's file name, used only to choose the extension label.
        /// </summary>
        private string strReportFilename;
        /// <summary>
        /// Becomes true once the user types any key other than Enter in the file-name box; from
        /// then on the report name is no longer copied into it.
        /// </summary>
        private bool ReportFileNameEnterd;
        private DataTable dtUserMaster;
        /// <summary>
        /// Answer set by CommonValidation on every save before Save reads it: Yes writes the file,
        /// No keeps an existing one, Cancel stops the save.
        /// </summary>
        private DialogResult oDialogResult;
        /// <summary>
        /// Rows with a non-zero parent, report rows included; the recursive tree builder keeps only
        /// the non-report ones under each parent.
        /// </summary>
        private DataTable dtChildItems = new DataTable();
        /// <summary>
        /// Root menus: rows whose parent id is 0 and which are not reports.
        /// </summary>
        private DataTable dtParentItems = new DataTable();
        /// <summary>
        /// Rights rows collected on save and bulk-copied; its three columns are added at the end of
        /// the constructor, so CheckNode relies on the constructor having finished.
        /// </summary>
        private DataTable dtUserRights = new DataTable();

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="winfSaveUserDefinedReports"/> class.
        /// </summary>
        /// <param name="reportFilename">The report filename.</param>
        /// <param name="saveReport">The report.</param>
        public winfSaveUserDefinedReports(string reportFilename, ReportDocument saveReport)
        {
            // Any failure is logged and the window still opens, with whatever was loaded before
            // the failure.
            try
            {
                // Comes first, so that the window has its controls even when the load below fails.
                this.InitializeComponent();

                DataTable dtReports = BLLUserReportMasterList.Get(false);

                // Field<decimal> and Field<bool> throw if these columns hold nulls, so every row
                // needs a parent id and a report flag.
                var drParent = dtReports.AsEnumerable()
                    .Where(m =>
                    m.Field<decimal>("ParentUserReportMasterListId") == 0 &&
                    m.Field<bool>("IsReport") == false);
                // CopyToDataTable throws on an empty sequence, so an empty match takes a
                // schema-only Clone instead; the children below use the same pattern.
                if (drParent.Count() == 0)
                {
                    this.dtParentItems = dtReports.Clone();
                }
                else
                {
                    this.dtParentItems = drParent.CopyToDataTable();
                }
                // Report rows are kept among the children here; the tree builder filters them out,
                // so only menus become nodes.
                var drChild = dtReports.AsEnumerable()
                    .Where(m => m.Field<decimal>("ParentUserReportMasterListId") != 0);
                if (drChild.Count() == 0)
                {
                    this.dtChildItems = dtReports.Clone();
                }
                else
                {
                    this.dtChildItems = drChild.CopyToDataTable();
                }

                // Assign the variables.
                this.dtAllReports = dtReports;
                this.rptCurrentReport = saveReport;
                this.strReportFilename = reportFilename;

                // If no menus are initialized.
                if (this.dtAllReports.Rows.Count == 0)
                {
                    // Runs only when the first load returned no rows. It loads the list again and,
                    // if that returns rows, takes every zero-parent row as a root and non-report
                    // rows with a parent as children.
                    DataTable dtMens = BLLUserReportMasterList.Get(false);

                    drParent = dtMens.AsEnumerable()
                        .Where(m => m.Field<decimal>("ParentUserReportMasterListId") == 0);
                    if (drParent.Count() != 0)
                    {
                        this.dtParentItems = drParent.CopyToDataTable();

                        var drchild = dtMens.AsEnumerable()
                            .Where(c => c.Field<decimal>("ParentUserReportMasterListId") > 0 &&
                                    c.Field<bool>("IsReport") == false);
                        if (drchild.Count() != 0)
                        {
                            this.dtChildItems = drchild.CopyToDataTable();
                        }
                    }
                }

                // The tree is built only after both tables are final, because the recursive
                // overload reads dtChildItems.
                this.PopulateTreeView(this.dtParentItems);

                // Load core master list of departments and users.
                this.dtUserMaster = BLLUserMaster.Get(0);
                // Cleared first so the rights tree holds only this load; the tree's parent and
                // child columns and search conditions come from the designer settings.
                this.tvUserRights.Nodes.Clear();
                if (this.dtUserMaster != default(DataTable))
                {
                    this.tvUserRights.LoadParentTree(this.dtUserMaster, false);
                }

                // Extension for report.
                if (this.strReportFilename != string.Empty && Path.GetExtension(this.strReportFilename) == CommonParams.TransactionDocumentRevisedExtension)
                {
                    // Otherwise the label keeps its designer default; its text is appended to the
                    // typed file name both on save and in the overwrite check.
                    this.lblExtension.Text = CommonParams.TransactionDocumentRevisedExtension;
                }

                // Add schema columns.
                this.dtUserRights.Columns.AddRange(new DataColumn[]
                {
                    new DataColumn("UserReportListId", typeof(decimal)),
                    new DataColumn("UserMasterId", typeof(decimal)),
                    new DataColumn("UserReportMasterListId", typeof(decimal)),
                });
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion Constructor

        #region Events

        #region btnClose

        /// <summary>
        /// Close this window.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion btnClose

        #region tvwMenus

        /// <summary>
        /// Select the node under the mouse on a right click.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void tvwMenus_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // GetNodeAt returns null over empty space, which clears the selection; Save then
                // reports that no menu is chosen.
                if (e.Button == MouseButtons.Right)
                {
                    this.tvwMenus.SelectedNode = this.tvwMenus.GetNodeAt(e.X, e.Y);
                }
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion tvwMenus

        #region btnManageMenus

        /// <summary>
        /// Open the organize menus window and reload the menus.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void btnManageMenus_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The organize window receives the current tables. After it closes, the tree and
                // list are cleared and everything is reloaded, so its changes show here.
                winfOrganizeMenusAndReports frmOrganize = new winfOrganizeMenusAndReports(this.dtParentItems, this.dtChildItems, this.dtAllReports);
                frmOrganize.ShowDialog();

                this.tvwMenus.Nodes.Clear();
                // The list stays unbound until a menu is selected again.
                this.lstReports.DataSource = null;

                // Same split as the constructor, without its second fallback load.
                this.dtAllReports = BLLUserReportMasterList.Get(false);
                var drParent = this.dtAllReports.AsEnumerable()
                    .Where(m =>
                    m.Field<decimal>("ParentUserReportMasterListId") == 0 &&
                    m.Field<bool>("IsReport") == false);
                if (drParent.Count() == 0)
                {
                    this.dtParentItems = this.dtAllReports.Clone();
                }
                else
                {
                    this.dtParentItems = drParent.CopyToDataTable();
                }

                var drChild = this.dtAllReports.AsEnumerable().Where(m => m.Field<decimal>("ParentUserReportMasterListId") != 0);
                if (drChild.Count() == 0)
                {
                    this.dtChildItems = this.dtAllReports.Clone();
                }
                else
                {
                    this.dtChildItems = drChild.CopyToDataTable();
                }

                this.PopulateTreeView(this.dtParentItems);
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion btnManageMenus

        #region btnSave

        /// <summary>
        /// Save the report to the local machine based on the file type.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Report name, file name and a selected menu are all required; trimming applies
                // only to this check, and the untrimmed text is what gets stored.
                if (!string.IsNullOrEmpty(this.txtReportName.Text.Trim()) &&
                    !string.IsNullOrEmpty(this.txtReportFileName.Text.Trim()) &&
                    this.tvwMenus.SelectedNode != null)
                {
                    try
                    {
                        // CommonValidation returns false only on Cancel, in which case nothing is
                        // written and the window stays open.
                        if (this.CommonValidation())
                        {
                            // Everything up to the commit shares one transaction; the inner catch
                            // rolls back and rethrows, and the outer catch rethrows as well, so
                            // errors go to the caller rather than ErrorHandler.
                            BLLDatabaseFunctions.BeginTransaction();

                            // The selected node's tag is the parent menu id. The stored file name
                            // is the typed name plus the extension label, e.g. Sales with .mrf
                            // gives Sales.mrf.
                            UserReportMasterList currentUserReportMasterList = new UserReportMasterList();

                            // Save all the fields.
                            currentUserReportMasterList.ParentUserReportMasterListId = Convert.ToDecimal(this.tvwMenus.SelectedNode.Tag);
                            currentUserReportMasterList.MenuCaption = this.txtReportName.Text;

                            // Set the file name based on the document and the revised file.
                            currentUserReportMasterList.UserReportFileName = this.txtReportFileName.Text + this.lblExtension.Text;
                            // Marking the row as a report keeps it out of the menu tree and lets
                            // the reports list, which filters on IsReport = 1, show it.
                            currentUserReportMasterList.IsReport = true;
                            // The menu index set next is one past the reports listed for the
                            // selected menu, e.g. 3 listed gives 4; Convert.ToInt16 throws beyond
                            // 32767.
                            currentUserReportMasterList.DetailDescription = this.txtDescription.Text;

                            // Set the menu index.
                            currentUserReportMasterList.MenuIndex = Convert.ToInt16(this.lstReports.Items.Count + 1);

                            // Save the report.
                            BLLUserReportMasterList.InsertUpdate(
                                currentUserReportMasterList,
                                GlobalRepository.Mode.Save);

                            // Save the file.
                            if (this.oDialogResult == DialogResult.Yes)
                            {
                                // Delete the file if it exists.
                                if (File.Exists(CommonParams.UserDefinedDocumentsPath + currentUserReportMasterList.UserReportFileName))
                                {
                                    File.Delete(CommonParams.UserDefinedDocumentsPath + currentUserReportMasterList.UserReportFileName);
                                }

                                // SaveAs gets the final name, and the file named with .rpt
                                // appended is then moved onto it, e.g. Sales.mrf.rpt becomes
                                // Sales.mrf; the delete above keeps File.Move from failing on an
                                // existing target.
                                this.rptCurrentReport.SaveAs(CommonParams.UserDefinedDocumentsPath + currentUserReportMasterList.UserReportFileName);
                                File.Move(CommonParams.UserDefinedDocumentsPath + currentUserReportMasterList.UserReportFileName + ".rpt", CommonParams.UserDefinedDocumentsPath + currentUserReportMasterList.UserReportFileName);
                            }

                            // Save the user settings.
                            this.dtUserRights.Rows.Clear();
                            // Only checked top-level nodes are walked. Such a node adds no row
                            // itself; CheckNode adds rows for its checked descendants, using the
                            // id the entity carries after InsertUpdate.
                            foreach (TreeNode treeNode in this.tvUserRights.Nodes)
                            {
                                if (treeNode.Checked)
                                {
                                    this.CheckNode(treeNode, currentUserReportMasterList.UserReportMasterListId);
                                }
                            }

                            // One row per checked user node reached; with none checked, an empty
                            // table is passed.
                            BLLDatabaseFunctions.SqlBulkCopy(GlobalRepository.DatabaseSqlTableName.UserReportListRights, this.dtUserRights);

                            BLLDatabaseFunctions.CommitTransaction();

                            // The window closes only after the commit; on any failure it stays
                            // open.
                            this.Close();
                        }
                    }
                    catch (Exception)
                    {
                        BLLDatabaseFunctions.RollbackTransaction();
                        throw;
                    }
                }
                else if (this.tvwMenus.SelectedNode == null)
                {
                    this.ShowMessage("At least select one menu.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, false);
                }
                else
                {
                    this.ShowMessage("There is no data to save.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, false);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the node.
        /// </summary>
        /// <param name="treeNode">The tree node.</param>
        /// <param name="userReportMasterListId">The user report master list id.</param>
        private void CheckNode(TreeNode treeNode, decimal userReportMasterListId)
        {
            // Check each child node.
            try
            {
                // Adds a row for each checked child and recurses into it, so an unchecked node
                // cuts off its whole subtree even where descendants are checked. Each row holds 0
                // for UserReportListId, the node tag as UserMasterId, and the new report's id.
                foreach (TreeNode node in treeNode.Nodes)
                {
                    if (node.Checked)
                    {
                        this.dtUserRights.Rows.Add(new object[]
                        {
                            0,
                            Convert.ToDecimal(node.Tag),
                            userReportMasterListId
                        });
                        this.CheckNode(node, userReportMasterListId);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion btnSave

        #region tvwMenus

        /// <summary>
        /// Sets the report name text box when a reports is selected.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void tvwMenus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A node captioned ACTION, in any case, disables Save; any other selection enables
                // it and lists the reports filed under that node.
                if (e.Node.Text.ToUpper() != "ACTION")
                {
                    this.btnSave.Enabled = true;

                    // The filter is built from the node tag, e.g. tag 12 gives
                    // ParentUserReportMasterListId = 12 AND IsReport = 1. ToTable copies the
                    // matching rows, and their count later sets MenuIndex.
                    this.dtAllReports.DefaultView.RowFilter = "ParentUserReportMasterListId = " + e.Node.Tag + " AND IsReport = 1";
                    this.lstReports.DataSource = this.dtAllReports.DefaultView.ToTable();
                    this.lstReports.DisplayMember = "MenuCaption"; // display based of what for the list
                    this.lstReports.ValueMember = "UserReportMasterListId";
                }
                else
                {
                    this.btnSave.Enabled = false;
                }
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion tvwMenus

        #region txtReportName

        /// <summary>
        /// Reports the name text changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void txtReportName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting the text in code raises no KeyPress, so the flag stays false while the
                // name is mirrored.
                if (!this.ReportFileNameEnterd)
                {
                    this.txtReportFileName.Text = this.txtReportName.Text;
                }
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion txtReportName

        #region txtReportFileName

        /// <summary>
        /// Marks the report file name as entered by the user.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Other arguments</param>
        private void txtReportFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Enter alone does not mark the file name as typed by the user.
                if (e.KeyChar != (char)Keys.Enter)
                {
                    this.ReportFileNameEnterd = true;
                }
            }
            catch (Exception err)
            {
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion txtReportFileName

        #endregion Events

        #region Methods

        #region PopulateTreeView

        /// <summary>
        /// Populate the tree view based on the table.
        /// </summary>
        /// <param name="headerMenus">The header menus.</param>
        private void PopulateTreeView(DataTable headerMenus)
        {
            try
            {
                // A null table adds nothing. Each row becomes a root node whose subtree is built
                // by the CMTreeNode overload.
                if (headerMenus != default(DataTable))
                {
                    // Add the root menus.
                    foreach (DataRow headerMenu in headerMenus.Rows)
                    {
                        // Get the new node based on the captiona and add.
                        CMTreeNode newNode = new CMTreeNode(headerMenu["MenuCaption"].ToString());
                        newNode.Name = headerMenu["MenuCaption"].ToString();
                        // The tag holds the row id as a decimal; selection, child lookup and Save
                        // all read it back from here.
                        newNode.Tag = Convert.ToDecimal(headerMenu["UserReportMasterListId"]);
                        this.tvwMenus.Nodes.Add(newNode);
                        this.PopulateTreeView(newNode);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion PopulateTreeView

        #region PopulateTreeView

        /// <summary>
        /// Populate the tree view based on the parent nodes.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        private void PopulateTreeView(CMTreeNode parentNode)
        {
            try
            {
                // Children are non-report rows of dtChildItems whose parent id equals this node's
                // tag. Each is added and recursed into, so tree depth follows the menu nesting.
                var query = from c in this.dtChildItems.AsEnumerable()
                            where c.Field<decimal>("ParentUserReportMasterListId") == Convert.ToDecimal(parentNode.Tag) &&
                            c.Field<bool>("IsReport") == false
                            select c;
                foreach (DataRow headerMenu in query)
                {
                    // Get the new node based on the captiona and add.
                    CMTreeNode newNode = new CMTreeNode(headerMenu["MenuCaption"].ToString());
                    newNode.Name = headerMenu["MenuCaption"].ToString();
                    newNode.Tag = Convert.ToDecimal(headerMenu["UserReportMasterListId"]);
                    parentNode.Nodes.Add(newNode);
                    this.PopulateTreeView(newNode);
                }
            }
            catch (Exception err)
            {
                // Unlike the table overload, errors here are logged rather than rethrown.
                ErrorHandler.LogError(err, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        #endregion PopulateTreeView

        #region CommonValidation

        /// <summary>
        /// Common validation.
        /// </summary>
        /// <returns>Returns true if validation is true. Else returns false</returns>
        private bool CommonValidation()
        {
            try
            {
                // Check if the file name already exists and overwrite if exists.
                Directory.CreateDirectory(CommonParams.UserDefinedDocumentsPath);
                // The folder is created if missing and made the process's current directory before
                // the existence check.
                Directory.SetCurrentDirectory(CommonParams.UserDefinedDocumentsPath);
                // E.g. file name Sales with label .mrf checks UserDefinedDocumentsPath +
                // Sales.mrf; the path is joined by plain concatenation, so it must end with a
                // separator.
                if (File.Exists(CommonParams.UserDefinedDocumentsPath + this.txtReportFileName.Text + this.lblExtension.Text))
                {
                    // The resource message has <P1> replaced by the full file name. Yes overwrites
                    // the file, No keeps it but still saves the database entry, and Cancel stops
                    // the save.
                    this.oDialogResult = this.ShowMessage(ResourceAccessor.GetString("ReportValidation").Replace("<P1>", this.txtReportFileName.Text + this.lblExtension.Text), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, false);
                }
                else
                {
                    // With no file to overwrite, the answer counts as Yes, so the report is
                    // written.
                    this.oDialogResult = DialogResult.Yes;
                }

                // Check if the save should be cancelled.
                if (this.oDialogResult == DialogResult.Cancel)
                {
                    return false;
                }

                // Return the value.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion CommonValidation

        #endregion Methods

        #region Designer

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menu tree with checkboxes hidden: one node per non-report menu, each tagged with its id.
        /// </summary>
        private CMTreeView tvwMenus;
        private Label lblMenus;
        private CMTextBox txtReportName;
        private Label lblReportName;
        private CMButton btnClose;
        private CMButton btnSave;
        private CMButton btnCustomizeMenus;
        /// <summary>
        /// Reports already under the selected menu; its item count sets the new menu index.
        /// </summary>
        private CMListBox lstReports;
        private Label lblReports;
        /// <summary>
        /// Extension appended to the typed file name; it has a designer default, and the
        /// constructor replaces it with the revised-document extension when the caller's file has
        /// that extension.
        /// </summary>
        private Label lblExtension;
        private TableLayoutPanel tlpanButtons;
        private CMTextBox txtReportFileName;
        private CMTextBox txtDescription;
        private TableLayoutPanel tlpanTextBoxes;
        private Label lblReportFileName;
        private Label label2;
        private TableLayoutPanel tlpanAllControls;
        /// <summary>
        /// Users grouped under departments, with checkboxes; checked user nodes become rights rows
        /// on save.
        /// </summary>
        private CMTreeView tvUserRights;
        private Label lblUserRights;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; base.Dispose always
            // runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CMStatusStripHelp cmStatusStripHelp1 = new CMStatusStripHelp();
            CMAutoGenerateCode cmAutoGenerateCode1 = new CMAutoGenerateCode();
            CMSearch cmSearch1 = new CMSearch();
            CMStatusStripHelp cmStatusStripHelp2 = new CMStatusStripHelp();
            ValidationOptions validationOptions1 = new ValidationOptions();
            CMStatusStripHelp cmStatusStripHelp3 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp4 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp5 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp6 = new CMStatusStripHelp();
            CMAutoGenerateCode cmAutoGenerateCode2 = new CMAutoGenerateCode();
            CMSearch cmSearch2 = new CMSearch();
            CMStatusStripHelp cmStatusStripHelp7 = new CMStatusStripHelp();
            ValidationOptions validationOptions2 = new ValidationOptions();
            CMAutoGenerateCode cmAutoGenerateCode3 = new CMAutoGenerateCode();
            CMSearch cmSearch3 = new CMSearch();
            CMStatusStripHelp cmStatusStripHelp8 = new CMStatusStripHelp();
            ValidationOptions validationOptions3 = new ValidationOptions();
            CMStatusStripHelp cmStatusStripHelp9 = new CMStatusStripHelp();
            this.tvwMenus = new CMTreeView();
            this.lblMenus = new Label();
            this.txtReportName = new CMTextBox();
            this.lblReportName = new Label();
            this.btnClose = new CMButton();
            this.btnSave = new CMButton();
            this.btnCustomizeMenus = new CMButton();
            this.lstReports = new CMListBox();
            this.lblReports = new Label();
            this.lblExtension = new Label();
            this.tlpanButtons = new TableLayoutPanel();
            this.txtReportFileName = new CMTextBox();
            this.txtDescription = new CMTextBox();
            this.tlpanTextBoxes = new TableLayoutPanel();
            this.lblReportFileName = new Label();
            this.label2 = new Label();
            this.tlpanAllControls = new TableLayoutPanel();
            this.tvUserRights = new CMTreeView();
            this.lblUserRights = new Label();
            ((System.ComponentModel.ISupportInitialize)this.errpErrorProvider).BeginInit();
            this.tlpanButtons.SuspendLayout();
            this.tlpanTextBoxes.SuspendLayout();
            this.tlpanAllControls.SuspendLayout();
            this.SuspendLayout();

            // errpErrorProvider
            this.errpErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;

            // tvwMenus
            this.tvwMenus.BackColor = System.Drawing.Color.White;
            this.tvwMenus.CausesValidation = false;
            this.tvwMenus.ChildCode = "";
            this.tvwMenus.ChildName = "";
            this.tvwMenus.ChildSearchCondition = "";
            this.tvwMenus.Dock = DockStyle.Fill;
            this.tvwMenus.HideCheckBox = true;
            this.tvwMenus.HideSelection = false;
            this.tvwMenus.Location = new System.Drawing.Point(3, 23);
            this.tvwMenus.Name = "tvwMenus";
            this.tvwMenus.ParentCode = "";
            this.tvwMenus.ParentSearchCondition = "";
            this.tvwMenus.Size = new System.Drawing.Size(237, 160);
            cmStatusStripHelp1.Source = null;
            cmStatusStripHelp1.Text = "";
            this.tvwMenus.StatusStripHelp = cmStatusStripHelp1;
            this.tvwMenus.TabIndex = 2;
            this.tvwMenus.AfterSelect += new TreeViewEventHandler(this.tvwMenus_AfterSelect);
            this.tvwMenus.MouseClick += new MouseEventHandler(this.tvwMenus_MouseClick);

            // lblMenus
            this.lblMenus.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblMenus.AutoSize = true;
            this.lblMenus.Location = new System.Drawing.Point(3, 3);
            this.lblMenus.Name = "lblMenus";
            this.lblMenus.Size = new System.Drawing.Size(237, 13);
            this.lblMenus.TabIndex = 0;
            this.lblMenus.Text = "&Menus";

            // txtReportName
            this.txtReportName.AllowAllWorkOrderProcess = false;
            this.txtReportName.AllowEmptyField = false;
            cmAutoGenerateCode1.Condition = "";
            this.txtReportName.AutoGenerateCode = cmAutoGenerateCode1;
            this.txtReportName.BackColor = System.Drawing.Color.White;
            this.txtReportName.ConsiderReProcess = false;
            this.errpErrorProvider.SetIconPadding(this.txtReportName, 5);
            this.txtReportName.ItemMasterIdForSearchBatchNo = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportName.Location = new System.Drawing.Point(93, 3);
            this.txtReportName.MRSAgainstWorkOrderId = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.OtherBranchGodownMasterId = new decimal(new int[] { 0, 0, 0, 0 });
            cmSearch1.CompulsorySelection = true;
            cmSearch1.Condition = "";
            cmSearch1.IsMultiSelect = false;
            this.txtReportName.Search = cmSearch1;
            this.txtReportName.SearchForBatchNo = false;
            this.txtReportName.SearchProcessAsPerWorkOrder = false;
            this.txtReportName.Size = new System.Drawing.Size(348, 20);
            cmStatusStripHelp2.Source = null;
            cmStatusStripHelp2.Text = "";
            this.txtReportName.StatusStripHelp = cmStatusStripHelp2;
            this.txtReportName.TabIndex = 1;
            validationOptions1.Precision = 15;
            validationOptions1.Scale = 0;
            this.txtReportName.TypeOfEntry = validationOptions1;
            this.txtReportName.WorkOrderRaisedDetailsId = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportName.TextChanged += new EventHandler(this.txtReportName_TextChanged);

            // lblReportName
            this.lblReportName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblReportName.AutoSize = true;
            this.lblReportName.Location = new System.Drawing.Point(3, 6);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(84, 13);
            this.lblReportName.TabIndex = 0;
            this.lblReportName.Text = "Report &name";

            // btnClose
            this.btnClose.CausesValidation = false;
            this.btnClose.Condition = "";
            this.btnClose.DatasourceForOtherInfo = null;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(650, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            cmStatusStripHelp3.Source = null;
            cmStatusStripHelp3.Text = "";
            this.btnClose.StatusStripHelp = cmStatusStripHelp3;
            this.btnClose.TabIndex = 2;
            this.btnClose.TableName = default(PresentationRepository.SearchFor);
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            // btnSave
            this.btnSave.Condition = "";
            this.btnSave.DatasourceForOtherInfo = null;
            this.btnSave.Location = new System.Drawing.Point(569, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            cmStatusStripHelp4.Source = null;
            cmStatusStripHelp4.Text = "";
            this.btnSave.StatusStripHelp = cmStatusStripHelp4;
            this.btnSave.TabIndex = 1;
            this.btnSave.TableName = default(PresentationRepository.SearchFor);
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            // btnCustomizeMenus
            this.btnCustomizeMenus.CausesValidation = false;
            this.btnCustomizeMenus.Condition = "";
            this.btnCustomizeMenus.DatasourceForOtherInfo = null;
            this.btnCustomizeMenus.Location = new System.Drawing.Point(3, 3);
            this.btnCustomizeMenus.Name = "btnCustomizeMenus";
            this.btnCustomizeMenus.Size = new System.Drawing.Size(118, 23);
            cmStatusStripHelp5.Source = null;
            cmStatusStripHelp5.Text = "";
            this.btnCustomizeMenus.StatusStripHelp = cmStatusStripHelp5;
            this.btnCustomizeMenus.TabIndex = 0;
            this.btnCustomizeMenus.TableName = default(PresentationRepository.SearchFor);
            this.btnCustomizeMenus.Text = "C&ustomize menus";
            this.btnCustomizeMenus.UseVisualStyleBackColor = true;
            this.btnCustomizeMenus.Click += new EventHandler(this.btnManageMenus_Click);

            // lstReports
            this.lstReports.CausesValidation = false;
            this.lstReports.Dock = DockStyle.Fill;
            this.lstReports.FormattingEnabled = true;
            this.lstReports.GotoNextControlWithEnterKey = true;
            this.lstReports.Location = new System.Drawing.Point(246, 23);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new System.Drawing.Size(237, 160);
            cmStatusStripHelp6.Source = null;
            cmStatusStripHelp6.Text = "";
            this.lstReports.StatusStripHelp = cmStatusStripHelp6;
            this.lstReports.TabIndex = 3;

            // lblReports
            this.lblReports.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblReports.AutoSize = true;
            this.lblReports.Location = new System.Drawing.Point(246, 3);
            this.lblReports.Name = "lblReports";
            this.lblReports.Size = new System.Drawing.Size(237, 13);
            this.lblReports.TabIndex = 1;
            this.lblReports.Text = "&Reports";

            // lblExtension
            this.lblExtension.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(453, 32);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.Size = new System.Drawing.Size(24, 13);
            this.lblExtension.TabIndex = 4;
            this.lblExtension.Text = ".mrf";

            // tlpanButtons
            this.tlpanButtons.AutoSize = true;
            this.tlpanButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpanButtons.CausesValidation = false;
            this.tlpanButtons.ColumnCount = 4;
            this.tlpanButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpanButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpanButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpanButtons.ColumnStyles.Add(new ColumnStyle());
            this.tlpanButtons.Controls.Add(this.btnClose, 3, 0);
            this.tlpanButtons.Controls.Add(this.btnSave, 2, 0);
            this.tlpanButtons.Controls.Add(this.btnCustomizeMenus, 0, 0);
            this.tlpanButtons.Dock = DockStyle.Bottom;
            this.tlpanButtons.Location = new System.Drawing.Point(0, 321);
            this.tlpanButtons.Name = "tlpanButtons";
            this.tlpanButtons.RowCount = 1;
            this.tlpanButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpanButtons.Size = new System.Drawing.Size(728, 29);
            this.tlpanButtons.TabIndex = 1;

            // txtReportFileName
            this.txtReportFileName.AllowAllWorkOrderProcess = false;
            this.txtReportFileName.AllowEmptyField = false;
            cmAutoGenerateCode2.Condition = "";
            this.txtReportFileName.AutoGenerateCode = cmAutoGenerateCode2;
            this.txtReportFileName.BackColor = System.Drawing.Color.White;
            this.txtReportFileName.ConsiderReProcess = false;
            this.errpErrorProvider.SetIconPadding(this.txtReportFileName, 5);
            this.txtReportFileName.ItemMasterIdForSearchBatchNo = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportFileName.Location = new System.Drawing.Point(93, 29);
            this.txtReportFileName.MRSAgainstWorkOrderId = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportFileName.Name = "txtReportFileName";
            this.txtReportFileName.OtherBranchGodownMasterId = new decimal(new int[] { 0, 0, 0, 0 });
            cmSearch2.CompulsorySelection = true;
            cmSearch2.Condition = "";
            cmSearch2.IsMultiSelect = false;
            this.txtReportFileName.Search = cmSearch2;
            this.txtReportFileName.SearchForBatchNo = false;
            this.txtReportFileName.SearchProcessAsPerWorkOrder = false;
            this.txtReportFileName.Size = new System.Drawing.Size(348, 20);
            cmStatusStripHelp7.Source = null;
            cmStatusStripHelp7.Text = "";
            this.txtReportFileName.StatusStripHelp = cmStatusStripHelp7;
            this.txtReportFileName.TabIndex = 3;
            validationOptions2.Precision = 15;
            validationOptions2.Scale = 0;
            this.txtReportFileName.TypeOfEntry = validationOptions2;
            this.txtReportFileName.WorkOrderRaisedDetailsId = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReportFileName.KeyPress += new KeyPressEventHandler(this.txtReportFileName_KeyPress);

            // txtDescription
            this.txtDescription.AllowAllWorkOrderProcess = false;
            cmAutoGenerateCode3.Condition = "";
            this.txtDescription.AutoGenerateCode = cmAutoGenerateCode3;
            this.txtDescription.BackColor = System.Drawing.Color.White;
            this.txtDescription.ConsiderReProcess = false;
            this.errpErrorProvider.SetIconPadding(this.txtDescription, 5);
            this.txtDescription.ItemMasterIdForSearchBatchNo = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDescription.Location = new System.Drawing.Point(93, 55);
            this.txtDescription.MRSAgainstWorkOrderId = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.OtherBranchGodownMasterId = new decimal(new int[] { 0, 0, 0, 0 });
            cmSearch3.CompulsorySelection = true;
            cmSearch3.Condition = "";
            cmSearch3.IsMultiSelect = false;
            this.txtDescription.Search = cmSearch3;
            this.txtDescription.SearchForBatchNo = false;
            this.txtDescription.SearchProcessAsPerWorkOrder = false;
            this.txtDescription.Size = new System.Drawing.Size(348, 70);
            cmStatusStripHelp8.Source = null;
            cmStatusStripHelp8.Text = "";
            this.txtDescription.StatusStripHelp = cmStatusStripHelp8;
            this.txtDescription.TabIndex = 6;
            validationOptions3.Precision = 15;
            validationOptions3.Scale = 0;
            this.txtDescription.TypeOfEntry = validationOptions3;
            this.txtDescription.WorkOrderRaisedDetailsId = new decimal(new int[] { 0, 0, 0, 0 });

            // tlpanTextBoxes
            this.tlpanTextBoxes.AutoSize = true;
            this.tlpanTextBoxes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpanTextBoxes.ColumnCount = 3;
            this.tlpanAllControls.SetColumnSpan(this.tlpanTextBoxes, 2);
            this.tlpanTextBoxes.ColumnStyles.Add(new ColumnStyle());
            this.tlpanTextBoxes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpanTextBoxes.ColumnStyles.Add(new ColumnStyle());
            this.tlpanTextBoxes.Controls.Add(this.lblReportName, 0, 0);
            this.tlpanTextBoxes.Controls.Add(this.txtDescription, 1, 2);
            this.tlpanTextBoxes.Controls.Add(this.lblExtension, 2, 1);
            this.tlpanTextBoxes.Controls.Add(this.txtReportName, 1, 0);
            this.tlpanTextBoxes.Controls.Add(this.txtReportFileName, 1, 1);
            this.tlpanTextBoxes.Controls.Add(this.lblReportFileName, 0, 1);
            this.tlpanTextBoxes.Controls.Add(this.label2, 0, 2);
            this.tlpanTextBoxes.Dock = DockStyle.Fill;
            this.tlpanTextBoxes.Location = new System.Drawing.Point(3, 189);
            this.tlpanTextBoxes.Name = "tlpanTextBoxes";
            this.tlpanTextBoxes.RowCount = 3;
            this.tlpanTextBoxes.RowStyles.Add(new RowStyle());
            this.tlpanTextBoxes.RowStyles.Add(new RowStyle());
            this.tlpanTextBoxes.RowStyles.Add(new RowStyle());
            this.tlpanTextBoxes.Size = new System.Drawing.Size(480, 128);
            this.tlpanTextBoxes.TabIndex = 4;

            // lblReportFileName
            this.lblReportFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblReportFileName.AutoSize = true;
            this.lblReportFileName.Location = new System.Drawing.Point(3, 32);
            this.lblReportFileName.Name = "lblReportFileName";
            this.lblReportFileName.Size = new System.Drawing.Size(84, 13);
            this.lblReportFileName.TabIndex = 2;
            this.lblReportFileName.Text = "Report file name";

            // label2
            this.label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Description";

            // tlpanAllControls
            this.tlpanAllControls.AutoSize = false;
            this.tlpanAllControls.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpanAllControls.ColumnCount = 3;
            this.tlpanAllControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tlpanAllControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tlpanAllControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.tlpanAllControls.Controls.Add(this.lblMenus, 0, 0);
            this.tlpanAllControls.Controls.Add(this.tlpanTextBoxes, 0, 2);
            this.tlpanAllControls.Controls.Add(this.lblReports, 1, 0);
            this.tlpanAllControls.Controls.Add(this.tvwMenus, 0, 1);
            this.tlpanAllControls.Controls.Add(this.lstReports, 1, 1);
            this.tlpanAllControls.Controls.Add(this.tvUserRights, 2, 1);
            this.tlpanAllControls.Controls.Add(this.lblUserRights, 2, 0);
            this.tlpanAllControls.Location = new System.Drawing.Point(0, 0);
            this.tlpanAllControls.Name = "tlpanAllControls";
            this.tlpanAllControls.RowCount = 3;
            this.tlpanAllControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpanAllControls.RowStyles.Add(new RowStyle());
            this.tlpanAllControls.RowStyles.Add(new RowStyle());
            this.tlpanAllControls.Size = new System.Drawing.Size(729, 320);
            this.tlpanAllControls.TabIndex = 0;

            // tvUserRights
            this.tvUserRights.BackColor = System.Drawing.Color.White;
            this.tvUserRights.CheckOnClick = true;
            this.tvUserRights.ChildCode = "UserMasterId";
            this.tvUserRights.ChildName = "UserName";
            this.tvUserRights.ChildSearchCondition = "UserOrDepartment='U'";
            this.tvUserRights.Dock = DockStyle.Fill;
            this.tvUserRights.HideCheckBox = false;
            this.tvUserRights.ImageIndex = 1;
            this.tvUserRights.Location = new System.Drawing.Point(489, 23);
            this.tvUserRights.Name = "tvUserRights";
            this.tvUserRights.ParentCode = "DepartmentMasterId";
            this.tvUserRights.ParentSearchCondition = "UserOrDepartment='D'";
            this.tlpanAllControls.SetRowSpan(this.tvUserRights, 2);
            this.tvUserRights.SelectedImageIndex = 1;
            this.tvUserRights.Size = new System.Drawing.Size(237, 294);
            cmStatusStripHelp9.Source = null;
            cmStatusStripHelp9.Text = "";
            this.tvUserRights.StatusStripHelp = cmStatusStripHelp9;
            this.tvUserRights.TabIndex = 5;

            // lblUserRights
            this.lblUserRights.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblUserRights.AutoSize = true;
            this.lblUserRights.Location = new System.Drawing.Point(489, 3);
            this.lblUserRights.Name = "lblUserRights";
            this.lblUserRights.Size = new System.Drawing.Size(237, 13);
            this.lblUserRights.TabIndex = 6;
            this.lblUserRights.Text = "User rights";

            // winfSaveUserDefinedReports
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(728, 350);
            this.Controls.Add(this.tlpanAllControls);
            this.Controls.Add(this.tlpanButtons);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "winfSaveUserDefinedReports";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Save User Defined Reports";
            ((System.ComponentModel.ISupportInitialize)this.errpErrorProvider).EndInit();
            this.tlpanButtons.ResumeLayout(false);
            this.tlpanTextBoxes.ResumeLayout(false);
            this.tlpanTextBoxes.PerformLayout();
            this.tlpanAllControls.ResumeLayout(false);
            this.tlpanAllControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
