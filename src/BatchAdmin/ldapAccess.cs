using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Windows.Forms;

namespace BatchAdmin {
    class ldapAccess {
        /// <summary>
        /// Domain name joined into the LDAP paths; callers should set it through SetDomain or
        /// directly before calling the query and update methods.
        /// </summary>
        public string ldapDomain;

        /// <summary> Standard-Domäne ermitteln </summary>
        public string SetDomain() {
            try {
                // Uses the forest of the current security context; the forest root name becomes
                // ldapDomain. On failure the error is both shown in a dialog and returned, and
                // ldapDomain keeps its previous value.
                Forest currentForest = Forest.GetCurrentForest();
                ldapDomain = currentForest.Name;
                return null;
            }
            catch (Exception ex) {
                string msg = "Domäne konnte nicht ermittelt werden:\n" + ex.Message;
                MessageBox.Show(msg, "Domäne ermitteln",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return msg;
            }
        }

        /// <summary>
        /// Returns null when a domain controller for ldapDomain can be located and queried,
        /// otherwise the exception message.
        /// </summary>
        public string CheckDomain() {
            try {
                DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, ldapDomain);
                Domain domain = Domain.GetDomain(context);
                DomainController dc = domain.FindDomainController();
                // Reading CurrentTime sends a request to the located controller, so an unreachable
                // controller raises its exception here.
                DateTime dt = dc.CurrentTime;
            }
            catch (Exception ex) {
                return ex.Message;
            }
            return null;
        }

        public void GetUserList() {
            string adPath = "LDAP://" + ldapDomain;
            try {
                using (DirectoryEntry entry = new DirectoryEntry(adPath))
                using (DirectorySearcher ds = new DirectorySearcher(entry)) {
                    // A nonzero PageSize makes FindAll fetch results in pages, so the result is
                    // not cut at the server's size limit.
                    ds.PageSize = 1000;
                    // Computer accounts also carry objectClass user, so they are excluded
                    // explicitly.
                    ds.Filter = "(&(objectClass=user)(!(objectClass=computer)))";
                    ds.PropertiesToLoad.Add("name");
                    ds.PropertiesToLoad.Add("distinguishedName");
                    ds.PropertiesToLoad.Add("displayName");
                    using (SearchResultCollection users = ds.FindAll()) {

                        if (users != null) {
                        }
                    }
                }
            }
            catch {
            }
        }

        public enum objectClass {
            user,
            group,
            computer
        }

