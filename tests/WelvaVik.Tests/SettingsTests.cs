/*
 * Tests the program settings in RunContext.AppSettings. It covers global and user-specific values
 * and how each survives a restart for another user, command-line overrides, option flags and
 * categories. It also checks the permission levels that SettingsGUI computes per setting from its
 * category read and write lists. Set changes a setting's current value by name, and WriteSettings
 * stores it.
 */
using System;
using System.Linq;
using PRILARIX;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class SettingsTests
    {
        static void Set(string name, string value)
        {
            // Single fails the test if no setting has this name.
            RunContext.AppSettings.ProgSetList.Single(ps => ps.Name == name).CurrentVal = value;
        }

        [Fact]
        public void SettingsKeepGlobalAndUserSpecificValuesApartPerUser()
        {
            string dir = Store.Start("ANNA");
            // StartWin is user specific and RecLimit is global: after a restart BERND sees ANNA's
            // RecLimit of 5, but his own StartWin.
            Set("StartWin", "NEIN");
            Set("RecLimit", "5");
            RunContext.WriteSettings();

            Store.Start("BERND", dir: dir);
            Assert.Equal(5, RunContext.RecLimit);
            Assert.True(RunContext.ShowWinAtStartup);

            Store.Start("ANNA", dir: dir);
            Assert.Equal(5, RunContext.RecLimit);
            Assert.False(RunContext.ShowWinAtStartup);
            // The /STARTWIN switch overrides ANNA's stored NEIN for this run.
            Assert.True(Program.Start(new[] { "/USER:ANNA", "/STARTWIN" }));
            Assert.True(RunContext.ShowWinAtStartup);
        }

        [Fact]
        public void SettingsOptionsUserSpecificFlagsAndCategories()
        {
            Store.Start("ANNA");
            Settings settings = RunContext.AppSettings;
            Set("UserOptions", "TIMELIMIT|OPENONLY");
            // Options form a "|"-separated list matched by whole entry, so OPEN is not found
            // inside OPENONLY, and an unknown setting gives false.
            Assert.True(settings.GetSettingsOption("UserOptions", "OPENONLY"));
            Assert.False(settings.GetSettingsOption("UserOptions", "OPEN"));
            Assert.False(settings.GetSettingsOption("Unbekannt", "OPENONLY"));

            // Names are matched without regard to case. With false, RecLimit is marked user
            // specific alongside StartWin; with true, the list replaces all marks, leaving only
            // RecLimit.
            settings.SetProgSettingUserSpecific(new[] { "reclimit" }, false);
            Assert.True(settings.ProgSetList.Single(ps => ps.Name == "RecLimit").UserSpecific);
            Assert.True(settings.ProgSetList.Single(ps => ps.Name == "StartWin").UserSpecific);
            settings.SetProgSettingUserSpecific(new[] { "RecLimit" }, true);
            Assert.Equal(new[] { "RecLimit" }, settings.ProgSetList.Where(ps => ps.UserSpecific).Select(ps => ps.Name));

            // FILESEND lies under ROOT, a category counts as lying in itself, and an unknown
            // category lies nowhere.
            Assert.True(settings.IsInCat("FILESEND", "ROOT"));
            Assert.True(settings.IsInCat("TLW", "TLW"));
            Assert.False(settings.IsInCat("TLW", "FILESEND"));
            Assert.False(settings.IsInCat("UNBEKANNT", "ROOT"));
        }

        [Fact]
        public void SettingsDialogPermissionsPerCategoryAndGlobalWriteRight()
        {
            Store.Start("ANNA");
            SettingsGUI gui = new SettingsGUI();
            gui.SettingsData = RunContext.AppSettings;
            gui.OrgaCatsPermRead = "|TECH|ORGA";
            gui.OrgaCatsPermWrite = "|USER|ORGA";
            gui.PermGlobalWrite = false;
            // Levels are 0 hidden, 1 read only and 2 writable. A global setting is writable only
            // with PermGlobalWrite, even in a write category.
            gui.CalcProgSetPerms();
            Func<string, int> perm = name => gui.ProgSetPerms[RunContext.AppSettings.ProgSetList.FindIndex(ps => ps.Name == name)];

            Assert.Equal(2, perm("StartWin"));          // USER, benutzerspezifisch
            Assert.Equal(1, perm("RecLimit"));          // ORGA, global ohne globales Schreibrecht
            Assert.Equal(1, perm("TlwLockTimeLimit"));  // TECH nur lesen

            gui.OrgaCatsPermRead = "|USER";
            gui.PermGlobalWrite = true;
            gui.CalcProgSetPerms();
            Assert.Equal(2, perm("RecLimit"));
            Assert.Equal(0, perm("TlwLockTimeLimit"));  // verborgen

            // "*" as the write list makes every category writable, TECH included.
            gui.OrgaCatsPermWrite = "*";
            gui.CalcProgSetPerms();
            Assert.Equal(2, perm("TlwLockTimeLimit"));
        }
    }
}
