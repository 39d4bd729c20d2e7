using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text.RegularExpressions;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    /// <summary>
    /// Zugriff auf das Active Directory über LDAP ("LDAP://" + ldapDomain): Benutzer- und
    /// Gruppenlisten, Gruppenmitglieder und Gruppen eines Benutzers. Ist das Verzeichnis nicht
    /// erreichbar, bleiben die Listen leer (wie in ldapAccess).
    /// </summary>
    class AccessAD : BatchAdmin.ldapAccess
    {
        /// <summary>
        /// If ldapUser is null or empty, Find binds with the process credentials and ignores
        /// ldapPwd; otherwise both are passed to the DirectoryEntry.
        /// </summary>
        public string ldapUser;
        public string ldapPwd;

        /// <summary>
        /// Computer accounts also carry objectClass user in Active Directory, so they are excluded
        /// explicitly.
        /// </summary>
        private const string UserFilter = "(&(objectClass=user)(!(objectClass=computer)))";

        // Suche in der ganzen Domäne, seitenweise wie ldapAccess.GetUserList
        private SearchResultCollection Find(string filter, params string[] properties)
        {
            string adPath = "LDAP://" + ldapDomain;
            DirectoryEntry entry = String.IsNullOrEmpty(ldapUser) ? new DirectoryEntry(adPath) : new DirectoryEntry(adPath, ldapUser, ldapPwd);
            DirectorySearcher ds = new DirectorySearcher(entry);
            // A non-zero PageSize makes the searcher fetch results page by page, so result sets
            // larger than the server's size limit still come back complete.
            ds.PageSize = 1000;
            ds.Filter = filter;
            // Only these attributes are loaded, so GetValue returns "" for any attribute not
            // requested here.
            ds.PropertiesToLoad.AddRange(properties);
            return ds.FindAll();
        }

        private static string GetValue(SearchResult sr, string property)
        {
            ResultPropertyValueCollection values = sr.Properties[property];
            // Only the first value of a multi-valued attribute is used, and a missing or empty
            // attribute becomes "".
            return (values == null || values.Count == 0) ? "" : values[0].ToString();
        }

        /// <summary> Anzeigename des Benutzers im Active Directory </summary>
        public string GetUserNameAD(string user)
        {
            try
            {
                // Returns the displayName of the first hit; no hit, an error or an empty
                // displayName all give "".
                foreach (SearchResult sr in Find("(&" + UserFilter + "(sAMAccountName=" + EscapeFilter(user) + "))", "displayName"))
                    return GetValue(sr, "displayName");
            }
            catch { }
            return "";
        }

        public void AD_GetUserList()
        {
            RunContext.UsrList = GetRecipientList(UserFilter, Recipient.RType.User, "FilterWhiteUserlist", "FilterBlackUserlist");
            // The count excludes the placeholder at index 0: with 5 accepted users the array has
            // length 6 and UsrAnz is 5.
            RunContext.UsrAnz = RunContext.UsrList.Length - 1;
        }

        public void AD_GetGroupList()
        {
            RunContext.GrpList = GetRecipientList("(objectClass=group)", Recipient.RType.Group, "FilterWhiteGrouplist", "FilterBlackGrouplist");
            RunContext.GrpAnz = RunContext.GrpList.Length - 1;
        }

        // Liste im Aufbau von Context.ReadUsrList (0 = keine Auswahl); Whitelist leer = alle, die Blacklist hat Vorrang
        private Recipient[] GetRecipientList(string filter, Recipient.RType type, string whiteSetting, string blackSetting)
        {
            List<Recipient> list = new List<Recipient>();
            // Index 0 always holds this "no selection" entry, even when the search fails.
            list.Add(new Recipient("(keiner)", "keine Auswahl", Recipient.RType.None));
            string white = RunContext.AppSettings.GetSetting(whiteSetting);
            string black = RunContext.AppSettings.GetSetting(blackSetting);
            try
            {
                foreach (SearchResult sr in Find(filter, "sAMAccountName", "displayName"))
                {
                    string id = GetValue(sr, "sAMAccountName");
                    string name = GetValue(sr, "displayName");
                    // With white "^a" and black "admin", "anna" is kept, but "admin1" matches both
                    // lists and is dropped, because the blacklist wins.
                    if ((String.IsNullOrEmpty(white) || IsMatch(white, id, name)) && (String.IsNullOrEmpty(black) || !IsMatch(black, id, name)))
                        list.Add(new Recipient(id, name, type));
                }
            }
            catch { }
            return list.ToArray();
        }

        private static bool IsMatch(string pattern, string id, string name)
        {
            // The match is case-sensitive and may hit anywhere in the string. An invalid pattern
            // throws, which the caller's catch turns into a list cut short at that point.
            return Regex.IsMatch(id, pattern) || Regex.IsMatch(name, pattern);
        }

        /// <summary> Namen der Gruppen des Benutzers, dazu DEF.JEDER ("*") </summary>
        public List<string> AD_GetUsrGroups(string user)
        {
            List<string> groups = new List<string>();
            try
            {
                // Without a DN no group search is run, so the result holds only DEF.JEDER.
                string userDN = GetObjectDistinguishedName(objectClass.user, user);
                if (!String.IsNullOrEmpty(userDN))
                    foreach (SearchResult sr in Find("(&(objectClass=group)(member=" + EscapeFilter(userDN) + "))", "sAMAccountName"))
                        groups.Add(GetValue(sr, "sAMAccountName"));
            }
            catch { }
            // Added after the try block, so it is the last entry even when the search failed.
            groups.Add(DEF.JEDER);
            return groups;
        }

        /// <summary> Benutzer, die Mitglied der Gruppe sind </summary>
        public Recipient[] AD_GetGroupRecipients(string group)
        {
            List<Recipient> list = new List<Recipient>();
            try
            {
                // All users are fetched, and their DNs are compared case-insensitively with the
                // group's member list on the client side, so each call scans every user once.
                string[] members = GetGrpMems(GetObjectDistinguishedName(objectClass.group, group));
                foreach (SearchResult sr in Find(UserFilter, "sAMAccountName", "displayName", "distinguishedName"))
                    if (members.Contains(GetValue(sr, "distinguishedName"), StringComparer.OrdinalIgnoreCase))
                        list.Add(new Recipient(GetValue(sr, "sAMAccountName"), GetValue(sr, "displayName"), Recipient.RType.User));
            }
            catch { }
            return list.ToArray();
        }
    }
}