        /// <summary>
        /// Escapes the characters that are special in LDAP filter values as a backslash plus hex
        /// code. The backslash is replaced first so the backslashes added by later replacements are
        /// not escaped again. Example: a*(b) becomes a\2a\28b\29.
        /// </summary>
        protected static string EscapeFilter(string value) {
            if (value == null) return null;
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>
        /// Finds one object of the given class whose name attributes equal objectName exactly.
        /// Returns its distinguishedName, null for empty input or no match, and an empty string if
        /// the search or reading the attribute throws.
        /// </summary>
        public string GetObjectDistinguishedName(objectClass objectCls, string objectName) {
            if (string.IsNullOrEmpty(objectName)) return null;
            string objDN = string.Empty;
            string adPath = "LDAP://" + ldapDomain;
            string filterName = EscapeFilter(objectName);
            try {
                using (DirectoryEntry entry = new DirectoryEntry(adPath))
                using (DirectorySearcher ds = new DirectorySearcher(entry)) {
                    switch (objectCls) {
                        case objectClass.user:
                            ds.Filter = "(&(objectClass=user)(|(cn=" + filterName + ")(sAMAccountName=" + filterName + ")(displayName=" + filterName + ")))";
                            break;
                        case objectClass.group:
                            ds.Filter = "(&(objectClass=group)(|(cn=" + filterName + ")(dn=" + filterName + ")))";
                            break;
                        case objectClass.computer:
                            ds.Filter = "(&(objectClass=computer)(|(cn=" + filterName + ")(dn=" + filterName + ")))";
                            break;
                    }
                    // FindOne returns only the first match, so when several objects share the name
                    // the server decides which DN comes back.
                    SearchResult result = ds.FindOne();
                    if (result == null) return null;
                    DirectoryEntry resentry = result.GetDirectoryEntry();
                    objDN = resentry.Properties["distinguishedName"].Value.ToString();
                }
            }
            catch {
            }
            return objDN;
        }
        /// <summary>
        /// Tries classes and attributes in a fixed order and stops at the first hit: user by cn or
        /// sAMAccountName, group, computer, then computer and group by displayName. User
        /// displayName is not searched here. Null and empty-string results are the same as in the
        /// overload above.
        /// </summary>
        public string GetObjectDistinguishedName(string objectName) {
            if (string.IsNullOrEmpty(objectName)) return null;
            string objDN = string.Empty;
            string adPath = "LDAP://" + ldapDomain;
            string filterName = EscapeFilter(objectName);
            try {
                using (DirectoryEntry entry = new DirectoryEntry(adPath))
                using (DirectorySearcher ds = new DirectorySearcher(entry)) {
                    ds.Filter = "(&(objectClass=user)(|(cn=" + filterName + ")(sAMAccountName=" + filterName + ")))";
                    SearchResult result = ds.FindOne();
                    // Each fallback reuses the same searcher and only swaps the filter.
                    if (result == null) {
                        ds.Filter = "(&(objectClass=group)(|(cn=" + filterName + ")(dn=" + filterName + ")))";
                        result = ds.FindOne();
                    }
                    if (result == null) {
                        ds.Filter = "(&(objectClass=computer)(|(cn=" + filterName + ")(dn=" + filterName + ")))";
                        result = ds.FindOne();
                    }
                    if (result == null) {
                        ds.Filter = "(&(objectClass=computer)(displayName=" + filterName + "))";
                        result = ds.FindOne();
                    }
                    if (result == null) {
                        ds.Filter = "(&(objectClass=group)(displayName=" + filterName + "))";
                        result = ds.FindOne();
                    }
                    if (result == null) return null;
                    DirectoryEntry resentry = result.GetDirectoryEntry();
                    objDN = resentry.Properties["distinguishedName"].Value.ToString();
                }
            }
            catch {
            }
            return objDN;
        }

        /// <summary>
        /// Creates an active directory group
        /// </summary>
        /// <param name="ouPath">path the group will be added under</param>
        /// <param name="name">group name</param>
        /// <returns>empty string on success, otherwise an error message</returns>
        public string Create(string ouPath, string name) {
            // Checks the prospective entry path first, so an existing group yields a message
            // instead of a directory error.
            if (!DirectoryEntry.Exists("LDAP://CN=" + name + "," + ouPath)) {
                try {
                    using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + ouPath))
                    using (DirectoryEntry group = entry.Children.Add("CN=" + name, "group")) {
                        group.Properties["sAmAccountName"].Value = name;
                        group.CommitChanges();
                        return "";
                    }
                }
                catch (Exception ex) {
                    return "Fehler beim Anlegen der Gruppe '" + name + "': " + ex.Message;
                }
            }
            else {
                return "Gruppe '" + name + "' existiert bereits";
            }
        }

        /// <summary>
        /// Adds UsrDN to the member attribute of the group at GrpDN and commits. Only
        /// DirectoryServicesCOMException is turned into a returned message; other exceptions reach
        /// the caller. An empty string means success.
        /// </summary>
        public string AddToGroup(string UsrDN, string GrpDN) {


            try {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + ldapDomain + "/" + GrpDN)) {
                    entry.Properties["member"].Add(UsrDN);
                    entry.CommitChanges();
                    entry.Close();
                }
            }
            catch (System.DirectoryServices.DirectoryServicesCOMException E) {
                return E.Message;
            }
            return "";
        }
        /// <summary>
        /// Mirror of AddToGroup: removes UsrDN from the group's member values and commits, with the
        /// same return and exception handling.
        /// </summary>
        public string RemFromGroup(string UsrDN, string GrpDN) {


            try {
                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + ldapDomain + "/" + GrpDN)) {
                    entry.Properties["member"].Remove(UsrDN);
                    entry.CommitChanges();
                    entry.Close();
                }
            }
            catch (System.DirectoryServices.DirectoryServicesCOMException E) {
                return E.Message;
            }
            return "";
        }

        /// <summary>
        /// Copies the group's member values, which are distinguished names, into an array. An empty
        /// group gives a zero-length array, and binding errors are not caught.
        /// </summary>
        public string[] GetGrpMems(string GrpDN) {
            using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + ldapDomain + "/" + GrpDN)) {
                PropertyValueCollection members = entry.Properties["member"];
                string[] res = new string[members.Count];
                for(int i = 0; i < members.Count; i++) res[i]= members[i].ToString(); 
                return res;
            }
        }
    }
}
