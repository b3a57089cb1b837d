/*
 * Lets a user reorder, rename, add and remove report menus, and reorder or remove the reports
 * filed under them, holding every change in memory until OK or Apply writes it through
 * BLLUserReportMasterList. A constructor splits the loaded rows into top-level menus and child
 * rows, then builds two parallel trees, one per tab, while PopulateTreeview fills
 * dtCustomizeReport with one working row per menu, tied to its node by an auto-numbered UniqueId
 * kept in the node's ExtendedProperties. Menu edits change both the customize tree and those rows;
 * report moves change a copy of the report rows bound to the list and are merged into
 * dtManageReport. Deletions of saved rows only collect their ids in DeletedIds; OK checks for
 * duplicate captions, deletes, then saves reports and menus, while Apply saves menus only and
 * rebuilds both trees from a fresh load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VellaNo.Business.Logic;
using VellaNo.Business.Entitites;
using VellaNo.Business;
using VellaNo.Presentation.Windows.Controls;
using VellaNo.Presentation.Windows.Resources;
using VellaNo.Global;

namespace VellaNo.Presentation.Windows.Reports
{
    /// <summary>
    /// Most handlers catch errors and pass them to ErrorHandler with this form; btnUp_Click and
    /// btnDown_Click rethrow instead, and tvwCustomizeMenus_AfterSelect logs and then rethrows.
    /// CommonValidations overrides the base form's check and runs before every save.
    /// </summary>
    public sealed class winfOrganizeMenusAndReports : tmpltBase
    {
        // INITIALISING VARIABLES
        private DataTable dtParentMenus;
        /// <summary>
        /// Every row whose parent id is non-zero; PopulateTreeview reads the menu rows among them
        /// to build each node's children and skips report rows.
        /// </summary>
        private DataTable dtChildMenus;
        /// <summary>
        /// All rows as loaded; the manage tab filters its default view to list the reports under
        /// the selected menu.
        /// </summary>
        private DataTable dtReports;
        /// <summary>
        /// Collects report rows whose order was touched on the manage tab, one per
        /// UserReportMasterListId; OK passes it whole to UpdateManageReport.
        /// </summary>
        private DataTable dtManageReport;
        /// <summary>
        /// Working copy of the menu tree: dtReports's columns plus ParentId, ChildMenuIndex and the
        /// auto-numbered UniqueId. Each menu node holds its row's UniqueId, and a child row points
        /// to its parent row through ParentId, which links menus that have no database id yet.
        /// </summary>
        private DataTable dtCustomizeReport;
        /// <summary>
        /// Ids of saved rows to delete, separated by a comma and a space, for example "12, 15, 20";
        /// it is only appended to here and passed whole to Delete.
        /// </summary>
        private string DeletedIds = string.Empty;
        /// <summary>
        /// True right after Apply has saved the tree; every later menu edit sets it back to false,
        /// and OK skips InsertUpdate while it is true, so an unchanged tree is not written twice.
        /// </summary>
        private bool ApplyCustomizeMenu;
        private bool SaveCustomizeMenu;
        //constant for ACTION MENU
        private const string ActionMenuText = "ACTION";

        /// <summary>
        /// Designer components, released in Dispose.
        /// </summary>
        private IContainer components;
        private CMButton btnClose;
        private CMButton btnOK;
        private CMTabControl tabctrlAllControl;
        private TabPage tabpgManageReports;
        private TabPage tabpgCustomizeMenus;
        private CMButton btnMoveUp;
        private CMButton btnDeleteMenu;
        private CMButton btnMoveDown;
        private Label lblCustomizeMenuList;
        private CMButton btnAddChild;
        private CMTreeView tvwCustomizeMenus;
        private CMListBox lstReports;
        private CMTreeView tvwManageReportMenus;
        private CMButton btnDown;
        private CMButton btnUp;
        private Label label1;
        private Label label2;
        private CMButton btnDeleteReport;
        private CMButton btnAddMain;
        private CMButton btnApply;

        /// <summary>
        /// Loads all rows itself and builds both trees. A failure is logged and leaves the window
        /// showing whatever was built before it.
        /// </summary>
        public winfOrganizeMenusAndReports()
        {
            try
            {
                // Comes first, so that the window has its controls even when the load below fails.
                InitializeComponent();

                // Every row, menus and reports alike; the two queries below split them.
                DataTable dt = BLLUserReportMasterList.Get(false);

                // Top-level menus: parent id 0 and not a report. Field<decimal> and Field<bool>
                // throw when either column holds DBNull, so the loaded rows must fill both.
                var result = from m in dt.AsEnumerable()
                             where m.Field<decimal>("ParentUserReportMasterListId") == 0 && m.Field<bool>("IsReport") == false
                             select m;

                // CopyToDataTable throws on a sequence with no rows, so an empty result falls back
                // to an empty clone with the same columns.
                if (result.Count() != 0)
                    dtParentMenus = result.CopyToDataTable();
                else
                    dtParentMenus = dt.Clone();

                // Unlike the top-level filter this keeps report rows too; PopulateTreeview drops
                // them with its own IsReport check.
                var result1 = from m in dt.AsEnumerable()
                              where m.Field<decimal>("ParentUserReportMasterListId") != 0
                              select m;

                if (result1.Count() != 0)
                    dtChildMenus = result1.CopyToDataTable();
                else
                    dtChildMenus = dt.Clone();

                dtReports = dt;
                // Both working tables start empty with dtReports's columns; only the customize
                // table gets the extra columns below.
                dtCustomizeReport = dtReports.Clone();
                dtManageReport = dtReports.Clone();

                #region Custmize Report datatable assigning

                // The Contains checks keep Add from throwing when the loaded schema already has a
                // column of that name.
                if (!dtCustomizeReport.Columns.Contains("ParentId"))
                {
                    DataColumn col = new DataColumn("ParentId");
                    col.DataType = typeof(int);
                    dtCustomizeReport.Columns.Add(col);
                }

                if (!dtCustomizeReport.Columns.Contains("ChildMenuIndex"))
                {
                    DataColumn col = new DataColumn("ChildMenuIndex");
                    col.DataType = typeof(Int16);
                    dtCustomizeReport.Columns.Add(col);
                }

                // AutoIncrement numbers the added rows 1, 2, 3 and so on; that number is the only
                // link between a tree node and its working row.
                if (!dtCustomizeReport.Columns.Contains("UniqueId"))
                {
                    DataColumn col = new DataColumn("UniqueId");
                    col.AutoIncrement = true;
                    col.AutoIncrementSeed = 1;
                    col.AutoIncrementStep = 1;
                    dtCustomizeReport.Columns.Add(col);
                }

                #endregion

                // Top-level menus are numbered by their order in dtParentMenus: the third row gets
                // MenuIndex 3, whatever index was stored for it.
                foreach (DataRow dr in dtParentMenus.Rows)
                {
                    CMTreeNode customizeNode = new CMTreeNode(dr["MenuCaption"].ToString());

                    customizeNode.Name = dr["MenuCaption"].ToString();

                    customizeNode.ExtendedProperties.Add("MenuIndex", (tvwCustomizeMenus.Nodes.Count + 1));
                    customizeNode.ExtendedProperties.Add("UserReportMasterListId", dr["UserReportMasterListId"]);
                    customizeNode.ExtendedProperties.Add("ParentUserReportMasterListId", dr["ParentUserReportMasterListId"]);

                    // One working row per top-level menu; ParentId 0 and ChildMenuIndex 0 mark it
                    // as a root.
                    DataRow workingRow = dtCustomizeReport.NewRow();
                    workingRow["UserReportMasterListId"] = dr["UserReportMasterListId"];
                    workingRow["ParentUserReportMasterListId"] = dr["ParentUserReportMasterListId"];
                    workingRow["MenuCaption"] = dr["MenuCaption"];
                    workingRow["IsReport"] = 0;
                    workingRow["MenuIndex"] = tvwCustomizeMenus.Nodes.Count + 1;
                    workingRow["UserReportFileName"] = string.Empty;
                    workingRow["DetailDescription"] = string.Empty;
                    workingRow["ParentId"] = 0;
                    workingRow["ChildMenuIndex"] = 0;
                    workingRow["UserMasterId"] = 0;

                    dtCustomizeReport.Rows.Add(workingRow);

                    // The row just added is the table's last row, so this reads the number the
                    // auto-increment gave it.
                    int unique_Id = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                    customizeNode.ExtendedProperties.Add("ParentId", 0);

                    customizeNode.ExtendedProperties.Add("UniqueId", unique_Id);

                    // The manage tree gets a clone of the node, and the clone is handed the
                    // customize node's property collection, so both top-level nodes carry the same
                    // ids, UniqueId included.
                    CMTreeNode manageNode = (CMTreeNode)customizeNode.Clone();

                    manageNode.ExtendedProperties = customizeNode.ExtendedProperties;

                    tvwManageReportMenus.Nodes.Add(manageNode);

                    // Filling the manage tree first adds the child working rows; the second call,
                    // for the customize tree, finds those rows by id, MenuIndex and ChildMenuIndex
                    // and reuses their UniqueIds instead of adding duplicates.
                    PopulateTreeview(manageNode, tvwManageReportMenus);

                    tvwCustomizeMenus.Nodes.Add(customizeNode);

                    PopulateTreeview(customizeNode, tvwCustomizeMenus);                
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the window is still created.
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Builds the window from tables the caller supplies instead of loading them. Here the
        /// tables are stored and cloned before InitializeComponent, so a null allReports throws
        /// before any control exists and the logged window has no controls.
        /// </summary>
        public winfOrganizeMenusAndReports(DataTable parentMenus, DataTable childMenus, DataTable allReports)
        {
            try
            {
                // childMenus is used as given; since PopulateTreeview filters out report rows
                // itself, it may hold reports too.
                dtParentMenus = parentMenus;

                dtChildMenus = childMenus;

                dtReports = allReports;

                dtCustomizeReport = dtReports.Clone();
                dtManageReport = dtReports.Clone();

                InitializeComponent();

                #region Custmize Report datatable assigning

                if (!dtCustomizeReport.Columns.Contains("ParentId"))
                {
                    DataColumn col = new DataColumn("ParentId");
                    col.DataType = typeof(int);
                    dtCustomizeReport.Columns.Add(col);
                }

                if (!dtCustomizeReport.Columns.Contains("ChildMenuIndex"))
                {
                    DataColumn col = new DataColumn("ChildMenuIndex");
                    col.DataType = typeof(Int16);
                    dtCustomizeReport.Columns.Add(col);
                }

                if (!dtCustomizeReport.Columns.Contains("UniqueId"))
                {
                    DataColumn col = new DataColumn("UniqueId");
                    col.AutoIncrement = true;
                    col.AutoIncrementSeed = 1;
                    col.AutoIncrementStep = 1;
                    dtCustomizeReport.Columns.Add(col);
                }

                #endregion

                // From here the tree building matches the parameterless constructor: load order
                // becomes MenuIndex, and the two PopulateTreeview calls share working rows.
                foreach (DataRow dr in dtParentMenus.Rows)
                {
                    CMTreeNode customizeNode = new CMTreeNode(dr["MenuCaption"].ToString());

                    customizeNode.Name = dr["MenuCaption"].ToString();

                    customizeNode.ExtendedProperties.Add("MenuIndex", (tvwCustomizeMenus.Nodes.Count + 1));
                    customizeNode.ExtendedProperties.Add("UserReportMasterListId", dr["UserReportMasterListId"]);
                    customizeNode.ExtendedProperties.Add("ParentUserReportMasterListId", dr["ParentUserReportMasterListId"]);

                    DataRow workingRow = dtCustomizeReport.NewRow();
                    workingRow["UserReportMasterListId"] = dr["UserReportMasterListId"];
                    workingRow["ParentUserReportMasterListId"] = dr["ParentUserReportMasterListId"];
                    workingRow["MenuCaption"] = dr["MenuCaption"];
                    workingRow["IsReport"] = 0;
                    workingRow["MenuIndex"] = tvwCustomizeMenus.Nodes.Count + 1;
                    workingRow["UserReportFileName"] = string.Empty;
                    workingRow["DetailDescription"] = string.Empty;
                    workingRow["ParentId"] = 0;
                    workingRow["ChildMenuIndex"] = 0;
                    workingRow["UserMasterId"] = 0;

                    dtCustomizeReport.Rows.Add(workingRow);

                    int unique_Id = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                    customizeNode.ExtendedProperties.Add("ParentId", 0);

                    customizeNode.ExtendedProperties.Add("UniqueId", unique_Id);

                    CMTreeNode manageNode = (CMTreeNode)customizeNode.Clone();

                    manageNode.ExtendedProperties = customizeNode.ExtendedProperties;

                    tvwManageReportMenus.Nodes.Add(manageNode);

                    PopulateTreeview(manageNode, tvwManageReportMenus);

                    tvwCustomizeMenus.Nodes.Add(customizeNode);

                    PopulateTreeview(customizeNode, tvwCustomizeMenus);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Closes without saving; nothing collected in the working tables or DeletedIds is written.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Removes the selected menu and its whole subtree from the customize tree and the working
        /// table. A saved menu has its id queued in DeletedIds; an unsaved one (id 0) is found by
        /// UniqueId and adds nothing for itself. The database changes only when OK or Apply sends
        /// DeletedIds.
        /// </summary>
        private void btnDeleteMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvwCustomizeMenus.SelectedNode != null)
                {
                    decimal selectedValue = Convert.ToDecimal(((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UserReportMasterListId"]);

                    if (selectedValue != 0)
                    {
                        if (DeletedIds.Length == 0)
                        {
                            DeletedIds = selectedValue.ToString();
                        }
                        else
                        {
                            DeletedIds = DeletedIds + ", " + selectedValue.ToString();
                        }

                        // A saved menu is found by its database id, and the first matching row is
                        // removed.
                        DataRow[] dr = dtCustomizeReport.Select("UserReportMasterListId=" + selectedValue);

                        if (dr.Length != 0)
                        {
                            dtCustomizeReport.Rows.Remove(dr[0]);
                        }
                    }
                    else
                    {
                        // Every unsaved menu has id 0, so only UniqueId tells its row apart from
                        // the others.
                        decimal selectedUniqueId = Convert.ToDecimal(((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UniqueId"]);

                        DataRow[] dr = dtCustomizeReport.Select("UniqueId=" + selectedUniqueId);

                        if (dr.Length != 0)
                        {
                            dtCustomizeReport.Rows.Remove(dr[0]);
                        }
                    }

                    // Direct children are handled here and CheckInChildNodes takes every deeper
                    // level; each child's id is appended as it stands, whatever its value.
                    foreach (CMTreeNode childNode in tvwCustomizeMenus.SelectedNode.Nodes)
                    {
                        if (DeletedIds.Length == 0)
                        {
                            DeletedIds = childNode.ExtendedProperties["UserReportMasterListId"].ToString();
                        }
                        else
                        {
                            DeletedIds = DeletedIds + ", " + childNode.ExtendedProperties["UserReportMasterListId"].ToString();
                        }

                        DataRow[] dr = dtCustomizeReport.Select("UniqueId=" + childNode.ExtendedProperties["UniqueId"].ToString());

                        if (dr.Length != 0)
                        {
                            dtCustomizeReport.Rows.Remove(dr[0]);
                        }

                        CheckInChildNodes(childNode);
                    }

                    // The node itself goes last, after its subtree has been walked through
                    // SelectedNode.Nodes.
                    tvwCustomizeMenus.SelectedNode.Remove();

                    // Marks the tree as changed so OK writes it even after an earlier Apply.
                    ApplyCustomizeMenu = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Walks a subtree depth-first. Each node's id is appended to DeletedIds and its working
        /// row, found by UniqueId, is removed.
        /// </summary>
        private void CheckInChildNodes(CMTreeNode treeNode)
        {
            try
            {
                // Only the children of treeNode are visited; treeNode itself must already have
                // been recorded by the caller.
                foreach (CMTreeNode node in treeNode.Nodes)
                {
                    if (DeletedIds.Length == 0)
                    {
                        DeletedIds = node.ExtendedProperties["UserReportMasterListId"].ToString();
                    }
                    else
                    {
                        DeletedIds = DeletedIds + ", " + node.ExtendedProperties["UserReportMasterListId"].ToString();
                    }

                    DataRow[] dr = dtCustomizeReport.Select("UniqueId=" + node.ExtendedProperties["UniqueId"].ToString());
                    if (dr.Length != 0)
                    {
                        dtCustomizeReport.Rows.Remove(dr[0]);
                    }

                    CheckInChildNodes(node);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends a new top-level menu with id 0, meaning not yet saved, and opens its label for
        /// editing. Its MenuIndex is one past the current count, so with 4 roots it gets 5.
        /// </summary>
        private void btnAddMain_Click(object sender, EventArgs e)
        {
            try
            {
                CMTreeNode n = new CMTreeNode("New node 1");

                n.ExtendedProperties.Add("MenuIndex", tvwCustomizeMenus.Nodes.Count + 1);
                n.ExtendedProperties.Add("ParentUserReportMasterListId", 0m);
                n.ExtendedProperties.Add("UserReportMasterListId", 0m);
                n.ExtendedProperties.Add("ChildMenuIndex", 0);
                n.ExtendedProperties.Add("ParentId", 0);

                // The working row is added at once, so a rename in
                // tvwCustomizeMenus_AfterLabelEdit finds it by UniqueId.
                DataRow workingRow = dtCustomizeReport.NewRow();
                workingRow["UserReportMasterListId"] = 0;
                workingRow["ParentUserReportMasterListId"] = 0;
                workingRow["MenuCaption"] = "New node 1";
                workingRow["IsReport"] = 0;
                workingRow["MenuIndex"] = tvwCustomizeMenus.Nodes.Count + 1;
                workingRow["UserReportFileName"] = string.Empty;
                workingRow["DetailDescription"] = string.Empty;
                workingRow["ParentId"] = 0;
                workingRow["ChildMenuIndex"] = 0;
                workingRow["UserMasterId"] = 0;

                dtCustomizeReport.Rows.Add(workingRow);

                int unique_Id = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                n.ExtendedProperties.Add("UniqueId", unique_Id);

                tvwCustomizeMenus.Nodes.Add(n);

                // BeginEdit goes through SelectedNode, which is now the new node. If the caption
                // is left as the default, a second unrenamed top-level "New node 1" makes
                // CommonValidations refuse the save.
                tvwCustomizeMenus.SelectedNode = n;
                if (!tvwCustomizeMenus.SelectedNode.IsEditing)
                    tvwCustomizeMenus.SelectedNode.BeginEdit();

                ApplyCustomizeMenu = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Adds a new unsaved child under the selected menu and opens its label. Its MenuIndex and
        /// ChildMenuIndex are both one past the parent's child count: a menu with 2 children gives
        /// the new one 3. Does nothing when no node is selected.
        /// </summary>
        private void btnAddChild_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvwCustomizeMenus.SelectedNode != null)
                {
                    CMTreeNode n = new CMTreeNode("New node 1");

                    n.ExtendedProperties.Add("MenuIndex", tvwCustomizeMenus.SelectedNode.Nodes.Count + 1);
                    // The parent's database id becomes this node's parent id; under a parent that
                    // is itself unsaved this is 0.
                    n.ExtendedProperties.Add("ParentUserReportMasterListId", ((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UserReportMasterListId"]);
                    n.ExtendedProperties.Add("UserReportMasterListId", 0m);
                    n.ExtendedProperties.Add("ChildMenuIndex", tvwCustomizeMenus.SelectedNode.Nodes.Count + 1);

                    DataRow workingRow = dtCustomizeReport.NewRow();
                    workingRow["UserReportMasterListId"] = 0;
                    workingRow["ParentUserReportMasterListId"] = ((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UserReportMasterListId"];
                    workingRow["MenuCaption"] = "New node 1";
                    workingRow["IsReport"] = 0;
                    workingRow["MenuIndex"] = tvwCustomizeMenus.SelectedNode.Nodes.Count + 1;
                    workingRow["UserReportFileName"] = string.Empty;
                    workingRow["DetailDescription"] = string.Empty;
                    // ParentId is set from the parent's UniqueId in both the row and the node,
                    // keeping the two equal for the row lookup in NodeUp.
                    workingRow["ParentId"] = ((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UniqueId"];
                    workingRow["ChildMenuIndex"] = tvwCustomizeMenus.SelectedNode.Nodes.Count + 1;
                    workingRow["UserMasterId"] = 0;

                    dtCustomizeReport.Rows.Add(workingRow);

                    int unique_Id = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                    n.ExtendedProperties.Add("ParentId", ((CMTreeNode)tvwCustomizeMenus.SelectedNode).ExtendedProperties["UniqueId"]);

                    n.ExtendedProperties.Add("UniqueId", unique_Id);

                    tvwCustomizeMenus.SelectedNode.Nodes.Add(n);

                    tvwCustomizeMenus.SelectedNode = n;                    
                    if (!tvwCustomizeMenus.SelectedNode.IsEditing)
                        tvwCustomizeMenus.SelectedNode.BeginEdit();

                    ApplyCustomizeMenu = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                NodeUp();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                NodeDown();
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Moves the selected report one place up by swapping MenuIndex with the report above. With
        /// [A 1, B 2, C 3] and C selected, B takes 3 and a copy of C with MenuIndex 2 replaces C at
        /// position 1, giving [A 1, C 2, B 3]. Nothing moves when the first item is selected.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                lstReports.SuspendLayout();

                // The list is bound to the table ToTable made, so these edits change that copy,
                // not dtReports.
                DataTable dt = (DataTable)lstReports.DataSource;
                if (dt != null && lstReports.SelectedItem != null)
                {
                    DataRow currentRow = ((DataRowView)lstReports.SelectedItem).Row;

                    int currIndex = dt.Rows.IndexOf(currentRow);
                    // Table positions of the first and last listed rows; the move checks the
                    // current row against the top one.
                    int topIndex = dt.Rows.IndexOf(((DataRowView)lstReports.Items[0]).Row);
                    int botIndex = dt.Rows.IndexOf(((DataRowView)lstReports.Items[lstReports.Items.Count - 1]).Row);

                    int newId;
                    int newlistBoxIndex = 0;

                    if (lstReports.SelectedIndex != 0 && currIndex != topIndex)
                    {
                        newId = currIndex - 1;

                        newlistBoxIndex = lstReports.SelectedIndex - 1;

                        ((DataRowView)lstReports.Items[newlistBoxIndex]).Row["MenuIndex"] = currentRow["MenuIndex"];

                        // The row above has just taken the moving row's old MenuIndex; the moving
                        // row is rebuilt as a new row whose MenuIndex is its new 1-based position.
                        DataRow workingRow = dt.NewRow();
                        workingRow["MenuCaption"] = currentRow["MenuCaption"];
                        workingRow["MenuIndex"] = newlistBoxIndex + 1;
                        // The parent id is taken from the menu selected in the manage tree rather
                        // than copied from the row.
                        workingRow["ParentUserReportMasterListId"] = ((CMTreeNode)tvwManageReportMenus.SelectedNode).ExtendedProperties["UserReportMasterListId"];
                        workingRow["UserReportMasterListId"] = currentRow["UserReportMasterListId"];
                        workingRow["UserReportFileName"] = currentRow["UserReportFileName"];
                        workingRow["IsReport"] = currentRow["IsReport"];
                        workingRow["DetailDescription"] = currentRow["DetailDescription"];
                        workingRow["UserMasterId"] = currentRow["UserMasterId"];

                        // Removing the old row and inserting the copy at newId puts the copy where
                        // the row above was and pushes that row down one.
                        dt.Rows.Remove(dt.Rows[currIndex]);
                        dt.Rows.InsertAt(workingRow, newId);

                        // Keeps the moved report selected so repeated clicks keep moving it.
                        lstReports.SelectedIndex = newlistBoxIndex;

                        lstReports.ResumeLayout();

                        // Every listed row, not only the two swapped ones, is merged into
                        // dtManageReport: unknown ids are added whole, known ids get their
                        // MenuIndex updated. Adding by ItemArray relies on both tables having
                        // dtReports's column order.
                        foreach (DataRow dr in dt.Rows)
                        {
                            DataRow[] row = dtManageReport.Select("UserReportMasterListId = " + dr["UserReportMasterListId"]);
                            if (row.Length == 0)
                            {
                                dtManageReport.Rows.Add(dr.ItemArray);
                            }
                            else
                            {
                                row[0]["MenuIndex"] = dr["MenuIndex"];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the selected report one place down, the mirror of btnUp_Click. With [A 1, B 2, C
        /// 3] and A selected, B takes 1 and a copy of A with MenuIndex 2 is inserted at position 1,
        /// giving [B 1, A 2, C 3]. Nothing moves when the last item is selected.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                lstReports.SuspendLayout();

                DataTable dt = (DataTable)lstReports.DataSource;

                if (lstReports.SelectedItem != null)
                {
                    DataRow currentRow = ((DataRowView)lstReports.SelectedItem).Row;

                    int currIndex = dt.Rows.IndexOf(currentRow);
                    int topIndex = dt.Rows.IndexOf(((DataRowView)lstReports.Items[0]).Row);
                    int botIndex = dt.Rows.IndexOf(((DataRowView)lstReports.Items[lstReports.Items.Count - 1]).Row);

                    int newId;

                    int newlistBoxIndex = 0;

                    if (lstReports.SelectedIndex != lstReports.Items.Count - 1 && currIndex != botIndex)
                    {
                        newId = currIndex + 1;

                        newlistBoxIndex = lstReports.SelectedIndex + 1;

                        // The copy only reads currentRow, so building it before the neighbour's
                        // MenuIndex changes gives the same result as building it after.
                        DataRow workingRow = dt.NewRow();

                        #region "New Row Assignment"
                        workingRow["MenuIndex"] = newlistBoxIndex + 1;
                        workingRow["MenuCaption"] = currentRow["MenuCaption"];
                        workingRow["ParentUserReportMasterListId"] = ((CMTreeNode)tvwManageReportMenus.SelectedNode).ExtendedProperties["UserReportMasterListId"];
                        workingRow["UserReportMasterListId"] = currentRow["UserReportMasterListId"];
                        workingRow["UserReportFileName"] = currentRow["UserReportFileName"];
                        workingRow["IsReport"] = currentRow["IsReport"];
                        workingRow["DetailDescription"] = currentRow["DetailDescription"];
                        workingRow["UserMasterId"] = currentRow["UserMasterId"];
                        #endregion

                        ((DataRowView)lstReports.Items[newlistBoxIndex]).Row["MenuIndex"] = currentRow["MenuIndex"];

                        // After the row at currIndex is removed, inserting at currIndex + 1 places
                        // the copy just below the row that was beneath it.
                        dt.Rows.Remove(dt.Rows[currIndex]);
                        dt.Rows.InsertAt(workingRow, newId);

                        lstReports.SelectedIndex = newlistBoxIndex;

                        lstReports.ResumeLayout();

                        // Same merge into dtManageReport as in btnUp_Click.
                        foreach (DataRow dr in dt.Rows)
                        {
                            DataRow[] row = dtManageReport.Select("UserReportMasterListId = " + dr["UserReportMasterListId"]);
                            if (row.Length == 0)
                            {
                                dtManageReport.Rows.Add(dr.ItemArray);
                            }
                            else
                            {
                                row[0]["MenuIndex"] = dr["MenuIndex"];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refills the report list for the selected menu. A menu with id 0 lists nothing, and the
        /// up and down buttons are enabled only when the list has items.
        /// </summary>
        private void tvwManageReportMenus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // A node captioned ACTION, in any letter case, cannot have its reports deleted.
                if (e.Node.Text.ToUpper() == ActionMenus.ACTION.ToString())
                {
                    btnDeleteReport.Enabled = false;
                }
                else
                {
                    btnDeleteReport.Enabled = true;
                }

                // Clearing the source first leaves the list empty when the node has no saved id.
                lstReports.DataSource = null;

                decimal userReportMasterId = Convert.ToDecimal(((CMTreeNode)e.Node).ExtendedProperties["UserReportMasterListId"]);

                if (userReportMasterId > 0)
                {
                    // The filter stays set on dtReports's default view; ToTable copies the
                    // matching rows into a new table for the list. Selecting menu 7 lists every
                    // row with parent id 7 and IsReport 1.
                    dtReports.DefaultView.RowFilter = "ParentUserReportMasterListId = " + userReportMasterId + " AND IsReport = 1";
                    lstReports.DataSource = dtReports.DefaultView.ToTable();

                    lstReports.DisplayMember = "MenuCaption";

                    lstReports.ValueMember = "UserReportMasterListId";
                }

                if (lstReports.Items.Count <= 0)
                {
                    btnUp.Enabled = false;
                    btnDown.Enabled = false;
                }
                else
                {
                    btnUp.Enabled = true;
                    btnDown.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Saves everything and closes, but only after CommonValidations passes. Order: queued
        /// deletions, then report order from dtManageReport, then the menu tree unless Apply saved
        /// it and nothing changed since. If a call throws, the error is logged and the window stays
        /// open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommonValidations())
                {
                    if (!string.IsNullOrEmpty(DeletedIds))
                    {
                        BLLUserReportMasterList.Delete(DeletedIds);
                    }

                    BLLUserReportMasterList.UpdateManageReport(dtManageReport);

                    if (!ApplyCustomizeMenu)
                        BLLUserReportMasterList.InsertUpdate(dtCustomizeReport);

                    Close();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Saves the menu tree without closing the window; nothing is written when validation fails.
        /// The tree is then rebuilt from a fresh load so that new menus get their database ids.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CommonValidations())
                    return;

                if (!string.IsNullOrEmpty(DeletedIds))
                {
                    BLLUserReportMasterList.Delete(DeletedIds);
                }

                BLLUserReportMasterList.InsertUpdate(dtCustomizeReport);
                // The working rows and both trees are cleared together, because the top-level
                // nodes of both trees carry UniqueIds of the rows being cleared.
                dtCustomizeReport.Rows.Clear();
                tvwManageReportMenus.Nodes.Clear();
                tvwCustomizeMenus.Nodes.Clear();

                dtReports = BLLUserReportMasterList.Get(false);

                dtParentMenus = (from m in dtReports.AsEnumerable()
                                     where m.Field<decimal>("ParentUserReportMasterListId") == 0 && m.Field<bool>("IsReport") == false
                                     select m).CopyToDataTable();

                // Here child rows are limited to menus, and an empty result empties the existing
                // table rather than replacing it.
                var result = from m in dtReports.AsEnumerable()
                             where m.Field<decimal>("ParentUserReportMasterListId") != 0 && m.Field<bool>("IsReport") == false
                             select m;

                if (result.Count() > 0)
                {
                    dtChildMenus = result.CopyToDataTable();
                }
                else
                    dtChildMenus.Clear();

                // Same tree building as the constructors, except that each top-level node also
                // stores ParentId and ChildMenuIndex 0 before its UniqueId.
                foreach (DataRow dr in dtParentMenus.Rows)
                {
                    CMTreeNode customizeNode = new CMTreeNode(dr["MenuCaption"].ToString());

                    customizeNode.Name = dr["MenuCaption"].ToString();

                    customizeNode.ExtendedProperties.Add("MenuIndex", (tvwCustomizeMenus.Nodes.Count + 1));
                    customizeNode.ExtendedProperties.Add("ParentId", 0);
                    customizeNode.ExtendedProperties.Add("ChildMenuIndex", 0);
                    customizeNode.ExtendedProperties.Add("UserReportMasterListId", dr["UserReportMasterListId"]);
                    customizeNode.ExtendedProperties.Add("ParentUserReportMasterListId", dr["ParentUserReportMasterListId"]);

                    DataRow workingRow = dtCustomizeReport.NewRow();
                    workingRow["UserReportMasterListId"] = dr["UserReportMasterListId"];
                    workingRow["ParentUserReportMasterListId"] = dr["ParentUserReportMasterListId"];
                    workingRow["MenuCaption"] = dr["MenuCaption"];
                    workingRow["IsReport"] = 0;
                    workingRow["MenuIndex"] = tvwCustomizeMenus.Nodes.Count + 1;
                    workingRow["UserReportFileName"] = string.Empty;
                    workingRow["DetailDescription"] = string.Empty;
                    workingRow["ParentId"] = 0;
                    workingRow["ChildMenuIndex"] = 0;
                    workingRow["UserMasterId"] = 0;

                    dtCustomizeReport.Rows.Add(workingRow);

                    int unique_Id = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                    customizeNode.ExtendedProperties.Add("UniqueId", unique_Id);

                    CMTreeNode manageNode = (CMTreeNode)customizeNode.Clone();

                    manageNode.ExtendedProperties = customizeNode.ExtendedProperties;

                    tvwManageReportMenus.Nodes.Add(manageNode);

                    PopulateTreeview(manageNode, tvwManageReportMenus);

                    tvwCustomizeMenus.Nodes.Add(customizeNode);

                    PopulateTreeview(customizeNode, tvwCustomizeMenus);
                }

                // Set last, so when anything above throws it stays false and OK will still write
                // the tree.
                ApplyCustomizeMenu = true;
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Removes the selected report from the listed copy and queues its id for deletion when it
        /// is saved; an id of 0 is dropped from the list without being queued. The database changes
        /// only when OK or Apply sends DeletedIds.
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstReports.SelectedItem != null)
                {
                    DataTable dt = (DataTable)lstReports.DataSource;

                    decimal selectedID = Convert.ToDecimal(((DataRowView)lstReports.SelectedItem).Row["UserReportMasterListId"]);

                    if (selectedID != 0)
                    {
                        if (DeletedIds.Length == 0)
                        {
                            DeletedIds = selectedID.ToString();
                        }
                        else
                        {
                            DeletedIds = DeletedIds + ", " + selectedID.ToString();
                        }
                    }

                    // Removing the row from the bound table also takes it out of the list.
                    dt.Rows.Remove(((DataRowView)lstReports.SelectedItem).Row);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Writes an edited label into the node's working row, found by UniqueId. e.Label is null
        /// when the edit ends without a change, and the row is then left alone. Captions ACTION,
        /// NEW, ORGANIZE and EXIT are refused: CancelEdit keeps the old text and a message is
        /// shown.
        /// </summary>
        private void tvwCustomizeMenus_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                CMTreeNode n = (CMTreeNode)e.Node;

                string criteria = "UniqueId = " + n.ExtendedProperties["UniqueId"];

                DataRow[] d = dtCustomizeReport.Select(criteria);

                // A node with no matching row gets one built from its stored properties and the
                // new label.
                if (d.Length == 0)
                {
                    DataRow workingRow = dtCustomizeReport.NewRow();

                    #region Assigning workingRow values

                    workingRow["UserReportMasterListId"] = n.ExtendedProperties["UserReportMasterListId"];
                    workingRow["ParentUserReportMasterListId"] = n.ExtendedProperties["ParentUserReportMasterListId"];
                    workingRow["MenuCaption"] = e.Label;
                    workingRow["IsReport"] = 0;
                    workingRow["MenuIndex"] = n.ExtendedProperties["MenuIndex"];
                    workingRow["UserReportFileName"] = string.Empty;
                    workingRow["DetailDescription"] = string.Empty;
                    workingRow["ParentId"] = n.ExtendedProperties["ParentId"];
                    workingRow["ChildMenuIndex"] = n.ExtendedProperties["ChildMenuIndex"];
                    workingRow["UserMasterId"] = 0;
                    
                    #endregion

                    dtCustomizeReport.Rows.Add(workingRow);
                }
                else
                {
                    if (e.Label != null)
                    {
                        // The reserved names are the ActionMenus member names compared with the
                        // upper-cased label, so "Exit" and "exit" are both refused.
                        if (e.Label.ToUpper() == ActionMenus.ACTION.ToString() || e.Label.ToUpper() == ActionMenus.NEW.ToString() || e.Label.ToUpper() == ActionMenus.ORGANIZE.ToString() || e.Label.ToUpper() == ActionMenus.EXIT.ToString())
                        {
                            e.CancelEdit = true;

                            ShowMessage(ResourceAccessor.GetString("SystemMenus"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            d[0]["MenuCaption"] = e.Label;
                            // Marks the tree as changed so OK writes the new caption.
                            ApplyCustomizeMenu = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Selecting the ACTION node, in any letter case, disables every menu-editing button, Apply
        /// included; selecting any other node enables them again.
        /// </summary>
        private void tvwCustomizeMenus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Text.ToUpper() == ActionMenus.ACTION.ToString())
                {
                    EnableDisableButtons(false);
                }
                else
                {
                    EnableDisableButtons(true);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
                throw;
            }
        }

        /// <summary>
        /// Switches the six customize-tab buttons together; OK and Close are not touched.
        /// </summary>
        private void EnableDisableButtons(bool isEnable)
        {
            try
            {
                btnMoveUp.Enabled = isEnable;
                btnMoveDown.Enabled = isEnable;
                btnAddMain.Enabled = isEnable;
                btnAddChild.Enabled = isEnable;
                btnDeleteMenu.Enabled = isEnable;
                btnApply.Enabled = isEnable;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the selected child menu one place up among its siblings and renumbers them 1 to n.
        /// Top-level menus have no parent and are not moved. The first child wraps to the end: [A,
        /// B, C] with A selected becomes [B, C, A].
        /// </summary>
        private void NodeUp()
        {
            try
            {
                CMTreeNode selectedNode = (CMTreeNode)tvwCustomizeMenus.SelectedNode;
                if (selectedNode != null)
                {
                    CMTreeNode parent = (CMTreeNode)tvwCustomizeMenus.SelectedNode.Parent;

                    if (parent != null)
                    {
                        // Index is read before Remove; after removal the parent has one node
                        // fewer, so its Count is the last insert position.
                        int index = selectedNode.Index - 1;

                        tvwCustomizeMenus.SelectedNode.Remove();

                        if (index < 0)
                            index = parent.Nodes.Count;

                        parent.Nodes.Insert(index, selectedNode);

                        // Reselects the moved node so repeated clicks keep moving it.
                        tvwCustomizeMenus.SelectedNode = selectedNode;

                        int tempIndex = 1;

                        foreach (CMTreeNode nodes in parent.Nodes)
                        {
                            // The row is matched on the node's current MenuIndex and ParentId, so
                            // it is found only while node and row hold the same values; both are
                            // updated together below to keep them so. After [B, C, A], B's row
                            // gets 1, C's 2 and A's 3.
                            string criteria = "UserReportMasterListId = " + nodes.ExtendedProperties["UserReportMasterListId"] + " AND " +
                                             "MenuIndex = " + nodes.ExtendedProperties["MenuIndex"] + " AND " +
                                             "ParentId = " + nodes.ExtendedProperties["ParentId"] + " AND " +
                                             "IsReport = 0";

                            DataRow[] dr = dtCustomizeReport.Select(criteria);

                            if (dr.Length != 0)
                            {
                                dr[0]["MenuIndex"] = tempIndex;
                                dr[0]["ChildMenuIndex"] = tempIndex;

                                nodes.ExtendedProperties["MenuIndex"] = tempIndex;
                                nodes.ExtendedProperties["ChildMenuIndex"] = tempIndex;
                            }
                            // The counter advances even when no row matched, so numbers stay tied
                            // to tree order.
                            tempIndex++;
                        }
                        ApplyCustomizeMenu = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Moves the selected child menu one place down and renumbers its siblings as NodeUp does.
        /// The last child wraps to the front: [A, B, C] with C selected becomes [C, A, B], since
        /// its target 3 exceeds the 2 nodes left after removal.
        /// </summary>
        private void NodeDown()
        {
            try
            {
                CMTreeNode selectedNode = (CMTreeNode)tvwCustomizeMenus.SelectedNode;
                if (selectedNode != null)
                {
                    CMTreeNode parent = (CMTreeNode)tvwCustomizeMenus.SelectedNode.Parent;

                    if (parent != null)
                    {
                        int index = selectedNode.Index + 1;

                        tvwCustomizeMenus.SelectedNode.Remove();

                        if (index > parent.Nodes.Count)
                            index = 0;

                        parent.Nodes.Insert(index, selectedNode);

                        tvwCustomizeMenus.SelectedNode = selectedNode;

                        int tempIndex = 1;

                        foreach (CMTreeNode nodes in parent.Nodes)
                        {
                            // Unlike NodeUp, the row is matched on ChildMenuIndex rather than
                            // ParentId.
                            string criteria = "UserReportMasterListId = " + nodes.ExtendedProperties["UserReportMasterListId"] + " AND " +
                                              "MenuIndex = " + nodes.ExtendedProperties["MenuIndex"] + " AND " +
                                              "ChildMenuIndex = " + nodes.ExtendedProperties["ChildMenuIndex"] + " AND " +
                                              "IsReport = 0";

                            DataRow[] dr = dtCustomizeReport.Select(criteria);

                            if (dr.Length != 0)
                            {
                                dr[0]["MenuIndex"] = tempIndex;
                                dr[0]["ChildMenuIndex"] = tempIndex;

                                nodes.ExtendedProperties["MenuIndex"] = tempIndex;
                                nodes.ExtendedProperties["ChildMenuIndex"] = tempIndex;
                            }
                            tempIndex++;
                        }
                        ApplyCustomizeMenu = false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds below parentNode every non-report row of dtChildMenus whose parent id is the node's
        /// id, in table order, then recurses into each new node. A child's ChildMenuIndex is its
        /// 1-based position under the parent, while MenuIndex keeps the stored value. Errors are
        /// logged here, not rethrown.
        /// </summary>
        private void PopulateTreeview(CMTreeNode parentNode, CMTreeView control)
        {
            try
            {
                var items = from c in dtChildMenus.AsEnumerable()
                            where c.Field<decimal>("ParentUserReportMasterListId") == Convert.ToDecimal(parentNode.ExtendedProperties["UserReportMasterListId"])
                                  && c.Field<bool>("IsReport") == false
                            select c;

                foreach (DataRow dr in items)
                {
                    CMTreeNode node = new CMTreeNode(dr["MenuCaption"].ToString());

                    node.Name = dr["MenuCaption"].ToString();

                    node.ExtendedProperties.Add("MenuIndex", dr["MenuIndex"]);
                    node.ExtendedProperties.Add("ParentUserReportMasterListId", parentNode.ExtendedProperties["UserReportMasterListId"]);
                    node.ExtendedProperties.Add("UserReportMasterListId", dr["UserReportMasterListId"]);
                    node.ExtendedProperties.Add("ChildMenuIndex", parentNode.Nodes.Count + 1);

                    // An existing working row with this id, MenuIndex and position is reused; that
                    // is how the second tree built from the same rows shares UniqueIds with the
                    // first. A row with id 9 and MenuIndex 5 added as second child is looked up by
                    // 9, 5 and 2.
                    string criteria1 = "UserReportMasterListId = " + dr["UserReportMasterListId"] + " AND MenuIndex = " + dr["MenuIndex"] + " AND ChildMenuIndex = " + (parentNode.Nodes.Count + 1);
                    DataRow[] drs = dtCustomizeReport.Select(criteria1);

                    if (drs.Length == 0)
                    {
                        DataRow workingRow = dtCustomizeReport.NewRow();

                        #region Assigning Working Row Values

                        workingRow["UserReportMasterListId"] = dr["UserReportMasterListId"];
                        workingRow["ParentUserReportMasterListId"] = parentNode.ExtendedProperties["UserReportMasterListId"];
                        workingRow["MenuCaption"] = dr["MenuCaption"];
                        workingRow["IsReport"] = 0;
                        workingRow["MenuIndex"] = dr["MenuIndex"];
                        workingRow["UserReportFileName"] = string.Empty;
                        workingRow["DetailDescription"] = string.Empty;
                        workingRow["ParentId"] = parentNode.ExtendedProperties["UniqueId"];
                        workingRow["ChildMenuIndex"] = parentNode.Nodes.Count + 1;
                        workingRow["UserMasterId"] = 0;

                        #endregion

                        dtCustomizeReport.Rows.Add(workingRow);

                        int uniqueId = Convert.ToInt32(dtCustomizeReport.Rows[dtCustomizeReport.Rows.Count - 1]["UniqueId"]);

                        node.ExtendedProperties.Add("ParentId", parentNode.ExtendedProperties["UniqueId"]);

                        node.ExtendedProperties.Add("UniqueId", uniqueId);
                    }
                    else
                    {
                        node.ExtendedProperties.Add("ParentId", parentNode.ExtendedProperties["UniqueId"]);

                        node.ExtendedProperties.Add("UniqueId", drs[0]["UniqueId"]);
                    }

                    // Adding the node raises parentNode.Nodes.Count, which gives the next sibling
                    // its ChildMenuIndex.
                    parentNode.Nodes.Add(node);

                    PopulateTreeview(node, control);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.LogError(ex, Assembly.GetExecutingAssembly().GetName().Name, true, this);
            }
        }

        /// <summary>
        /// Copies a menu node's state into dtReports: an unsaved node (id 0) becomes a new row with
        /// Update 0, while a saved node gets its caption, and for child nodes its parent id and
        /// MenuIndex, written back with Update 1 where they differ. dtReports must carry Update,
        /// ParentId and ChildMenuIndex columns, and each positive id needs a row, since
        /// ElementAt(0) throws otherwise.
        /// </summary>
        private void TraverseTreeview(CMTreeNode treeNode)
        {
            try
            {
                if (treeNode.Parent == null)
                {
                    if (Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"]) == 0)
                    {
                        DataRow dr = dtReports.NewRow();
                        dr["UserReportMasterListId"] = 0;
                        dr["ParentUserReportMasterListId"] = 0;
                        dr["MenuCaption"] = treeNode.Text;
                        dr["UserReportFileName"] = string.Empty;
                        dr["IsReport"] = 0;
                        dr["DetailDescription"] = string.Empty;
                        dr["MenuIndex"] = treeNode.ExtendedProperties["MenuIndex"];
                        dr["Update"] = 0;
                        dr["ParentId"] = treeNode.ExtendedProperties["ParentId"];
                        dr["ChildMenuIndex"] = treeNode.ExtendedProperties["ChildMenuIndex"];
                        dtReports.Rows.Add(dr);

                        // Children of a new top-level node are added after it, so its row comes
                        // first.
                        foreach (CMTreeNode childnodes in treeNode.Nodes)
                        {
                            TraverseTreeview(childnodes);
                        }
                    }
                    else if (Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"]) > 0)
                    {
                        DataRow dr = dtReports.AsEnumerable().Where(r => r.Field<decimal>("UserReportMasterListId") == Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"])).ElementAt(0);

                        if (dr["MenuCaption"].ToString() != treeNode.Text)
                        {
                            dr["MenuCaption"] = treeNode.Text;
                            dr["Update"] = 1;
                        }

                        foreach (CMTreeNode childnodes in treeNode.Nodes)
                        {
                            TraverseTreeview(childnodes);
                        }
                    }
                }
                else
                {
                    // A new child keeps the parent id stored on its node, which is 0 under an
                    // unsaved parent.
                    if (Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"]) == 0)
                    {
                        DataRow dr = dtReports.NewRow();
                        dr["UserReportMasterListId"] = 0;
                        dr["ParentUserReportMasterListId"] = treeNode.ExtendedProperties["ParentUserReportMasterListId"];
                        dr["MenuCaption"] = treeNode.Text;
                        dr["UserReportFileName"] = string.Empty;
                        dr["IsReport"] = 0;
                        dr["DetailDescription"] = string.Empty;
                        dr["MenuIndex"] = treeNode.ExtendedProperties["MenuIndex"];
                        dr["Update"] = 0;
                        dr["ParentId"] = treeNode.ExtendedProperties["ParentId"];
                        dr["ChildMenuIndex"] = treeNode.ExtendedProperties["ChildMenuIndex"];

                        dtReports.Rows.Add(dr);

                        foreach (CMTreeNode childnodes in treeNode.Nodes)
                        {
                            TraverseTreeview(childnodes);
                        }
                    }
                    else if (Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"]) > 0)
                    {
                        DataRow dr = dtReports.AsEnumerable().Where(r => r.Field<decimal>("UserReportMasterListId") == Convert.ToDecimal(treeNode.ExtendedProperties["UserReportMasterListId"])).ElementAt(0);

                        if (dr["MenuCaption"].ToString() != treeNode.Text)
                        {
                            dr["MenuCaption"] = treeNode.Text;
                            dr["Update"] = 1;
                        }

                        if (Convert.ToDecimal(dr["ParentUserReportMasterListId"]) != Convert.ToDecimal(treeNode.ExtendedProperties["ParentUserReportMasterListId"]))
                        {
                            dr["ParentUserReportMasterListId"] = Convert.ToDecimal(treeNode.ExtendedProperties["ParentUserReportMasterListId"]);
                            dr["Update"] = 1;
                        }

                        if (Convert.ToDecimal(dr["MenuIndex"]) != Convert.ToDecimal(treeNode.ExtendedProperties["MenuIndex"]))
                        {
                            dr["MenuIndex"] = Convert.ToDecimal(treeNode.ExtendedProperties["MenuIndex"]);
                            dr["Update"] = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Refuses a save when two working rows share a caption and a parent id, putting the first
        /// such caption into the DuplicateNameValidation message in place of &lt;P1&gt;. Captions
        /// compare exactly, so "Sales" and "sales" under one parent pass, while two "Sales" under
        /// parent 5 fail. All top-level menus have parent id 0, so two roots with one caption fail
        /// too.
        /// </summary>
        protected override bool CommonValidations()
        {
            try
            {
                var duplicateRecords = from o in dtCustomizeReport.AsEnumerable()
                                       group o by new
                                       {
                                           MenuCaption = Convert.ToString(o["MenuCaption"]),
                                           ParentUserReportMasterId = Convert.ToInt32(o["ParentUserReportMasterListId"])
                                       }
                                           into g
                                           select new
                                           {
                                               MenuCaption = g.Key.MenuCaption,
                                               ParentUserReportMasterId = g.Key.ParentUserReportMasterId,
                                               MenuCaptionCount = g.Count()
                                           };

                if (duplicateRecords.Count() > 0)
                {
                    foreach (var drv in duplicateRecords)
                    {
                        if (drv.MenuCaptionCount > 1)
                        {
                            ShowMessage(ResourceAccessor.GetString("DuplicateNameValidation").Replace("<P1>", drv.MenuCaption), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Releases the designer components before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds both tab pages, places each control and wires the click, select
        /// and label-edit handlers. Only the customize tree has LabelEdit set, so menus can be
        /// renamed there alone.
        /// </summary>
        private void InitializeComponent()
        {
            CMStatusStripHelp cmStatusStripHelp1 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp2 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp3 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp4 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp5 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp6 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp7 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp8 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp9 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp10 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp11 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp12 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp13 = new CMStatusStripHelp();
            CMStatusStripHelp cmStatusStripHelp14 = new CMStatusStripHelp();
            this.btnClose = new CMButton();
            this.btnOK = new CMButton();
            this.tabctrlAllControl = new CMTabControl();
            this.tabpgManageReports = new TabPage();
            this.btnDeleteReport = new CMButton();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnDown = new CMButton();
            this.btnUp = new CMButton();
            this.lstReports = new CMListBox();
            this.tvwManageReportMenus = new CMTreeView();
            this.tabpgCustomizeMenus = new TabPage();
            this.btnApply = new CMButton();
            this.btnAddMain = new CMButton();
            this.btnAddChild = new CMButton();
            this.tvwCustomizeMenus = new CMTreeView();
            this.lblCustomizeMenuList = new Label();
            this.btnMoveDown = new CMButton();
            this.btnMoveUp = new CMButton();
            this.btnDeleteMenu = new CMButton();
            ((ISupportInitialize)(this.errpErrorProvider)).BeginInit();
            this.tabctrlAllControl.SuspendLayout();
            this.tabpgManageReports.SuspendLayout();
            this.tabpgCustomizeMenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Condition = "";
            this.btnClose.DatasourceForOtherInfo = null;
            this.btnClose.Location = new Point(458, 273);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            cmStatusStripHelp1.Source = null;
            cmStatusStripHelp1.Text = "";
            this.btnClose.StatusStripHelp = cmStatusStripHelp1;
            this.btnClose.TabIndex = 2;
            this.btnClose.TableName = default(PresentationRepository.SearchFor);
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Condition = "";
            this.btnOK.DatasourceForOtherInfo = null;
            this.btnOK.Location = new Point(377, 273);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            cmStatusStripHelp2.Source = null;
            cmStatusStripHelp2.Text = "";
            this.btnOK.StatusStripHelp = cmStatusStripHelp2;
            this.btnOK.TabIndex = 1;
            this.btnOK.TableName = default(PresentationRepository.SearchFor);
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tabctrlAllControl
            // 
            this.tabctrlAllControl.Controls.Add(this.tabpgManageReports);
            this.tabctrlAllControl.Controls.Add(this.tabpgCustomizeMenus);
            this.tabctrlAllControl.ItemSize = new Size(0, 15);
            this.tabctrlAllControl.Location = new Point(13, 12);
            this.tabctrlAllControl.Name = "tabctrlAllControl";
            this.tabctrlAllControl.SelectedIndex = 0;
            this.tabctrlAllControl.Size = new Size(520, 255);
            this.tabctrlAllControl.TabIndex = 0;
            // 
            // tabpgManageReports
            // 
            this.tabpgManageReports.Controls.Add(this.btnDeleteReport);
            this.tabpgManageReports.Controls.Add(this.label2);
            this.tabpgManageReports.Controls.Add(this.label1);
            this.tabpgManageReports.Controls.Add(this.btnDown);
            this.tabpgManageReports.Controls.Add(this.btnUp);
            this.tabpgManageReports.Controls.Add(this.lstReports);
            this.tabpgManageReports.Controls.Add(this.tvwManageReportMenus);
            this.tabpgManageReports.Location = new Point(4, 19);
            this.tabpgManageReports.Name = "tabpgManageReports";
            this.tabpgManageReports.Padding = new Padding(3);
            this.tabpgManageReports.Size = new Size(512, 232);
            this.tabpgManageReports.TabIndex = 0;
            this.tabpgManageReports.Text = "Manage reports";
            this.tabpgManageReports.UseVisualStyleBackColor = true;
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.Condition = "";
            this.btnDeleteReport.DatasourceForOtherInfo = null;
            this.btnDeleteReport.Location = new Point(479, 88);
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Size = new Size(26, 23);
            cmStatusStripHelp3.Source = null;
            cmStatusStripHelp3.Text = "";
            this.btnDeleteReport.StatusStripHelp = cmStatusStripHelp3;
            this.btnDeleteReport.TabIndex = 6;
            this.btnDeleteReport.TableName = default(PresentationRepository.SearchFor);
            this.btnDeleteReport.Text = "X";
            this.btnDeleteReport.UseVisualStyleBackColor = true;
            this.btnDeleteReport.Click += new EventHandler(this.btnDeleteReport_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(193, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Reports";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Menus";
            // 
            // btnDown
            // 
            this.btnDown.Condition = "";
            this.btnDown.DatasourceForOtherInfo = null;
            this.btnDown.Location = new Point(479, 59);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(26, 23);
            cmStatusStripHelp4.Source = null;
            cmStatusStripHelp4.Text = "";
            this.btnDown.StatusStripHelp = cmStatusStripHelp4;
            this.btnDown.TabIndex = 5;
            this.btnDown.TableName = default(PresentationRepository.SearchFor);
            this.btnDown.Text = "↓";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Condition = "";
            this.btnUp.DatasourceForOtherInfo = null;
            this.btnUp.Location = new Point(479, 30);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(26, 23);
            cmStatusStripHelp5.Source = null;
            cmStatusStripHelp5.Text = "";
            this.btnUp.StatusStripHelp = cmStatusStripHelp5;
            this.btnUp.TabIndex = 4;
            this.btnUp.TableName = default(PresentationRepository.SearchFor);
            this.btnUp.Text = "↑";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // lstReports
            // 
            this.lstReports.FormattingEnabled = true;
            this.lstReports.GotoNextControlWithEnterKey = true;
            this.lstReports.Location = new Point(196, 30);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new Size(277, 186);
            cmStatusStripHelp6.Source = null;
            cmStatusStripHelp6.Text = "";
            this.lstReports.StatusStripHelp = cmStatusStripHelp6;
            this.lstReports.TabIndex = 3;
            // 
            // tvwManageReportMenus
            // 
            this.tvwManageReportMenus.BackColor = Color.White;
            this.tvwManageReportMenus.ChildCode = "";
            this.tvwManageReportMenus.ChildName = "";
            this.tvwManageReportMenus.ChildSearchCondition = "";
            this.tvwManageReportMenus.HideCheckBox = true;
            this.tvwManageReportMenus.HideSelection = false;
            this.tvwManageReportMenus.Location = new Point(10, 30);
            this.tvwManageReportMenus.Name = "tvwManageReportMenus";
            this.tvwManageReportMenus.ParentCode = "";
            this.tvwManageReportMenus.ParentSearchCondition = "";
            this.tvwManageReportMenus.Size = new Size(180, 186);
            cmStatusStripHelp7.Source = null;
            cmStatusStripHelp7.Text = "";
            this.tvwManageReportMenus.StatusStripHelp = cmStatusStripHelp7;
            this.tvwManageReportMenus.TabIndex = 1;
            this.tvwManageReportMenus.AfterSelect += new TreeViewEventHandler(this.tvwManageReportMenus_AfterSelect);
            // 
            // tabpgCustomizeMenus
            // 
            this.tabpgCustomizeMenus.Controls.Add(this.btnApply);
            this.tabpgCustomizeMenus.Controls.Add(this.btnAddMain);
            this.tabpgCustomizeMenus.Controls.Add(this.btnAddChild);
            this.tabpgCustomizeMenus.Controls.Add(this.tvwCustomizeMenus);
            this.tabpgCustomizeMenus.Controls.Add(this.lblCustomizeMenuList);
            this.tabpgCustomizeMenus.Controls.Add(this.btnMoveDown);
            this.tabpgCustomizeMenus.Controls.Add(this.btnMoveUp);
            this.tabpgCustomizeMenus.Controls.Add(this.btnDeleteMenu);
            this.tabpgCustomizeMenus.Location = new Point(4, 19);
            this.tabpgCustomizeMenus.Name = "tabpgCustomizeMenus";
            this.tabpgCustomizeMenus.Padding = new Padding(3);
            this.tabpgCustomizeMenus.Size = new Size(512, 232);
            this.tabpgCustomizeMenus.TabIndex = 1;
            this.tabpgCustomizeMenus.Text = "Customize menus";
            this.tabpgCustomizeMenus.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.Condition = "";
            this.btnApply.DatasourceForOtherInfo = null;
            this.btnApply.Location = new Point(431, 191);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            cmStatusStripHelp8.Source = null;
            cmStatusStripHelp8.Text = "";
            this.btnApply.StatusStripHelp = cmStatusStripHelp8;
            this.btnApply.TabIndex = 13;
            this.btnApply.TableName = default(PresentationRepository.SearchFor);
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnAddMain
            // 
            this.btnAddMain.Condition = "";
            this.btnAddMain.DatasourceForOtherInfo = null;
            this.btnAddMain.Location = new Point(431, 104);
            this.btnAddMain.Name = "btnAddMain";
            this.btnAddMain.Size = new Size(75, 23);
            cmStatusStripHelp9.Source = null;
            cmStatusStripHelp9.Text = "";
            this.btnAddMain.StatusStripHelp = cmStatusStripHelp9;
            this.btnAddMain.TabIndex = 12;
            this.btnAddMain.TableName = default(PresentationRepository.SearchFor);
            this.btnAddMain.Text = "Add &main";
            this.btnAddMain.UseVisualStyleBackColor = true;
            this.btnAddMain.Click += new EventHandler(this.btnAddMain_Click);
            // 
            // btnAddChild
            // 
            this.btnAddChild.Condition = "";
            this.btnAddChild.DatasourceForOtherInfo = null;
            this.btnAddChild.Location = new Point(431, 133);
            this.btnAddChild.Name = "btnAddChild";
            this.btnAddChild.Size = new Size(75, 23);
            cmStatusStripHelp10.Source = null;
            cmStatusStripHelp10.Text = "";
            this.btnAddChild.StatusStripHelp = cmStatusStripHelp10;
            this.btnAddChild.TabIndex = 11;
            this.btnAddChild.TableName = default(PresentationRepository.SearchFor);
            this.btnAddChild.Text = "Add &child";
            this.btnAddChild.UseVisualStyleBackColor = true;
            this.btnAddChild.Click += new EventHandler(this.btnAddChild_Click);
            // 
            // tvwCustomizeMenus
            // 
            this.tvwCustomizeMenus.BackColor = Color.White;
            this.tvwCustomizeMenus.ChildCode = "";
            this.tvwCustomizeMenus.ChildName = "";
            this.tvwCustomizeMenus.ChildSearchCondition = "";
            this.tvwCustomizeMenus.HideCheckBox = true;
            this.tvwCustomizeMenus.HideSelection = false;
            this.tvwCustomizeMenus.LabelEdit = true;
            this.tvwCustomizeMenus.Location = new Point(10, 30);
            this.tvwCustomizeMenus.Name = "tvwCustomizeMenus";
            this.tvwCustomizeMenus.ParentCode = "";
            this.tvwCustomizeMenus.ParentSearchCondition = "";
            this.tvwCustomizeMenus.Size = new Size(415, 184);
            cmStatusStripHelp11.Source = null;
            cmStatusStripHelp11.Text = "";
            this.tvwCustomizeMenus.StatusStripHelp = cmStatusStripHelp11;
            this.tvwCustomizeMenus.TabIndex = 10;
            this.tvwCustomizeMenus.AfterLabelEdit += new NodeLabelEditEventHandler(this.tvwCustomizeMenus_AfterLabelEdit);
            this.tvwCustomizeMenus.AfterSelect += new TreeViewEventHandler(this.tvwCustomizeMenus_AfterSelect);
            // 
            // lblCustomizeMenuList
            // 
            this.lblCustomizeMenuList.AutoSize = true;
            this.lblCustomizeMenuList.Location = new Point(7, 13);
            this.lblCustomizeMenuList.Name = "lblCustomizeMenuList";
            this.lblCustomizeMenuList.Size = new Size(39, 13);
            this.lblCustomizeMenuList.TabIndex = 9;
            this.lblCustomizeMenuList.Text = "Menus";
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Condition = "";
            this.btnMoveDown.DatasourceForOtherInfo = null;
            this.btnMoveDown.Location = new Point(431, 59);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new Size(75, 23);
            cmStatusStripHelp12.Source = null;
            cmStatusStripHelp12.Text = "";
            this.btnMoveDown.StatusStripHelp = cmStatusStripHelp12;
            this.btnMoveDown.TabIndex = 7;
            this.btnMoveDown.TableName = default(PresentationRepository.SearchFor);
            this.btnMoveDown.Text = "&Down";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Condition = "";
            this.btnMoveUp.DatasourceForOtherInfo = null;
            this.btnMoveUp.Location = new Point(431, 30);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new Size(75, 23);
            cmStatusStripHelp13.Source = null;
            cmStatusStripHelp13.Text = "";
            this.btnMoveUp.StatusStripHelp = cmStatusStripHelp13;
            this.btnMoveUp.TabIndex = 6;
            this.btnMoveUp.TableName = default(PresentationRepository.SearchFor);
            this.btnMoveUp.Text = "&Up";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
            // 
            // btnDeleteMenu
            // 
            this.btnDeleteMenu.Condition = "";
            this.btnDeleteMenu.DatasourceForOtherInfo = null;
            this.btnDeleteMenu.Location = new Point(431, 162);
            this.btnDeleteMenu.Name = "btnDeleteMenu";
            this.btnDeleteMenu.Size = new Size(75, 23);
            cmStatusStripHelp14.Source = null;
            cmStatusStripHelp14.Text = "";
            this.btnDeleteMenu.StatusStripHelp = cmStatusStripHelp14;
            this.btnDeleteMenu.TabIndex = 5;
            this.btnDeleteMenu.TableName = default(PresentationRepository.SearchFor);
            this.btnDeleteMenu.Text = "&Delete";
            this.btnDeleteMenu.UseVisualStyleBackColor = false;
            this.btnDeleteMenu.Click += new EventHandler(this.btnDeleteMenu_Click);
            // 
            // winfOrganizeMenusAndReports
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(542, 308);
            this.Controls.Add(this.tabctrlAllControl);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "winfOrganizeMenusAndReports";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Organize Menus & Reports";
            ((ISupportInitialize)(this.errpErrorProvider)).EndInit();
            this.tabctrlAllControl.ResumeLayout(false);
            this.tabpgManageReports.ResumeLayout(false);
            this.tabpgManageReports.PerformLayout();
            this.tabpgCustomizeMenus.ResumeLayout(false);
            this.tabpgCustomizeMenus.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reserved captions; their ToString names are compared with upper-cased labels, so
        /// renaming a member changes which captions are refused and which node locks the buttons.
        /// </summary>
        private enum ActionMenus
        {
            ACTION,
            NEW,
            ORGANIZE,
            EXIT
        };
    }
}
