namespace PRILARIX.WelvaVik
{
    partial class DirSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirSelect));
            this.Abbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.CDIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPATH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPERMI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CPERMREAD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPERMMODIFY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPERMDELETE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CFTYPEI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CWHITELIST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CBLACKLIST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Abbruch
            // 
            this.Abbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Abbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Abbruch.Image = ((System.Drawing.Image)(resources.GetObject("Abbruch.Image")));
            this.Abbruch.Location = new System.Drawing.Point(591, 407);
            this.Abbruch.Name = "Abbruch";
            this.Abbruch.Size = new System.Drawing.Size(112, 31);
            this.Abbruch.TabIndex = 5;
            this.Abbruch.Text = "Abbruch";
            this.Abbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Abbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Abbruch.UseVisualStyleBackColor = true;
            this.Abbruch.Click += new System.EventHandler(this.Abbruch_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Image = global::PRILARIX.WelvaVik.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(463, 407);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 31);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CDIR,
            this.CPATH,
            this.CTEXT,
            this.CPERMI,
            this.CPERMREAD,
            this.CPERMMODIFY,
            this.CPERMDELETE,
            this.CFTYPEI,
            this.CWHITELIST,
            this.CBLACKLIST});
            this.dataGridView1.Location = new System.Drawing.Point(12, 21);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(691, 368);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // CDIR
            // 
            this.CDIR.HeaderText = "Ordner";
            this.CDIR.Name = "CDIR";
            this.CDIR.ReadOnly = true;
            // 
            // CPATH
            // 
            this.CPATH.HeaderText = "Pfad";
            this.CPATH.Name = "CPATH";
            this.CPATH.ReadOnly = true;
            // 
            // CTEXT
            // 
            this.CTEXT.HeaderText = "Beschreibung";
            this.CTEXT.Name = "CTEXT";
            this.CTEXT.ReadOnly = true;
            // 
            // CPERMI
            // 
            this.CPERMI.HeaderText = "Rechte geerbt";
            this.CPERMI.Name = "CPERMI";
            this.CPERMI.ReadOnly = true;
            // 
            // CPERMREAD
            // 
            this.CPERMREAD.HeaderText = "lesen/abrufen";
            this.CPERMREAD.Name = "CPERMREAD";
            this.CPERMREAD.ReadOnly = true;
            // 
            // CPERMMODIFY
            // 
            this.CPERMMODIFY.HeaderText = "ändern/hinzufügen";
            this.CPERMMODIFY.Name = "CPERMMODIFY";
            this.CPERMMODIFY.ReadOnly = true;
            // 
            // CPERMDELETE
            // 
            this.CPERMDELETE.HeaderText = "löschen";
            this.CPERMDELETE.Name = "CPERMDELETE";
            this.CPERMDELETE.ReadOnly = true;
            // 
            // CFTYPEI
            // 
            this.CFTYPEI.HeaderText = "Dateitypen geerbt";
            this.CFTYPEI.Name = "CFTYPEI";
            this.CFTYPEI.ReadOnly = true;
            // 
            // CWHITELIST
            // 
            this.CWHITELIST.HeaderText = "erlaubte Dateitypen";
            this.CWHITELIST.Name = "CWHITELIST";
            this.CWHITELIST.ReadOnly = true;
            // 
            // CBLACKLIST
            // 
            this.CBLACKLIST.HeaderText = "verbotene Dateitypen";
            this.CBLACKLIST.Name = "CBLACKLIST";
            this.CBLACKLIST.ReadOnly = true;
            // 
            // DirSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.Abbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DirSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DirSelect";
            this.Shown += new System.EventHandler(this.DirSelect_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button Abbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPATH;
        private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CPERMI;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPERMREAD;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPERMMODIFY;
        private System.Windows.Forms.DataGridViewTextBoxColumn CPERMDELETE;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CFTYPEI;
        private System.Windows.Forms.DataGridViewTextBoxColumn CWHITELIST;
        private System.Windows.Forms.DataGridViewTextBoxColumn CBLACKLIST;
    }
}
