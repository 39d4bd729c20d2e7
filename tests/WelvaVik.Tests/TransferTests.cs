/*
 * Tests the transfer path end to end. One user sends files into a shared store, the program is
 * restarted with the same directory as another user, and the tests check the waiting .info files,
 * the container copies and the log. Dialogs raised by sending, saving and dropping are answered by
 * timers armed before the blocking call. Protected WinForms handlers are invoked through
 * reflection. The two theories run once in each container mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class TransferTests
    {
        static Recipient Bernd = new Recipient("BERND", "Bernd Brandt", Recipient.RType.User);

        static string SendToBernd(string content, int timeLimit, bool openOnly)
        {
            // Existing .info files are listed first, so the one added by this send can be told
            // apart. Its name without the extension is the file code, and Single throws if the
            // send added none or more than one.
            string[] before = Directory.Exists(Store.UserDir("BERND")) ? Directory.GetFiles(Store.UserDir("BERND"), "*.info") : new string[0];
            using (FileIn fileIn = new FileIn())
                fileIn.SendTLW2Recipient(Bernd, Store.TempFile("Bericht.txt", content), timeLimit, openOnly);
            return Path.GetFileNameWithoutExtension(Directory.GetFiles(Store.UserDir("BERND"), "*.info").Except(before).Single());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SendStoresTheFileAndItsInfoAndLogsTheSend(bool split)
        {
            Store.Start("ANNA", split);
            string code = SendToBernd("Inhalt", 3, true);

            TransferFileInfo tfi = RunContext.GetTransferFileInfo(Path.Combine(Store.UserDir("BERND"), code + ".info"));
            Assert.Equal("ANNA", tfi.From);
            Assert.Equal("BERND", tfi.To);
            Assert.Equal("Bericht.txt", tfi.FileName);
            // "Inhalt" has six ASCII characters and is written as six bytes, so the recorded size
            // is 6.
            Assert.Equal(6, tfi.FileSize);
            Assert.Equal(3, tfi.TimeLimit);
            Assert.True(tfi.OpenOnly);
            Assert.True(Store.InContainer(code));
            // The container also holds a copy of the info file under the code plus ".info".
            Assert.Contains("FileCode=" + code, RunContext.ccAccess.GetData(code + ".info"));
            // A log line starts with the file code, followed later by status, user, action, file
            // name, sender and recipient.
            Assert.Contains(File.ReadAllLines(RunContext.LogFileName), l => l.StartsWith(code + "|") && l.Contains("|OK|ANNA|SEND|Bericht.txt|ANNA|BERND|"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReceiveListsWaitingFilesReturnsTheirBytesAndRemovesExpiredOnes(bool split)
        {
            string dir = Store.Start("ANNA", split);
            string code = SendToBernd("noch gültig", 1, false);
            string expiredCode = SendToBernd("abgelaufen", 1, false);
            string expiredInfo = Path.Combine(Store.UserDir("BERND"), expiredCode + ".info");
            // The second file's send time is moved two days back, past its limit of 1, by
            // rewriting its Time line in place.
            File.WriteAllLines(expiredInfo, File.ReadAllLines(expiredInfo).Select(l => l.StartsWith("Time=") ? "Time=" + DateTime.Now.AddDays(-2) : l));
            // This path is kept before the restart because the EXPIRED entry is expected in the
            // sender's log.
            string annaLog = RunContext.LogFileName;

            Store.Start("BERND", split, dir);
            RunContext.MainWindow = new FileIn();
            // CheckFiles lists only the valid file; for the expired one it deletes the info file
            // and the container entry and logs the expiry.
            RunContext.MainWindow.CheckFiles();

            Assert.Equal(1, RunContext.tfiAnz);
            Assert.Equal(code, RunContext.tfiList[0].FileCode);
            Assert.False(File.Exists(expiredInfo));
            Assert.False(Store.InContainer(expiredCode));
            Assert.Contains(File.ReadAllLines(annaLog), l => l.StartsWith(expiredCode + "|") && l.Contains("|BERND|EXPIRED|"));

            string saved = Path.Combine(Path.GetDirectoryName(Store.TempFile("x", "")), "gespeichert.txt");
            RunContext.ccAccess.GetFile(saved, code + ".dat");
            Assert.Equal("noch gültig", File.ReadAllText(saved));
            // Index 0 is the only entry left in tfiList after CheckFiles.
            Assert.True(RunContext.ccAccess.RemoveFile(0));
            Assert.False(Store.InContainer(code));
            RunContext.MainWindow.Dispose();
        }

        [Fact]
        public void CheckFilesRelistsWhatIsLeftWhileSeveralRowsAreSelected()
        {
            string dir = Store.Start("ANNA");
            SendToBernd("eins", 0, false);
            string gone = SendToBernd("zwei", 0, false);

            Store.Start("BERND", false, dir);
            RunContext.MainWindow = new FileIn();
            RunContext.MainWindow.CheckFiles();
            DataGridView grid = Store.Control<DataGridView>(RunContext.MainWindow, "dataGridViewTFI");
            // All rows stay selected while one info file is deleted behind the grid, before
            // CheckFiles runs again.
            grid.SelectAll();
            File.Delete(Path.Combine(Store.UserDir("BERND"), gone + ".info"));
            RunContext.MainWindow.CheckFiles();

            // The grid is rebuilt to the single remaining file instead of keeping the stale
            // selected row.
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(1, RunContext.tfiAnz);
            RunContext.MainWindow.Dispose();
        }

        [Fact]
        public void SavingSeveralSelectedFilesIsRefusedWhenOneIsOpenOnly()
        {
            string dir = Store.Start("ANNA");
            SendToBernd("nur öffnen", 0, true);
            SendToBernd("frei", 0, false);

            Store.Start("BERND", false, dir);
            RunContext.MainWindow = new FileIn();
            RunContext.MainWindow.CheckFiles();
            DataGridView grid = Store.Control<DataGridView>(RunContext.MainWindow, "dataGridViewTFI");
            grid.ClearSelection();
            // Sorting on !OpenOnly puts the open-only rows first, so the freely savable file is
            // selected last.
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().OrderBy(r => !RunContext.tfiList[(int)r.Tag].OpenOnly))
                row.Selected = true;                            // zuletzt gewählt = SelectedRows[0], speicherbar
            Assert.False(RunContext.tfiList[(int)grid.SelectedRows[0].Tag].OpenOnly);
            string shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != RunContext.MainWindow);
                if (dlg == null) return;
                shown = shown ?? dlg.GetType().Name;
                // Message boxes get their last button and other dialogs are closed, so nothing is
                // confirmed and the double click returns.
                if (dlg.GetType().Name == "MessageBoxForm") dlg.Controls.OfType<Button>().Last().PerformClick();
                else dlg.Close();
            };
            timer.Start();
            // OnDoubleClick is protected, so it is invoked by reflection; it runs synchronously
            // while the timer handles its dialogs.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
            timer.Dispose();

            // The refusal shows as a message box coming first, with both info files still in
            // place.
            Assert.Equal("MessageBoxForm", shown);
            Assert.Equal(2, Directory.GetFiles(Store.UserDir("BERND"), "*.info").Length);
            RunContext.MainWindow.Dispose();
        }

        [Fact]
        public void AFileSentToAGroupReachesEachMember()
        {
            Store.Start("ANNA");
            FileIn fileIn = new FileIn();
            // This is armed before SendTLW, which shows the FileSend dialog modally and blocks
            // until it closes.
            Store.Answer<FileSend>(dlg =>
            {
                // The group is looked up by a mixed-case name; its members get the file, while a
                // user outside it gets no folder at all.
                dlg.ToggleSelect(RunContext.FindRecipient("Vertrieb"));
                Store.Control<Button>(dlg, "buttonOK").PerformClick();
            });
            fileIn.SendTLW(Store.TempFile("Angebot.pdf", "%PDF"));

            Assert.Single(Directory.GetFiles(Store.UserDir("BERND"), "*.info"));
            Assert.Single(Directory.GetFiles(Store.UserDir("CARLA"), "*.info"));
            Assert.False(Directory.Exists(Store.UserDir("DIRK")));
            // The recent list records the group itself, not its members, with its name in upper
            // case.
            Assert.Equal(Recipient.RType.Group, RunContext.RecentList[1].Type);
            Assert.Equal("VERTRIEB", RunContext.RecentList[1].Name);
            fileIn.Dispose();
        }

        [Fact]
        public void MigrationMovesTheFilesIntoTheContainersOfTheCurrentModeAndBack()
        {
            string dir = Store.Start("ANNA", false);
            string code = SendToBernd("umziehen", 0, false);

            // Restarting in split mode leaves the zip-mode file for Migrate to move, and Migrate
            // must report 1 for the single file sent.
            Store.Start("BERND", true, dir);
            Assert.Equal(1, new Migration().Migrate());
            Assert.True(Store.InContainer(code));
            Assert.Contains("FileCode=" + code, RunContext.ccAccess.GetData(code + ".info"));
            // Changing only the flag makes InContainer look in the zip container, which must no
            // longer hold the file.
            RunContext.SplitContainerMode = false;
            Assert.False(Store.InContainer(code));

            // After a restart in zip mode, Migrate moves the file back and leaves the split
            // container folder empty.
            Store.Start("BERND", false, dir);
            Assert.Equal(1, new Migration().Migrate());
            Assert.Empty(Directory.GetFiles(RunContext.StoreDirCC));
            string saved = Path.Combine(dir, "gespeichert.txt");
            RunContext.ccAccess.GetFile(saved, code + ".dat");
            Assert.Equal("umziehen", File.ReadAllText(saved));
        }

        [Fact]
        public void DroppedFilesAreZippedUnderTheNameAskedForAndSent()
        {
            string dir = Store.Start("ANNA");
            string[] files = { Store.TempFile("a.txt", "A"), Store.TempFile("b.txt", "B") };
            string proposed = null;
            bool okWhileEmpty = true;
            // The handler records the proposed name, checks that OK is disabled for an empty name,
            // then confirms with Paket.zip.
            Store.Answer<InputForm>(dlg =>
            {
                TextBox input = Store.Control<TextBox>(dlg, "textBoxInput");
                proposed = input.Text;
                input.Text = "";
                okWhileEmpty = Store.Control<Button>(dlg, "buttonOK").Enabled;
                input.Text = "Paket.zip";
                Store.Control<Button>(dlg, "buttonOK").PerformClick();
            });
            Store.Answer<FileSend>(dlg =>
            {
                dlg.ToggleSelect(RunContext.FindRecipient("BERND"));
                Store.Control<Button>(dlg, "buttonOK").PerformClick();
            });
            // Both answers are armed before the drop, which opens the name dialog and then the
            // recipient dialog; any message box is confirmed with its first button.
            FileIn fileIn = new FileIn();
            using (Store.ConfirmMessages())
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fileIn,
                    new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });

            // The proposed name matches the first dropped file, a.txt, with its extension replaced
            // by .zip.
            Assert.Equal("a.zip", proposed);
            Assert.False(okWhileEmpty);
            TransferFileInfo tfi = RunContext.GetTransferFileInfo(Directory.GetFiles(Store.UserDir("BERND"), "*.info").Single());
            Assert.Equal("Paket.zip", tfi.FileName);
            string saved = Path.Combine(dir, "Paket.zip");
            RunContext.ccAccess.GetFile(saved, tfi.FileCode + ".dat");
            using (ZipFile zip = ZipFile.Read(saved))
                Assert.Equal(new[] { "a.txt", "b.txt" }, zip.EntryFileNames.OrderBy(n => n));
            fileIn.Dispose();
        }

        [Fact]
        public void SentLogFoldsTheLinesOfOneFileCodeAndSkipsLinesOfAnotherLength()
        {
            Store.Start("ANNA");
            DateTime sent = new DateTime(2026, 12, 1, 10, 0, 0), read = sent.AddDays(1), deleted = sent.AddDays(2), expired = sent.AddDays(4);
            // The C1 and C2 lines have twelve fields each, the C0 lines only ten.
            string[] log = {
                "C1|" + sent + "|OK|ANNA|SEND|/tmp/Bericht.txt|ANNA|BERND|100|" + sent + "|" + sent + "|Datei versandt",
                "C1|" + read + "|OK|BERND|READ|Bericht.txt||||||Datei abgeholt",
                "C1|" + deleted + "|OK|BERND|DEL|Bericht.txt||||||Datei gelöscht",
                "C2|" + sent + "|OK|ANNA|SEND|Plan.txt|ANNA|CARLA|5|||Datei versandt",
                "C2|" + expired + "|OK|CARLA|EXPIRED|Plan.txt||||||Datei gelöscht (Zeitlimit abgelaufen)",
                "C0|" + sent + "|OK|ANNA|SEND|alt.txt|ANNA|BERND|1|Format bis v1.0.0.11",
                "C0|" + read + "|OK|BERND|READ|alt.txt||||Format bis v1.0.0.11",
            };

            // Lines are grouped by file code. The SEND line supplies sender, recipient, name and
            // size, READ gives WhenRead, and DEL or EXPIRED gives WhenDeleted.
            TransferFileInfo[] recs = RunContext.ConsolidateLog(log);

            TransferFileInfo c1 = recs.Single(r => r.FileCode == "C1");
            Assert.Equal("ANNA", c1.From);
            Assert.Equal("BERND", c1.To);
            // The SEND line carries a full path, but only the file name is kept.
            Assert.Equal("Bericht.txt", c1.FileName);
            Assert.Equal(100, c1.FileSize);
            Assert.Equal(sent, c1.WhenSent);
            Assert.Equal(read, c1.WhenRead);
            Assert.Equal(deleted, c1.WhenDeleted);
            Assert.Equal(expired, recs.Single(r => r.FileCode == "C2").WhenDeleted);
            // Three records are expected, and none comes from the ten-field C0 lines.
            Assert.Equal(3, recs.Length);
            Assert.DoesNotContain(recs, r => r.FileName == "alt.txt");
        }
    }
}
