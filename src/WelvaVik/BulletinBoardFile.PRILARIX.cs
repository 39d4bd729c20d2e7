/*
 * Holds one file entry of the bulletin board, with a Name=Value save format like the folder's, and
 * manages an edit lock stored as one small file per entry. The lock file is named from the entry's
 * ID plus DEF.LOCKEXT inside RunContext.EditLockDir, so SetLock, QueryLock and ReleaseLock all act
 * on the same file. A file belongs to the folder whose ID equals its OrdnerID.
 */
using static PRILARIX.WelvaVik.Context;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PRILARIX.WelvaVik
{
    public class BulletinBoardFile
    {
        public Guid ID;
        public string Name;
        public string SourcePath;
        public string Description;
        public bool OpenOnly;
        public Guid OrdnerID;
        public int Ordner;
        public string Owner;
        public string LastModifiedUser;
        public string DeletedBy;
        public bool Active;
        public DateTime Created;
        public DateTime Modified;
        public DateTime DeleteDate;
        public bool Deleted;

        public BulletinBoardFile()
        {
            this.ID = Guid.NewGuid();
            this.Name = "";
            this.Ordner = 0;
            this.Active = true;
        }

        /// <summary>
        /// Takes a path: Name keeps only its file-name part and SourcePath keeps the whole path, so
        /// C:\x\a.txt gives Name a.txt.
        /// </summary>
        public BulletinBoardFile(string aName)
        {
            this.ID = Guid.NewGuid();
            this.Name = Path.GetFileName(aName);
            this.SourcePath = aName;
            this.Ordner = 0;
            this.Active = true;
        }

        /// <summary>
        /// Ordner is not written, so after loading only OrdnerID links the file to its folder.
        /// </summary>
        public string GetSaveData()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.AppendLine("ID=" + ID);
            tmp.AppendLine("Name=" + Name);
            tmp.AppendLine("SourcePath=" + SourcePath);
            tmp.AppendLine("Description=" + Description);
            tmp.AppendLine("OpenOnly=" + (OpenOnly ? "1" : "0"));
            tmp.AppendLine("Active=" + (Active ? "1" : "0"));
            tmp.AppendLine("OrdnerID=" + OrdnerID);
            tmp.AppendLine("Owner=" + Owner);
            tmp.AppendLine("LastModifiedUser=" + LastModifiedUser);
            tmp.AppendLine("DeletedBy=" + DeletedBy);
            tmp.AppendLine("Created=" + Created.ToString());
            tmp.AppendLine("Modified=" + Modified.ToString());
            tmp.AppendLine("DeleteDate=" + DeleteDate.ToString());
            tmp.AppendLine("Deleted=" + (Deleted ? "1" : "0"));
            return tmp.ToString();
        }

        /// <summary>
        /// Parses the same way as BulletinBoardDir.SetSaveData. The first '=' splits key from
        /// value, keys ignore case, invalid Guids become Guid.Empty, and only "1" means true.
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
                    case "ID": Guid.TryParse(attVal, out ID); break;
                    case "NAME": Name = attVal; break;
                    case "SOURCEPATH": SourcePath = attVal; break;
                    case "DESCRIPTION": Description = attVal; break;
                    case "OPENONLY": OpenOnly = attVal == "1"; break;
                    case "ACTIVE": Active = attVal == "1"; break;
                    case "ORDNERID": Guid.TryParse(attVal, out OrdnerID); break;
                    case "OWNER": Owner = attVal; break;
                    case "LASTMODIFIEDUSER": LastModifiedUser = attVal; break;
                    case "DELETEDBY": DeletedBy = attVal; break;
                    case "CREATED": Created = RunContext.String2DateTime(attVal); break;
                    case "MODIFIED": Modified = RunContext.String2DateTime(attVal); break;
                    case "DELETEDATE": DeleteDate = RunContext.String2DateTime(attVal); break;
                    case "DELETED": Deleted = attVal == "1"; break;
                }
            }
        }

        /// <summary>
        /// Writes the user name and the current local time on two lines, replacing any lock already
        /// there. A write failure is shown in a message box and not passed on, so the caller cannot
        /// tell whether the lock was set.
        /// </summary>
        public void SetLock()
        {
            string lockFile = Path.Combine(RunContext.EditLockDir, ID + DEF.LOCKEXT);
            string lockText = RunContext.UserName + Environment.NewLine + DateTime.Now;
            try
            {
                File.WriteAllText(lockFile, lockText, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Setzen der Dateisperre für '" + Name + "':\n" + ex.Message, "Datei editieren", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the lock file's text, or an empty string when there is no lock file or it cannot
        /// be read, so the caller sees both cases the same way.
        /// </summary>
        public string QueryLock()
        {
            string lockFile = Path.Combine(RunContext.EditLockDir, ID + DEF.LOCKEXT);
            if (File.Exists(lockFile))
            {
                try
                {
                    return File.ReadAllText(lockFile, Encoding.Default);
                }
                catch
                {
                    return "";
                }
            }
            else
                return "";
        }

        /// <summary>
        /// File.Delete does not fail on a missing file, and other errors are swallowed, so
        /// releasing is silent either way.
        /// </summary>
        public void ReleaseLock()
        {
            string lockFile = Path.Combine(RunContext.EditLockDir, ID + DEF.LOCKEXT);
            try
            {
                File.Delete(lockFile);
            }
            catch { }
        }

    }
}
