/*
 * Models one bulletin board folder: its settings, its permission and file-type rules, and a
 * Name=Value text form for saving and loading. Each folder points to its parent by an int index
 * into RunContext.BulletinBoardWindow.bbDirList, where 0 means no parent. Permission and file-type
 * checks walk up that chain while the inherit flags are set. CalcUserPermissions fills the unsaved
 * Allow and ShowToUser flags from the current user and groups, and GetFileCount links files to a
 * folder by matching their OrdnerID to its ID.
 */
using static PRILARIX.WelvaVik.Context;
using System;
using System.Text;

namespace PRILARIX.WelvaVik
{
    public class BulletinBoardDir
    {
        public Guid ID;
        public string Name;
        public string Description;
        public string ToolTip;
        /// <summary>
        /// Index of the parent in bbDirList, 0 for a top-level folder. GetSaveData does not write
        /// it, only ParentID, so SetSaveData leaves it as it was.
        /// </summary>
        public int Parent;
        public Guid ParentID;
        public int[] Content;
        public string Icon;
        public string IconOpen;
        public int SystemID;
        public string Owner;
        public string LastModifiedSettingsUser;
        public string LastModifiedContentUser;
        public string DeletedBy;
        public bool Active;
        public DateTime Created;
        public DateTime ModifiedSettings;
        public DateTime ModifiedContent;
        public DateTime DeleteDate;
        public bool Deleted;

        /// <summary>
        /// When true, CalcUserPermissions takes the Perm lists from the nearest ancestor that does
        /// not inherit, or from the top-level folder.
        /// </summary>
        public bool InheritPerms;
        /// <summary>
        /// Each Perm list holds user or group names separated by ',' or ';' and matched without
        /// regard to case. Entries are not trimmed, so a space after a separator becomes part of
        /// the name.
        /// </summary>
        public string PermRead;
        public string PermModify;
        public string PermDelete;
        public bool OwnerPrivilege;

        /// <summary>
        /// When true, CheckFType, GetWhitelist and GetBlacklist defer to the parent, and a
        /// top-level folder that inherits allows every type.
        /// </summary>
        public bool InheritFTypes;
        /// <summary>
        /// Compared as a whole with DEF.JEDER before it is split, so that value only takes effect
        /// when it is the entire list.
        /// </summary>
        public string Whitelist;
        public string Blacklist;

        // not persisted:
        public bool ShowExpanded;
        public bool ShowToUser;
        public bool AllowRead;
        public bool AllowModify;
        public bool AllowDelete;

        /// <summary>
        /// Creates a top-level folder (Parent 0) with a new ID that inherits permissions and file
        /// types. The other constructor sets the same defaults plus a name and a parent.
        /// </summary>
        public BulletinBoardDir()
        {
            this.ID = Guid.NewGuid();
            this.Name = "";
            this.Parent = 0;
            this.Active = true;

            this.InheritPerms = true;
            this.PermRead = this.PermModify = this.PermDelete = "";

            this.InheritFTypes = true;
            this.Whitelist = DEF.JEDER;
            this.Blacklist = "";
        }

        public BulletinBoardDir(string aName, int aParent)
        {
            this.ID = Guid.NewGuid();
            this.Name = aName;
            this.Parent = aParent;
            this.Active = true;

            this.InheritPerms = true;
            this.PermRead = this.PermModify = this.PermDelete = "";

            this.InheritFTypes = true;
            this.Whitelist = DEF.JEDER;
            this.Blacklist = "";
        }

