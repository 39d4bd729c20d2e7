namespace PRILARIX.WelvaVik {
    partial class FileSend {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSend));
			this.panelBase = new System.Windows.Forms.Panel();
			this.panelFav = new System.Windows.Forms.Panel();
			this.toolStripF = new System.Windows.Forms.ToolStrip();
			this.tsbFDel = new System.Windows.Forms.ToolStripButton();
			this.dataGridViewF = new System.Windows.Forms.DataGridView();
			this.FTYPE = new System.Windows.Forms.DataGridViewImageColumn();
			this.FNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FDNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelSel = new System.Windows.Forms.Panel();
			this.toolStripSel = new System.Windows.Forms.ToolStrip();
			this.tsbSClear = new System.Windows.Forms.ToolStripButton();
			this.tsbSDel = new System.Windows.Forms.ToolStripButton();
			this.dataGridViewS = new System.Windows.Forms.DataGridView();
			this.STYPE = new System.Windows.Forms.DataGridViewImageColumn();
			this.SNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SDNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelRecent = new System.Windows.Forms.Panel();
			this.toolStripR = new System.Windows.Forms.ToolStrip();
			this.tsbRDel = new System.Windows.Forms.ToolStripButton();
			this.dataGridViewR = new System.Windows.Forms.DataGridView();
			this.RTYPE = new System.Windows.Forms.DataGridViewImageColumn();
			this.RNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RDNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panelGrp = new System.Windows.Forms.Panel();
			this.dataGridViewG = new System.Windows.Forms.DataGridView();
			this.GTYPE = new System.Windows.Forms.DataGridViewImageColumn();
			this.GNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.GDNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStripG = new System.Windows.Forms.ToolStrip();
			this.tsbGRefresh = new System.Windows.Forms.ToolStripButton();
			this.tsbG2Fav = new System.Windows.Forms.ToolStripButton();
			this.tstGSearch = new System.Windows.Forms.ToolStripTextBox();
			this.tsbGFindNext = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbFav = new System.Windows.Forms.ToolStripButton();
			this.tsbRecent = new System.Windows.Forms.ToolStripButton();
			this.tsbUsr = new System.Windows.Forms.ToolStripButton();
			this.tsbGrp = new System.Windows.Forms.ToolStripButton();
			this.tsbSel = new System.Windows.Forms.ToolStripButton();
			this.panelUsr = new System.Windows.Forms.Panel();
			this.toolStripU = new System.Windows.Forms.ToolStrip();
			this.tsbURefresh = new System.Windows.Forms.ToolStripButton();
			this.tsbU2Fav = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tstUSearch = new System.Windows.Forms.ToolStripTextBox();
			this.tsbUFindNext = new System.Windows.Forms.ToolStripButton();
			this.dataGridViewU = new System.Windows.Forms.DataGridView();
			this.UTYPE = new System.Windows.Forms.DataGridViewImageColumn();
			this.UNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UDNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.textBoxTimeLimit = new System.Windows.Forms.TextBox();
			this.checkBoxTimeLimit = new System.Windows.Forms.CheckBox();
			this.labelFile = new System.Windows.Forms.Label();
			this.labelPath = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.labelFilePath = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.checkBoxOpenOnly = new System.Windows.Forms.CheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelBase.SuspendLayout();
			this.panelFav.SuspendLayout();
			this.toolStripF.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewF)).BeginInit();
			this.panelSel.SuspendLayout();
			this.toolStripSel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewS)).BeginInit();
			this.panelRecent.SuspendLayout();
			this.toolStripR.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).BeginInit();
			this.panelGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).BeginInit();
			this.toolStripG.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panelUsr.SuspendLayout();
			this.toolStripU.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewU)).BeginInit();
			this.SuspendLayout();
			// 
			// panelBase
			// 
			this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelBase.Controls.Add(this.panelFav);
			this.panelBase.Controls.Add(this.panelSel);
			this.panelBase.Controls.Add(this.panelRecent);
			this.panelBase.Controls.Add(this.panelGrp);
			this.panelBase.Controls.Add(this.toolStrip1);
			this.panelBase.Controls.Add(this.panelUsr);
			this.panelBase.Location = new System.Drawing.Point(21, 65);
			this.panelBase.Name = "panelBase";
			this.panelBase.Size = new System.Drawing.Size(671, 326);
			this.panelBase.TabIndex = 0;
			// 
			// panelFav
			// 
			this.panelFav.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelFav.Controls.Add(this.toolStripF);
			this.panelFav.Controls.Add(this.dataGridViewF);
			this.panelFav.Location = new System.Drawing.Point(3, 28);
			this.panelFav.Name = "panelFav";
			this.panelFav.Size = new System.Drawing.Size(123, 298);
			this.panelFav.TabIndex = 4;
			// 
			// toolStripF
			// 
			this.toolStripF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFDel});
			this.toolStripF.Location = new System.Drawing.Point(0, 0);
			this.toolStripF.Name = "toolStripF";
			this.toolStripF.Size = new System.Drawing.Size(123, 25);
			this.toolStripF.TabIndex = 4;
			this.toolStripF.Text = "toolStrip2";
			// 
			// tsbFDel
			// 
			this.tsbFDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbFDel.Image")));
			this.tsbFDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbFDel.Name = "tsbFDel";
			this.tsbFDel.Size = new System.Drawing.Size(81, 22);
			this.tsbFDel.Text = "Löschen";
			this.tsbFDel.ToolTipText = "Eintrag aus der Favoritenliste löschen";
			this.tsbFDel.Click += new System.EventHandler(this.tsbFDel_Click);
			// 
			// dataGridViewF
			// 
			this.dataGridViewF.AllowUserToAddRows = false;
			this.dataGridViewF.AllowUserToDeleteRows = false;
			this.dataGridViewF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FTYPE,
            this.FNAME,
            this.FDNAME});
			this.dataGridViewF.Location = new System.Drawing.Point(0, 28);
			this.dataGridViewF.Name = "dataGridViewF";
			this.dataGridViewF.RowHeadersVisible = false;
			this.dataGridViewF.RowTemplate.Height = 24;
			this.dataGridViewF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewF.Size = new System.Drawing.Size(123, 270);
			this.dataGridViewF.TabIndex = 3;
			this.dataGridViewF.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewF_CellDoubleClick);
			// 
			// FTYPE
			// 
			this.FTYPE.HeaderText = "Typ";
			this.FTYPE.Name = "FTYPE";
			this.FTYPE.ReadOnly = true;
			this.FTYPE.Width = 40;
			// 
			// FNAME
			// 
			this.FNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.FNAME.HeaderText = "Name";
			this.FNAME.Name = "FNAME";
			this.FNAME.ReadOnly = true;
			this.FNAME.Width = 70;
			// 
			// FDNAME
			// 
			this.FDNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.FDNAME.HeaderText = "Anzeigename";
			this.FDNAME.Name = "FDNAME";
			this.FDNAME.ReadOnly = true;
			// 
			// panelSel
			// 
			this.panelSel.Controls.Add(this.toolStripSel);
			this.panelSel.Controls.Add(this.dataGridViewS);
			this.panelSel.Location = new System.Drawing.Point(161, 28);
			this.panelSel.Name = "panelSel";
			this.panelSel.Size = new System.Drawing.Size(285, 79);
			this.panelSel.TabIndex = 12;
			// 
			// toolStripSel
			// 
			this.toolStripSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSClear,
            this.tsbSDel});
			this.toolStripSel.Location = new System.Drawing.Point(0, 0);
			this.toolStripSel.Name = "toolStripSel";
			this.toolStripSel.Size = new System.Drawing.Size(285, 25);
			this.toolStripSel.TabIndex = 13;
			this.toolStripSel.Text = "toolStrip3";
			// 
			// tsbSClear
			// 
			this.tsbSClear.Image = ((System.Drawing.Image)(resources.GetObject("tsbSClear.Image")));
			this.tsbSClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSClear.Name = "tsbSClear";
			this.tsbSClear.Size = new System.Drawing.Size(114, 22);
			this.tsbSClear.Text = "Zurücksetzen";
			this.tsbSClear.ToolTipText = "Gesamte Selektion zurücksetzen";
			this.tsbSClear.Click += new System.EventHandler(this.tsbSClear_Click);
			// 
			// tsbSDel
			// 
			this.tsbSDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbSDel.Image")));
			this.tsbSDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSDel.Name = "tsbSDel";
			this.tsbSDel.Size = new System.Drawing.Size(91, 22);
			this.tsbSDel.Text = "Entfernen";
			this.tsbSDel.ToolTipText = "ausgewählte Einträge aus der Selektion entfernen";
			this.tsbSDel.Click += new System.EventHandler(this.tsbSDel_Click);
			// 
			// dataGridViewS
			// 
			this.dataGridViewS.AllowUserToAddRows = false;
			this.dataGridViewS.AllowUserToDeleteRows = false;
			this.dataGridViewS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewS.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.STYPE,
            this.SNAME,
            this.SDNAME});
			this.dataGridViewS.Location = new System.Drawing.Point(3, 28);
			this.dataGridViewS.Name = "dataGridViewS";
			this.dataGridViewS.RowHeadersVisible = false;
			this.dataGridViewS.RowTemplate.Height = 24;
			this.dataGridViewS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewS.Size = new System.Drawing.Size(282, 51);
			this.dataGridViewS.TabIndex = 12;
			// 
			// STYPE
			// 
			this.STYPE.HeaderText = "Typ";
			this.STYPE.Name = "STYPE";
			this.STYPE.ReadOnly = true;
			this.STYPE.Width = 40;
			// 
			// SNAME
			// 
			this.SNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.SNAME.HeaderText = "Name";
			this.SNAME.Name = "SNAME";
			this.SNAME.ReadOnly = true;
			this.SNAME.Width = 70;
			// 
			// SDNAME
			// 
			this.SDNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SDNAME.HeaderText = "Anzeigename";
			this.SDNAME.Name = "SDNAME";
			this.SDNAME.ReadOnly = true;
			// 
			// panelRecent
			// 
			this.panelRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelRecent.Controls.Add(this.toolStripR);
			this.panelRecent.Controls.Add(this.dataGridViewR);
			this.panelRecent.Location = new System.Drawing.Point(161, 260);
			this.panelRecent.Name = "panelRecent";
			this.panelRecent.Size = new System.Drawing.Size(144, 62);
			this.panelRecent.TabIndex = 3;
			// 
			// toolStripR
			// 
			this.toolStripR.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRDel});
			this.toolStripR.Location = new System.Drawing.Point(0, 0);
			this.toolStripR.Name = "toolStripR";
			this.toolStripR.Size = new System.Drawing.Size(144, 25);
			this.toolStripR.TabIndex = 4;
			this.toolStripR.Text = "toolStrip2";
			// 
			// tsbRDel
			// 
			this.tsbRDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbRDel.Image")));
			this.tsbRDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRDel.Name = "tsbRDel";
			this.tsbRDel.Size = new System.Drawing.Size(81, 22);
			this.tsbRDel.Text = "Löschen";
			this.tsbRDel.ToolTipText = "Eintrag aus der Liste löschen";
			this.tsbRDel.Click += new System.EventHandler(this.tsbRDel_Click);
			// 
			// dataGridViewR
			// 
			this.dataGridViewR.AllowUserToAddRows = false;
			this.dataGridViewR.AllowUserToDeleteRows = false;
			this.dataGridViewR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RTYPE,
            this.RNAME,
            this.RDNAME});
			this.dataGridViewR.Location = new System.Drawing.Point(0, 28);
			this.dataGridViewR.Name = "dataGridViewR";
			this.dataGridViewR.RowHeadersVisible = false;
			this.dataGridViewR.RowTemplate.Height = 24;
			this.dataGridViewR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewR.Size = new System.Drawing.Size(141, 34);
			this.dataGridViewR.TabIndex = 3;
			this.dataGridViewR.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewR_CellDoubleClick);
			// 
			// RTYPE
			// 
			this.RTYPE.HeaderText = "Typ";
			this.RTYPE.Name = "RTYPE";
			this.RTYPE.ReadOnly = true;
			this.RTYPE.Width = 40;
			// 
			// RNAME
			// 
			this.RNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.RNAME.HeaderText = "Name";
			this.RNAME.Name = "RNAME";
			this.RNAME.ReadOnly = true;
			this.RNAME.Width = 70;
			// 
			// RDNAME
			// 
			this.RDNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.RDNAME.HeaderText = "Anzeigename";
			this.RDNAME.Name = "RDNAME";
			this.RDNAME.ReadOnly = true;
			// 
			// panelGrp
			// 
			this.panelGrp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelGrp.Controls.Add(this.dataGridViewG);
			this.panelGrp.Controls.Add(this.toolStripG);
			this.panelGrp.Location = new System.Drawing.Point(161, 191);
			this.panelGrp.Name = "panelGrp";
			this.panelGrp.Size = new System.Drawing.Size(492, 63);
			this.panelGrp.TabIndex = 2;
			// 
			// dataGridViewG
			// 
			this.dataGridViewG.AllowUserToAddRows = false;
			this.dataGridViewG.AllowUserToDeleteRows = false;
			this.dataGridViewG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GTYPE,
            this.GNAME,
            this.GDNAME});
			this.dataGridViewG.Location = new System.Drawing.Point(0, 28);
			this.dataGridViewG.Name = "dataGridViewG";
			this.dataGridViewG.RowHeadersVisible = false;
			this.dataGridViewG.RowTemplate.Height = 24;
			this.dataGridViewG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewG.Size = new System.Drawing.Size(492, 35);
			this.dataGridViewG.TabIndex = 4;
			this.dataGridViewG.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewG_CellDoubleClick);
			// 
			// GTYPE
			// 
			this.GTYPE.HeaderText = "Typ";
			this.GTYPE.Name = "GTYPE";
			this.GTYPE.ReadOnly = true;
			this.GTYPE.Width = 40;
			// 
			// GNAME
			// 
			this.GNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.GNAME.HeaderText = "Name";
			this.GNAME.Name = "GNAME";
			this.GNAME.ReadOnly = true;
			this.GNAME.Width = 70;
			// 
			// GDNAME
			// 
			this.GDNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.GDNAME.HeaderText = "Anzeigename";
			this.GDNAME.Name = "GDNAME";
			this.GDNAME.ReadOnly = true;
			// 
			// toolStripG
			// 
			this.toolStripG.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGRefresh,
            this.tsbG2Fav,
            this.tstGSearch,
            this.tsbGFindNext});
			this.toolStripG.Location = new System.Drawing.Point(0, 0);
			this.toolStripG.Name = "toolStripG";
			this.toolStripG.Size = new System.Drawing.Size(492, 25);
			this.toolStripG.TabIndex = 2;
			this.toolStripG.Text = "toolStrip2";
			// 
			// tsbGRefresh
			// 
			this.tsbGRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbGRefresh.Image")));
			this.tsbGRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGRefresh.Name = "tsbGRefresh";
			this.tsbGRefresh.Size = new System.Drawing.Size(107, 22);
			this.tsbGRefresh.Text = "Aktualisieren";
			this.tsbGRefresh.ToolTipText = "Gruppenliste neu aus dem Active Directory laden";
			this.tsbGRefresh.Click += new System.EventHandler(this.tsbGRefresh_Click);
			// 
			// tsbG2Fav
			// 
			this.tsbG2Fav.Image = ((System.Drawing.Image)(resources.GetObject("tsbG2Fav.Image")));
			this.tsbG2Fav.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbG2Fav.Name = "tsbG2Fav";
			this.tsbG2Fav.Size = new System.Drawing.Size(137, 22);
			this.tsbG2Fav.Text = "zu den Favoriten";
			this.tsbG2Fav.ToolTipText = "Gruppe(n) in die Favoritenliste aufnehmen";
			this.tsbG2Fav.Click += new System.EventHandler(this.tsbG2Fav_Click);
			// 
			// tstGSearch
			// 
			this.tstGSearch.AutoSize = false;
			this.tstGSearch.Name = "tstGSearch";
			this.tstGSearch.Size = new System.Drawing.Size(100, 25);
			this.tstGSearch.TextChanged += new System.EventHandler(this.tstGSearch_TextChanged);
			// 
			// tsbGFindNext
			// 
			this.tsbGFindNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbGFindNext.Image = ((System.Drawing.Image)(resources.GetObject("tsbGFindNext.Image")));
			this.tsbGFindNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGFindNext.Name = "tsbGFindNext";
			this.tsbGFindNext.Size = new System.Drawing.Size(23, 22);
			this.tsbGFindNext.Text = ">";
			this.tsbGFindNext.ToolTipText = "Nächstes Vorkommen finden";
			this.tsbGFindNext.Click += new System.EventHandler(this.tsbGFindNext_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFav,
            this.tsbRecent,
            this.tsbUsr,
            this.tsbGrp,
            this.tsbSel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(671, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsbFav
			// 
			this.tsbFav.Image = ((System.Drawing.Image)(resources.GetObject("tsbFav.Image")));
			this.tsbFav.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbFav.Name = "tsbFav";
			this.tsbFav.Size = new System.Drawing.Size(88, 22);
			this.tsbFav.Text = "Favoriten";
			this.tsbFav.Click += new System.EventHandler(this.tsbFav_Click);
			// 
			// tsbRecent
			// 
			this.tsbRecent.Image = ((System.Drawing.Image)(resources.GetObject("tsbRecent.Image")));
			this.tsbRecent.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRecent.Name = "tsbRecent";
			this.tsbRecent.Size = new System.Drawing.Size(143, 22);
			this.tsbRecent.Text = "zuletzt verwendet";
			this.tsbRecent.Click += new System.EventHandler(this.tsbRecent_Click);
			// 
			// tsbUsr
			// 
			this.tsbUsr.Image = ((System.Drawing.Image)(resources.GetObject("tsbUsr.Image")));
			this.tsbUsr.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUsr.Name = "tsbUsr";
			this.tsbUsr.Size = new System.Drawing.Size(86, 22);
			this.tsbUsr.Text = "Benutzer";
			this.tsbUsr.Click += new System.EventHandler(this.tsbSingle_Click);
			// 
			// tsbGrp
			// 
			this.tsbGrp.Image = ((System.Drawing.Image)(resources.GetObject("tsbGrp.Image")));
			this.tsbGrp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGrp.Name = "tsbGrp";
			this.tsbGrp.Size = new System.Drawing.Size(83, 22);
			this.tsbGrp.Text = "Gruppen";
			this.tsbGrp.Click += new System.EventHandler(this.tsbMulti_Click);
			// 
			// tsbSel
			// 
			this.tsbSel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbSel.Image = ((System.Drawing.Image)(resources.GetObject("tsbSel.Image")));
			this.tsbSel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSel.Name = "tsbSel";
			this.tsbSel.Size = new System.Drawing.Size(126, 22);
			this.tsbSel.Text = "Ausgewählt (0)";
			this.tsbSel.Click += new System.EventHandler(this.tsbSel_Click);
			this.tsbSel.TextChanged += new System.EventHandler(this.tsbSel_TextChanged);
			// 
			// panelUsr
			// 
			this.panelUsr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelUsr.Controls.Add(this.toolStripU);
			this.panelUsr.Controls.Add(this.dataGridViewU);
			this.panelUsr.Location = new System.Drawing.Point(161, 113);
			this.panelUsr.Name = "panelUsr";
			this.panelUsr.Size = new System.Drawing.Size(492, 72);
			this.panelUsr.TabIndex = 1;
			// 
			// toolStripU
			// 
			this.toolStripU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbURefresh,
            this.tsbU2Fav,
            this.toolStripSeparator1,
            this.tstUSearch,
            this.tsbUFindNext});
			this.toolStripU.Location = new System.Drawing.Point(0, 0);
			this.toolStripU.Name = "toolStripU";
			this.toolStripU.Size = new System.Drawing.Size(492, 25);
			this.toolStripU.TabIndex = 5;
			this.toolStripU.Text = "toolStrip2";
			// 
			// tsbURefresh
			// 
			this.tsbURefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbURefresh.Image")));
			this.tsbURefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbURefresh.Name = "tsbURefresh";
			this.tsbURefresh.Size = new System.Drawing.Size(107, 22);
			this.tsbURefresh.Text = "Aktualisieren";
			this.tsbURefresh.ToolTipText = "Benutzerliste neu aus dem Active Directory laden";
			this.tsbURefresh.Click += new System.EventHandler(this.tsbURefresh_Click);
			// 
			// tsbU2Fav
			// 
			this.tsbU2Fav.Image = ((System.Drawing.Image)(resources.GetObject("tsbU2Fav.Image")));
			this.tsbU2Fav.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbU2Fav.Name = "tsbU2Fav";
			this.tsbU2Fav.Size = new System.Drawing.Size(137, 22);
			this.tsbU2Fav.Text = "zu den Favoriten";
			this.tsbU2Fav.ToolTipText = "Eintrag in die Favoritenliste aufnehmen";
			this.tsbU2Fav.Click += new System.EventHandler(this.tsbU2Fav_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tstUSearch
			// 
			this.tstUSearch.AutoSize = false;
			this.tstUSearch.Name = "tstUSearch";
			this.tstUSearch.Size = new System.Drawing.Size(100, 25);
			this.tstUSearch.TextChanged += new System.EventHandler(this.tstUSearch_TextChanged);
			// 
			// tsbUFindNext
			// 
			this.tsbUFindNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUFindNext.Image = ((System.Drawing.Image)(resources.GetObject("tsbUFindNext.Image")));
			this.tsbUFindNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUFindNext.Name = "tsbUFindNext";
			this.tsbUFindNext.Size = new System.Drawing.Size(23, 22);
			this.tsbUFindNext.Text = ">";
			this.tsbUFindNext.ToolTipText = "Nächstes Vorkommen finden";
			this.tsbUFindNext.Click += new System.EventHandler(this.tsbUFindNext_Click);
			// 
			// dataGridViewU
			// 
			this.dataGridViewU.AllowUserToAddRows = false;
			this.dataGridViewU.AllowUserToDeleteRows = false;
			this.dataGridViewU.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UTYPE,
            this.UNAME,
            this.UDNAME});
			this.dataGridViewU.Location = new System.Drawing.Point(0, 25);
			this.dataGridViewU.Name = "dataGridViewU";
			this.dataGridViewU.RowHeadersVisible = false;
			this.dataGridViewU.RowTemplate.Height = 24;
			this.dataGridViewU.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewU.Size = new System.Drawing.Size(492, 47);
			this.dataGridViewU.TabIndex = 4;
			this.dataGridViewU.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewU_CellDoubleClick);
			// 
			// UTYPE
			// 
			this.UTYPE.HeaderText = "Typ";
			this.UTYPE.Name = "UTYPE";
			this.UTYPE.ReadOnly = true;
			this.UTYPE.Width = 40;
			// 
			// UNAME
			// 
			this.UNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.UNAME.HeaderText = "Name";
			this.UNAME.Name = "UNAME";
			this.UNAME.ReadOnly = true;
			this.UNAME.Width = 70;
			// 
			// UDNAME
			// 
			this.UDNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.UDNAME.HeaderText = "Anzeigename";
			this.UDNAME.Name = "UDNAME";
			this.UDNAME.ReadOnly = true;
			// 
			// textBoxTimeLimit
			// 
			this.textBoxTimeLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBoxTimeLimit.Location = new System.Drawing.Point(289, 435);
			this.textBoxTimeLimit.Name = "textBoxTimeLimit";
			this.textBoxTimeLimit.Size = new System.Drawing.Size(64, 22);
			this.textBoxTimeLimit.TabIndex = 4;
			this.textBoxTimeLimit.Text = "1";
			this.textBoxTimeLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// checkBoxTimeLimit
			// 
			this.checkBoxTimeLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxTimeLimit.AutoSize = true;
			this.checkBoxTimeLimit.Location = new System.Drawing.Point(24, 435);
			this.checkBoxTimeLimit.Name = "checkBoxTimeLimit";
			this.checkBoxTimeLimit.Size = new System.Drawing.Size(268, 21);
			this.checkBoxTimeLimit.TabIndex = 3;
			this.checkBoxTimeLimit.Text = "&Zeitlimit für die Aufbewahrung (Tage):";
			this.checkBoxTimeLimit.UseVisualStyleBackColor = true;
			// 
			// labelFile
			// 
			this.labelFile.AutoSize = true;
			this.labelFile.Location = new System.Drawing.Point(18, 9);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(45, 17);
			this.labelFile.TabIndex = 5;
			this.labelFile.Text = "Datei:";
			// 
			// labelPath
			// 
			this.labelPath.AutoSize = true;
			this.labelPath.Location = new System.Drawing.Point(18, 35);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(112, 17);
			this.labelPath.TabIndex = 6;
			this.labelPath.Text = "aus Verzeichnis:";
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.ForeColor = System.Drawing.Color.Blue;
			this.labelFileName.Location = new System.Drawing.Point(136, 9);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(86, 17);
			this.labelFileName.TabIndex = 7;
			this.labelFileName.Text = "(Dateiname)";
			// 
			// labelFilePath
			// 
			this.labelFilePath.AutoSize = true;
			this.labelFilePath.ForeColor = System.Drawing.Color.Blue;
			this.labelFilePath.Location = new System.Drawing.Point(136, 35);
			this.labelFilePath.Name = "labelFilePath";
			this.labelFilePath.Size = new System.Drawing.Size(79, 17);
			this.labelFilePath.TabIndex = 8;
			this.labelFilePath.Text = "(Dateipfad)";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.WelvaVik.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(447, 429);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 31);
			this.buttonOK.TabIndex = 9;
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
			this.buttonAbbruch.Location = new System.Drawing.Point(580, 429);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(112, 31);
			this.buttonAbbruch.TabIndex = 10;
			this.buttonAbbruch.Text = "&Abbruch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// checkBoxOpenOnly
			// 
			this.checkBoxOpenOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxOpenOnly.AutoSize = true;
			this.checkBoxOpenOnly.Location = new System.Drawing.Point(24, 408);
			this.checkBoxOpenOnly.Name = "checkBoxOpenOnly";
			this.checkBoxOpenOnly.Size = new System.Drawing.Size(325, 21);
			this.checkBoxOpenOnly.TabIndex = 11;
			this.checkBoxOpenOnly.Text = "Nur Öffnen gestatten (kein direktes Speichern)";
			this.checkBoxOpenOnly.UseVisualStyleBackColor = true;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "usr.ico");
			this.imageList1.Images.SetKeyName(1, "grp.ico");
			// 
			// FileSend
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonAbbruch;
			this.ClientSize = new System.Drawing.Size(715, 481);
			this.Controls.Add(this.checkBoxOpenOnly);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelFilePath);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.textBoxTimeLimit);
			this.Controls.Add(this.checkBoxTimeLimit);
			this.Controls.Add(this.panelBase);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FileSend";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FileSend";
			this.Load += new System.EventHandler(this.FileSend_Load);
			this.Shown += new System.EventHandler(this.FileSend_Shown);
			this.panelBase.ResumeLayout(false);
			this.panelBase.PerformLayout();
			this.panelFav.ResumeLayout(false);
			this.panelFav.PerformLayout();
			this.toolStripF.ResumeLayout(false);
			this.toolStripF.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewF)).EndInit();
			this.panelSel.ResumeLayout(false);
			this.panelSel.PerformLayout();
			this.toolStripSel.ResumeLayout(false);
			this.toolStripSel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewS)).EndInit();
			this.panelRecent.ResumeLayout(false);
			this.panelRecent.PerformLayout();
			this.toolStripR.ResumeLayout(false);
			this.toolStripR.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).EndInit();
			this.panelGrp.ResumeLayout(false);
			this.panelGrp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).EndInit();
			this.toolStripG.ResumeLayout(false);
			this.toolStripG.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panelUsr.ResumeLayout(false);
			this.panelUsr.PerformLayout();
			this.toolStripU.ResumeLayout(false);
			this.toolStripU.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewU)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.Panel panelUsr;
        private System.Windows.Forms.TextBox textBoxTimeLimit;
        private System.Windows.Forms.CheckBox checkBoxTimeLimit;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Panel panelRecent;
        private System.Windows.Forms.Panel panelGrp;
        private System.Windows.Forms.DataGridView dataGridViewR;
        private System.Windows.Forms.Panel panelFav;
        private System.Windows.Forms.DataGridView dataGridViewF;
        private System.Windows.Forms.CheckBox checkBoxOpenOnly;
        private System.Windows.Forms.DataGridView dataGridViewU;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbFav;
        private System.Windows.Forms.ToolStripButton tsbRecent;
        private System.Windows.Forms.ToolStripButton tsbUsr;
        private System.Windows.Forms.ToolStripButton tsbGrp;
        private System.Windows.Forms.ToolStrip toolStripF;
        private System.Windows.Forms.ToolStripButton tsbFDel;
        private System.Windows.Forms.DataGridViewImageColumn FTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn FNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn FDNAME;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStripR;
        private System.Windows.Forms.ToolStripButton tsbRDel;
        private System.Windows.Forms.ToolStrip toolStripU;
        private System.Windows.Forms.ToolStripButton tsbURefresh;
        private System.Windows.Forms.ToolStrip toolStripG;
        private System.Windows.Forms.ToolStripButton tsbGRefresh;
        private System.Windows.Forms.ToolStripButton tsbU2Fav;
        private System.Windows.Forms.ToolStripButton tsbG2Fav;
        private System.Windows.Forms.DataGridView dataGridViewG;
        private System.Windows.Forms.DataGridViewImageColumn GTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn GNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn GDNAME;
        private System.Windows.Forms.DataGridViewImageColumn RTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn RNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn RDNAME;
        private System.Windows.Forms.DataGridViewImageColumn UTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn UDNAME;
        private System.Windows.Forms.ToolStripButton tsbSel;
        private System.Windows.Forms.DataGridView dataGridViewS;
        private System.Windows.Forms.Panel panelSel;
        private System.Windows.Forms.ToolStrip toolStripSel;
		private System.Windows.Forms.ToolStripButton tsbSClear;
		private System.Windows.Forms.DataGridViewImageColumn STYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn SDNAME;
		private System.Windows.Forms.ToolStripButton tsbSDel;
		private System.Windows.Forms.ToolStripTextBox tstUSearch;
		private System.Windows.Forms.ToolStripButton tsbUFindNext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripTextBox tstGSearch;
		private System.Windows.Forms.ToolStripButton tsbGFindNext;

    }
}
