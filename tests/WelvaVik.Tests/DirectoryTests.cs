/*
 * Checks the directory lookups in accessAD against the directory Start connects to. It covers the
 * user list and its white and black filter settings, the group list, group members, a user's
 * groups and display names. The last test points Start at a port where no directory answers and
 * expects empty results, with only the "*" entry left in a user's groups.
 */
using System.Linq;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class DirectoryTests
    {
        static string[] UserIDs()
        {
            RunContext.accessAD.AD_GetUserList();
            // UsrList starts at index 1, and index 0 holds an entry of type None, so entries 1 to
            // UsrAnz are the users.
            return RunContext.UsrList.Skip(1).Take(RunContext.UsrAnz).Select(r => r.Name).ToArray();
        }

        [Fact]
        public void UserListHoldsTheUsersWithoutComputersAndFollowsTheFilterSettings()
        {
            Store.Start("ANNA");
            Assert.Equal(new[] { "ANNA", "BERND", "CARLA", "DIRK" }, UserIDs().OrderBy(n => n));
            Assert.Equal("Anna Albers", RunContext.UsrList.Single(r => r.Name == "ANNA").DisplayName);
            Assert.Equal(Recipient.RType.None, RunContext.UsrList[0].Type);

            // The whitelist is a regular expression on the ID. The blacklist drops BERND, whose
            // display name "Bernd Brandt" contains "Brandt".
            RunContext.AppSettings.SetSerializedSettings("FilterWhiteUserlist=^(ANNA|BERND|CARLA)$" + System.Environment.NewLine + "FilterBlackUserlist=Brandt");
            Assert.Equal(new[] { "ANNA", "CARLA" }, UserIDs().OrderBy(n => n));

            // The group filter leaves one group, whose name comes back upper-case.
            RunContext.AppSettings.SetSerializedSettings("FilterWhiteGrouplist=Abteilung");
            RunContext.accessAD.AD_GetGroupList();
            Assert.Equal(1, RunContext.GrpAnz);
            Assert.Equal("VERTRIEB", RunContext.GrpList[1].Name);
            Assert.Equal(Recipient.RType.Group, RunContext.GrpList[1].Type);
        }

        [Fact]
        public void GroupRecipientsAreItsMemberUsers()
        {
            Store.Start("ANNA");
            Recipient[] members = RunContext.accessAD.AD_GetGroupRecipients("Vertrieb");
            Assert.Equal(new[] { "BERND", "CARLA" }, members.Select(r => r.Name).OrderBy(n => n));
            Assert.All(members, r => Assert.Equal(Recipient.RType.User, r.Type));
        }

        [Fact]
        public void UserGroupsHoldTheUsersGroupsAndEveryone()
        {
            Store.Start("ANNA");
            Assert.Equal(new[] { "*", "TLW_Admin" }, RunContext.accessAD.AD_GetUsrGroups("ANNA").OrderBy(n => n));
            // Every user gets "*"; DIRK has no other group.
            Assert.Equal(new[] { "*" }, RunContext.accessAD.AD_GetUsrGroups("DIRK"));
            Assert.Equal("Bernd Brandt", RunContext.accessAD.GetUserNameAD("BERND"));
        }

        [Fact]
        public void AnUnreachableDirectoryGivesEmptyLists()
        {
            Store.Start("ANNA", ldap: "localhost:1");
            RunContext.accessAD.AD_GetUserList();
            RunContext.accessAD.AD_GetGroupList();
            Assert.Equal(0, RunContext.UsrAnz);
            Assert.Equal(0, RunContext.GrpAnz);
            Assert.Empty(RunContext.accessAD.AD_GetGroupRecipients("Vertrieb"));
            Assert.Equal(new[] { "*" }, RunContext.accessAD.AD_GetUsrGroups("ANNA"));
        }
    }
}
