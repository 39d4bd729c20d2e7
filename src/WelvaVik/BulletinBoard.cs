/*
 * Shows a two-pane bulletin board: a folder tree on the left and a document grid on the right,
 * both built from two fixed arrays that ReadBulletinBoard fills from the raw strings returned by
 * ccAccess. An array index is the identity the UI works with, carried in tree node names as
 * "DIR#n" and in grid row tags as "FILE#n" or "DIR#n", and parsed back with String2Int. Load reads
 * the data and calls DisplayTree; selecting a node runs treeViewBB_AfterSelect, which sets
 * SelDirNr, enables buttons from the folder's permission flags and fills the grid through
 * DisplayList. Every add, edit, move or delete changes an array entry in place, stores that entry
 * through StoreBBDir or StoreBBFile, and redraws the tree or grid. Deleting only sets a Deleted
 * flag, and the trash folder (SystemID 2) lists the flagged entries; slot 0 of each array is a
 * dummy, so index 0 means "none" and can still be read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PRILARIX.WelvaVik
{
    public partial class BulletinBoard : Form
    {
        /// <summary>
        /// Prefix of a folder node's name; the folder's index in bbDirList follows, so "DIR#5" is
        /// parsed back to 5 with Substring(DIRNODENAME.Length).
        /// </summary>
        private const string DIRNODENAME = "DIR#";
        /// <summary>
        /// Prefix of a document row's tag in the grid, followed by the document's index in
        /// bbFileList, e.g. "FILE#12".
        /// </summary>
        private const string FILENODENAME = "FILE#";
        /// <summary>
        /// Both arrays are allocated once at these sizes and never grown, so bbDirAnz must stay
        /// below 1000 and bbFileAnz below 10000, because the pre-increments used for appending
        /// write to index count + 1.
        /// </summary>
        private const int BBMAXDIRS = 1000;
        private const int BBMAXFILES = 10000;

        // aktuelle Verzeichnisse und Dokumente
        public int bbDirAnz = 0;
        /// <summary>
        /// Folders live at indices 1..bbDirAnz: 0 is a dummy, 1 the root, 2 the trash, and 3 onward
        /// the user folders; each folder's Parent field holds the index of its parent in this
        /// array.
        /// </summary>
        public BulletinBoardDir[] bbDirList;
        /// <summary>
        /// Number of documents in use; they occupy indices 1..bbFileAnz.
        /// </summary>
        public int bbFileAnz = 0;
        /// <summary>
        /// Each document keeps two links to its folder: Ordner is the folder's index and OrdnerID
        /// its GUID, and moves update both.
        /// </summary>
        public BulletinBoardFile[] bbFileList;

        /// <summary>
        /// Node that was last under the cursor during a drag over the tree; compared on every
        /// DragOver to detect a change.
        /// </summary>
        public TreeNode HoverNode;
        /// <summary>
        /// Index of the selected folder, 0 when no folder node is selected; AfterSelect sets it,
        /// and the buttons and grid refreshes read it.
        /// </summary>
        public int SelDirNr;

        public BulletinBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads permissions and data before the first display; DisplayTree needs the arrays filled
        /// by ReadBulletinBoard.
        /// </summary>
        private void BulletinBoard_Load(object sender, EventArgs e)
        {
            this.Text = Context.RunContext.BulletinBoardName;
            Context.RunContext.CheckLicence();

            // control initalization
            tsbDirAdd.Enabled = tsbDirEdit.Enabled = tsbDirDel.Enabled = Context.RunContext.AdminAccessGranted;
            // The admin button is only for obtaining admin rights, so it is disabled once they are
            // granted.
            tsbAdmin.Enabled = !Context.RunContext.AdminAccessGranted;
            // The group list is requested only when none is cached in RunContext, so later
            // openings of the form reuse it.
            if (Context.RunContext.UsrGrpList == null) Context.RunContext.UsrGrpList = Context.RunContext.accessAD.AD_GetUsrGroups(Context.RunContext.UserName);

            // read message board details
            ReadBulletinBoard();
            // No node is named "DIR#0", so DisplayTree selects the first top-level node and
            // expands the whole tree.
            DisplayTree(0);
        }

        private void BulletinBoard_Shown(object sender, EventArgs e)
        {
            // Overwrites what AfterSelect set for these three buttons while Load built the tree,
            // so for an admin all three are enabled until the next selection.
            tsbDirAdd.Enabled = tsbDirEdit.Enabled = tsbDirDel.Enabled = Context.RunContext.AdminAccessGranted;
            treeViewBB.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Closes the form.
            Close();
        }

        /// <summary>
        /// Rebuilds both arrays from scratch. Root and trash get built-in defaults that a stored
        /// record replaces when it carries their GUID. Parent and folder indices are then resolved
        /// from the GUIDs, and permissions are computed last, after every folder is in place.
        /// </summary>
        public void ReadBulletinBoard()
        {
            // Starts at 2 so the first user folder is stored at index 3 by the pre-increment
            // below.
            bbDirAnz = 2;
            bbDirList = new BulletinBoardDir[BBMAXDIRS];
            // Index 0 is never a real folder; a SelDirNr of 0 reads this entry's flags, and
            // Guid.Empty here keeps it apart from loaded folders.
            bbDirList[0] = new BulletinBoardDir(); // dummy entry for array positions of subdirs and files
            bbDirList[0].ID = Guid.Empty;
            // root node
            bbDirList[1] = new BulletinBoardDir(Context.RunContext.BulletinBoardName, 0);
            // SystemID 1 marks the root; DisplaySubTree puts any folder with a nonzero SystemID at
            // the top level of the tree.
            bbDirList[1].SystemID = 1;
            bbDirList[1].Description = Context.RunContext.BulletinBoardName;
            bbDirList[1].ToolTip = "aktuelle Informationen";
            bbDirList[1].Icon = "bb.ico";
            bbDirList[1].IconOpen = "bb.ico";
            bbDirList[1].ID = DEF.BBROOTGUID;
            // Readable by the group DEF.JEDER, with empty delete and modify permission strings,
            // and without inheritance of permissions or file types.
            bbDirList[1].PermRead = DEF.JEDER;
            bbDirList[1].InheritPerms = false;
            bbDirList[1].PermDelete = bbDirList[1].PermModify = "";
            bbDirList[1].InheritFTypes= false;
            // trash node
            bbDirList[2] = new BulletinBoardDir("Papierkorb", 0);
            // SystemID 2 marks the trash; the code tests this value to block editing, block
            // subfolders and switch the grid to deleted entries.
            bbDirList[2].SystemID = 2;
            bbDirList[2].Description = "gelöschte Ordner und Dokumente";
            bbDirList[2].ToolTip = "gelöschte Ordner und Dokumente";
            bbDirList[2].Icon = "trash.ico";
            bbDirList[2].IconOpen = "trash.ico";
            bbDirList[2].ID = DEF.BBTRASHGUID;
            bbDirList[2].PermRead = DEF.JEDER;
            bbDirList[2].PermDelete = bbDirList[2].PermModify = "";
            bbDirList[2].InheritPerms = false;
            bbDirList[2].InheritFTypes= false;

            // One string per stored folder; null or empty strings are skipped.
            string[] BBDirStrings = Context.RunContext.ccAccess.ReadBBDirRawData();

            // zu initialisierende Ordnerstruktur
            int n;
            for (n = 0; n < BBDirStrings.Length; n++) if (!string.IsNullOrEmpty(BBDirStrings[n]))
            {
                BulletinBoardDir bbDir = new BulletinBoardDir();
                bbDir.SetSaveData(BBDirStrings[n]);
                // A record with the root or trash GUID replaces the default in slot 1 or 2, and if
                // several carry the same GUID the last one wins. Any other record is appended. For
                // input [A, root, B], A goes to 3, root replaces 1, B goes to 4 and bbDirAnz ends
                // at 4.
                if (bbDir.ID == DEF.BBROOTGUID) bbDirList[1] = bbDir;
                if (bbDir.ID == DEF.BBTRASHGUID) bbDirList[2] = bbDir;
                if (bbDir.ID != DEF.BBROOTGUID && bbDir.ID != DEF.BBTRASHGUID) bbDirList[++bbDirAnz] = bbDir;
            }
            // Parent ermitteln
            for (n = 3; n <= bbDirAnz; n++)
            {
                // Resolves Parent for user folders only. An empty or self-referencing ParentID is
                // rewritten to the root GUID, and the first other folder with a matching ID
                // becomes the parent. If no folder matches, Parent stays 1, so folders whose
                // parent GUID is unknown appear under the root. The search includes slots 1 and 2,
                // so a folder whose parent is the trash gets Parent 2.
                bbDirList[n].Parent = 1; // default Root
                if (bbDirList[n].ParentID == Guid.Empty) bbDirList[n].ParentID = DEF.BBROOTGUID;
                if (bbDirList[n].ParentID == bbDirList[n].ID) bbDirList[n].ParentID = DEF.BBROOTGUID;
                for (int i = 1; i <= bbDirAnz; i++)
                    if (bbDirList[n].ParentID == bbDirList[i].ID && n != i) { bbDirList[n].Parent = i; break;  }
            }

            // aktuelle Dateiliste
            bbFileAnz = 0;
            // Document entries are numbered in the order the strings arrive, starting at 1.
            bbFileList = new BulletinBoardFile[BBMAXFILES];
            // Index 0 is reserved so that 0 can stand for "no document".
            bbFileList[0] = new BulletinBoardFile(); // dummy entry needed - 0 = not found
            string[] BBFileStrings = Context.RunContext.ccAccess.ReadBBFileRawData();

            // zu initialisierende Dateiliste
            for (n = 0; n < BBFileStrings.Length; n++) if (!string.IsNullOrEmpty(BBFileStrings[n]))
            {
                // Pre-increment: the first stored document goes to index 1 and bbFileAnz ends
                // equal to the number of non-empty strings.
                bbFileList[++bbFileAnz] = new BulletinBoardFile();
                bbFileList[bbFileAnz].SetSaveData(BBFileStrings[n]);
            }
            // Index auf Ordner zurückrechnen
            for (n = 1; n <= bbFileAnz; n++)
            {
                // Resolves Ordner from OrdnerID. When no folder matches, Ordner stays 1 (root),
                // while OrdnerID keeps the unmatched GUID, which DisplayList uses when it builds
                // trash paths.
                bbFileList[n].Ordner = 1;
                if (bbFileList[n].OrdnerID == Guid.Empty) bbFileList[n].OrdnerID = DEF.BBROOTGUID;
                for (int i = 1; i <= bbDirAnz; i++)
                    if (bbFileList[n].OrdnerID == bbDirList[i].ID) { bbFileList[n].Ordner = i; break;  }
            }

            // Berechtigungen ermitteln
            for (n = 1; n <= bbDirAnz; n++) bbDirList[n].CalcUserPermissions();
        }

        /// <summary>
        /// First copies each folder's expanded state back into bbDirList, since the nodes are about
        /// to be discarded. It then rebuilds the tree and selects the node "DIR#" + SelectedDirNr,
        /// falling back to the first top-level node when that folder is not shown (deleted, hidden
        /// or 0).
        /// </summary>
        public void DisplayTree(int SelectedDirNr)
        {
            TreeView tv = treeViewBB;

            // save current expanded status

            for (int i = 0; i < tv.Nodes.Count; i++)
                SaveTreeNodeStatus(tv.Nodes[i]);

            // einlesen und anzeigen

            tv.Nodes.Clear();
            TreeNode SelectedNode = null;
            // Starts with ParentDirNr 0; root and trash, which have a nonzero SystemID, are added
            // as top-level nodes.
            this.DisplaySubTree(null, 0);

            // Searches all levels of the tree, not only the top level.
            TreeNode[] nodes = tv.Nodes.Find(DIRNODENAME + SelectedDirNr, true);
            // The fallback needs at least one top-level node, which the root and trash provide as
            // long as they are shown.
            if (nodes.Length > 0) SelectedNode = nodes[0]; else SelectedNode = tv.Nodes[0];
            SelectedNode.EnsureVisible();
            // Assigning a new SelectedNode raises AfterSelect, which updates SelDirNr, the buttons
            // and the grid for this folder.
            tv.SelectedNode = SelectedNode;
            // Only the initial display, with 0, expands everything; other calls keep the states
            // restored by DisplaySubTree.
            if (SelectedDirNr == 0) tv.Nodes[0].ExpandAll();
        }

        /// <summary>
        /// Recursive: each call scans every folder for those whose Parent equals ParentDirNr, adds
        /// them, then recurses into each new node. A folder is shown when it is active and
        /// ShowToUser is set, or for any admin, but never when Deleted; because the recursion stops
        /// there, the subfolders of a skipped folder are not shown either.
        /// </summary>
        public void DisplaySubTree(TreeNode tnParent, int ParentDirNr)
        {
            TreeView tv = treeViewBB;
            string InactiveIcon = "cn_inactive.ico";

            for (int n = 1; n <= bbDirAnz; n++)
                if ((bbDirList[n].Active && bbDirList[n].ShowToUser || Context.RunContext.AdminAccessGranted) && !bbDirList[n].Deleted)
                    if (bbDirList[n].Parent == ParentDirNr)
                    {
                        TreeNode tNode = null;
                        // Empty icon names fall back to the image list keys "cn.ico" and
                        // "cn_open.ico".
                        string sIcon = string.IsNullOrEmpty(bbDirList[n].Icon) ? "cn.ico" : bbDirList[n].Icon;
                        string siIcon = string.IsNullOrEmpty(bbDirList[n].IconOpen) ? "cn_open.ico" : bbDirList[n].IconOpen;
                        // An inactive folder, which only an admin sees, gets the inactive image
                        // for its normal state only; its selected image is unchanged.
                        if (!bbDirList[n].Active) sIcon = InactiveIcon;
                        // User folders (SystemID 0) go under the parent node; folders with a
                        // nonzero SystemID are added at the top level regardless of their Parent.
                        if (bbDirList[n].SystemID == 0) tNode = tnParent.Nodes.Add(DIRNODENAME + n, bbDirList[n].Name, sIcon, siIcon);
                        else tNode = treeViewBB.Nodes.Add(DIRNODENAME + n, bbDirList[n].Name, sIcon, siIcon);
                        if (tNode != null)
                        {
                            tNode.ToolTipText = bbDirList[n].ToolTip;
                            // Children are added before Expand is called, so the folder has nodes
                            // to show when it is expanded.
                            DisplaySubTree(tNode, n);
                            // Restores the state saved by SaveTreeNodeStatus before the rebuild.
                            if (bbDirList[n].ShowExpanded) tNode.Expand();
                        }
                    }
        }

        /// <summary>
        /// Walks a subtree and stores each folder node's IsExpanded in ShowExpanded of the folder
        /// whose index is in the node name. A node without the "DIR#" prefix is skipped together
        /// with its children.
        /// </summary>
        public void SaveTreeNodeStatus(TreeNode tn)
        {
            // recursiv...
            if (tn == null) return;
            string nn = tn.Name;
            if (nn.StartsWith(DIRNODENAME))
            {
                int DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
                bbDirList[DirNr].ShowExpanded = tn.IsExpanded;
                for (int i = 0; i < tn.Nodes.Count; i++) SaveTreeNodeStatus(tn.Nodes[i]);
            }
        }

        private void treeViewBB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reset first, so a selection that is not a folder node leaves 0 and the buttons below
            // read the dummy entry at index 0.
            SelDirNr = 0;

            TreeView tv = treeViewBB;
            if (tv.SelectedNode != null)
            {
                string nn = tv.SelectedNode.Name;
                if (nn.StartsWith(DIRNODENAME)) SelDirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
            }

            // button control
            if (Context.RunContext.AdminAccessGranted)
            {
                // Admins may add subfolders to and edit any folder but the trash.
                tsbDirAdd.Enabled = tsbDirEdit.Enabled = bbDirList[SelDirNr].SystemID != 2;
                tsbDirDel.Enabled = bbDirList[SelDirNr].SystemID == 0; // only user created dirs can be deleted
            }

            // The document buttons follow the AllowModify, AllowDelete and AllowRead flags that
            // CalcUserPermissions computed for the folder.
            tsbDocAdd.Enabled = tsbDocEdit.Enabled = bbDirList[SelDirNr].AllowModify;
            tsbDocDel.Enabled = bbDirList[SelDirNr].AllowDelete;

            tsbDocSave.Enabled = tsbDocOpen.Enabled = bbDirList[SelDirNr].AllowRead;

            // display selected dir description
            tslDirDescription.Text = SelDirNr == 0 ? "" : string.IsNullOrEmpty(bbDirList[SelDirNr].Description) ? bbDirList[SelDirNr].Name : bbDirList[SelDirNr].Description;

            // The grid always follows the tree selection.
            DisplayList(SelDirNr);
        }

        /// <summary>
        /// Double-clicking a folder node opens its settings, for admins only; EditBBDir itself
        /// refuses the trash.
        /// </summary>
        private void treeViewBB_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string nn = e.Node.Name;
            if (nn.StartsWith(DIRNODENAME))
            {
                if (Context.RunContext.AdminAccessGranted)
                {
                    int DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
                    if (DirNr > 0) EditBBDir(DirNr);
                }
            }
        }

        /// <summary>
        /// Builds a new folder under the selected one and shows the settings dialog. The folder is
        /// appended to the array only when the dialog returns OK; cancelling discards it and
        /// changes nothing.
        /// </summary>
        private void tsbDirAdd_Click(object sender, EventArgs e)
        {
            if (SelDirNr == 0) return;
            DirSettings ssDlg = new DirSettings();
            ssDlg.IsNew = true;
            ssDlg.bbDir = new BulletinBoardDir("(neuer Ordner)", 0);
            ssDlg.bbDir.Parent = SelDirNr;
            // Sets both links to the parent: the index for the tree, the GUID for storage.
            ssDlg.bbDir.ParentID = bbDirList[SelDirNr].ID;
            ssDlg.ShowDialog();
            if (ssDlg.OK)
            {
                // The pre-increment makes bbDirAnz the new folder's index, which the next lines
                // use to compute its permissions, select it in the redrawn tree and store it.
                bbDirList[++bbDirAnz] = ssDlg.bbDir;
                bbDirList[bbDirAnz].CalcUserPermissions();
                DisplayTree(bbDirAnz);
                Context.RunContext.ccAccess.StoreBBDir(bbDirList[bbDirAnz]);
            }
        }

        private void tsbDirEdit_Click(object sender, EventArgs e)
        {
            // SelDirNr is 0 when no folder node is selected; nothing is done then.
            if (SelDirNr > 0) EditBBDir(SelDirNr);
        }

        /// <summary>
        /// The dialog works on a clone, so Cancel leaves the stored entry untouched. On OK the
        /// clone replaces the entry at the same index, permissions are recomputed for every folder,
        /// the tree is redrawn with this folder selected, and the entry is stored.
        /// </summary>
        public void EditBBDir(int DirNr)
        {
            if (DirNr > 0)
            {
                // The trash folder cannot be edited.
                if (bbDirList[DirNr].SystemID == 2) return;
                BulletinBoardDir backup = bbDirList[DirNr].Clone(true);
                DirSettings ssDlg = new DirSettings();
                ssDlg.bbDir = backup;
                ssDlg.ShowDialog();
                if (ssDlg.OK)
                {
                    bbDirList[DirNr] = ssDlg.bbDir;
                    for (int n = 1; n <= bbDirAnz; n++) bbDirList[n].CalcUserPermissions();
                    DisplayTree(DirNr);
                    Context.RunContext.ccAccess.StoreBBDir(bbDirList[DirNr]);
                }
            }
        }

        private void tsbDirDel_Click(object sender, EventArgs e)
        {
            // Only user folders (SystemID 0) can be deleted; the question shows how many documents
            // GetFileCount reports for the folder.
            if (SelDirNr > 0 && bbDirList[SelDirNr].SystemID == 0)
            {
                int cDT = bbDirList[SelDirNr].GetFileCount(bbFileList, bbFileAnz);
                DialogResult yn = MessageBox.Show("Ordner '" + bbDirList[SelDirNr].Name + "' mit " + cDT + " Dateien löschen?", "Ordner löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No and Cancel both leave the folder as it is.
                if (yn == DialogResult.Yes) DelBBDir(SelDirNr);
            }
        }

        /// <summary>
        /// Soft delete. Documents whose OrdnerID equals the folder's ID are flagged Deleted and
        /// stored one by one, but only while the folder itself is not yet deleted. The folder gets
        /// Deleted, the time and the user, and is stored. Its subfolders keep their flags but
        /// disappear from the tree, because DisplaySubTree does not descend into a deleted folder.
        /// </summary>
        public void DelBBDir(int DirNr)
        {
            // Ordner den Gelöscht-Status zuweisen
            if (DirNr > 0 && bbDirList[DirNr].SystemID == 0)
            {
                for (int i = 1; i <= bbFileAnz; i++)
                    if (bbFileList[i].OrdnerID == bbDirList[DirNr].ID && !bbDirList[DirNr].Deleted)
                    {
                        bbFileList[i].Deleted = true;
                        Context.RunContext.ccAccess.StoreBBFile(bbFileList[i]);
                    }
                bbDirList[DirNr].Deleted = true;
                bbDirList[DirNr].DeleteDate = DateTime.Now;
                bbDirList[DirNr].DeletedBy = Context.RunContext.UserName;
                // Selects the parent folder, since the deleted folder is no longer shown.
                DisplayTree(bbDirList[DirNr].Parent);
                Context.RunContext.ccAccess.StoreBBDir(bbDirList[DirNr]);
            }
        }

        private void tsbAdmin_Click(object sender, EventArgs e)
        {
            // May grant admin rights; the tree is then redrawn because admins also see inactive
            // and hidden folders.
            Context.RunContext.CheckAdminAccess(false);
            tsbAdmin.Enabled = !Context.RunContext.AdminAccessGranted;
            // A local variable: the field SelDirNr is left as it is here.
            int SelDirNr = 0;
            if (treeViewBB.SelectedNode != null)
            {
                string nn = treeViewBB.SelectedNode.Name;
                if (nn.StartsWith(DIRNODENAME)) SelDirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
            }
            DisplayTree(SelDirNr);
        }

        private void treeViewBB_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Drags the tree node object itself; the drop handlers read it back with
            // GetData(typeof(TreeNode)).
            DoDragDrop(e.Item, DragDropEffects.Move);

        }

        /// <summary>
        /// A dragged tree node may be moved only by an admin and only when it is a user folder
        /// (SystemID 0). Rows dragged from the grid are always accepted here; permissions for them
        /// are checked on drop.
        /// </summary>
        private void treeViewBB_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)) && Context.RunContext.AdminAccessGranted)
            {
                TreeNode data = e.Data.GetData(typeof(TreeNode)) as TreeNode;

                // SourceNode = data
                int DirNr = 0;

                string nn = data.Name;
                if (nn.StartsWith(DIRNODENAME)) DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
                if (bbDirList[DirNr].SystemID == 0) e.Effect = DragDropEffects.Move;
                else e.Effect = DragDropEffects.None;
            }
            if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection))) e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Handles two kinds of drop. A dragged folder node is passed to MoveBBDir. Dragged grid
        /// rows either go to the trash, which soft-deletes the documents, or move into the target
        /// folder, which reparents documents and, for admins, folders. Each document is checked
        /// against the rights of its current folder and of the target.
        /// </summary>
        private void treeViewBB_DragDrop(object sender, DragEventArgs e)
        {
            // node movement done here
            if (e.Data.GetDataPresent(typeof(TreeNode)) && Context.RunContext.AdminAccessGranted)
            {
                TreeNode data = e.Data.GetData(typeof(TreeNode)) as TreeNode;

                // SourceNode = data
                int DirNr = 0;

                string nn = data.Name;
                if (nn.StartsWith(DIRNODENAME)) DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));

                // TargetNode
                Point p = treeViewBB.PointToClient(new Point(e.X, e.Y));
                TreeNode data2 = treeViewBB.GetNodeAt(p);
                // Dropping on empty space in the tree does nothing.
                if (data2 == null) return;
                int DirNr2 = 0;

                nn = data2.Name;
                if (nn.StartsWith(DIRNODENAME)) DirNr2 = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));

                // Move DirNr to DirNr2
                MoveBBDir(DirNr, DirNr2);
            }

            // management of file movement
            if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
            {
                // TargetNode
                Point p = treeViewBB.PointToClient(new Point(e.X, e.Y));
                TreeNode data2 = treeViewBB.GetNodeAt(p);
                if (data2 == null) return;
                int DirNr2 = 0;

                string nn = data2.Name;
                if (nn.StartsWith(DIRNODENAME)) DirNr2 = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));

                // sourceList of Rows or Nodes
                DataGridViewSelectedRowCollection selRows = e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) as DataGridViewSelectedRowCollection;
                string sTag;

                // in trash
                if (bbDirList[DirNr2].SystemID == 2)
                {
                    for (int i = 0; i < selRows.Count; i++)
                    {
                        sTag = selRows[i].Tag.ToString();
                        if (sTag.StartsWith(FILENODENAME))
                        {
                            int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));

                            // Needs delete rights in the document's current folder, found through
                            // its Ordner index, unless the user is an admin.
                            if (Context.RunContext.AdminAccessGranted || bbDirList[bbFileList[FileNr].Ordner].AllowDelete) // file access granted in current folder (within CheckAccessOK())
                            {
                                bbFileList[FileNr].Deleted = true;
                                bbFileList[FileNr].DeletedBy = Context.RunContext.UserName;
                                bbFileList[FileNr].DeleteDate = DateTime.Now;
                                Context.RunContext.ccAccess.StoreBBFile(bbFileList[FileNr]);
                            }
                            else MessageBox.Show("Sie haben nicht die Berechtigung, Dateien aus dem Ordner '" + bbDirList[bbFileList[FileNr].Ordner].Name + "' zu entfernen.", "Dateien löschen", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    // Refreshes the grid of the selected folder, from which the rows were dragged.
                    DisplayList(SelDirNr);
                }
                else // move into dirnr2
                {
                    for (int i = 0; i < selRows.Count; i++)
                    {
                        sTag = selRows[i].Tag.ToString();
                        if (sTag.StartsWith(FILENODENAME))
                        {
                            int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                            // Moving needs delete rights in the source folder and modify rights in
                            // the target folder; an admin skips both checks.
                            if (Context.RunContext.AdminAccessGranted || bbDirList[bbFileList[FileNr].Ordner].AllowDelete) // file access granted in current folder (within CheckAccessOK())
                            {
                                if (Context.RunContext.AdminAccessGranted || bbDirList[DirNr2].AllowModify)
                                {
                                    bbFileList[FileNr].Ordner = DirNr2;
                                    bbFileList[FileNr].OrdnerID = bbDirList[DirNr2].ID;
                                    // Clearing Deleted means that dragging a document from the
                                    // trash into a folder restores it.
                                    bbFileList[FileNr].Deleted = false; // undelete just in case...
                                    Context.RunContext.ccAccess.StoreBBFile(bbFileList[FileNr]);
                                }
                                else MessageBox.Show("Sie haben nicht die Berechtigung, Dateien im Ordner '" + bbDirList[DirNr2].Name + "' hinzuzufügen.", "Dateien verschieben", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                            else MessageBox.Show("Sie haben nicht die Berechtigung, Dateien aus dem Ordner '" + bbDirList[bbFileList[FileNr].Ordner].Name + "' zu entfernen.", "Dateien verschieben", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }

                        // Folder rows come from the trash view; dropping one on a folder reparents
                        // and undeletes it, for admins only.
                        if (sTag.StartsWith(DIRNODENAME))
                        {
                            if (Context.RunContext.AdminAccessGranted)
                            {
                                int DirNr = Context.RunContext.String2Int(sTag.Substring(DIRNODENAME.Length));
                                // A folder dropped on itself is skipped.
                                if (DirNr != DirNr2)
                                {
                                    bbDirList[DirNr].Parent = DirNr2;
                                    bbDirList[DirNr].ParentID = bbDirList[DirNr2].ID;
                                    bbDirList[DirNr].Deleted = false; // undelete just in case...
                                    Context.RunContext.ccAccess.StoreBBDir(bbDirList[DirNr]);
                                }
                            }
                            else MessageBox.Show("Sie haben nicht die Berechtigung, Ordner zu löschen.", "Ordner löschen", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                    // Folders may have changed parents, so the tree is redrawn before the grid.
                    DisplayTree(SelDirNr);
                    DisplayList(SelDirNr);
                }
            }
        }

        /// <summary>
        /// Win32 SendMessage, used by DragOver to send a message to the tree's window handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Runs repeatedly while something is dragged over the tree. Within 20 pixels of the bottom
        /// edge it sends message 0x115 with wParam 1, within 20 pixels of the top edge with wParam
        /// 0, then tracks which node is under the cursor.
        /// </summary>
        private void treeViewBB_DragOver(object sender, DragEventArgs e)
        {
            // Uses the live cursor position, converted to tree coordinates, rather than the
            // event's coordinates.
            Point pt = treeViewBB.PointToClient(Cursor.Position);

            if (pt.Y + 20 > treeViewBB.Height) SendMessage(this.treeViewBB.Handle, 0x115,1, 0);
            else if (pt.Y < 20) SendMessage(this.treeViewBB.Handle, 0x115,0, 0);

            TreeNode curNode = treeViewBB.GetNodeAt(pt);

            // Acts only when the cursor has moved onto a different node or off all nodes; both the
            // previous and the current node get black text on white, and the current one is
            // remembered.
            if (HoverNode != curNode)
            {
                if (HoverNode != null)
                {
                    HoverNode.ForeColor = Color.Black;
                    HoverNode.BackColor = Color.White;
                }

                if (curNode != null)
                {
                    curNode.ForeColor = Color.Black;
                    curNode.BackColor = Color.White;
                }
                HoverNode = curNode;
            }
        }

        /// <summary>
        /// Moves a folder under another folder, or into the trash when the target is SystemID 2. It
        /// returns without change when source and target are the same or when the target lies
        /// inside the source. That test walks up from the target's parent through Parent until it
        /// reaches 0; for source 3 and target 5 with 5.Parent = 4 and 4.Parent = 3 the walk visits
        /// 4 and then 3 and stops the move.
        /// </summary>
        public void MoveBBDir(int SourceDirNr, int TargetDirNr)
        {
            if (SourceDirNr == TargetDirNr) return;
            for (int id = bbDirList[TargetDirNr].Parent; id != 0; id = bbDirList[id].Parent)
                if (id == SourceDirNr) return; // Ziel liegt im eigenen Unterordner
            // Dropping on the trash only flags the folder; its Parent and ParentID stay unchanged
            // and its documents keep their own Deleted state.
            if (bbDirList[TargetDirNr].SystemID == 2)
            {
                // Wurzeldirectory = trash --> Move Dir to Trash
                bbDirList[SourceDirNr].Deleted = true;
                bbDirList[SourceDirNr].DeletedBy = Context.RunContext.UserName;
                bbDirList[SourceDirNr].DeleteDate = DateTime.Now;
            }
            else
            {
                // normal movement
                bbDirList[SourceDirNr].Parent = TargetDirNr;
                bbDirList[SourceDirNr].ParentID = bbDirList[TargetDirNr].ID;
                // A folder moved out of the trash to a normal folder is undeleted.
                bbDirList[SourceDirNr].Deleted = false;
            }
            Context.RunContext.ccAccess.StoreBBDir(bbDirList[SourceDirNr]);
            // Selects the moved folder; a folder now in the trash is not in the tree, so the first
            // top-level node is selected instead.
            DisplayTree(SourceDirNr);
        }

        /// <summary>
        /// Fills the grid for one folder. For the trash it shows the origin, deleted-by and
        /// delete-date columns and lists deleted documents (the user's own, or all for admins) and,
        /// for admins, deleted folders. For any other folder it hides those columns and lists the
        /// folder's undeleted documents when the folder is readable.
        /// </summary>
        public void DisplayList(int DirNr)
        {
            DataGridView dgv = dataGridViewBB;
            dgv.Rows.Clear();
            if (bbDirList[DirNr].SystemID == 2)
            {
                // trash can
                DataGridViewColumn cDIR = dgv.Columns["CDIR"];
                DataGridViewColumn cDELETEDBY = dgv.Columns["CDELETEDBY"];
                dgv.Columns["CDELETEDATE"].Visible = cDELETEDBY.Visible = cDIR.Visible = true;
                for (int i = 1; i <= bbFileAnz; i++)
                    if (bbFileList[i].Deleted && (bbFileList[i].Owner == Context.RunContext.UserName || Context.RunContext.AdminAccessGranted))
                    {
                        dgv.Rows.Add(1);
                        // The tag carries the array index, which the document buttons and drag
                        // handlers parse back.
                        dgv.Rows[dgv.Rows.Count - 1].Tag = FILENODENAME + i;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CICON"].Value = imageListBB.Images["file.ico"];

                        // voller Ordnerpfad nächster Ordner/letzter Ordner/Papierkorb
                        string path = "";
                        // Builds the origin path by following ParentID GUIDs upward. Each step
                        // searches all folders, the last match wins, and only user folders add
                        // their name, so root and trash are left out. For a document in B whose
                        // parent A lies under the root: step 1 finds B, path "\B"; step 2 finds A,
                        // path "\A\B"; step 3 finds the root, which adds nothing; the walk ends
                        // when a GUID matches no folder.
                        Guid nextParent = bbFileList[i].OrdnerID;
                        int j, steps = 0;
                        do
                        {
                            j = 0;
                            for (int n = 1; n <= bbDirAnz; n++)
                                if (bbDirList[n].ID == nextParent) j = n;

                            if (j != 0)
                            {
                                if (bbDirList[j].SystemID == 0) path = @"\" + bbDirList[j].Name + path;
                                nextParent = bbDirList[j].ParentID;
                                // A folder that names itself as its parent stops the walk at once.
                                if (bbDirList[j].ID == bbDirList[j].ParentID) j = 0; // endless loop
                            }
                        }
                        while (j != 0 && ++steps <= bbDirAnz); // no more steps than folders: ends on a parent cycle
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDIR"].Value = path;

                        dgv.Rows[dgv.Rows.Count - 1].Cells["CNAME"].Value = bbFileList[i].Name;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDESC"].Value = bbFileList[i].Description;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["COWNER"].Value = bbFileList[i].Owner;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CCREATED"].Value = bbFileList[i].Created;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDELETEDATE"].Value = bbFileList[i].DeleteDate;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDELETEDBY"].Value = bbFileList[i].DeletedBy;
                    }
                // Deleted folders are listed only for admins, with a "DIR#" tag so that dragging
                // one onto a folder reparents it.
                for (int i = 1; i <= bbDirAnz; i++)
                    if (bbDirList[i].Deleted && Context.RunContext.AdminAccessGranted)
                    {
                        // dirs with selected subfolder marked as deleted
                        dgv.Rows.Add(1);
                        dgv.Rows[dgv.Rows.Count - 1].Tag = DIRNODENAME + i;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CICON"].Value = imageListBB.Images["cn.ico"];

                        // voller Ordnerpfad nächster Ordner/letzter Ordner/Papierkorb
                        string path = "";
                        // The same upward walk as for documents, starting at the folder's parent;
                        // there is no self-parent test here, so only the step limit ends a cycle.
                        Guid nextParent = bbDirList[i].ParentID;
                        int j, steps = 0;
                        do
                        {
                            j = 0;
                            for (int n = 1; n <= bbDirAnz; n++)
                                if (bbDirList[n].ID == nextParent) j = n;

                            if (j != 0)
                            {
                                if (bbDirList[j].SystemID == 0) path = @"\" + bbDirList[j].Name + path;
                                nextParent = bbDirList[j].ParentID;
                            }
                        }
                        while (j != 0 && ++steps <= bbDirAnz); // no more steps than folders: ends on a parent cycle
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDIR"].Value = path;

                        dgv.Rows[dgv.Rows.Count - 1].Cells["CNAME"].Value = bbDirList[i].Name;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDESC"].Value = bbDirList[i].Description;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["COWNER"].Value = bbDirList[i].Owner;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CCREATED"].Value = bbDirList[i].Created;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDELETEDATE"].Value = bbDirList[i].DeleteDate;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDELETEDBY"].Value = bbDirList[i].DeletedBy;
                    }
            }
            else
            {
                // all other nodes
                DataGridViewColumn cDIR = dgv.Columns["CDIR"];
                DataGridViewColumn cDELETEDBY = dgv.Columns["CDELETEDBY"];
                dgv.Columns["CDELETEDATE"].Visible = cDELETEDBY.Visible = cDIR.Visible = false;
                for (int i = 1; i <= bbFileAnz; i++)
                    if (bbFileList[i].Ordner == DirNr && !bbFileList[i].Deleted && bbDirList[DirNr].AllowRead)
                    {
                        dgv.Rows.Add(1);
                        dgv.Rows[dgv.Rows.Count - 1].Tag = FILENODENAME + i;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CICON"].Value = imageListBB.Images["file.ico"];
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CNAME"].Value = bbFileList[i].Name;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CDESC"].Value = bbFileList[i].Description;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["COWNER"].Value = bbFileList[i].Owner;
                        dgv.Rows[dgv.Rows.Count - 1].Cells["CCREATED"].Value = bbFileList[i].Created;
                    }
            }
        }

        /// <summary>
        /// Adds files from a multi-select dialog to the selected folder. Admins may add any file;
        /// other users only those whose extension the folder's CheckFType accepts. Each accepted
        /// file becomes a new entry with the current user and time, is stored and logged, while
        /// each refused file gets a message with the folder's allowed and blocked types. The grid
        /// is refreshed once at the end.
        /// </summary>
        private void tsbDocAdd_Click(object sender, EventArgs e)
        {
            if (treeViewBB.SelectedNode == null) return;
            string nn = treeViewBB.SelectedNode.Name;
            if (nn.StartsWith(DIRNODENAME))
            {
                int DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
                if (DirNr > 0)
                {
                    OpenFileDialog ofDlg = new OpenFileDialog();
                    ofDlg.CheckFileExists = true;
                    ofDlg.Multiselect = true;
                    ofDlg.Title = "Ordner '" + bbDirList[DirNr].Name + "': Datei(en) hinzufügen";
                    DialogResult dr = ofDlg.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        for (int i = 0; i < ofDlg.FileNames.Length; i++)
                        {
                            if (Context.RunContext.AdminAccessGranted || bbDirList[DirNr].CheckFType(Path.GetExtension(ofDlg.FileNames[i])))
                            {
                                // Appended with the pre-increment, so bbFileAnz becomes the new
                                // document's index.
                                bbFileList[++bbFileAnz] = new BulletinBoardFile(ofDlg.FileNames[i]);
                                bbFileList[bbFileAnz].Ordner = DirNr;
                                bbFileList[bbFileAnz].OrdnerID = bbDirList[DirNr].ID;
                                bbFileList[bbFileAnz].Owner = bbFileList[bbFileAnz].LastModifiedUser = Context.RunContext.UserName;
                                bbFileList[bbFileAnz].Created = bbFileList[bbFileAnz].Modified = DateTime.Now;
                                Context.RunContext.ccAccess.StoreBBFile(bbFileList[bbFileAnz]);          
                                Context.RunContext.BBLogEntry(false, bbDirList[DirNr].Name, ofDlg.FileNames[i], "ADDFILE", "Datei hinzugefügt");         
                            }
                            else
                            {
                                string message = "Die Datei '" + Path.GetFileName(ofDlg.FileNames[i]) + "' kann nicht hinzugefügt werden - der Dateityp ist unzulässig.\n";
                                message += "\nZulässige Dateitypen: " + bbDirList[DirNr].GetWhitelist();
                                message += "\nUnzulässige Dateitypen: " + bbDirList[DirNr].GetBlacklist();
                                MessageBox.Show(message, "Datei hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                        DisplayList(DirNr);
                    }
                }
            }        
        }

        /// <summary>
        /// Edits the first selected document. An existing lock is shown and may be overridden; the
        /// document is then locked, fetched to a temp file named after it, opened with the program
        /// associated with its type, and, on Yes, stored again from that temp file. The finally
        /// block releases the lock on every path, including exceptions and a No answer.
        /// </summary>
        private void tsbDocEdit_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewBB;
            if (dgv.SelectedRows.Count == 0) return;
            string sTag = dgv.SelectedRows[0].Tag.ToString();
            if (sTag.StartsWith(FILENODENAME))
            {
                int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                if (FileNr > 0)
                {
                    string bLockText = bbFileList[FileNr].QueryLock();
                    if (!string.IsNullOrEmpty(bLockText))
                    {
                        string[] bLockSplit = bLockText.Split(new string[] {Environment.NewLine}, StringSplitOptions.None);
                        string msg = "Für die Datei '" + bbFileList[FileNr].Name + "' besteht eine Bearbeitungssperre:\n";
                        msg += "  Benutzer: " + bLockSplit[0] + "\n";
                        msg += "  Gesperrt: " + (bLockSplit.Length > 1 ? bLockSplit[1] : "") + "\n";
                        msg += "\nSie können die Sperre ignorieren - das sollten Sie aber nur tun wenn Sie sicher sind, daß keine Zugriffskonflikte mehr auftreten. Möchten Sie die Sperre übergehen?";
                        DialogResult dr = MessageBox.Show(msg, "Datei bearbeiten", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Anything but Yes leaves the existing lock in place and ends here.
                        if (dr != DialogResult.Yes) return;
                    }
                    bbFileList[FileNr].SetLock();
                    try
                    {
                        // The stored copy is named by the document's GUID plus DEF.DATEXT, while
                        // the temp copy uses the document's own file name.
                        string FileName = bbFileList[FileNr].ID.ToString() + DEF.DATEXT;
                        string TempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(bbFileList[FileNr].Name));
                        if (Context.RunContext.ccAccess.GetBBFile(TempPath, FileName))
                        {
                            Process pp = new Process();
                            pp.StartInfo.FileName = TempPath;
                            // The form waits here until the started program exits.
                            if (pp.Start()) pp.WaitForExit(); // false: handed to a program already running
                        }
                        // Only Yes stores the temp file as the new content; No and Cancel keep the
                        // stored version.
                        DialogResult ynDlg = MessageBox.Show("Möchten Sie die geänderte Datei '" + bbFileList[FileNr].Name + "' übernehmen?", "Datei bearbeiten", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (ynDlg == DialogResult.Yes)
                        {
                            bbFileList[FileNr].LastModifiedUser = Context.RunContext.UserName;
                            bbFileList[FileNr].Modified = DateTime.Now;
                            // SourcePath tells StoreBBFile which local file holds the edited
                            // content.
                            bbFileList[FileNr].SourcePath = TempPath;
                            Context.RunContext.ccAccess.StoreBBFile(bbFileList[FileNr]);         
                            Context.RunContext.BBLogEntry(false, bbDirList[bbFileList[FileNr].Ordner].Name, bbFileList[FileNr].Name, "EDITFILE", "Datei editiert"); 
                        }
                    }
                    finally
                    {
                        bbFileList[FileNr].ReleaseLock();
                    }
                }
            }
        }

        /// <summary>
        /// Soft-deletes every selected document row without asking; folder rows are skipped. The
        /// button itself is enabled only when the folder's AllowDelete flag is set.
        /// </summary>
        private void tsbDocDel_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewBB;
            if (dgv.SelectedRows.Count == 0) return;
            for (int r = 0; r < dgv.SelectedRows.Count; r++)
            {
                string sTag = dgv.SelectedRows[r].Tag.ToString();
                if (sTag.StartsWith(FILENODENAME))
                {
                    int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                    bbFileList[FileNr].Deleted = true;
                    bbFileList[FileNr].DeletedBy = Context.RunContext.UserName;
                    bbFileList[FileNr].DeleteDate = DateTime.Now;
                    Context.RunContext.ccAccess.StoreBBFile(bbFileList[FileNr]);  
                    Context.RunContext.BBLogEntry(false, bbDirList[bbFileList[FileNr].Ordner].Name, bbFileList[FileNr].Name, "DELFILE", "Datei gelöscht");               
                }
            }
            // Deleted documents disappear from the grid of a normal folder.
            DisplayList(SelDirNr);
        }

        private void dataGridViewBB_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops from outside are accepted on the grid; dragged grid rows are handled
            // by the tree.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Adds dropped files to the folder selected in the tree, not to a position in the grid.
        /// The folder's AllowModify flag must be set; the per-file type check and the steps for
        /// each accepted file match tsbDocAdd_Click.
        /// </summary>
        private void dataGridViewBB_DragDrop(object sender, DragEventArgs e)
        {
            if (treeViewBB.SelectedNode == null) return;
            string nn = treeViewBB.SelectedNode.Name;
            if (nn.StartsWith(DIRNODENAME))
            {
                int DirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));

                // Checked before the DirNr > 0 test, so a non-folder selection reads the dummy
                // entry at index 0.
                if (!bbDirList[DirNr].AllowModify)
                {
                    MessageBox.Show("Sie haben nicht die Berechtigung, im Ordner '" + bbDirList[DirNr].Name + "' Dokumente hinzuzufügen oder zu ändern.", "Drag & Drop", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Effect = DragDropEffects.None;
                }
                else if (DirNr > 0)
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                        for (int i = 0; i < fileList.Length; i++)
                        {
                            if (Context.RunContext.AdminAccessGranted || bbDirList[DirNr].CheckFType(Path.GetExtension(fileList[i])))
                            {
                                bbFileList[++bbFileAnz] = new BulletinBoardFile(fileList[i]);
                                bbFileList[bbFileAnz].Ordner = DirNr;
                                bbFileList[bbFileAnz].OrdnerID = bbDirList[DirNr].ID;
                                bbFileList[bbFileAnz].Owner = bbFileList[bbFileAnz].LastModifiedUser = Context.RunContext.UserName;
                                bbFileList[bbFileAnz].Created = bbFileList[bbFileAnz].Modified = DateTime.Now;
                                Context.RunContext.ccAccess.StoreBBFile(bbFileList[bbFileAnz]);  
                                Context.RunContext.BBLogEntry(false, bbDirList[DirNr].Name, fileList[i], "ADDFILE", "Datei hinzugefügt");      
                            }
                            else
                            {
                                string message = "Die Datei '" + Path.GetFileName(fileList[i]) + "' kann nicht hinzugefügt werden - der Dateityp ist unzulässig.\n";
                                message += "\nZulässige Dateitypen: " + bbDirList[DirNr].GetWhitelist();
                                message += "\nUnzulässige Dateitypen: " + bbDirList[DirNr].GetBlacklist();
                                MessageBox.Show(message, "Datei hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                        DisplayList(DirNr);
                    }
                }
            }
        }

        private void dataGridViewBB_MouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse movement with the left or right button down starts a drag of all selected
            // rows; DoDragDrop returns only when the drag ends.
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                dataGridViewBB.DoDragDrop(dataGridViewBB.SelectedRows, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Saves documents to disk. One selected document is saved under a chosen name and then
        /// shown selected in Explorer, unless it is marked OpenOnly, in which case the user may
        /// open it instead. Several selected rows are saved into a chosen folder under their own
        /// file names.
        /// </summary>
        private void tsbDocSave_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewBB;

            // just save one file
            if (dgv.SelectedRows.Count == 1)
            {
                string sTag = dgv.SelectedRows[0].Tag.ToString();
                if (sTag.StartsWith(FILENODENAME))
                {
                    int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                    // OpenOnly documents are never saved here; Yes passes on to tsbDocOpen_Click.
                    if (bbFileList[FileNr].OpenOnly)
                    {
                        DialogResult dr = MessageBox.Show("Die Datei '" + bbFileList[FileNr].Name + "' ist nur zum Öffnen, nicht aber zum Speichern eingestellt worden. Möchten Sie die Datei öffnen?", "Kein direktes Speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.Yes) tsbDocOpen_Click(sender, e);
                    }
                    else
                    {
                        SaveFileDialog sfDlg = new SaveFileDialog();
                        sfDlg.FileName = bbFileList[FileNr].Name;
                        sfDlg.Title = "Datei abholen";
                        if (sfDlg.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(sfDlg.FileName))
                        {
                            string FileName = bbFileList[FileNr].ID.ToString() + DEF.DATEXT;
                            // Explorer is started only when the download succeeded.
                            if (Context.RunContext.ccAccess.GetBBFile(sfDlg.FileName, FileName))
                            {
                                Process pp = new Process();
                                pp.StartInfo.FileName = "explorer.exe";
                                pp.StartInfo.Arguments = "/select, \"" + sfDlg.FileName + "\"";
                                pp.Start();
                            }
                        }
                    }
                }
            }
            else if (dgv.SelectedRows.Count > 1)
            {
                // Collects the document indices first; rows without a "FILE#" tag keep 0 in the
                // map.
                int[] FileMap = new int[dgv.SelectedRows.Count];
                for (int r = 0; r < dgv.SelectedRows.Count; r++)
                {
                    string sTag = dgv.SelectedRows[r].Tag.ToString();
                    if (sTag.StartsWith(FILENODENAME))
                        FileMap[r] = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                }
                FolderBrowserDialog fbDlg = new FolderBrowserDialog();
                fbDlg.Description = "Speicherverzeichnis für " + FileMap.Length + " Dateien wählen";
                fbDlg.ShowNewFolderButton = true;
                if (fbDlg.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(fbDlg.SelectedPath))
                {
                    // A missing target folder is created; if that fails, a message is shown and
                    // nothing is saved.
                    if (!Directory.Exists(fbDlg.SelectedPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(fbDlg.SelectedPath);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Fehler beim Anlegen des Verzeichnis '" + fbDlg.SelectedPath + "':\n" + ex.Message, "Dateien speichern", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    for (int r = 0; r < FileMap.Length; r++)
                    {
                        int FileNr = FileMap[r];
                        string FileName = bbFileList[FileNr].ID.ToString() + DEF.DATEXT;
                        string LocalPath = Path.Combine(fbDlg.SelectedPath, Path.GetFileName(bbFileList[FileNr].Name));
                        // The result is not checked, so a failed download does not stop the
                        // remaining files.
                        Context.RunContext.ccAccess.GetBBFile(LocalPath, FileName);
                    }
                    // Opens the target folder with the shell when done.
                    Process.Start(fbDlg.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Fetches each selected document into the temp folder under its own file name and opens it
        /// with its associated program; a failed download skips only that file.
        /// </summary>
        private void tsbDocOpen_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewBB;

            if (dgv.SelectedRows.Count == 1)
            {
                string sTag = dgv.SelectedRows[0].Tag.ToString();
                if (sTag.StartsWith(FILENODENAME))
                {
                    int FileNr = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                    string FileName = bbFileList[FileNr].ID.ToString() + DEF.DATEXT;
                    string TempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(bbFileList[FileNr].Name));
                    if (Context.RunContext.ccAccess.GetBBFile(TempPath, FileName)) Process.Start(TempPath);
                }
            }
            else if (dgv.SelectedRows.Count > 1)
            {
                int[] FileMap = new int[dgv.SelectedRows.Count];
                for (int r = 0; r < dgv.SelectedRows.Count; r++)
                {
                    string sTag = dgv.SelectedRows[r].Tag.ToString();
                    if (sTag.StartsWith(FILENODENAME))
                        FileMap[r] = Context.RunContext.String2Int(sTag.Substring(FILENODENAME.Length));
                }
                for (int r = 0; r < FileMap.Length; r++)
                {
                    int FileNr = FileMap[r];
                    string FileName = bbFileList[FileNr].ID.ToString() + DEF.DATEXT;
                    string TempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(bbFileList[FileNr].Name));
                    if (Context.RunContext.ccAccess.GetBBFile(TempPath, FileName)) Process.Start(TempPath);
                }
            }
        }

#pragma warning disable IDE0060 // Entfernen Sie nicht verwendete Parameter
        /// <summary>
        /// Redraws the tree after the admin state may have changed, like tsbAdmin_Click but without
        /// asking for admin access; the local SelDirNr leaves the field as it is.
        /// </summary>
        private void checkBoxTestAdmin_CheckedChanged(object sender, EventArgs e)
#pragma warning restore IDE0060 // Entfernen Sie nicht verwendete Parameter
        {
            tsbAdmin.Enabled = !Context.RunContext.AdminAccessGranted;
            int SelDirNr = 0;
            if (treeViewBB.SelectedNode != null)
            {
                string nn = treeViewBB.SelectedNode.Name;
                if (nn.StartsWith(DIRNODENAME)) SelDirNr = Context.RunContext.String2Int(nn.Substring(DIRNODENAME.Length));
            }
            DisplayTree(SelDirNr);
        }

#pragma warning disable IDE0060 // Entfernen Sie nicht verwendete Parameter
        /// <summary>
        /// Double-clicking a row opens the selection only when the open button is enabled and
        /// visible, i.e. when the folder's AllowRead flag is set.
        /// </summary>
        private void dataGridViewBB_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
#pragma warning restore IDE0060 // Entfernen Sie nicht verwendete Parameter
        {
            if (tsbDocOpen.Enabled && tsbDocOpen.Visible) tsbDocOpen_Click(null, null);
        }
    }
}
