namespace PRILARIX.WelvaVik
{
    partial class BulletinBoard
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulletinBoard));
            this.imageListBB = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerBB = new System.Windows.Forms.SplitContainer();
            this.toolStripBB2 = new System.Windows.Forms.ToolStrip();
            this.tsbDocAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDocEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDocDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDocSave = new System.Windows.Forms.ToolStripButton();
            this.tsbDocOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslDirDescription = new System.Windows.Forms.ToolStripLabel();
            this.dataGridViewBB = new System.Windows.Forms.DataGridView();
            this.CDELETEDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CDELETEDBY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCREATED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COWNER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CDESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CDIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CICON = new System.Windows.Forms.DataGridViewImageColumn();
            this.toolStripBB1 = new System.Windows.Forms.ToolStrip();
            this.tsbDirAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDirEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDirDel = new System.Windows.Forms.ToolStripButton();
            this.tsbAdmin = new System.Windows.Forms.ToolStripButton();
            this.treeViewBB = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBB)).BeginInit();
            this.splitContainerBB.Panel1.SuspendLayout();
            this.splitContainerBB.Panel2.SuspendLayout();
            this.splitContainerBB.SuspendLayout();
            this.toolStripBB2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBB)).BeginInit();
            this.toolStripBB1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListBB
            // 
            this.imageListBB.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBB.ImageStream")));
            this.imageListBB.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBB.Images.SetKeyName(0, "bb.ico");
            this.imageListBB.Images.SetKeyName(1, "cn.ico");
            this.imageListBB.Images.SetKeyName(2, "cn_open.ico");
            this.imageListBB.Images.SetKeyName(3, "trash.ico");
            this.imageListBB.Images.SetKeyName(4, "cn_inactive.ico");
            this.imageListBB.Images.SetKeyName(5, "file.ico");
            // 
            // splitContainerBB
            // 
            this.splitContainerBB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBB.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBB.Name = "splitContainerBB";
            this.splitContainerBB.Panel1.Controls.Add(this.treeViewBB);
            this.splitContainerBB.Panel1.Controls.Add(this.toolStripBB1);
            this.splitContainerBB.Panel2.Controls.Add(this.dataGridViewBB);
            this.splitContainerBB.Panel2.Controls.Add(this.toolStripBB2);
            this.splitContainerBB.Size = new System.Drawing.Size(824, 517);
            this.splitContainerBB.SplitterDistance = 272;
            this.splitContainerBB.TabIndex = 0;
            // 
            // toolStripBB2
            // 
            this.toolStripBB2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDocAdd,
            this.tsbDocEdit,
            this.tsbDocDel,
            this.toolStripSeparator1,
            this.tsbDocSave,
            this.tsbDocOpen,
            this.toolStripSeparator2,
            this.tslDirDescription});
            this.toolStripBB2.Location = new System.Drawing.Point(0, 0);
            this.toolStripBB2.Name = "toolStripBB2";
            this.toolStripBB2.Size = new System.Drawing.Size(548, 25);
            this.toolStripBB2.TabIndex = 0;
            this.toolStripBB2.Text = "toolStrip2";
            // 
            // tsbDocAdd
            // 
            this.tsbDocAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDocAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocAdd.Image")));
            this.tsbDocAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDocAdd.Name = "tsbDocAdd";
            this.tsbDocAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbDocAdd.Text = "Dokument hinzufügen";
            this.tsbDocAdd.Click += new System.EventHandler(this.tsbDocAdd_Click);
            // 
            // tsbDocEdit
            // 
            this.tsbDocEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDocEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocEdit.Image")));
            this.tsbDocEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDocEdit.Name = "tsbDocEdit";
            this.tsbDocEdit.Size = new System.Drawing.Size(23, 22);
            this.tsbDocEdit.Text = "Dokument bearbeiten";
            this.tsbDocEdit.Click += new System.EventHandler(this.tsbDocEdit_Click);
            // 
            // tsbDocDel
            // 
            this.tsbDocDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDocDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocDel.Image")));
            this.tsbDocDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDocDel.Name = "tsbDocDel";
            this.tsbDocDel.Size = new System.Drawing.Size(23, 22);
            this.tsbDocDel.Text = "Dokument löschen";
            this.tsbDocDel.Click += new System.EventHandler(this.tsbDocDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDocSave
            // 
            this.tsbDocSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDocSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocSave.Image")));
            this.tsbDocSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDocSave.Name = "tsbDocSave";
            this.tsbDocSave.Size = new System.Drawing.Size(23, 22);
            this.tsbDocSave.Text = "Dokument speichern";
            this.tsbDocSave.Click += new System.EventHandler(this.tsbDocSave_Click);
            // 
            // tsbDocOpen
            // 
            this.tsbDocOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDocOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbDocOpen.Image")));
            this.tsbDocOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDocOpen.Name = "tsbDocOpen";
            this.tsbDocOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbDocOpen.Text = "Dokument öffnen";
            this.tsbDocOpen.Click += new System.EventHandler(this.tsbDocOpen_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tslDirDescription
            // 
            this.tslDirDescription.Name = "tslDirDescription";
            this.tslDirDescription.Size = new System.Drawing.Size(109, 22);
            this.tslDirDescription.Text = "tslDirDescription";
            // 
            // dataGridViewBB
            // 
            this.dataGridViewBB.AllowDrop = true;
            this.dataGridViewBB.AllowUserToAddRows = false;
            this.dataGridViewBB.AllowUserToDeleteRows = false;
            this.dataGridViewBB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBB.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewBB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CICON,
            this.CDIR,
            this.CNAME,
            this.CDESC,
            this.COWNER,
            this.CCREATED,
            this.CDELETEDBY,
            this.CDELETEDATE});
            this.dataGridViewBB.Location = new System.Drawing.Point(2, 28);
            this.dataGridViewBB.Name = "dataGridViewBB";
            this.dataGridViewBB.ReadOnly = true;
            this.dataGridViewBB.RowHeadersVisible = false;
            this.dataGridViewBB.RowTemplate.Height = 24;
            this.dataGridViewBB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBB.Size = new System.Drawing.Size(543, 489);
            this.dataGridViewBB.TabIndex = 1;
            this.dataGridViewBB.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBB_CellDoubleClick);
            this.dataGridViewBB.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewBB_DragDrop);
            this.dataGridViewBB.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewBB_DragEnter);
            this.dataGridViewBB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewBB_MouseMove);
            // 
            // CDELETEDATE
            // 
            this.CDELETEDATE.HeaderText = "Löschungsdatum";
            this.CDELETEDATE.Name = "CDELETEDATE";
            this.CDELETEDATE.ReadOnly = true;
            this.CDELETEDATE.Width = 141;
            // 
            // CDELETEDBY
            // 
            this.CDELETEDBY.HeaderText = "Gelöscht von";
            this.CDELETEDBY.Name = "CDELETEDBY";
            this.CDELETEDBY.ReadOnly = true;
            this.CDELETEDBY.Width = 116;
            // 
            // CCREATED
            // 
            this.CCREATED.HeaderText = "Erstellt";
            this.CCREATED.Name = "CCREATED";
            this.CCREATED.ReadOnly = true;
            this.CCREATED.Width = 76;
            // 
            // COWNER
            // 
            this.COWNER.HeaderText = "Ersteller";
            this.COWNER.Name = "COWNER";
            this.COWNER.ReadOnly = true;
            this.COWNER.Width = 85;
            // 
            // CDESC
            // 
            this.CDESC.HeaderText = "Beschreibung";
            this.CDESC.Name = "CDESC";
            this.CDESC.ReadOnly = true;
            this.CDESC.Width = 120;
            // 
            // CNAME
            // 
            this.CNAME.HeaderText = "Name";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 70;
            // 
            // CDIR
            // 
            this.CDIR.HeaderText = "Ursprungsordner";
            this.CDIR.Name = "CDIR";
            this.CDIR.ReadOnly = true;
            this.CDIR.Width = 141;
            // 
            // CICON
            // 
            this.CICON.HeaderText = "";
            this.CICON.Name = "CICON";
            this.CICON.ReadOnly = true;
            this.CICON.Width = 5;
            // 
            // toolStripBB1
            // 
            this.toolStripBB1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbDirAdd,
            this.tsbDirEdit,
            this.tsbDirDel,
            this.tsbAdmin});
            this.toolStripBB1.Location = new System.Drawing.Point(0, 0);
            this.toolStripBB1.Name = "toolStripBB1";
            this.toolStripBB1.Size = new System.Drawing.Size(272, 25);
            this.toolStripBB1.TabIndex = 1;
            this.toolStripBB1.Text = "toolStrip2";
            // 
            // tsbDirAdd
            // 
            this.tsbDirAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDirAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbDirAdd.Image")));
            this.tsbDirAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDirAdd.Name = "tsbDirAdd";
            this.tsbDirAdd.Size = new System.Drawing.Size(23, 22);
            this.tsbDirAdd.Text = "Ordner hinzufügen";
            this.tsbDirAdd.Click += new System.EventHandler(this.tsbDirAdd_Click);
            // 
            // tsbDirEdit
            // 
            this.tsbDirEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDirEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbDirEdit.Image")));
            this.tsbDirEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDirEdit.Name = "tsbDirEdit";
            this.tsbDirEdit.Size = new System.Drawing.Size(23, 22);
            this.tsbDirEdit.Text = "Ordner bearbeiten";
            this.tsbDirEdit.Click += new System.EventHandler(this.tsbDirEdit_Click);
            // 
            // tsbDirDel
            // 
            this.tsbDirDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDirDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbDirDel.Image")));
            this.tsbDirDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDirDel.Name = "tsbDirDel";
            this.tsbDirDel.Size = new System.Drawing.Size(23, 22);
            this.tsbDirDel.Text = "Ordner entfernen";
            this.tsbDirDel.Click += new System.EventHandler(this.tsbDirDel_Click);
            // 
            // tsbAdmin
            // 
            this.tsbAdmin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAdmin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAdmin.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdmin.Image")));
            this.tsbAdmin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdmin.Name = "tsbAdmin";
            this.tsbAdmin.Size = new System.Drawing.Size(23, 22);
            this.tsbAdmin.Text = "Orderstruktur administrieren";
            this.tsbAdmin.Click += new System.EventHandler(this.tsbAdmin_Click);
            // 
            // treeViewBB
            // 
            this.treeViewBB.AllowDrop = true;
            this.treeViewBB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewBB.ImageIndex = 0;
            this.treeViewBB.ImageList = this.imageListBB;
            this.treeViewBB.Location = new System.Drawing.Point(0, 28);
            this.treeViewBB.Name = "treeViewBB";
            this.treeViewBB.SelectedImageIndex = 0;
            this.treeViewBB.ShowNodeToolTips = true;
            this.treeViewBB.Size = new System.Drawing.Size(269, 489);
            this.treeViewBB.TabIndex = 1;
            this.treeViewBB.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewBB_ItemDrag);
            this.treeViewBB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewBB_AfterSelect);
            this.treeViewBB.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewBB_NodeMouseDoubleClick);
            this.treeViewBB.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewBB_DragDrop);
            this.treeViewBB.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewBB_DragEnter);
            this.treeViewBB.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewBB_DragOver);
            // 
            // BulletinBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 517);
            this.Controls.Add(this.splitContainerBB);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BulletinBoard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BulletinBoard";
            this.Load += new System.EventHandler(this.BulletinBoard_Load);
            this.Shown += new System.EventHandler(this.BulletinBoard_Shown);
            this.splitContainerBB.Panel1.ResumeLayout(false);
            this.splitContainerBB.Panel1.PerformLayout();
            this.splitContainerBB.Panel2.ResumeLayout(false);
            this.splitContainerBB.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBB)).EndInit();
            this.splitContainerBB.ResumeLayout(false);
            this.toolStripBB2.ResumeLayout(false);
            this.toolStripBB2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBB)).EndInit();
            this.toolStripBB1.ResumeLayout(false);
            this.toolStripBB1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageListBB;
        private System.Windows.Forms.SplitContainer splitContainerBB;
        private System.Windows.Forms.TreeView treeViewBB;
        private System.Windows.Forms.ToolStrip toolStripBB1;
        private System.Windows.Forms.ToolStripButton tsbDirAdd;
        private System.Windows.Forms.ToolStripButton tsbDirEdit;
        private System.Windows.Forms.ToolStripButton tsbDirDel;
        private System.Windows.Forms.ToolStripButton tsbAdmin;
        private System.Windows.Forms.DataGridView dataGridViewBB;
        private System.Windows.Forms.DataGridViewImageColumn CICON;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDIR;
        private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn COWNER;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCREATED;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDELETEDBY;
        private System.Windows.Forms.DataGridViewTextBoxColumn CDELETEDATE;
        private System.Windows.Forms.ToolStrip toolStripBB2;
        private System.Windows.Forms.ToolStripButton tsbDocAdd;
        private System.Windows.Forms.ToolStripButton tsbDocEdit;
        private System.Windows.Forms.ToolStripButton tsbDocDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDocSave;
        private System.Windows.Forms.ToolStripButton tsbDocOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslDirDescription;
    }
}
