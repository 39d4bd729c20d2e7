namespace PRILARIX.WelvaVik
{
    partial class DirSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelToolTip = new System.Windows.Forms.Label();
            this.textBoxToolTip = new System.Windows.Forms.TextBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxInheritPerms = new System.Windows.Forms.CheckBox();
            this.labelPermRead = new System.Windows.Forms.Label();
            this.textBoxPermRead = new System.Windows.Forms.TextBox();
            this.linkLabelPermRead = new System.Windows.Forms.LinkLabel();
            this.labelPermModify = new System.Windows.Forms.Label();
            this.textBoxPermModify = new System.Windows.Forms.TextBox();
            this.linkLabelPermModify = new System.Windows.Forms.LinkLabel();
            this.labelPermDelete = new System.Windows.Forms.Label();
            this.textBoxPermDelete = new System.Windows.Forms.TextBox();
            this.linkLabelPermDelete = new System.Windows.Forms.LinkLabel();
            this.checkBoxOwnerPrivilege = new System.Windows.Forms.CheckBox();
            this.checkBoxInheritFTypes = new System.Windows.Forms.CheckBox();
            this.labelWhitelist = new System.Windows.Forms.Label();
            this.textBoxWhitelist = new System.Windows.Forms.TextBox();
            this.labelBlacklist = new System.Windows.Forms.Label();
            this.textBoxBlacklist = new System.Windows.Forms.TextBox();
            this.labelLists = new System.Windows.Forms.Label();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(130, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(430, 22);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 43);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Beschreibung:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(130, 40);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(430, 22);
            this.textBoxDescription.TabIndex = 3;
            // 
            // labelToolTip
            // 
            this.labelToolTip.AutoSize = true;
            this.labelToolTip.Location = new System.Drawing.Point(12, 71);
            this.labelToolTip.Name = "labelToolTip";
            this.labelToolTip.TabIndex = 4;
            this.labelToolTip.Text = "Tooltip:";
            // 
            // textBoxToolTip
            // 
            this.textBoxToolTip.Location = new System.Drawing.Point(130, 68);
            this.textBoxToolTip.Name = "textBoxToolTip";
            this.textBoxToolTip.Size = new System.Drawing.Size(430, 22);
            this.textBoxToolTip.TabIndex = 5;
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Location = new System.Drawing.Point(130, 96);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.TabIndex = 6;
            this.checkBoxActive.Text = "Ordner aktiv";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            // 
            // checkBoxInheritPerms
            // 
            this.checkBoxInheritPerms.AutoSize = true;
            this.checkBoxInheritPerms.Location = new System.Drawing.Point(12, 130);
            this.checkBoxInheritPerms.Name = "checkBoxInheritPerms";
            this.checkBoxInheritPerms.TabIndex = 7;
            this.checkBoxInheritPerms.Text = "Rechte vom übergeordneten Ordner erben";
            this.checkBoxInheritPerms.UseVisualStyleBackColor = true;
            // 
            // labelPermRead
            // 
            this.labelPermRead.AutoSize = true;
            this.labelPermRead.Location = new System.Drawing.Point(12, 159);
            this.labelPermRead.Name = "labelPermRead";
            this.labelPermRead.TabIndex = 8;
            this.labelPermRead.Text = "Lesen:";
            // 
            // textBoxPermRead
            // 
            this.textBoxPermRead.Location = new System.Drawing.Point(130, 156);
            this.textBoxPermRead.Name = "textBoxPermRead";
            this.textBoxPermRead.Size = new System.Drawing.Size(330, 22);
            this.textBoxPermRead.TabIndex = 9;
            // 
            // linkLabelPermRead
            // 
            this.linkLabelPermRead.AutoSize = true;
            this.linkLabelPermRead.Location = new System.Drawing.Point(470, 159);
            this.linkLabelPermRead.Name = "linkLabelPermRead";
            this.linkLabelPermRead.TabIndex = 10;
            this.linkLabelPermRead.TabStop = true;
            this.linkLabelPermRead.Text = "auswählen...";
            this.linkLabelPermRead.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPermRead_LinkClicked);
            // 
            // labelPermModify
            // 
            this.labelPermModify.AutoSize = true;
            this.labelPermModify.Location = new System.Drawing.Point(12, 187);
            this.labelPermModify.Name = "labelPermModify";
            this.labelPermModify.TabIndex = 11;
            this.labelPermModify.Text = "Ändern:";
            // 
            // textBoxPermModify
            // 
            this.textBoxPermModify.Location = new System.Drawing.Point(130, 184);
            this.textBoxPermModify.Name = "textBoxPermModify";
            this.textBoxPermModify.Size = new System.Drawing.Size(330, 22);
            this.textBoxPermModify.TabIndex = 12;
            // 
            // linkLabelPermModify
            // 
            this.linkLabelPermModify.AutoSize = true;
            this.linkLabelPermModify.Location = new System.Drawing.Point(470, 187);
            this.linkLabelPermModify.Name = "linkLabelPermModify";
            this.linkLabelPermModify.TabIndex = 13;
            this.linkLabelPermModify.TabStop = true;
            this.linkLabelPermModify.Text = "auswählen...";
            this.linkLabelPermModify.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPermModify_LinkClicked);
            // 
            // labelPermDelete
            // 
            this.labelPermDelete.AutoSize = true;
            this.labelPermDelete.Location = new System.Drawing.Point(12, 215);
            this.labelPermDelete.Name = "labelPermDelete";
            this.labelPermDelete.TabIndex = 14;
            this.labelPermDelete.Text = "Löschen:";
            // 
            // textBoxPermDelete
            // 
            this.textBoxPermDelete.Location = new System.Drawing.Point(130, 212);
            this.textBoxPermDelete.Name = "textBoxPermDelete";
            this.textBoxPermDelete.Size = new System.Drawing.Size(330, 22);
            this.textBoxPermDelete.TabIndex = 15;
            // 
            // linkLabelPermDelete
            // 
            this.linkLabelPermDelete.AutoSize = true;
            this.linkLabelPermDelete.Location = new System.Drawing.Point(470, 215);
            this.linkLabelPermDelete.Name = "linkLabelPermDelete";
            this.linkLabelPermDelete.TabIndex = 16;
            this.linkLabelPermDelete.TabStop = true;
            this.linkLabelPermDelete.Text = "auswählen...";
            this.linkLabelPermDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPermDelete_LinkClicked);
            // 
            // checkBoxOwnerPrivilege
            // 
            this.checkBoxOwnerPrivilege.AutoSize = true;
            this.checkBoxOwnerPrivilege.Location = new System.Drawing.Point(130, 240);
            this.checkBoxOwnerPrivilege.Name = "checkBoxOwnerPrivilege";
            this.checkBoxOwnerPrivilege.TabIndex = 17;
            this.checkBoxOwnerPrivilege.Text = "Besitzerprivileg";
            this.checkBoxOwnerPrivilege.UseVisualStyleBackColor = true;
            // 
            // checkBoxInheritFTypes
            // 
            this.checkBoxInheritFTypes.AutoSize = true;
            this.checkBoxInheritFTypes.Location = new System.Drawing.Point(12, 274);
            this.checkBoxInheritFTypes.Name = "checkBoxInheritFTypes";
            this.checkBoxInheritFTypes.TabIndex = 18;
            this.checkBoxInheritFTypes.Text = "Dateitypen vom übergeordneten Ordner erben";
            this.checkBoxInheritFTypes.UseVisualStyleBackColor = true;
            // 
            // labelWhitelist
            // 
            this.labelWhitelist.AutoSize = true;
            this.labelWhitelist.Location = new System.Drawing.Point(12, 303);
            this.labelWhitelist.Name = "labelWhitelist";
            this.labelWhitelist.TabIndex = 19;
            this.labelWhitelist.Text = "zulässige Typen:";
            // 
            // textBoxWhitelist
            // 
            this.textBoxWhitelist.Location = new System.Drawing.Point(130, 300);
            this.textBoxWhitelist.Name = "textBoxWhitelist";
            this.textBoxWhitelist.Size = new System.Drawing.Size(430, 22);
            this.textBoxWhitelist.TabIndex = 20;
            // 
            // labelBlacklist
            // 
            this.labelBlacklist.AutoSize = true;
            this.labelBlacklist.Location = new System.Drawing.Point(12, 331);
            this.labelBlacklist.Name = "labelBlacklist";
            this.labelBlacklist.TabIndex = 21;
            this.labelBlacklist.Text = "verbotene Typen:";
            // 
            // textBoxBlacklist
            // 
            this.textBoxBlacklist.Location = new System.Drawing.Point(130, 328);
            this.textBoxBlacklist.Name = "textBoxBlacklist";
            this.textBoxBlacklist.Size = new System.Drawing.Size(430, 22);
            this.textBoxBlacklist.TabIndex = 22;
            // 
            // labelLists
            // 
            this.labelLists.AutoSize = true;
            this.labelLists.Location = new System.Drawing.Point(130, 356);
            this.labelLists.Name = "labelLists";
            this.labelLists.TabIndex = 23;
            this.labelLists.Text = "Einträge getrennt durch ; oder , (z.B. pdf;txt) - Whitelist * = alle Typen";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCopy.Location = new System.Drawing.Point(12, 392);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(150, 31);
            this.buttonCopy.TabIndex = 24;
            this.buttonCopy.Text = "Übernehmen von...";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Enabled = false;
            this.buttonOK.Image = global::PRILARIX.WelvaVik.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(330, 392);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 31);
            this.buttonOK.TabIndex = 25;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.WelvaVik.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(448, 392);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(112, 31);
            this.buttonAbbruch.TabIndex = 26;
            this.buttonAbbruch.Text = "&Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // DirSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(572, 435);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.labelLists);
            this.Controls.Add(this.textBoxBlacklist);
            this.Controls.Add(this.labelBlacklist);
            this.Controls.Add(this.textBoxWhitelist);
            this.Controls.Add(this.labelWhitelist);
            this.Controls.Add(this.checkBoxInheritFTypes);
            this.Controls.Add(this.checkBoxOwnerPrivilege);
            this.Controls.Add(this.linkLabelPermDelete);
            this.Controls.Add(this.textBoxPermDelete);
            this.Controls.Add(this.labelPermDelete);
            this.Controls.Add(this.linkLabelPermModify);
            this.Controls.Add(this.textBoxPermModify);
            this.Controls.Add(this.labelPermModify);
            this.Controls.Add(this.linkLabelPermRead);
            this.Controls.Add(this.textBoxPermRead);
            this.Controls.Add(this.labelPermRead);
            this.Controls.Add(this.checkBoxInheritPerms);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.textBoxToolTip);
            this.Controls.Add(this.labelToolTip);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DirSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DirSettings";
            this.Load += new System.EventHandler(this.DirSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelToolTip;
        private System.Windows.Forms.TextBox textBoxToolTip;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.CheckBox checkBoxInheritPerms;
        private System.Windows.Forms.Label labelPermRead;
        private System.Windows.Forms.TextBox textBoxPermRead;
        private System.Windows.Forms.LinkLabel linkLabelPermRead;
        private System.Windows.Forms.Label labelPermModify;
        private System.Windows.Forms.TextBox textBoxPermModify;
        private System.Windows.Forms.LinkLabel linkLabelPermModify;
        private System.Windows.Forms.Label labelPermDelete;
        private System.Windows.Forms.TextBox textBoxPermDelete;
        private System.Windows.Forms.LinkLabel linkLabelPermDelete;
        private System.Windows.Forms.CheckBox checkBoxOwnerPrivilege;
        private System.Windows.Forms.CheckBox checkBoxInheritFTypes;
        private System.Windows.Forms.Label labelWhitelist;
        private System.Windows.Forms.TextBox textBoxWhitelist;
        private System.Windows.Forms.Label labelBlacklist;
        private System.Windows.Forms.TextBox textBoxBlacklist;
        private System.Windows.Forms.Label labelLists;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
    }
}
