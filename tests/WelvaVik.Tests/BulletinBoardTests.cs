/*
 * Tests the bulletin board: how folders (BulletinBoardDir) and documents (BulletinBoardFile) are
 * stored in the crypto container, and how the board reads them back into its arrays bbDirList and
 * bbFileList, whose entries start at index 1. The tests also check the read rights and file-type
 * lists that folders inherit from their parents. Helpers store folders directly in the container
 * and rebuild the board the way the logged-in user sees it. A second Start on the same directory
 * checks what another user sees. Further tests drive folder moves, the trash, edit locks and
 * adding a folder through the dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class BulletinBoardTests
    {
        /// <summary>
        /// Creates and stores a folder. permRead null makes it inherit read rights from its parent,
        /// while any other value, "" included, becomes its own list. inheritFTypes false makes
        /// white and black the folder's own file-type lists.
        /// </summary>
        static BulletinBoardDir Dir(string name, Guid parent, string permRead, bool inheritFTypes = true, string white = "*", string black = "")
        {
            BulletinBoardDir dir = new BulletinBoardDir(name, 0);
            dir.ParentID = parent;
            dir.InheritPerms = permRead == null;
            dir.PermRead = permRead ?? "";
            dir.InheritFTypes = inheritFTypes;
            dir.Whitelist = white;
            dir.Blacklist = black;
            RunContext.ccAccess.StoreBBDir(dir);
            return dir;
        }

        // Schwarzes Brett des angemeldeten Benutzers, wie BulletinBoard_Load es einliest
        static BulletinBoard Board()
        {
            // The user's groups are loaded first because the rights flags are computed against
            // them while the board reads.
            RunContext.UsrGrpList = RunContext.accessAD.AD_GetUsrGroups(RunContext.UserName);
            RunContext.BulletinBoardWindow = new BulletinBoard();
            RunContext.BulletinBoardWindow.ReadBulletinBoard();
            return RunContext.BulletinBoardWindow;
        }

        static BulletinBoardDir Find(BulletinBoard bb, string name)
        {
            // Searches indices 0 to bbDirAnz; Single fails the test if the name is missing or
            // occurs twice.
            return bb.bbDirList.Take(bb.bbDirAnz + 1).Single(d => d.Name == name);
        }

        [Fact]
        public void AFolderKeepsEveryPersistedFieldThroughSaveAndLoad()
        {
            Store.Start("ANNA");
            BulletinBoardDir dir = new BulletinBoardDir("Protokolle", 1);
            dir.ParentID = Guid.NewGuid();
            dir.Description = "Sitzungen"; dir.ToolTip = "Protokolle der Sitzungen"; dir.Icon = "cn.ico"; dir.IconOpen = "cn_open.ico";
            dir.SystemID = 0; dir.Active = false; dir.Owner = "ANNA"; dir.LastModifiedSettingsUser = "BERND"; dir.LastModifiedContentUser = "CARLA";
            dir.DeletedBy = "DIRK"; dir.Created = new DateTime(2026, 1, 2, 3, 4, 5); dir.ModifiedSettings = dir.Created.AddDays(1);
            dir.ModifiedContent = dir.Created.AddDays(2); dir.DeleteDate = dir.Created.AddDays(3); dir.Deleted = true;
            dir.InheritPerms = false; dir.PermRead = "Vertrieb"; dir.PermModify = "ANNA;BERND"; dir.PermDelete = "ANNA"; dir.OwnerPrivilege = true;
            dir.InheritFTypes = false; dir.Whitelist = "pdf;txt"; dir.Blacklist = "exe";

            BulletinBoardDir read = new BulletinBoardDir();
            read.SetSaveData(dir.GetSaveData());

            // The listed fields are left out of the comparison (Parent and the Allow flags are set
            // when the board reads, as the later tests show). Every other public field must come
            // back equal through GetSaveData and SetSaveData.
            foreach (var field in typeof(BulletinBoardDir).GetFields().Where(f => !new[] { "Parent", "Content", "ShowExpanded", "ShowToUser", "AllowRead", "AllowModify", "AllowDelete" }.Contains(f.Name)))
                Assert.True(Equals(field.GetValue(dir), field.GetValue(read)), field.Name);
        }

        [Fact]
        public void TheBoardReadBackFromTheContainerRebuildsParentsAndFileFolders()
        {
            Store.Start("ANNA");
            BulletinBoardDir a = Dir("A", DEF.BBROOTGUID, "*");
            BulletinBoardDir b = Dir("B", a.ID, null);
            BulletinBoardFile file = new BulletinBoardFile(Store.TempFile("Plan.txt", "Inhalt"));
            file.OrdnerID = b.ID;
            Assert.True(RunContext.ccAccess.StoreBBFile(file));
            // An old info file for this document already sits in the temporary folder, and reading
            // the board must still succeed.
            string leftOver = Path.Combine(Path.GetTempPath(), "BBFI", file.ID + ".info");      // von einem abgebrochenen Lauf
            Directory.CreateDirectory(Path.GetDirectoryName(leftOver));
            File.WriteAllText(leftOver, "alt");

            BulletinBoard bb = Board();

            // Four folders: the root at index 1, the trash at index 2, plus A and B.
            Assert.Equal(4, bb.bbDirAnz);
            Assert.Equal(1, Find(bb, "A").Parent);
            // Parent is an array index rebuilt from the stored ParentID: A hangs under the root
            // (1), and B under A's index.
            Assert.Equal(Array.IndexOf(bb.bbDirList, Find(bb, "A")), Find(bb, "B").Parent);
            Assert.Equal(1, bb.bbFileAnz);
            Assert.Equal("Plan.txt", bb.bbFileList[1].Name);
            // Ordner is likewise an index into bbDirList, here resolving to B.
            Assert.Same(Find(bb, "B"), bb.bbDirList[bb.bbFileList[1].Ordner]);
        }

        [Fact]
        public void RightsComeThroughAGroupTheUsersOwnIdAndEveryone()
        {
            // ANNA's groups are "*" and TLW_Admin; BERND is in Vertrieb.
            string dir = Store.Start("ANNA");
            Dir("Protokolle", DEF.BBROOTGUID, "Vertrieb");
            Dir("Privat", DEF.BBROOTGUID, "anna");
            // An empty read list admits nobody, and the subfolder inherits that from Leer.
            Dir("Unterordner", Dir("Leer", DEF.BBROOTGUID, "").ID, null);

            BulletinBoard bb = Board();
            // The root at index 1 is readable for ANNA.
            Assert.True(bb.bbDirList[1].AllowRead);
            Assert.False(Find(bb, "Protokolle").AllowRead);
            // "anna" matches ANNA's own ID without regard to case.
            Assert.True(Find(bb, "Privat").AllowRead);
            Assert.False(Find(bb, "Leer").ShowToUser || Find(bb, "Unterordner").AllowRead);

            Store.Start("BERND", dir: dir);
            bb = Board();
            // Index 2, the trash, is readable for BERND as well.
            Assert.True(bb.bbDirList[2].AllowRead);
            Assert.True(Find(bb, "Protokolle").AllowRead && Find(bb, "Protokolle").ShowToUser);
            Assert.False(Find(bb, "Privat").AllowRead);
        }

        [Fact]
        public void FileTypesComeFromTheNearestOwnListsAndTheBlacklistWins()
        {
            Store.Start("ANNA");
            // Dokumente has its own whitelist and Ablage inherits it, while Alles inherits
            // allow-all from above. Ohne exe blocks the extensions in a comma-separated blacklist.
            // Beides lists exe in both lists, and the blacklist wins.
            BulletinBoardDir docs = Dir("Dokumente", DEF.BBROOTGUID, "*", false, "pdf;txt");
            Dir("Ablage", docs.ID, null);
            Dir("Alles", DEF.BBROOTGUID, "*");
            Dir("Ohne exe", DEF.BBROOTGUID, "*", false, "*", "exe,bat");
            Dir("Beides", DEF.BBROOTGUID, "*", false, "txt;exe", "exe");

            BulletinBoard bb = Board();
            // Extensions are passed with the dot and compared without regard to case, so .TXT
            // matches txt.
            Assert.True(Find(bb, "Dokumente").CheckFType(".TXT"));
            Assert.False(Find(bb, "Dokumente").CheckFType(".exe"));
            Assert.True(Find(bb, "Ablage").CheckFType(".pdf"));
            Assert.False(Find(bb, "Ablage").CheckFType(".doc"));
            Assert.Equal("pdf;txt", Find(bb, "Ablage").GetWhitelist());
            Assert.True(Find(bb, "Alles").CheckFType(".exe"));
            Assert.False(Find(bb, "Ohne exe").CheckFType(".bat"));
            Assert.True(Find(bb, "Ohne exe").CheckFType(".doc"));
            Assert.False(Find(bb, "Beides").CheckFType(".exe"));
            BulletinBoardDir top = new BulletinBoardDir("Oben", 0);                    // erbt bis ganz oben: alles erlaubt
            Assert.True(top.CheckFType(".exe"));
            // With no parent to inherit from, the blacklist comes back empty.
            Assert.Equal("", top.GetBlacklist());
        }

        [Fact]
        public void AFolderMovesUnderAnotherButNotIntoItsOwnSubfolderAndTheTrashListsOneUnderAParentCycle()
        {
            Store.Start("ANNA");
            BulletinBoardDir a = Dir("A", DEF.BBROOTGUID, "*");
            Dir("B", a.ID, null);
            Dir("C", DEF.BBROOTGUID, "*");
            BulletinBoardDir x = Dir("X", DEF.BBROOTGUID, "");
            // Deleting X means the trash view has to follow this cycle; the 10-second wait on
            // DisplayList(2) below catches an endless loop.
            x.ParentID = Dir("Y", x.ID, "").ID;                                        // X und Y sind einander übergeordnet
            x.Deleted = true;
            RunContext.ccAccess.StoreBBDir(x);
            // Admin rights are set before the board reads, so they count in its flags.
            RunContext.AdminAccessGranted = true;
            BulletinBoard bb = Board();
            int nA = Array.IndexOf(bb.bbDirList, Find(bb, "A")), nB = Array.IndexOf(bb.bbDirList, Find(bb, "B")), nC = Array.IndexOf(bb.bbDirList, Find(bb, "C"));

            // Moving A under its own child B is refused and A stays under the root, while moving B
            // under C succeeds.
            bb.MoveBBDir(nA, nB);
            bb.MoveBBDir(nB, nC);

            Assert.Equal(1, Find(bb, "A").Parent);
            Assert.Equal(nC, Find(bb, "B").Parent);
            Assert.True(System.Threading.Tasks.Task.Run(() => bb.DisplayList(2)).Wait(10000), "Papierkorb hängt");
            // The trash lists only the deleted X, and lists it once.
            Assert.Equal("X", Store.Control<DataGridView>(bb, "dataGridViewBB").Rows.Cast<DataGridViewRow>().Single().Cells["CNAME"].Value);
        }

        [Fact]
        public void ADocumentDraggedIntoTheTrashStaysDeletedAfterReopening()
        {
            Store.Start("ANNA");
            BulletinBoardDir aushang = Dir("Aushang", DEF.BBROOTGUID, "*");
            // Gives ANNA the delete right on the folder before the drop.
            aushang.PermDelete = "ANNA";
            RunContext.ccAccess.StoreBBDir(aushang);
            BulletinBoardFile file = new BulletinBoardFile(Store.TempFile("Plan.txt", "Inhalt"));
            file.OrdnerID = aushang.ID;
            RunContext.ccAccess.StoreBBFile(file);
            BulletinBoard bb = Board();
            bb.Show();
            // Showing the document's folder fills the list, so its row can be selected as drag
            // data.
            bb.DisplayList(bb.bbFileList[1].Ordner);
            DataGridView list = Store.Control<DataGridView>(bb, "dataGridViewBB");
            list.Rows[0].Selected = true;
            TreeView tree = Store.Control<TreeView>(bb, "treeViewBB");
            // DIR#2 is the key of the trash node; the point is converted to screen coordinates
            // because DragEventArgs carries screen positions.
            TreeNode trash = tree.Nodes.Find("DIR#2", true)[0];
            System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(trash.Bounds.X + 2, trash.Bounds.Y + 2));
            // OnDragDrop is protected, so reflection raises the tree's drop handling with the
            // selected row as data, as a real drag would.
            typeof(Control).GetMethod("OnDragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tree,
                new object[] { new DragEventArgs(new DataObject(list.SelectedRows), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move) });
            bb.Close();

            // Reading the board again from the container shows that the deletion, with ANNA as
            // DeletedBy, was stored.
            bb = Board();
            Assert.True(bb.bbFileList[1].Deleted);
            Assert.Equal("ANNA", bb.bbFileList[1].DeletedBy);
        }

        [Fact]
        public void EditingADocumentReleasesItsLockAlsoWhenTheEditorFails()
        {
            Store.Start("ANNA");
            BulletinBoardFile file = new BulletinBoardFile(Store.TempFile("Plan.txt", "Inhalt"));
            file.OrdnerID = Dir("Aushang", DEF.BBROOTGUID, "*").ID;
            RunContext.ccAccess.StoreBBFile(file);
            BulletinBoard bb = Board();
            bb.DisplayList(bb.bbFileList[1].Ordner);
            Store.Control<DataGridView>(bb, "dataGridViewBB").Rows[0].Selected = true;

            // Mono kann das Dokument nicht im zugeordneten Programm öffnen (README): Process.Start wirft
            Assert.ThrowsAny<Exception>(() => typeof(BulletinBoard).GetMethod("tsbDocEdit_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bb, new object[] { null, EventArgs.Empty }));
            // "" means no lock: the lock taken for editing is released even though opening the
            // document threw.
            Assert.Equal("", bb.bbFileList[1].QueryLock());
        }

        [Fact]
        public void AStoredFileIsReturnedAndADeletedOneStaysMarkedInTheContainer()
        {
            Store.Start("ANNA");
            BulletinBoardFile file = new BulletinBoardFile(Store.TempFile("Aushang.txt", "Sommerfest"));
            file.OrdnerID = DEF.BBROOTGUID;
            Assert.True(RunContext.ccAccess.StoreBBFile(file));
            string target = Store.TempFile("ziel.txt", "");

            // GetBBFile copies the stored file, named by its ID plus ".dat", to the target path.
            Assert.True(RunContext.ccAccess.GetBBFile(target, file.ID + ".dat"));
            Assert.Equal("Sommerfest", File.ReadAllText(target));

            file.Deleted = true;
            file.DeletedBy = "ANNA";
            RunContext.ccAccess.StoreBBFile(file);
            BulletinBoard bb = Board();
            Assert.True(bb.bbFileList[1].Deleted);
            Assert.Equal("ANNA", bb.bbFileList[1].DeletedBy);
            File.Delete(target);
            // The content is still retrievable after the delete mark, which only flags the file.
            Assert.True(RunContext.ccAccess.GetBBFile(target, file.ID + ".dat"));
        }

        [Fact]
        public void AnAdminAddsAFolderWithRightsCopiedFromAnotherAndOthersSeeItAfterARestart()
        {
            string dir = Store.Start("ANNA");
            // A template folder whose read right and whitelist the new folder copies.
            Dir("Vorlage", DEF.BBROOTGUID, "Vertrieb", false, "pdf;txt");
            RunContext.AdminAccessGranted = true;
            RunContext.ShowBulletinBoard();
            BulletinBoard bb = RunContext.BulletinBoardWindow;
            // The prepared answers pick the template in DirSelect and fill in DirSettings.
            // buttonCopy takes over the template's settings before the modify right is set to
            // ANNA.
            Store.Answer<DirSelect>(sel =>
            {
                Store.Control<DataGridView>(sel, "dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["CDIR"].Value == "Vorlage").Selected = true;
                Store.Control<Button>(sel, "buttonOK").PerformClick();
            });
            Store.Answer<DirSettings>(dlg =>
            {
                Store.Control<TextBox>(dlg, "textBoxName").Text = "Protokolle";
                Store.Control<Button>(dlg, "buttonCopy").PerformClick();
                Store.Control<TextBox>(dlg, "textBoxPermModify").Text = "ANNA";
                Store.Control<Button>(dlg, "buttonOK").PerformClick();
            });
            Store.Item(bb, "tsbDirAdd").PerformClick();

            Assert.True(Find(bb, "Protokolle").AllowModify);
            // The creator is recorded as owner.
            Assert.Equal("ANNA", Find(bb, "Protokolle").Owner);
            bb.Close();

            Store.Start("BERND", dir: dir);
            BulletinBoardDir protokolle = Find(Board(), "Protokolle");
            Assert.Equal("Vertrieb", protokolle.PermRead);
            Assert.Equal("pdf;txt", protokolle.Whitelist);
            // BERND can read through Vertrieb but cannot modify, since only ANNA has that right.
            Assert.True(protokolle.AllowRead && !protokolle.AllowModify);
            Assert.False(protokolle.CheckFType(".exe"));
        }
    }
}
