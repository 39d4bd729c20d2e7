/*
 * Tests the favourites, recent and selection recipient lists kept in RunContext. It covers adding,
 * duplicates, order, removal, the limit of 1000 entries, and writing and reading the favourite and
 * recent files. Each list is an array used from index 1, together with its count (FavAnz,
 * RecentAnz, SelAnz). The last two tests drive FileSend in its permission and send modes through
 * prepared dialog answers.
 */
using System.Linq;
using System.Windows.Forms;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class RecipientListTests
    {
        /// <summary>
        /// A test user whose display name is made from the ID.
        /// </summary>
        static Recipient User(string name) { return new Recipient(name, name + " Name", Recipient.RType.User); }

        [Fact]
        public void FavouritesAndRecentRecipientsAreWrittenAndReadBackWithGroupsMarked()
        {
            Store.Start("ANNA");
            RunContext.AddToFavList(User("BERND"));
            RunContext.AddToFavList(new Recipient("Vertrieb", "Abteilung Vertrieb", Recipient.RType.Group));
            // The second BERND in lower case is not added, so two favourites remain; the group's
            // name comes back upper-case.
            RunContext.AddToFavList(User("bernd"));
            RunContext.WriteFavList();
            RunContext.AddToRecentList(new Recipient("Vertrieb", "Abteilung Vertrieb", Recipient.RType.Group));
            RunContext.WriteRecentList();

            RunContext.ReadFavList();
            RunContext.ReadRecentList();

            Assert.Equal(2, RunContext.FavAnz);
            Assert.Equal("BERND", RunContext.FavList[1].Name);
            Assert.Equal("BERND Name", RunContext.FavList[1].DisplayName);
            Assert.Equal(Recipient.RType.User, RunContext.FavList[1].Type);
            Assert.Equal(Recipient.RType.Group, RunContext.FavList[2].Type);
            Assert.Equal("VERTRIEB", RunContext.FavList[2].Name);
            Assert.Equal(1, RunContext.RecentAnz);
            Assert.Equal(Recipient.RType.Group, RunContext.RecentList[1].Type);
        }

        [Fact]
        public void RecentListPutsTheLatestOnTopAndRemovalShiftsTheRest()
        {
            Store.Start("ANNA");
            foreach (string name in new[] { "BERND", "CARLA", "DIRK", "BERND" })
                RunContext.AddToRecentList(User(name));

            // Adding an entry again moves it to the top instead of duplicating it: BERND, CARLA,
            // DIRK, BERND gives BERND, DIRK, CARLA.
            Assert.Equal(new[] { "BERND", "DIRK", "CARLA" }, RunContext.RecentList.Skip(1).Take(RunContext.RecentAnz).Select(r => r.Name));

            // Removing index 2 (DIRK) moves CARLA up. Index 3 is then past the count and returns
            // false, and its slot is cleared to null.
            Assert.True(RunContext.RemoveFromRecentList(2));
            Assert.False(RunContext.RemoveFromRecentList(3));
            Assert.Equal(new[] { "BERND", "CARLA" }, RunContext.RecentList.Skip(1).Take(RunContext.RecentAnz).Select(r => r.Name));
            Assert.Null(RunContext.RecentList[3]);

            RunContext.AddToFavList(User("DIRK"));
            // Index 0 is not an entry, so removal fails there and succeeds at 1.
            Assert.False(RunContext.RemoveFromFavList(0));
            Assert.True(RunContext.RemoveFromFavList(1));
            Assert.Equal(0, RunContext.FavAnz);
        }

        [Fact]
        public void ListsStopAtThousandEntries()
        {
            Store.Start("ANNA");
            for (int i = 0; i < 1000; i++)
            {
                // Each list accepts exactly 1000 entries and refuses the 1001st; the newest add
                // sits at index 1.
                Assert.True(RunContext.AddToRecentList(User("U" + i)));
                Assert.True(RunContext.AddToFavList(User("U" + i)));
            }
            Assert.False(RunContext.AddToRecentList(User("X")));
            Assert.False(RunContext.AddToFavList(User("X")));
            Assert.Equal(1000, RunContext.RecentAnz);
            Assert.Equal("U999", RunContext.RecentList[1].Name);

            // A file with 1200 lines of the form ID|name is read only up to the limit.
            System.IO.File.WriteAllLines(RunContext.FavFilename, Enumerable.Range(0, 1200).Select(i => "U" + i + "|Name"));
            RunContext.ReadFavList();
            Assert.Equal(1000, RunContext.FavAnz);
        }

        [Fact]
        public void PermDialogKeepsASelectionHeldBeforeAndAllowsOK()
        {
            Store.Start("ANNA");
            // BERND is selected before the dialog opens; in permission mode he must stay selected
            // and OK must be enabled.
            RunContext.AddToSelList(RunContext.FindRecipient("BERND"));
            bool okEnabled = false;
            Store.Answer<FileSend>(dlg =>
            {
                okEnabled = Store.Control<Button>(dlg, "buttonOK").Enabled;
                // Clicks OK if it is enabled and cancels otherwise, so the dialog always closes.
                Store.Control<Button>(dlg, okEnabled ? "buttonOK" : "buttonAbbruch").PerformClick();
            });
            FileSend perm = new FileSend();
            perm.Mode = FileSend.SelMode.Perm;
            perm.PermType = "Lesen";
            perm.ShowDialog();

            Assert.True(okEnabled);
            Assert.Equal("BERND", RunContext.SelList[RunContext.SelAnz].Name);
        }

        [Fact]
        public void SendDialogAddsGroupFavouritesRemovesRecentEntriesAndClearsTheSelection()
        {
            Store.Start("ANNA");
            // The recent list ends as BERND, CARLA, DIRK, ANNA, newest on top, so rows 0 and 2 are
            // BERND and DIRK.
            foreach (string name in new[] { "ANNA", "DIRK", "CARLA", "BERND" })
                RunContext.AddToRecentList(RunContext.FindRecipient(name));
            int selectedBeforeClear = 0;
            Store.Answer<FileSend>(dlg =>
            {
                Store.Item(dlg, "tsbRecent").PerformClick();
                DataGridView recent = Store.Control<DataGridView>(dlg, "dataGridViewR");
                recent.ClearSelection();
                recent.Rows[2].Selected = true;                 // DIRK, dann BERND
                recent.Rows[0].Selected = true;
                Store.Item(dlg, "tsbRDel").PerformClick();

                Store.Item(dlg, "tsbGrp").PerformClick();
                DataGridView groups = Store.Control<DataGridView>(dlg, "dataGridViewG");
                groups.ClearSelection();
                groups.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["GNAME"].Value == "VERTRIEB").Selected = true;
                // Adds group VERTRIEB to the favourites; ReadFavList below shows it was written to
                // the file.
                Store.Item(dlg, "tsbG2Fav").PerformClick();

                // Two recipients are selected, and the clear button then empties the selection.
                dlg.ToggleSelect(RunContext.FindRecipient("CARLA"));
                dlg.ToggleSelect(RunContext.FindRecipient("VERTRIEB"));
                selectedBeforeClear = RunContext.SelAnz;
                Store.Item(dlg, "tsbSClear").PerformClick();
                Store.Control<Button>(dlg, "buttonOK").PerformClick();
            });
            FileSend send = new FileSend();
            send.Mode = FileSend.SelMode.Send;
            send.FileName = Store.TempFile("x.txt", "");
            using (Store.ConfirmMessages())
                send.ShowDialog();

            Assert.Equal(new[] { "CARLA", "ANNA" }, RunContext.RecentList.Skip(1).Take(RunContext.RecentAnz).Select(r => r.Name));
            Assert.Equal(2, selectedBeforeClear);
            Assert.Equal(0, RunContext.SelAnz);
            RunContext.ReadFavList();
            Assert.Equal(1, RunContext.FavAnz);
            Assert.Equal(Recipient.RType.Group, RunContext.FavList[1].Type);
        }
    }
}
