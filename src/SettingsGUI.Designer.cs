namespace PRILARIX
{
	partial class SettingsGUI
	{
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsGUI));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbUsr = new System.Windows.Forms.ToolStripButton();
			this.tsbGrp = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.tslCat = new System.Windows.Forms.ToolStripLabel();
			this.splitContainerProgSet = new System.Windows.Forms.SplitContainer();
			this.labelDesc = new System.Windows.Forms.Label();
			this.labelSubTitle = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			this.groupBoxProgSet = new System.Windows.Forms.GroupBox();
			this.panelProgSet = new System.Windows.Forms.Panel();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.CICON = new System.Windows.Forms.DataGridViewImageColumn();
			this.CTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CSET = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CDESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerProgSet)).BeginInit();
			this.splitContainerProgSet.Panel1.SuspendLayout();
			this.splitContainerProgSet.Panel2.SuspendLayout();
			this.splitContainerProgSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.WelvaVik.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(681, 459);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 31);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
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
			this.buttonAbbruch.Location = new System.Drawing.Point(812, 459);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(112, 31);
			this.buttonAbbruch.TabIndex = 1;
			this.buttonAbbruch.Text = "Abbruch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(1, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
			this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainerProgSet);
			this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer1.Size = new System.Drawing.Size(935, 444);
			this.splitContainer1.SplitterDistance = 310;
			this.splitContainer1.TabIndex = 2;
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(0, 28);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(307, 413);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "usr.ico");
			this.imageList1.Images.SetKeyName(1, "grp.ico");
			this.imageList1.Images.SetKeyName(2, "settings.ico");
			this.imageList1.Images.SetKeyName(3, "set_dir.ico");
			this.imageList1.Images.SetKeyName(4, "set_email.ico");
			this.imageList1.Images.SetKeyName(5, "set_file.ico");
			this.imageList1.Images.SetKeyName(6, "set_multisel.ico");
			this.imageList1.Images.SetKeyName(7, "set_num.ico");
			this.imageList1.Images.SetKeyName(8, "set_select.ico");
			this.imageList1.Images.SetKeyName(9, "set_string.ico");
			this.imageList1.Images.SetKeyName(10, "set_color.ico");
			this.imageList1.Images.SetKeyName(11, "set_default.ico");
			this.imageList1.Images.SetKeyName(12, "cn_open.ico");
			this.imageList1.Images.SetKeyName(13, "color.ico");
			this.imageList1.Images.SetKeyName(14, "usrX.ico");
			this.imageList1.Images.SetKeyName(15, "grpX.ico");
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbUsr,
			this.tsbGrp});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(310, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbUsr
			// 
			this.tsbUsr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUsr.Image = ((System.Drawing.Image)(resources.GetObject("tsbUsr.Image")));
			this.tsbUsr.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUsr.Name = "tsbUsr";
			this.tsbUsr.Size = new System.Drawing.Size(23, 22);
			this.tsbUsr.Text = "benutzerspezifische Einstellungen zeigen";
			this.tsbUsr.Click += new System.EventHandler(this.tsbUsr_Click);
			// 
			// tsbGrp
			// 
			this.tsbGrp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbGrp.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrp.Image")));
			this.tsbGrp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGrp.Name = "tsbGrp";
			this.tsbGrp.Size = new System.Drawing.Size(23, 22);
			this.tsbGrp.Text = "benutzerübergreifende Einstellungen zeigen";
			this.tsbGrp.Click += new System.EventHandler(this.tsbGrp_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslCat});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(621, 25);
			this.toolStrip2.TabIndex = 4;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// tslCat
			// 
			this.tslCat.Name = "tslCat";
			this.tslCat.Size = new System.Drawing.Size(44, 22);
			this.tslCat.Text = "tslCat";
			// 
			// splitContainerProgSet
			// 
			this.splitContainerProgSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainerProgSet.Location = new System.Drawing.Point(3, 28);
			this.splitContainerProgSet.Name = "splitContainerProgSet";
			this.splitContainerProgSet.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainerProgSet.Panel1.Controls.Add(this.labelDesc);
			this.splitContainerProgSet.Panel1.Controls.Add(this.labelSubTitle);
			this.splitContainerProgSet.Panel1.Controls.Add(this.labelTitle);
			this.splitContainerProgSet.Panel2.Controls.Add(this.groupBoxProgSet);
			this.splitContainerProgSet.Panel2.Controls.Add(this.panelProgSet);
			this.splitContainerProgSet.Size = new System.Drawing.Size(563, 413);
			this.splitContainerProgSet.SplitterDistance = 207;
			this.splitContainerProgSet.TabIndex = 2;
			// 
			// labelDesc
			// 
			this.labelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelDesc.Location = new System.Drawing.Point(4, 64);
			this.labelDesc.Name = "labelDesc";
			this.labelDesc.Size = new System.Drawing.Size(551, 143);
			this.labelDesc.TabIndex = 2;
			this.labelDesc.Text = "Description";
			// 
			// labelSubTitle
			// 
			this.labelSubTitle.AutoSize = true;
			this.labelSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSubTitle.ForeColor = System.Drawing.Color.Blue;
			this.labelSubTitle.Location = new System.Drawing.Point(1, 29);
			this.labelSubTitle.Name = "labelSubTitle";
			this.labelSubTitle.Size = new System.Drawing.Size(135, 20);
			this.labelSubTitle.TabIndex = 1;
			this.labelSubTitle.Text = "OrgaCat - Scope";
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.ForeColor = System.Drawing.Color.Blue;
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(108, 29);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "ProgSet";
			// 
			// groupBoxProgSet
			// 
			this.groupBoxProgSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxProgSet.Location = new System.Drawing.Point(0, 3);
			this.groupBoxProgSet.Name = "groupBoxProgSet";
			this.groupBoxProgSet.Size = new System.Drawing.Size(555, 196);
			this.groupBoxProgSet.TabIndex = 0;
			this.groupBoxProgSet.TabStop = false;
			this.groupBoxProgSet.Text = "groupBox1";
			// 
			// panelProgSet
			// 
			this.panelProgSet.Location = new System.Drawing.Point(268, 55);
			this.panelProgSet.Name = "panelProgSet";
			this.panelProgSet.Size = new System.Drawing.Size(196, 110);
			this.panelProgSet.TabIndex = 2;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.CICON,
			this.CTYPE,
			this.CSET,
			this.CDESC});
			this.dataGridView1.Location = new System.Drawing.Point(3, 28);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 24;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(615, 413);
			this.dataGridView1.TabIndex = 1;
			// 
			// CICON
			// 
			this.CICON.HeaderText = "";
			this.CICON.Name = "CICON";
			this.CICON.ReadOnly = true;
			this.CICON.Width = 5;
			// 
			// CTYPE
			// 
			this.CTYPE.HeaderText = "Typ";
			this.CTYPE.Name = "CTYPE";
			this.CTYPE.ReadOnly = true;
			this.CTYPE.Width = 57;
			// 
			// CSET
			// 
			this.CSET.HeaderText = "Einstellung";
			this.CSET.Name = "CSET";
			this.CSET.ReadOnly = true;
			this.CSET.Width = 102;
			// 
			// CDESC
			// 
			this.CDESC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.CDESC.DefaultCellStyle = dataGridViewCellStyle1;
			this.CDESC.HeaderText = "Beschreibung";
			this.CDESC.Name = "CDESC";
			this.CDESC.ReadOnly = true;
			// 
			// SettingsGUI
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAbbruch;
			this.ClientSize = new System.Drawing.Size(936, 502);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SettingsGUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SettingsGUI";
			this.Shown += new System.EventHandler(this.SettingsGUI_Shown);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.splitContainerProgSet.Panel1.ResumeLayout(false);
			this.splitContainerProgSet.Panel1.PerformLayout();
			this.splitContainerProgSet.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerProgSet)).EndInit();
			this.splitContainerProgSet.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAbbruch;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.DataGridViewImageColumn CICON;
		private System.Windows.Forms.DataGridViewTextBoxColumn CTYPE;
		private System.Windows.Forms.DataGridViewTextBoxColumn CSET;
		private System.Windows.Forms.DataGridViewTextBoxColumn CDESC;
		private System.Windows.Forms.SplitContainer splitContainerProgSet;
		private System.Windows.Forms.Label labelDesc;
		private System.Windows.Forms.Label labelSubTitle;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelProgSet;
		private System.Windows.Forms.GroupBox groupBoxProgSet;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel tslCat;
		private System.Windows.Forms.ToolStripButton tsbUsr;
		private System.Windows.Forms.ToolStripButton tsbGrp;
	}
}
