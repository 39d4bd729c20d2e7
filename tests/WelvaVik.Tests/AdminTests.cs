/*
 * Exercises administrator settings and access checks in a test store that Store.Start prepares in
 * RunContext for a named user. Calling Start again with the same dir reopens the same data as a
 * fresh program start. The tests cover saving config flags and the CheckUserAccess rules, the
 * admin password flow through InputForm and AdminConsole, and admin access through group
 * membership. They also cover taking over a stale container lock, a refused licence and the admin
 * file list. Store.Answer supplies a handler that fills in and confirms a dialog of the given
 * type, so modal dialogs run without input.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class AdminTests
    {
        [Fact]
        public void AdminDataRoundTripThroughTheContainerAndUserAccessRules()
        {
            // Start returns the store directory; passing it back as dir later reopens the same
            // data.
            string dir = Store.Start("BERND");
            RunContext.AdminAccessPwd = false;
            RunContext.AdminAccessUPM = RunContext.AdminOnly = true;
            RunContext.AdminUPM = "TLW_Admin";
            RunContext.EditTechUPM = "Vertrieb;DIRK";
            RunContext.ReadOrgaAll = false;
            // Persists the admin flags; the restart below checks that each one comes back from the
            // stored config.
            RunContext.WriteCfgData();

            Store.Start("BERND", dir: dir);
            Assert.False(RunContext.AdminAccessPwd);
            Assert.True(RunContext.AdminAccessUPM && RunContext.AdminOnly);
            Assert.Equal("TLW_Admin", RunContext.AdminUPM);
            Assert.Equal("Vertrieb;DIRK", RunContext.EditTechUPM);
            Assert.False(RunContext.ReadOrgaAll);
            // ReadTechAll was not set in this test and still reads as true after the reload.
            Assert.True(RunContext.ReadTechAll);

            RunContext.UsrGrpList = RunContext.accessAD.AD_GetUsrGroups(RunContext.UserName);
            // "*" matches everyone, and "|" and ";" both separate alternatives. "bernd" matches
            // the user BERND, so user names compare without regard to case, and BERND passes
            // EditTechUPM through his group Vertrieb. An empty string grants nothing.
            Assert.True(RunContext.CheckUserAccess("*"));
            Assert.True(RunContext.CheckUserAccess("CARLA|bernd"));
            Assert.True(RunContext.CheckUserAccess(RunContext.EditTechUPM));
            Assert.False(RunContext.CheckUserAccess("TLW_Admin,DIRK"));
            Assert.False(RunContext.CheckUserAccess(""));
        }

        [Fact]
        public void AdminConsolePasswordIsTheOneThePasswordDialogAccepts()
        {
            string dir = Store.Start("ANNA");
            // The password in effect right after Start is kept so it can be typed into the dialog.
            string defaultPwd = RunContext.AdminPwd;
            Store.Answer<InputForm>(dlg => { Store.Control<TextBox>(dlg, "textBoxInput").Text = defaultPwd; Store.Control<Button>(dlg, "buttonOK").PerformClick(); });
            // With false, the password is asked for through InputForm, which the prepared answer
            // fills and confirms.
            RunContext.CheckAdminAccess(false);
            Assert.True(RunContext.AdminAccessGranted);

            AdminConsole console = new AdminConsole();
            console.Show();
            // Saving a new password in the console replaces the one from Start; the two restarts
            // below show that only the new one is accepted.
            Store.Control<TextBox>(console, "textBoxPwd").Text = "Geheim42";
            Store.Control<Button>(console, "buttonOK").PerformClick();

            Store.Start("ANNA", dir: dir);
            Store.Answer<InputForm>(dlg => { Store.Control<TextBox>(dlg, "textBoxInput").Text = "Geheim42"; Store.Control<Button>(dlg, "buttonOK").PerformClick(); });
            RunContext.CheckAdminAccess(false);
            Assert.True(RunContext.AdminAccessGranted);

            Store.Start("ANNA", dir: dir);
            Store.Answer<InputForm>(dlg => { Store.Control<TextBox>(dlg, "textBoxInput").Text = defaultPwd; Store.Control<Button>(dlg, "buttonOK").PerformClick(); });
            // ConfirmMessages wraps the call so that a message box shown on refusal is confirmed.
            using (Store.ConfirmMessages())
                RunContext.CheckAdminAccess(false);
            Assert.False(RunContext.AdminAccessGranted);
        }

        [Fact]
        public void AdminGroupGrantsAccessWithoutPassword()
        {
            Store.Start("ANNA");
            // With AdminAccessUPM on, membership in a listed group grants access: ANNA is in
            // TLW_Admin, matched here though written TLW_ADMIN, while BERND is in no admin group.
            RunContext.AdminAccessUPM = true;
            RunContext.AdminUPM = "Verwaltung;TLW_ADMIN";
            RunContext.CheckAdminAccess(true);
            Assert.True(RunContext.AdminAccessGranted);

            Store.Start("BERND");
            RunContext.AdminAccessUPM = true;
            RunContext.AdminUPM = "TLW_Admin";
            RunContext.CheckAdminAccess(true);
            Assert.False(RunContext.AdminAccessGranted);
        }

        [Fact]
        public void AStaleLockOfAnotherUserIsTakenOverAndAFreshOneIsNot()
        {
            Store.Start("ANNA");
            // With a limit of 2 seconds, BERND's lock, written just now, only becomes stale after
            // about 2 seconds. Taking it must therefore wait, which the check of at least 1 second
            // below confirms.
            RunContext.TlwLockTimeLimit = 2;
            string lockFile = Path.Combine(RunContext.StoreDir, "CryptoContainerTLW.lock");
            // Lock file layout: timestamp, user, workstation on three lines, as WaitLock reads
            // them.
            File.WriteAllText(lockFile, DateTime.Now + Environment.NewLine + "BERND" + Environment.NewLine + "PC0815");

            Stopwatch waited = Stopwatch.StartNew();
            Assert.True(RunContext.ccAccess.EnsureExclusiveAccessTLW(false, true));

            Assert.True(waited.Elapsed.TotalSeconds >= 1, "eine frische Sperre wurde sofort übernommen");
            // After the takeover the second line names the new holder, and releasing the lock
            // deletes the file.
            Assert.Equal("ANNA", File.ReadAllLines(lockFile)[1]);
            RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);
            Assert.False(File.Exists(lockFile));
        }

        [Fact]
        public void ARefusedLicenceLeavesTheDemoAndTheStoredDataUnchanged()
        {
            string dir = Store.Start("ANNA");
            // Neither pair is accepted as a licence.
            Assert.False(RunContext.CheckLizCode("0000", ""));
            Assert.False(RunContext.CheckLizCode("1234", "000-000"));

            Assert.False(new Lizenz().SetLicence("1234", "000-000"));
            Assert.False(RunContext.Lizenziert);
            Assert.Equal("0000", RunContext.LizRZBK);
            // A refused SetLicence leaves the demo state and writes nothing to the container
            // metadata; the restart and CheckLicence confirm nothing was stored.
            Assert.Equal("", RunContext.ccAccess.GetDataCommon("_metadata.ini"));

            Store.Start("ANNA", dir: dir);
            RunContext.CheckLicence();
            Assert.False(RunContext.Lizenziert);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AdminFilesListSentFilesAndMarkContentWithoutInfo(bool split)
        {
            // The test runs once with split false and once with true; the value is passed on to
            // Start.
            Store.Start("ANNA", split);
            using (FileIn fileIn = new FileIn())
                fileIn.SendTLW2Recipient(new Recipient("BERND", "", Recipient.RType.User), Store.TempFile("Liste.csv", "a;b"), 0, false);
            // A container file stored without any file info; the console still lists it, marked
            // "Dateiinfos fehlen".
            RunContext.ccAccess.StoreFile(Store.TempFile("x", "verwaist"), "0BADF00D.dat");

            AdminConsole console = new AdminConsole();
            console.GetTlwFiles();
            DataGridViewRow[] rows = Store.Control<DataGridView>(console, "dataGridViewTFI").Rows.Cast<DataGridViewRow>().ToArray();

            // Exactly two rows: the sent file with an empty error code, and the file without info.
            Assert.Equal(2, rows.Length);
            Assert.Contains(rows, r => (string)r.Cells["TFILENAME"].Value == "Liste.csv" && (string)r.Cells["TERRCODE"].Value == "");
            Assert.Contains(rows, r => (string)r.Cells["TERRCODE"].Value == "Dateiinfos fehlen");
        }
    }
}
