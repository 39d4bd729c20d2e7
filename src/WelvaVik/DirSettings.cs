/*
 * A dialog that edits the BulletinBoardDir in bbDir; the caller sets bbDir and IsNew before
 * showing it. Load copies the folder into the controls. OK writes every field back into the same
 * object and sets OK to true. Permission boxes can be extended through AdminConsole.AddTrustees,
 * and the permission and file-type settings can be copied from another folder picked in DirSelect.
 * After closing, the caller checks OK to tell whether bbDir was changed.
 */
using System;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    /// <summary>
    /// Einstellungen eines Ordners im BulletinBoard: Name, Beschreibung, Rechte und Dateitypen.
    /// </summary>
    public partial class DirSettings : Form
    {
        /// <summary>
        /// This must be set before the form loads, because DirSettings_Load reads it without a null
        /// check.
        /// </summary>
        public BulletinBoardDir bbDir;
        /// <summary>
        /// Controls the window title, and on OK it also sets Owner and Created.
        /// </summary>
        public bool IsNew;
        /// <summary>
        /// This stays false unless the OK button wrote the values back.
        /// </summary>
        public bool OK;

        public DirSettings()
        {
            InitializeComponent();
        }

        private void DirSettings_Load(object sender, EventArgs e)
        {
            Text = (IsNew ? "Neuer Ordner" : "Ordner bearbeiten") + " - " + bbDir.Name;
            textBoxName.Text = bbDir.Name;
            textBoxDescription.Text = bbDir.Description;
            textBoxToolTip.Text = bbDir.ToolTip;
            checkBoxActive.Checked = bbDir.Active;
            checkBoxOwnerPrivilege.Checked = bbDir.OwnerPrivilege;
            // This is the same method the copy button uses, so loading and copying fill exactly
            // the same seven controls.
            ShowPermsAndFTypes(bbDir);
        }

        // Rechte und Dateitypen eines Ordners in den Dialog übernehmen
        private void ShowPermsAndFTypes(BulletinBoardDir dir)
        {
            checkBoxInheritPerms.Checked = dir.InheritPerms;
            textBoxPermRead.Text = dir.PermRead;
            textBoxPermModify.Text = dir.PermModify;
            textBoxPermDelete.Text = dir.PermDelete;
            checkBoxInheritFTypes.Checked = dir.InheritFTypes;
            textBoxWhitelist.Text = dir.Whitelist;
            textBoxBlacklist.Text = dir.Blacklist;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // The designer starts OK disabled. Setting textBoxName.Text in Load fires this
            // handler, so an existing folder with a non-blank name opens with OK enabled.
            buttonOK.Enabled = !String.IsNullOrEmpty(textBoxName.Text.Trim());
        }

        private void linkLabelPermRead_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current text and the folder name go to AddTrustees, and its result replaces the
            // box content.
            textBoxPermRead.Text = AdminConsole.AddTrustees(textBoxPermRead.Text, "Lesen", textBoxName.Text);
        }

        private void linkLabelPermModify_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxPermModify.Text = AdminConsole.AddTrustees(textBoxPermModify.Text, "Ändern", textBoxName.Text);
        }

        private void linkLabelPermDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxPermDelete.Text = AdminConsole.AddTrustees(textBoxPermDelete.Text, "Löschen", textBoxName.Text);
        }

        // Rechte und Dateitypen eines anderen Ordners übernehmen
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            DirSelect dlg = new DirSelect();
            dlg.DisplayTitle = "Rechte und Dateitypen übernehmen von...";
            dlg.ShowPermCols = dlg.ShowFTypeCols = true;
            dlg.ShowDialog();
            // A SelDirNr of 0 or less counts as no choice. Name, description, tooltip, Active and
            // OwnerPrivilege are never copied.
            if (dlg.SelDirNr > 0) ShowPermsAndFTypes(RunContext.BulletinBoardWindow.bbDirList[dlg.SelDirNr]);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the other texts are stored exactly as typed.
            bbDir.Name = textBoxName.Text.Trim();
            bbDir.Description = textBoxDescription.Text;
            bbDir.ToolTip = textBoxToolTip.Text;
            bbDir.Active = checkBoxActive.Checked;
            bbDir.InheritPerms = checkBoxInheritPerms.Checked;
            bbDir.PermRead = textBoxPermRead.Text;
            bbDir.PermModify = textBoxPermModify.Text;
            bbDir.PermDelete = textBoxPermDelete.Text;
            bbDir.OwnerPrivilege = checkBoxOwnerPrivilege.Checked;
            bbDir.InheritFTypes = checkBoxInheritFTypes.Checked;
            bbDir.Whitelist = textBoxWhitelist.Text;
            bbDir.Blacklist = textBoxBlacklist.Text;
            // This single timestamp is reused for Created, so a new folder gets equal creation and
            // modification times.
            bbDir.ModifiedSettings = DateTime.Now;
            bbDir.LastModifiedSettingsUser = RunContext.UserName;
            if (IsNew)
            {
                bbDir.Owner = RunContext.UserName;
                bbDir.Created = bbDir.ModifiedSettings;
            }
            OK = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // bbDir is left untouched, so any edits made in the dialog are discarded.
            OK = false;
            Close();
        }
    }
}