        /// <summary>
        /// Builds the copy through the name/parent constructor, so it gets a fresh ID unless keepID
        /// is set. The Content array is copied element by element, so the clone can change it
        /// without touching the source. Every other field, including the unsaved Allow and Show
        /// flags, is assigned directly.
        /// </summary>
        public BulletinBoardDir Clone(bool keepID)
        {
            BulletinBoardDir tmp = new BulletinBoardDir(this.Name, this.Parent);
            if (keepID)
                tmp.ID = this.ID;
            tmp.Description = this.Description;
            tmp.ToolTip = this.ToolTip;
            tmp.ParentID = this.ParentID;
            if (this.Content != null)
            {
                tmp.Content = new int[this.Content.Length];
                Array.Copy(this.Content, tmp.Content, this.Content.Length);
            }
            tmp.Icon = this.Icon;
            tmp.IconOpen = this.IconOpen;
            tmp.SystemID = this.SystemID;
            tmp.Owner = this.Owner;
            tmp.LastModifiedSettingsUser = this.LastModifiedSettingsUser;
            tmp.LastModifiedContentUser = this.LastModifiedContentUser;
            tmp.DeletedBy = this.DeletedBy;
            tmp.Active = this.Active;
            tmp.Created = this.Created;
            tmp.ModifiedSettings = this.ModifiedSettings;
            tmp.ModifiedContent = this.ModifiedContent;
            tmp.DeleteDate = this.DeleteDate;
            tmp.Deleted = this.Deleted;
            tmp.InheritPerms = this.InheritPerms;
            tmp.PermRead = this.PermRead;
            tmp.PermModify = this.PermModify;
            tmp.PermDelete = this.PermDelete;
            tmp.OwnerPrivilege = this.OwnerPrivilege;
            tmp.AllowRead = this.AllowRead;
            tmp.AllowModify = this.AllowModify;
            tmp.AllowDelete = this.AllowDelete;
            tmp.InheritFTypes = this.InheritFTypes;
            tmp.Whitelist = this.Whitelist;
            tmp.Blacklist = this.Blacklist;
            tmp.ShowExpanded = this.ShowExpanded;
            tmp.ShowToUser = this.ShowToUser;
            return tmp;
        }

        /// <summary>
        /// Writes one Name=Value line per saved field and leaves out Parent, Content and the
        /// unsaved flags. Bools become 1 or 0, and dates use DateTime.ToString in the current
        /// culture.
        /// </summary>
        public string GetSaveData()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.AppendLine("ID=" + this.ID);
            tmp.AppendLine("Name=" + this.Name);
            tmp.AppendLine("Description=" + this.Description);
            tmp.AppendLine("ToolTip=" + this.ToolTip);
            tmp.AppendLine("ParentID=" + this.ParentID);
            tmp.AppendLine("Icon=" + this.Icon);
            tmp.AppendLine("IconOpen=" + this.IconOpen);
            tmp.AppendLine("SystemID=" + this.SystemID);
            tmp.AppendLine("Active=" + (this.Active ? "1" : "0"));
            tmp.AppendLine("Owner=" + this.Owner);
            tmp.AppendLine("LastModifiedSettingsUser=" + this.LastModifiedSettingsUser);
            tmp.AppendLine("LastModifiedContentUser=" + this.LastModifiedContentUser);
            tmp.AppendLine("DeletedBy=" + this.DeletedBy);
            tmp.AppendLine("Created=" + this.Created.ToString());
            tmp.AppendLine("ModifiedSettings=" + this.ModifiedSettings.ToString());
            tmp.AppendLine("ModifiedContent=" + this.ModifiedContent.ToString());
            tmp.AppendLine("DeleteDate=" + this.DeleteDate.ToString());
            tmp.AppendLine("Deleted=" + (this.Deleted ? "1" : "0"));
            tmp.AppendLine("InheritPerms=" + (this.InheritPerms ? "1" : "0"));
            tmp.AppendLine("PermRead=" + this.PermRead);
            tmp.AppendLine("PermModify=" + this.PermModify);
            tmp.AppendLine("PermDelete=" + this.PermDelete);
            tmp.AppendLine("OwnerPrivilege=" + (this.OwnerPrivilege ? "1" : "0"));
            tmp.AppendLine("InheritFTypes=" + (this.InheritFTypes ? "1" : "0"));
            tmp.AppendLine("Whitelist=" + this.Whitelist);
            tmp.AppendLine("Blacklist=" + this.Blacklist);
            return tmp.ToString();
        }

        /// <summary>
        /// Splits on Environment.NewLine, drops empty lines and cuts each line at its first '=', so
        /// "Name=a=b" sets Name to "a=b". Keys match without regard to case. Lines without '=' and
        /// unknown keys are skipped, and fields whose key is absent keep their values.
        /// </summary>
        public void SetSaveData(string s)
        {
            string[] rows = s.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < rows.Length; i++)
            {
                int p = rows[i].IndexOf('=');
                if (p == -1)
                    continue;
                string attName = rows[i].Substring(0, p);
                string attVal = rows[i].Substring(p + 1);
                switch (attName.ToUpper())
                {
                    // A value that is not a valid Guid leaves Guid.Empty, because TryParse writes
                    // its out argument even when it fails.
                    case "ID": Guid.TryParse(attVal, out this.ID); break;
                    case "NAME": this.Name = attVal; break;
                    case "DESCRIPTION": this.Description = attVal; break;
                    case "TOOLTIP": this.ToolTip = attVal; break;
                    case "PARENTID": Guid.TryParse(attVal, out this.ParentID); break;
                    case "ICON": this.Icon = attVal; break;
                    case "ICONOPEN": this.IconOpen = attVal; break;
                    case "SYSTEMID": this.SystemID = RunContext.String2Int(attVal); break;
                    // Only the exact text "1" gives true; anything else, "true" included, gives
                    // false.
                    case "ACTIVE": this.Active = attVal == "1"; break;
                    case "OWNER": this.Owner = attVal; break;
                    case "LASTMODIFIEDSETTINGSUSER": this.LastModifiedSettingsUser = attVal; break;
                    case "LASTMODIFIEDCONTENTUSER": this.LastModifiedContentUser = attVal; break;
                    case "DELETEDBY": this.DeletedBy = attVal; break;
                    case "CREATED": this.Created = RunContext.String2DateTime(attVal); break;
                    case "MODIFIEDSETTINGS": this.ModifiedSettings = RunContext.String2DateTime(attVal); break;
                    case "MODIFIEDCONTENT": this.ModifiedContent = RunContext.String2DateTime(attVal); break;
                    case "DELETEDATE": this.DeleteDate = RunContext.String2DateTime(attVal); break;
                    case "DELETED": this.Deleted = attVal == "1"; break;
                    case "INHERITPERMS": this.InheritPerms = attVal == "1"; break;
                    case "PERMREAD": this.PermRead = attVal; break;
                    case "PERMMODIFY": this.PermModify = attVal; break;
                    case "PERMDELETE": this.PermDelete = attVal; break;
                    case "OWNERPRIVILEGE": this.OwnerPrivilege = attVal == "1"; break;
                    case "INHERITFTYPES": this.InheritFTypes = attVal == "1"; break;
                    case "WHITELIST": this.Whitelist = attVal; break;
                    case "BLACKLIST": this.Blacklist = attVal; break;
                }
            }
        }

        /// <summary>
        /// Counts non-deleted files whose OrdnerID equals this ID. The list is read as 1-based,
        /// slots 1 to bbfAnz inclusive, so slot 0 is never checked and bbfList needs at least
        /// bbfAnz + 1 elements.
        /// </summary>
        public int GetFileCount(BulletinBoardFile[] bbfList, int bbfAnz)
        {
            int tmp = 0;
            for (int i = 1; i <= bbfAnz; i++)
                if (bbfList[i].OrdnerID == this.ID && !bbfList[i].Deleted)
                    tmp++;
            return tmp;
        }

        public void CalcUserPermissions()
        {
            this.AllowRead = this.AllowModify = this.AllowDelete = false;
            BulletinBoardDir parent = this;
            // Climbs while the folder inherits and has a parent. Example: C inherits from B and B
            // does not inherit, so B's lists are used for C.
            while (parent.InheritPerms && parent.Parent != 0)
                parent = RunContext.BulletinBoardWindow.bbDirList[parent.Parent];
            string[] reads = parent.PermRead.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] modifies = parent.PermModify.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] deletes = parent.PermDelete.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            // A right is granted when any group name in RunContext.UsrGrpList appears in the
            // matching list, and null or empty names are skipped. Rights are only ever switched
            // on, so one match is enough.
            foreach (string name in RunContext.UsrGrpList)
            {
                if (string.IsNullOrEmpty(name))
                    continue;
                int i = 0;
                for (; i < reads.Length; i++)
                    if (string.Compare(reads[i], name, true) == 0)
                    {
                        AllowRead = true;
                        break;
                    }
                for (i = 0; i < modifies.Length; i++)
                {
                    if (string.Compare(modifies[i], name, true) == 0)
                    {
                        AllowModify = true;
                        break;
                    }
                }
                for (i = 0; i < deletes.Length; i++)
                {
                    if (string.Compare(deletes[i], name, true) == 0)
                    {
                        AllowDelete = true;
                        break;
                    }
                }
            }

            // The user name is checked after the groups in the same way, so it can add rights but
            // never remove them.
            int j = 0;
            for (; j < reads.Length; j++)
                if (string.Compare(reads[j], RunContext.UserName, true) == 0)
                    AllowRead = true;
            for (j = 0; j < modifies.Length; j++)
                if (string.Compare(modifies[j], RunContext.UserName, true) == 0)
                    AllowModify = true;
            for (j = 0; j < deletes.Length; j++)
                if (string.Compare(deletes[j], RunContext.UserName, true) == 0)
                    AllowDelete = true;

            // A folder reachable by any right is shown, and the loop marks every ancestor as shown
            // so the path to it stays visible. A later call on an ancestor overwrites that
            // ancestor's own flag, so parents must be computed before their children for the
            // marking to last.
            this.ShowToUser = AllowRead || AllowModify || AllowDelete;
            int id = this.ShowToUser ? this.Parent : 0;
            while (id != 0)
            {
                RunContext.BulletinBoardWindow.bbDirList[id].ShowToUser = true;
                id = RunContext.BulletinBoardWindow.bbDirList[id].Parent;
            }
        }

        /// <summary>
        /// An inheriting folder asks its parent, up to a top-level folder that allows everything.
        /// Otherwise leading '*' and '.' are stripped from the queried type only, so "*.PDF"
        /// becomes "PDF", while list entries are compared as written, ignoring case. The blacklist
        /// is checked first, so a blacklisted type is refused even when the whitelist is DEF.JEDER.
        /// </summary>
        public bool CheckFType(string fType)
        {
            if (this.InheritFTypes)
            {
                if (this.Parent == 0)
                    return true;
                else
                    return RunContext.BulletinBoardWindow.bbDirList[this.Parent].CheckFType(fType);
            }
            else
            {
                fType = fType.TrimStart(new char[] { '*', '.' });
                string[] whitelist = this.Whitelist.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                string[] blacklist = this.Blacklist.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < blacklist.Length; i++)
                    if (string.Compare(blacklist[i], fType, true) == 0)
                        return false;
                if (this.Whitelist == DEF.JEDER)
                    return true;
                for (int i = 0; i < whitelist.Length; i++)
                    if (string.Compare(whitelist[i], fType, true) == 0)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the effective whitelist by the same walk as CheckFType. A top-level folder that
        /// inherits yields DEF.JEDER.
        /// </summary>
        public string GetWhitelist()
        {
            if (this.InheritFTypes)
            {
                if (this.Parent == 0)
                    return DEF.JEDER;
                else
                    return RunContext.BulletinBoardWindow.bbDirList[this.Parent].GetWhitelist();
            }
            else
                return this.Whitelist;
        }

        /// <summary>
        /// Mirrors GetWhitelist; a top-level folder that inherits yields an empty blacklist.
        /// </summary>
        public string GetBlacklist()
        {
            if (this.InheritFTypes)
            {
                if (this.Parent == 0)
                    return "";
                else
                    return RunContext.BulletinBoardWindow.bbDirList[this.Parent].GetBlacklist();
            }
            else
                return this.Blacklist;
        }

    }
}
