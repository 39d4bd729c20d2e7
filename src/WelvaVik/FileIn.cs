/*
 * Runs a tray-resident window that lists the files waiting in the user's transfer inbox and the
 * log of files the user has sent. Two FileSystemWatchers only raise the CheckFilesPending,
 * IncomingFilePending and UserLogChanged flags. A one-second UI timer reads those flags and calls
 * CheckFiles, ProcessMailIn and the log reload, so the watchers never touch controls themselves.
 * Files are sent by dropping them on the form or by picking them with a file dialog; several items
 * are first zipped into a temporary archive, and SendTLW then stores one copy per recipient. Save,
 * open and delete map grid rows back to RunContext.tfiList through each row's Tag, and changes to
 * the store run between EnsureExclusiveAccessTLW and ReleaseExclusiveAccessTLW.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Diagnostics;

using Ionic.Zip;

using static PRILARIX.WelvaVik.Context;


namespace PRILARIX.WelvaVik {
    /// <summary>
    /// The form that RunContext.MainWindow refers to: CheckFiles and ProcessMailIn reach the tray
    /// icon through that reference instead of through this instance.
    /// </summary>
    public class FileIn : Form {
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBoxSend;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridView dataGridViewTFI;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView dataGridViewLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn LFROM;
        private System.Windows.Forms.DataGridViewTextBoxColumn LTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn LCREATED;
        private System.Windows.Forms.DataGridViewTextBoxColumn LDELETED;
        private System.Windows.Forms.DataGridViewTextBoxColumn LREAD;
        private System.Windows.Forms.DataGridViewTextBoxColumn LFILE;
        private System.Windows.Forms.GroupBox groupBoxTLW;
        private System.Windows.Forms.Panel panelTLW;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbDel;
        private System.Windows.Forms.GroupBox groupBoxSendNew;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbBB;
        private System.Windows.Forms.ToolStripButton tsbAdmin;
        private System.Windows.Forms.ToolStripStatusLabel tslMT;
        private System.Windows.Forms.ToolStripStatusLabel tsllVer;
        private System.Windows.Forms.PictureBox pictureBoxSend;
        private System.Windows.Forms.DataGridViewImageColumn TOPEN;
        private System.Windows.Forms.DataGridViewTextBoxColumn TWHENSENT;
        private System.Windows.Forms.DataGridViewTextBoxColumn TFROM;
        private System.Windows.Forms.DataGridViewTextBoxColumn TTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn TFILENAME;
        private System.Windows.Forms.ImageList imageListTLW;
        private System.Windows.Forms.ToolStripButton tsbSettings;
        private System.Windows.Forms.ToolStripButton tsbLiz;
        private System.Windows.Forms.ToolStripDropDownButton ddbInfo;

        /// <summary>
        /// Tray icon context menu, built in Init because one of its entries depends on
        /// RunContext.BulletinBoardName.
        /// </summary>
        private ContextMenu       m_menu;
        /// <summary>
        /// Watches the user's inbox directory for info files by name only, so it reacts to
        /// creations and deletions but not to content changes.
        /// </summary>
        private FileSystemWatcher fswInBox;
        /// <summary>
        /// Watches the single user log file for last-write changes so the sent-files grid can be
        /// reloaded.
        /// </summary>
        private FileSystemWatcher fswUsrLog;

        /// <summary>
        /// These three flags are the hand-off between the watcher callbacks, SendTLW and
        /// timer1_Tick: producers only set them, and the tick clears them after doing the matching
        /// work.
        /// </summary>
        public bool CheckFilesPending;
        public bool IncomingFilePending;
        public bool UserLogChanged;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Collects every character typed while the form has focus; FileIn_KeyPress checks its
        /// suffixes for the admin password, and in this file it is only ever appended to.
        /// </summary>
        public  string                           AdminKeys  = "";

        /// <summary>
        /// Disposes the designer-owned components (tray icon, timer, tooltip, image list) along
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the 1000 ms timer is created disabled and Init starts it, the licence
        /// button starts hidden, KeyPreview lets the form's key handlers see keys typed in the
        /// grids, and AllowDrop enables the drag-and-drop send path.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileIn));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBoxSendNew = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxTLW = new System.Windows.Forms.GroupBox();
            this.panelTLW = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbDel = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewTFI = new System.Windows.Forms.DataGridView();
            this.TOPEN = new System.Windows.Forms.DataGridViewImageColumn();
            this.TWHENSENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TFROM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TFILENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxSend = new System.Windows.Forms.GroupBox();
            this.pictureBoxSend = new System.Windows.Forms.PictureBox();
            this.dataGridViewLog = new System.Windows.Forms.DataGridView();
            this.LFROM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LCREATED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LDELETED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LREAD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LFILE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslMT = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsllVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsbBB = new System.Windows.Forms.ToolStripButton();
            this.tsbAdmin = new System.Windows.Forms.ToolStripButton();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.tsbLiz = new System.Windows.Forms.ToolStripButton();
            this.ddbInfo = new System.Windows.Forms.ToolStripDropDownButton();
            this.imageListTLW = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBoxSendNew.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxTLW.SuspendLayout();
            this.panelTLW.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTFI)).BeginInit();
            this.groupBoxSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseUp);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.Black;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxSendNew);
            this.splitContainer1.Panel1.Controls.Add(this.groupBoxTLW);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxSend);
            this.splitContainer1.Size = new System.Drawing.Size(821, 448);
            this.splitContainer1.SplitterDistance = 223;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 1;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // groupBoxSendNew
            // 
            this.groupBoxSendNew.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxSendNew.Controls.Add(this.pictureBox1);
            this.groupBoxSendNew.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSendNew.Name = "groupBoxSendNew";
            this.groupBoxSendNew.Size = new System.Drawing.Size(158, 214);
            this.groupBoxSendNew.TabIndex = 4;
            this.groupBoxSendNew.TabStop = false;
            this.groupBoxSendNew.Text = "Senden";
            this.toolTip1.SetToolTip(this.groupBoxSendNew, "ziehen Sie eine Datei auf den Briefkasten, um Sie per Transferlaufwerk zu übertragen (Doppelklick öffnet einen Dateiauswahldialog)");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(146, 130);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "ziehen Sie eine Datei auf den Briefkasten, um Sie per Transferlaufwerk zu übertragen (Doppelklick öffnet einen Dateiauswahldialog)");
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // groupBoxTLW
            // 
            this.groupBoxTLW.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTLW.Controls.Add(this.panelTLW);
            this.groupBoxTLW.Location = new System.Drawing.Point(167, 3);
            this.groupBoxTLW.Name = "groupBoxTLW";
            this.groupBoxTLW.Size = new System.Drawing.Size(651, 217);
            this.groupBoxTLW.TabIndex = 2;
            this.groupBoxTLW.TabStop = false;
            this.groupBoxTLW.Text = "Dateien im Transferlaufwerk";
            this.toolTip1.SetToolTip(this.groupBoxTLW, "Dateien, die im Transferlaufwerk für Sie bereitstehen");
            // 
            // panelTLW
            // 
            this.panelTLW.Controls.Add(this.toolStrip1);
            this.panelTLW.Controls.Add(this.dataGridViewTFI);
            this.panelTLW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTLW.Location = new System.Drawing.Point(3, 18);
            this.panelTLW.Name = "panelTLW";
            this.panelTLW.Size = new System.Drawing.Size(645, 196);
            this.panelTLW.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbDel,
            this.tsbOpen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(645, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSave
            // 
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(90, 22);
            this.tsbSave.Text = "Speichern";
            this.tsbSave.ToolTipText = "Datei speichern unter... (wird danach vom Transferlaufwerk entfernt)";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbDel
            // 
            this.tsbDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbDel.Image")));
            this.tsbDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDel.Name = "tsbDel";
            this.tsbDel.Size = new System.Drawing.Size(81, 22);
            this.tsbDel.Text = "Löschen";
            this.tsbDel.ToolTipText = "Datei(en) vom Transferlaufwerk löschen";
            this.tsbDel.Click += new System.EventHandler(this.tsbDel_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(73, 22);
            this.tsbOpen.Text = "Öffnen";
            this.tsbOpen.ToolTipText = "direkt öffnen (ohne zu speichern)";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // dataGridViewTFI
            // 
            this.dataGridViewTFI.AllowUserToAddRows = false;
            this.dataGridViewTFI.AllowUserToDeleteRows = false;
            this.dataGridViewTFI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewTFI.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewTFI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTFI.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TOPEN,
            this.TWHENSENT,
            this.TFROM,
            this.TTO,
            this.TFILENAME});
            this.dataGridViewTFI.Location = new System.Drawing.Point(0, 28);
            this.dataGridViewTFI.Name = "dataGridViewTFI";
            this.dataGridViewTFI.ReadOnly = true;
            this.dataGridViewTFI.RowHeadersVisible = false;
            this.dataGridViewTFI.RowTemplate.Height = 24;
            this.dataGridViewTFI.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTFI.Size = new System.Drawing.Size(645, 171);
            this.dataGridViewTFI.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dataGridViewTFI, "Dateien, die im Transferlaufwerk für Sie bereitstehen");
            this.dataGridViewTFI.SelectionChanged += new System.EventHandler(this.dataGridViewTFI_SelectionChanged);
            this.dataGridViewTFI.DoubleClick += new System.EventHandler(this.dataGridViewTFI_DoubleClick);
            // 
            // TOPEN
            // 
            this.TOPEN.HeaderText = "Typ";
            this.TOPEN.Name = "TOPEN";
            this.TOPEN.ReadOnly = true;
            this.TOPEN.Width = 38;
            // 
            // TWHENSENT
            // 
            this.TWHENSENT.HeaderText = "Eingestellt";
            this.TWHENSENT.Name = "TWHENSENT";
            this.TWHENSENT.ReadOnly = true;
            this.TWHENSENT.Width = 98;
            // 
            // TFROM
            // 
            this.TFROM.HeaderText = "Von";
            this.TFROM.Name = "TFROM";
            this.TFROM.ReadOnly = true;
            this.TFROM.Width = 58;
            // 
            // TTO
            // 
            this.TTO.HeaderText = "Für";
            this.TTO.Name = "TTO";
            this.TTO.ReadOnly = true;
            this.TTO.Width = 54;
            // 
            // TFILENAME
            // 
            this.TFILENAME.HeaderText = "Dateiname";
            this.TFILENAME.Name = "TFILENAME";
            this.TFILENAME.ReadOnly = true;
            this.TFILENAME.Width = 101;
            // 
            // groupBoxSend
            // 
            this.groupBoxSend.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSend.Controls.Add(this.pictureBoxSend);
            this.groupBoxSend.Controls.Add(this.dataGridViewLog);
            this.groupBoxSend.Location = new System.Drawing.Point(0, 3);
            this.groupBoxSend.Name = "groupBoxSend";
            this.groupBoxSend.Size = new System.Drawing.Size(818, 237);
            this.groupBoxSend.TabIndex = 0;
            this.groupBoxSend.TabStop = false;
            this.groupBoxSend.Text = "über das Transferlaufwerk übertragene Dateien";
            this.toolTip1.SetToolTip(this.groupBoxSend, "Dateien, die Sie per Transferlaufwerk bereitgestellt haben");
            // 
            // pictureBoxSend
            // 
            this.pictureBoxSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxSend.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSend.Image")));
            this.pictureBoxSend.Location = new System.Drawing.Point(799, 0);
            this.pictureBoxSend.Name = "pictureBoxSend";
            this.pictureBoxSend.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSend.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxSend.TabIndex = 7;
            this.pictureBoxSend.TabStop = false;
            this.pictureBoxSend.Click += new System.EventHandler(this.pictureBoxSend_Click);
            // 
            // dataGridViewLog
            // 
            this.dataGridViewLog.AllowUserToAddRows = false;
            this.dataGridViewLog.AllowUserToDeleteRows = false;
            this.dataGridViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LFROM,
            this.LTO,
            this.LCREATED,
            this.LDELETED,
            this.LREAD,
            this.LFILE});
            this.dataGridViewLog.Location = new System.Drawing.Point(6, 21);
            this.dataGridViewLog.Name = "dataGridViewLog";
            this.dataGridViewLog.RowHeadersVisible = false;
            this.dataGridViewLog.RowTemplate.Height = 24;
            this.dataGridViewLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLog.Size = new System.Drawing.Size(806, 204);
            this.dataGridViewLog.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dataGridViewLog, "Dateien, die Sie per Transferlaufwerk bereitgestellt haben");
            // 
            // LFROM
            // 
            this.LFROM.HeaderText = "Von";
            this.LFROM.Name = "LFROM";
            this.LFROM.ReadOnly = true;
            this.LFROM.Width = 58;
            // 
            // LTO
            // 
            this.LTO.HeaderText = "An";
            this.LTO.Name = "LTO";
            this.LTO.ReadOnly = true;
            this.LTO.Width = 50;
            // 
            // LCREATED
            // 
            this.LCREATED.HeaderText = "Eingestellt";
            this.LCREATED.Name = "LCREATED";
            this.LCREATED.ReadOnly = true;
            this.LCREATED.Width = 98;
            // 
            // LDELETED
            // 
            this.LDELETED.HeaderText = "Gelöscht";
            this.LDELETED.Name = "LDELETED";
            this.LDELETED.ReadOnly = true;
            this.LDELETED.Width = 89;
            // 
            // LREAD
            // 
            this.LREAD.HeaderText = "Abgeholt";
            this.LREAD.Name = "LREAD";
            this.LREAD.ReadOnly = true;
            this.LREAD.Width = 89;
            // 
            // LFILE
            // 
            this.LFILE.HeaderText = "Datei";
            this.LFILE.Name = "LFILE";
            this.LFILE.ReadOnly = true;
            this.LFILE.Width = 66;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslMT,
            this.tsllVer});
            this.statusStrip1.Location = new System.Drawing.Point(0, 479);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(821, 23);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslMT
            // 
            this.tslMT.Name = "tslMT";
            this.tslMT.Size = new System.Drawing.Size(739, 18);
            this.tslMT.Spring = true;
            this.tslMT.Text = " ";
            // 
            // tsllVer
            // 
            this.tsllVer.ForeColor = System.Drawing.Color.Blue;
            this.tsllVer.IsLink = true;
            this.tsllVer.Name = "tsllVer";
            this.tsllVer.Size = new System.Drawing.Size(67, 18);
            this.tsllVer.Text = "(Version)";
            this.tsllVer.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.tsllVer.Click += new System.EventHandler(this.tsllVer_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBB,
            this.tsbAdmin,
            this.tsbSettings,
            this.tsbLiz,
            this.ddbInfo});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(821, 25);
            this.toolStripMain.TabIndex = 6;
            this.toolStripMain.Text = "toolStrip2";
            // 
            // tsbBB
            // 
            this.tsbBB.Image = ((System.Drawing.Image)(resources.GetObject("tsbBB.Image")));
            this.tsbBB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBB.Name = "tsbBB";
            this.tsbBB.Size = new System.Drawing.Size(115, 22);
            this.tsbBB.Text = "Bulletin Board";
            this.tsbBB.Click += new System.EventHandler(this.tsbBB_Click);
            // 
            // tsbAdmin
            // 
            this.tsbAdmin.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdmin.Image")));
            this.tsbAdmin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdmin.Name = "tsbAdmin";
            this.tsbAdmin.Size = new System.Drawing.Size(118, 22);
            this.tsbAdmin.Text = "Administrieren";
            this.tsbAdmin.ToolTipText = "Admin-Funktionen";
            this.tsbAdmin.Click += new System.EventHandler(this.tsbAdmin_Click);
            // 
            // tsbSettings
            // 
            this.tsbSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbSettings.Image")));
            this.tsbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Size = new System.Drawing.Size(110, 22);
            this.tsbSettings.Text = "Einstellungen";
            this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
            // 
            // tsbLiz
            // 
            this.tsbLiz.Image = ((System.Drawing.Image)(resources.GetObject("tsbLiz.Image")));
            this.tsbLiz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLiz.Name = "tsbLiz";
            this.tsbLiz.Size = new System.Drawing.Size(98, 22);
            this.tsbLiz.Text = "Lizenzieren";
            this.tsbLiz.ToolTipText = "Eingabe der Lizenzinformationen";
            this.tsbLiz.Visible = false;
            this.tsbLiz.Click += new System.EventHandler(this.tsbLiz_Click);
            // 
            // ddbInfo
            // 
            this.ddbInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ddbInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddbInfo.Image = ((System.Drawing.Image)(resources.GetObject("ddbInfo.Image")));
            this.ddbInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbInfo.Name = "ddbInfo";
            this.ddbInfo.Size = new System.Drawing.Size(28, 22);
            this.ddbInfo.Text = "?";
            this.ddbInfo.ToolTipText = "Info und Lizenzierung";
            this.ddbInfo.Click += new System.EventHandler(this.ddbInfo_Click);
            // 
            // imageListTLW
            // 
            this.imageListTLW.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTLW.ImageStream")));
            this.imageListTLW.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTLW.Images.SetKeyName(0, "gb_collapse.ico");
            this.imageListTLW.Images.SetKeyName(1, "gb_expand.ico");
            this.imageListTLW.Images.SetKeyName(2, "NoSave.ico");
            this.imageListTLW.Images.SetKeyName(3, "save.ico");
            this.imageListTLW.Images.SetKeyName(4, "aclKey.ico");
            this.imageListTLW.Images.SetKeyName(5, "hh.ico");
            this.imageListTLW.Images.SetKeyName(6, "TLW.ico");
            this.imageListTLW.Images.SetKeyName(7, "lizenz.ico");
            // 
            // FileIn
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 502);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FileIn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileIn";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileIn_FormClosing);
            this.Load += new System.EventHandler(this.FileIn_Load);
            this.Shown += new System.EventHandler(this.FileIn_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FileIn_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FileIn_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FileIn_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FileIn_KeyPress);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBoxSendNew.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxTLW.ResumeLayout(false);
            this.panelTLW.ResumeLayout(false);
            this.panelTLW.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTFI)).EndInit();
            this.groupBoxSend.ResumeLayout(false);
            this.groupBoxSend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only builds the controls; watchers, menus and the timer are set up by Init when the form
        /// loads.
        /// </summary>
        public FileIn() {
            InitializeComponent();
        }
        private void FileIn_Load(object sender, EventArgs e) {
            Init();
        }
        /// <summary>
        /// Sets up the tray menu, info drop-down, watchers and initial flags, then decides which
        /// admin buttons to show; it must run before the first timer tick, because the tick depends
        /// on the watchers and flags set here.
        /// </summary>
        public void Init() {
            tsllVer.Text = "v" + Application.ProductVersion;

            m_menu   = new ContextMenu();

            m_menu.MenuItems.Add(new MenuItem("Transfer-Laufwerk anzeigen", new EventHandler(this.TLW_Show_Click)));
            // The bulletin board entry is added only when a board name is configured, so the menu
            // has three or four entries.
            if (!string.IsNullOrEmpty(RunContext.BulletinBoardName))
                m_menu.MenuItems.Add(new MenuItem(RunContext.BulletinBoardName + " anzeigen", new EventHandler(this.BB_Show_Click)));   
            // A caption of "-" makes the classic ContextMenu draw a separator line.
            m_menu.MenuItems.Add(new MenuItem("-"));
            m_menu.MenuItems.Add(new MenuItem("Beenden", new EventHandler(this.TLW_Exit_Click)));
            
            notifyIcon1.Text         = "Erika Beispiels Transfer-Laufwerk";
            notifyIcon1.Visible      = true;
            // The tray icon reuses the form's own icon loaded from resources.
            notifyIcon1.Icon         = Icon;
            notifyIcon1.ContextMenu  = m_menu;

            ddbInfo.DropDownItems.Add(new ToolStripButton("Hilfe", imageListTLW.Images["hh.ico"], this.TLW_Help_Click));
            ddbInfo.DropDownItems.Add(new ToolStripButton("Info", imageListTLW.Images["TLW.ico"], this.TLW_Info_Click));
            ddbInfo.DropDownItems.Add(new ToolStripSeparator());
            // ImageList key lookups ignore case, so this key matches the image registered as
            // "lizenz.ico".
            ddbInfo.DropDownItems.Add(new ToolStripButton("Lizenz", imageListTLW.Images["Lizenz.ico"], this.TLW_Liz_Click));

            this.Text = "WelvaVik - " + RunContext.GetUserDisplayString(RunContext.UserName);

            // Only top-level files ending in .info are watched; the payload files themselves do
            // not trigger refreshes.
            fswInBox      = new FileSystemWatcher(RunContext.UsrDirName, "*.info");

            fswInBox.NotifyFilter = NotifyFilters.FileName;
            fswInBox.IncludeSubdirectories = false;
            fswInBox.Created += new FileSystemEventHandler(this.fswInBox_Created);
            fswInBox.Deleted += new FileSystemEventHandler(this.fswInBox_Deleted);
            fswInBox.EnableRaisingEvents = true;

            // The watched directory and filter are split out of the full log path, so only that
            // one file name raises events.
            fswUsrLog     = new FileSystemWatcher(Path.GetDirectoryName(RunContext.LogFileName), Path.GetFileName(RunContext.LogFileName));

            fswUsrLog.NotifyFilter = NotifyFilters.LastWrite;
            fswUsrLog.Changed += new FileSystemEventHandler(this.fswUsrLog_Modified);
            fswUsrLog.EnableRaisingEvents = true;
            
            // Both pending flags start true so the first tick fills both grids without waiting for
            // a file event; IncomingFilePending stays false so the start-up does not play the
            // arrival sound.
            IncomingFilePending = false;
            CheckFilesPending = UserLogChanged = true;
            timer1.Enabled    = true;

            tsbBB.Text        = RunContext.BulletinBoardName;
            // The bulletin board button is hidden when no name is configured, matching the
            // conditional tray menu entry above.
            tsbBB.Visible     = !(string.IsNullOrEmpty(RunContext.BulletinBoardName));

            // The access check must run before the next line, which reads AdminAccessGranted.
            RunContext.CheckAdminAccess(true);
            // Admin and settings buttons are shown to everyone unless AdminOnly is set, in which
            // case only a granted admin sees them; FileIn_KeyPress can reveal them later.
            tsbAdmin.Visible  = tsbSettings.Visible = !RunContext.AdminOnly || RunContext.AdminAccessGranted;
        }
        /// <summary>
        /// Opens the help file through the shell's file association; if the file is missing nothing
        /// happens, and a launch failure is shown in a message box.
        /// </summary>
        protected void TLW_Help_Click(object sender, System.EventArgs e) {
            string hFile = Path.Combine(Application.StartupPath, DEF.HELPFILE);

            if (File.Exists(hFile)) {
                try {
                    Process.Start(hFile);
                }
                catch (System.Exception eX) {
                    MessageBox.Show("Fehler beim Aufruf der Hilfedatei '" + DEF.HELPFILE +"':\n" + eX.Message);
                }
            }
        }
        protected void TLW_Info_Click(object sender, System.EventArgs e) {
            Info info = new Info();
            info.ShowDialog();
        }
        protected void TLW_Liz_Click(object sender, System.EventArgs e) {
            Lizenz liz = new Lizenz();
            liz.ShowDialog();
        }
        /// <summary>
        /// Used both by the tray menu and by a left click on the tray icon.
        /// </summary>
        protected void TLW_Show_Click(object sender, System.EventArgs e) {
            RunContext.ShowMainWindow();
        }
        protected void BB_Show_Click(object sender, System.EventArgs e) {
            RunContext.ShowBulletinBoard();
        }
        protected void TLW_Clear_Click(object sender, System.EventArgs e) {
            MessageBox.Show("Noch nicht implementiert");
            return;
        }
        /// <summary>
        /// Setting ExitApp first makes FileIn_FormClosing let the close go through instead of
        /// hiding; the tray icon is disposed so it does not stay behind in the notification area.
        /// </summary>
        protected void TLW_Exit_Click(object sender, System.EventArgs e) {
            RunContext.ExitApp = 1;

            notifyIcon1.Visible = false;
            notifyIcon1.Dispose();

            this.Close();
        }
        /// <summary>
        /// FileSystemWatcher raises this on a worker thread, so it only sets flags; a new info file
        /// also marks an incoming file so the tick can notify the user.
        /// </summary>
        public void fswInBox_Created(object Source, FileSystemEventArgs e) {
            Debug.Print("New File: " + e.FullPath);
            CheckFilesPending = IncomingFilePending = true;
        }
        /// <summary>
        /// A removal only needs a grid refresh, so no sound or balloon follows.
        /// </summary>
        public void fswInBox_Deleted(object Source, FileSystemEventArgs e) {
            Debug.Print("Deleted File: " + e.FullPath);
            CheckFilesPending = true;
        }
        /// <summary>
        /// Runs on a watcher thread; the tick reloads and redisplays the log.
        /// </summary>
        public void fswUsrLog_Modified(object Source, FileSystemEventArgs e) {
            Debug.Print("Changed: " + e.FullPath);
            UserLogChanged = true;
        }
        /// <summary>
        /// A user close (title bar, Alt+F4) only hides the window while ExitApp is 0; other close
        /// reasons, and any close after TLW_Exit_Click, go through.
        /// </summary>
        private void FileIn_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing) {
                if (RunContext.ExitApp == 0) {
                    e.Cancel = true;
                    this.Hide();
                }
            }
        }
        /// <summary>
        /// Only the left button opens the window; the right button is left to the tray context
        /// menu.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) 
                TLW_Show_Click(null, null);
        }
        private void notifyIcon1_MouseUp(object sender, MouseEventArgs e) {
            return;
        }

        /// <summary>
        /// Every drag over the form is accepted with the Move effect; what was dropped is checked
        /// in FileIn_DragDrop.
        /// </summary>
        private void FileIn_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Decides between sending one dropped file directly and zipping the drop first. One plain
        /// file is sent as is; a single folder, or more than one item of any kind, leads to a zip
        /// prompt, a name prompt, a temporary archive, the send and then deletion of that archive.
        /// </summary>
        private void FileIn_DragDrop(object sender, DragEventArgs e) {
            // The FileDrop format yields the dropped paths as a string array, and null when the
            // drag carried no files.
            string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
            int i;

            if (fileList == null || fileList.Length == 0)
                return;
            
            for (i = 0; i < fileList.Length; i++)
                Debug.Print(i + " - " + fileList[i]);

            string tmpZipFile   = "";
            string messageText  = "";

            // The multiple-items message is set second, so it replaces the folder message when
            // both apply. Example: one folder gives the folder prompt, and two files give the
            // multiple-items prompt.
            if (Directory.Exists(fileList[0])) messageText = "Es können keine Verzeichnisse übertragen werden. Soll das Verzeichnis in eine ZIP-Datei umgewandelt werden?";
                if (fileList.Length > 1) messageText       = "Es können nur einzelne Dateien übertragen werden. Sollen die Dateien zur Übertragung in einer ZIP-Datei zusammengefaßt werden?";

            if (!string.IsNullOrEmpty(messageText)) {
                // No and Cancel both abort the whole drop; only Yes goes on to zipping.
                if (MessageBox.Show(messageText, "Dateiübertragung", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // InputBox-Form zum Bestimmen des ZIP-Dateinamens aufrufen 
                InputForm inp = new InputForm();

                inp.Text        ="Dateien zippen";
                inp.Explanation ="Name der zu erstellenden ZIP-Datei";
                // Default archive name comes from the first item. Example: "C:\Data\Proj" becomes
                // "Proj.zip" and "Report.docx" becomes "Report.zip".
                inp.InputText   = Path.GetFileNameWithoutExtension(fileList[0]) + ".zip";
                inp.ShowDialog();
                if (!inp.OK) return;

                // The archive is built in the user's temp folder under exactly the name typed in
                // the prompt.
                tmpZipFile  = Path.Combine(Path.GetTempPath(), inp.InputText);
                
                ZipFile zip = new ZipFile(tmpZipFile); 

                zip.Encryption               = EncryptionAlgorithm.None;

                // Plain files go into the archive root, and a file that fails to add is reported
                // and skipped while the others are still added.
                for (i = 0; i < fileList.Length; i++) 
                    if (File.Exists(fileList[i])) {
                        try {
                            zip.AddFile(fileList[i], "\\"); 
                        }
                        catch (System.Exception eX) {
                            MessageBox.Show("Fehler beim Hinzufügen der Datei '" + fileList[i] + "':\n" + eX.Message);
                        }
                    }

                // Each folder is added under its own last path segment. Example: "C:\Data\Proj"
                // becomes a "Proj" folder inside the archive.
                for (i = 0; i < fileList.Length; i++) 
                    if (Directory.Exists(fileList[i])) {
                        try {
                            zip.AddDirectory(fileList[i], Path.GetFileName(fileList[i])); 
                        }
                        catch (System.Exception eX) {
                            MessageBox.Show("Fehler beim Hinzufügen des Verzeichnisses '" + fileList[i] + "':\n" + eX.Message);
                        }
                    }
                
                // The archive must be fully written before SendTLW, because the send copies the
                // file at that path.
                zip.Save(tmpZipFile); 
                zip.Dispose();

                // SendTLW returns only after its modal dialog and all stores have finished, which
                // is why the temporary archive can be deleted right after.
                SendTLW(tmpZipFile);
                
                // File.Delete refuses read-only files, so the read-only bit is cleared first.
                FileAttributes attr = File.GetAttributes(tmpZipFile);
                if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    File.SetAttributes(tmpZipFile, attr ^ FileAttributes.ReadOnly);

                File.Delete(tmpZipFile);

            } else
                SendTLW(fileList[0]);
        }
        /// <summary>
        /// Shows the modal send dialog, then reads the chosen recipients from RunContext.SelList,
        /// which is indexed from 1 to SelAnz. It checks the recipient limit, then stores the file
        /// once for each individual recipient while holding exclusive access. A SelAnz of 0
        /// (nothing chosen or dialog cancelled) sends nothing.
        /// </summary>
        public void SendTLW(string FileName) {
            FileSend sndForm = new FileSend();
        
            sndForm.Mode     = FileSend.SelMode.Send;
            sndForm.FileName = FileName;

            sndForm.ShowDialog(this);

            if (RunContext.SelAnz > 0)
            {
                // A RecLimit of 0 or less turns the limit off. Groups are expanded through the
                // directory service, so they count by their member count. Example: limit 10, one
                // group with 8 members and 3 users gives 11, which is over the limit.
                if (RunContext.RecLimit > 0)
                {
                    int recSum = 0;
                    for (int i=1; i <= RunContext.SelAnz; i++) 
                    {
                        if (RunContext.SelList[i].Type == Recipient.RType.Group) 
                        {
                            Recipient[] grpRec = RunContext.accessAD.AD_GetGroupRecipients(RunContext.SelList[i].Name);
                            recSum += grpRec.Length;
                        }
                        else 
                            recSum++;
                    }

                    // Over the limit, a granted admin can confirm with Yes to send anyway, while
                    // other users are refused and nothing is sent.
                    if (recSum > RunContext.RecLimit)
                    {
                        if (RunContext.AdminAccessGranted)
                        {
                            DialogResult dResult = MessageBox.Show("Sie haben " + recSum + " Empfänger für die Datei ausgewählt - die maximal zulässige Empfängerzahl beträgt " + RunContext.RecLimit +
                                ". Datei trotzdem an alle gewählten Empfänger senden (Adminprivileg)?", "Zulässige Empfängerzahl überschritten", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                            if (dResult != DialogResult.Yes)
                                return;
                        }
                        else
                        {
                            MessageBox.Show("Sie haben " + recSum + " Empfänger für die Datei ausgewählt - die maximal zulässige Empfängerzahl beträgt " + RunContext.RecLimit +
                                ".", "Zulässige Empfängerzahl überschritten", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // If exclusive access cannot be obtained, the method returns silently without
                // sending anything.
                if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, true)) 
                {
                    // better avoid updates during concurrent transmission of multiple (grouped) files
                    UserLogChanged = false;

                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // Groups are expanded again at send time and each member gets a separate
                        // stored copy, while the recent list records the group entry as it was
                        // selected.
                        for (int i=1; i <= RunContext.SelAnz; i++) 
                        {
                            if (RunContext.SelList[i].Type == Recipient.RType.Group) 
                            {
                                Recipient[] grpRec = RunContext.accessAD.AD_GetGroupRecipients(RunContext.SelList[i].Name);
                                for (int j=0; j < grpRec.Length; j++) 
                                    SendTLW2Recipient(grpRec[j], FileName, sndForm.TimeLimit, sndForm.OpenOnly);
                            }
                            else 
                                SendTLW2Recipient(RunContext.SelList[i], FileName, sndForm.TimeLimit, sndForm.OpenOnly);

                            RunContext.AddToRecentList(RunContext.SelList[i]);
                        }
                        // The recent list is written once after all entries have been added.
                        RunContext.WriteRecentList();
                    }
                    finally
                    {
                        // The finally block always releases the lock and sets UserLogChanged
                        // again, so the next tick reloads the log including the new SEND entries.
                        RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                        UserLogChanged = true;
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }
        /// <summary>
        /// Stores one copy of the file for one recipient. A hex code is derived from sender,
        /// recipient, path and the current millisecond, so repeated sends of the same file usually
        /// get different codes. The payload and the info file are stored under that code, the info
        /// file is also written into the recipient's directory (named by the hex hash of the
        /// recipient name), and a SEND entry goes to the user log.
        /// </summary>
        public void SendTLW2Recipient(Recipient Rec, string FileName, int TimeLimit, bool OpenOnly) {
            Debug.Print("SendTLW2Recipient: " + Rec.Name + " - " + Rec.DisplayName);	

            uint tfiCode = (uint)RunContext.GetHashCode32(RunContext.UserName + Rec.Name + FileName + (DateTime.Now.Millisecond));
            // Hex form of the code. Example: a hash of 0x1A2B3C4D gives the code "1A2B3C4D", so
            // the payload is stored as "1A2B3C4D" plus DEF.DATEXT.
            string fileCode = tfiCode.ToString("X");

            bool fileStored = RunContext.ccAccess.StoreFile(FileName, fileCode + DEF.DATEXT);
            // The recipient directory uses the same hex-hash naming that CheckFiles and the save
            // and delete handlers use for the sender's log directory.
            string usrDir   = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(Rec.Name).ToString("X"));

            RunContext.EnsureDirExists(usrDir, false);

            string infoFile = Path.Combine(usrDir, fileCode + DEF.INFOEXT);
            // The info file has to be written to disk before the next line stores it.
            RunContext.WriteFileInfo(infoFile, RunContext.UserName, Rec.Name, FileName, TimeLimit, OpenOnly);

            bool infoStored = RunContext.ccAccess.StoreFile(infoFile, fileCode + DEF.INFOEXT);

            // The logged status reflects only whether the payload was stored.
            RunContext.UserLogEntry(fileCode, fileStored?"OK":"Error", RunContext.UserName, "SEND", Path.GetFileName(FileName), RunContext.UserName, Rec.Name, "", "", "", "Datei versandt");
        }
        public void StoreFileTest(string fName) {
            string testFile = Path.Combine(RunContext.StoreDir, DEF.CRYPTOCONTAINERFILETLW);
            string inDir    = @"F:\Data\TLW\Source";

            ZipFile zipIn = new ZipFile();

            zipIn.Comment    = "Ein Zip-test";
            zipIn.Encryption = EncryptionAlgorithm.WinZipAes256;
            zipIn.AddFile(Path.Combine(inDir, "lintconvert.txt"), "");
            zipIn.AddFile(Path.Combine(inDir, "sw.xls"), "");

            zipIn.Save(testFile);

            ZipFile zip2 = new ZipFile(testFile);
            zip2.Password = "test2";
            zip2.AddFile(Path.Combine(inDir, "PortScan.pdf"), "");

            zip2.Save(testFile);

            ZipFile zip3 = ZipFile.Read(testFile);
            foreach (ZipEntry e in zip3) {
                Debug.Print("ZIP-File-Entry: " + e.FileName);
                if (e.FileName == "lintconvert.txt") {
                    e.ExtractWithPassword("F:\\", "test");
                }
            }
        }
        /// <summary>
        /// Rebuilds RunContext.tfiList from the info files in the user's directory, then removes
        /// files whose time limit has run out. If it removed any, it calls itself once to reload
        /// the list and returns; otherwise it fills the grid and updates the tray tooltip. The
        /// recursive call runs before the finally block releases exclusive access.
        /// </summary>
        public void CheckFiles() {
            string[] TLWfiles  = Directory.GetFiles(RunContext.UsrDirName, "*.info", System.IO.SearchOption.TopDirectoryOnly);

            dataGridViewTFI.ClearSelection();
            // tfiAnz and tfiList are replaced together, so row Tags written below always index
            // into this new array.
            RunContext.tfiAnz  = TLWfiles.Length;
            RunContext.tfiList = new TransferFileInfo[TLWfiles.Length];

            for (int i=0;i<TLWfiles.Length;i++) 
                RunContext.tfiList[i] = RunContext.GetTransferFileInfo(TLWfiles[i]);

            int iExpired    = 0;
            for (int i=0;i<TLWfiles.Length;i++) {
                // TimeLimit counts days, and 0 means no limit. Example: sent 3.5 days ago with a
                // limit of 3 means 3.5 > 3, so the file has expired; at exactly 3.0 days it has
                // not.
                if (RunContext.tfiList[i].TimeLimit > 0) {
                    TimeSpan ts = DateTime.Now.Subtract(RunContext.tfiList[i].WhenSent);
                    
                    if (ts.TotalDays > RunContext.tfiList[i].TimeLimit) 
                        iExpired++;
                }
            }
            // The lock is taken only when at least one file has expired, so a normal refresh reads
            // without exclusive access.
            if (iExpired > 0) 
                if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, false)) {
                    try 
                    {
                        int deleted = 0;
                        for (int i = 0; i < TLWfiles.Length; i++) 
                        {
                            if (RunContext.tfiList[i].TimeLimit > 0) 
                            {
                                TimeSpan ts = DateTime.Now.Subtract(RunContext.tfiList[i].WhenSent);

                                if (ts.TotalDays > RunContext.tfiList[i].TimeLimit) 
                                {
                                    // The store removal is given the position in tfiList rather
                                    // than a file code.
                                    RunContext.ccAccess.RemoveFile(i);
                                    File.Delete(Path.Combine(RunContext.UsrDirName, RunContext.tfiList[i].FileCode + DEF.INFOEXT));

                                    // The sender's log lives at StoreDir\<hash of sender>\<same
                                    // hash>.log, so the EXPIRED entry shows up in the sender's own
                                    // log grid.
                                    string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[i].From).ToString("X"));
                                    string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[i].From).ToString("X") + ".log");

                                    RunContext.UserLogEntry(logFile, RunContext.tfiList[i].FileCode, "OK", RunContext.UserName, "EXPIRED", RunContext.tfiList[i].FileName, "", "", "", "", "", "Datei gelöscht (Zeitlimit abgelaufen)");
                                
                                    deleted++;
                                }
                            }
                        }
                        // After deletions the list must be rebuilt from disk, so the recursive
                        // call does that, and the return skips filling the grid with the old list.
                        if (deleted > 0) 
                        {
                            CheckFiles();
                            return;
                        }
                    }
                    finally
                    {
                        RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                    }
                }

            dataGridViewTFI.Rows.Clear();
            for (int i = 0; i < RunContext.tfiAnz; i++) {
                dataGridViewTFI.Rows.Add(1);
                // The Tag keeps the tfiList index, so rows can still be mapped back to their
                // entries after the sort below changes their order.
                dataGridViewTFI.Rows[i].Tag                         = i;
                dataGridViewTFI.Rows[i].Cells["TOPEN"].Value        = RunContext.tfiList[i].OpenOnly?imageListTLW.Images["NoSave.ico"]:imageListTLW.Images["save.ico"];
                dataGridViewTFI.Rows[i].Cells["TWHENSENT"].Value    = RunContext.tfiList[i].WhenSent;
                dataGridViewTFI.Rows[i].Cells["TFROM"].Value        = RunContext.GetUserDisplayString(RunContext.tfiList[i].From);
                dataGridViewTFI.Rows[i].Cells["TTO"].Value          = RunContext.GetUserDisplayString(RunContext.tfiList[i].To);
                dataGridViewTFI.Rows[i].Cells["TFILENAME"].Value    = RunContext.tfiList[i].FileName;
            }
            // Newest files are listed first, and the top row is then selected.
            dataGridViewTFI.Sort(dataGridViewTFI.Columns["TWHENSENT"], ListSortDirection.Descending);

            dataGridViewTFI.ClearSelection();
            if (dataGridViewTFI.Rows.Count > 0)
                dataGridViewTFI.Rows[0].Selected = true;

            // The tooltip of the tray icon on the main window shows how many files are waiting.
            if (RunContext.tfiAnz > 0)
                RunContext.MainWindow.notifyIcon1.Text = "Transferlaufwerk: " + RunContext.tfiAnz + " Dateien abrufbereit";
            else
                RunContext.MainWindow.notifyIcon1.Text = "Transferlaufwerk: keine Dateien abrufbereit";
        }
        /// <summary>
        /// Tells the user that new files have arrived. It plays the configured sound, or six 80 ms
        /// beeps of falling and rising pitch if that fails, brings the window forward if
        /// configured, and shows a 10-second balloon. CheckFiles must run first, because the
        /// balloon text uses tfiAnz.
        /// </summary>
        public void ProcessMailIn() {
            // Signalton wiedergeben, falls konfiguriert
            if (!string.IsNullOrEmpty(RunContext.MailInSound)) 
            {
                if (!RunContext.PlaySound(RunContext.MailInSound)) {
                    int[] snd = {1000, 800, 600, 800, 600, 1000};

                    for (int i = 0; i < snd.Length; i++) 
                        Console.Beep(snd[i], 80);
                }
            }
            // Programmfenster in den Vordergrund holen, falls konfiguriert 
            if (RunContext.MailInOpenWin) 
                RunContext.ShowMainWindow();

            if (RunContext.tfiAnz > 0) {
                RunContext.MainWindow.notifyIcon1.ShowBalloonTip(10000, "Transferlaufwerk", RunContext.tfiAnz + " Dateien stehen für Sie zur Abholung bereit\n(nicht abgeholte Dateien werden nach Fristablauf gelöscht)", ToolTipIcon.None);
            }
        }
        /// <summary>
        /// Fills the sent-files grid from RunContext.lfiList, which ReadConsolidatedUserLog must
        /// have loaded first. A null list leaves the grid empty.
        /// </summary>
        public void DisplayLog() {
            dataGridViewLog.Rows.Clear();
            if (RunContext.lfiList == null)
                return;

            for (int i = 0; i < RunContext.lfiList.Length; i++) {
                dataGridViewLog.Rows.Add(1);
                dataGridViewLog.Rows[i].Cells["LFROM"].Value      = RunContext.GetUserDisplayString(RunContext.lfiList[i].From);
                dataGridViewLog.Rows[i].Cells["LTO"].Value        = RunContext.GetUserDisplayString(RunContext.lfiList[i].To);
                // DateTime.MinValue stands for "not happened", so those cells stay blank. Example:
                // a file that was sent but not yet picked up shows no date under "Abgeholt".
                if (RunContext.lfiList[i].WhenSent    != DateTime.MinValue) dataGridViewLog.Rows[i].Cells["LCREATED"].Value = RunContext.lfiList[i].WhenSent;
                if (RunContext.lfiList[i].WhenDeleted != DateTime.MinValue) dataGridViewLog.Rows[i].Cells["LDELETED"].Value = RunContext.lfiList[i].WhenDeleted;
                if (RunContext.lfiList[i].WhenRead    != DateTime.MinValue) dataGridViewLog.Rows[i].Cells["LREAD"].Value    = RunContext.lfiList[i].WhenRead;
                dataGridViewLog.Rows[i].Cells["LFILE"].Value      = RunContext.lfiList[i].FileName;
            }
            dataGridViewLog.Sort(dataGridViewLog.Columns["LCREATED"], ListSortDirection.Descending);
        }
        /// <summary>
        /// Does the work requested through the flags on the UI thread. The timer is stopped while
        /// the tick runs so a long CheckFiles cannot overlap with the next tick, and it is
        /// restarted at the end.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e) {
            timer1.Stop();

            if (CheckFilesPending || IncomingFilePending) {
                CheckFiles();
                // The sound and balloon follow only a creation event, and only if files are still
                // waiting after expired ones were removed.
                if (IncomingFilePending && RunContext.tfiAnz > 0)
                    ProcessMailIn();

                // Both flags are cleared only after CheckFiles has finished.
                IncomingFilePending = CheckFilesPending = false;
            }
            if (UserLogChanged) {
                RunContext.ReadConsolidatedUserLog();
                DisplayLog();
                UserLogChanged = false;
            }

            timer1.Start();
        }
        /// <summary>
        /// Picks up files to disk. With one row selected, the user chooses a target path; the file
        /// is fetched, a READ entry goes to the sender's log, the stored file and its info file are
        /// removed, the grid is refreshed and Explorer opens with the file selected. With several
        /// rows selected, the user picks a folder instead. Open-only files cannot be saved; the
        /// user is offered to open them.
        /// </summary>
        private void tsbSave_Click(object sender, System.EventArgs e) {
            int idx;

            if (dataGridViewTFI.SelectedRows.Count == 1) {
                // The Tag holds the tfiList index written in CheckFiles, not the visible row
                // position.
                idx = RunContext.String2Int(dataGridViewTFI.SelectedRows[0].Tag.ToString());

                if (RunContext.tfiList[idx].OpenOnly) {
                    DialogResult dResult = MessageBox.Show("Die Datei '" + RunContext.tfiList[idx].FileName + "' ist nur zum Öffnen, nicht aber zum Speichern eingestellt worden. Möchten Sie die Datei öffnen?", "Kein direktes Speichern",
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    if (dResult == DialogResult.Yes)
                        tsbOpen_Click(sender, e);

                    return;
                }
            
                SaveFileDialog saveFDlg = new SaveFileDialog();

                saveFDlg.FileName = RunContext.tfiList[idx].FileName;
                saveFDlg.Title    = "Datei abholen";
                if (saveFDlg.ShowDialog() == DialogResult.OK)
                    if (!string.IsNullOrEmpty(saveFDlg.FileName))
                        if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, true))
                        {
                            try 
                            {
                                this.Cursor = Cursors.WaitCursor;

                                RunContext.ccAccess.GetFile(saveFDlg.FileName, RunContext.tfiList[idx].FileCode + DEF.DATEXT);

                                string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X"));
                                string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X") + ".log");

                                RunContext.UserLogEntry(logFile, RunContext.tfiList[idx].FileCode, "OK", RunContext.UserName, "READ", RunContext.tfiList[idx].FileName, "", "", "", "", "", "Datei abgeholt");

                                RunContext.ccAccess.RemoveFile(idx);
                                File.Delete(Path.Combine(RunContext.UsrDirName, RunContext.tfiList[idx].FileCode + DEF.INFOEXT));

                                // The grid is refreshed before Explorer starts, while exclusive
                                // access is still held.
                                CheckFiles(); 
                                Process p = new Process();
                                p.StartInfo.FileName = "explorer.exe";
                                // Explorer's /select switch opens the containing folder with the
                                // saved file highlighted.
                                p.StartInfo.Arguments = "/select, \"" + saveFDlg.FileName + "\"";
                                p.Start();
                            }
                            finally
                            {
                                RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                                this.Cursor = Cursors.Default;
                            }
                        }
            }
            else if (dataGridViewTFI.SelectedRows.Count > 1) 
            {
                // Indices are collected before any dialog or refresh, because CheckFiles rebuilds
                // the rows; a single open-only file among them stops the whole multi-save.
                int[] tfiList = new int[dataGridViewTFI.SelectedRows.Count];
                for (int i=0; i < dataGridViewTFI.SelectedRows.Count; i++) {
                    tfiList[i] = RunContext.String2Int(dataGridViewTFI.SelectedRows[i].Tag.ToString());

                    if (RunContext.tfiList[tfiList[i]].OpenOnly) {
                        DialogResult dResult = MessageBox.Show("Die Datei '" + RunContext.tfiList[tfiList[i]].FileName + "' ist nur zum Öffnen, nicht aber zum Speichern eingestellt worden. Möchten Sie die Dateien öffnen?", "Kein direktes Speichern",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        if (dResult == DialogResult.Yes)
                            tsbOpen_Click(sender, e);

                        return;
                    }
                }

                FolderBrowserDialog fbDlg = new FolderBrowserDialog();

                fbDlg.Description = "Speicherverzeichnis für " + tfiList.Length + " Dateien wählen";
                fbDlg.ShowNewFolderButton = true;

                if (fbDlg.ShowDialog() == DialogResult.OK)
                    if (!string.IsNullOrEmpty(fbDlg.SelectedPath))
                        if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, true))
                        {
                            try 
                            {
                                this.Cursor = Cursors.WaitCursor;

                                // If the chosen folder cannot be created, the method returns
                                // before any file is fetched, and the finally block still releases
                                // exclusive access.
                                if (!Directory.Exists(fbDlg.SelectedPath)) {
                                    try 
                                    {
                                        Directory.CreateDirectory(fbDlg.SelectedPath); 
                                    }
                                    catch (System.Exception eX) 
                                    {
                                        MessageBox.Show("Fehler beim Anlegen des Verzeichnis '" + fbDlg.SelectedPath + "':\n" + eX.Message, "Dateien speichern", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                }

                                string fName;
                                for (int i=0; i < tfiList.Length; i++) 
                                {
                                    idx = tfiList[i];
                                    // Only the file-name part of the stored name is used, so every
                                    // file lands directly in the chosen folder.
                                    fName = Path.Combine(fbDlg.SelectedPath, Path.GetFileName(RunContext.tfiList[idx].FileName));
                                    RunContext.ccAccess.GetFile(fName, RunContext.tfiList[idx].FileCode + DEF.DATEXT);

                                    string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X"));
                                    string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X") + ".log");

                                    RunContext.UserLogEntry(logFile, RunContext.tfiList[idx].FileCode, "OK", RunContext.UserName, "READ", RunContext.tfiList[idx].FileName, "", "", "", "", "", "Datei abgeholt");

                                    RunContext.ccAccess.RemoveFile(idx);
                                    File.Delete(Path.Combine(RunContext.UsrDirName, RunContext.tfiList[idx].FileCode + DEF.INFOEXT));
                                }
                                // The grid is refreshed once after all files are processed, not
                                // after each file.
                                CheckFiles();

                                Process.Start(fbDlg.SelectedPath);

                            }
                            finally
                            {
                                RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                                this.Cursor = Cursors.Default;
                            }
                        }
            }
        }
        /// <summary>
        /// Opens each selected file directly. The file is fetched into a temp file with a random
        /// name but the original extension, so the shell picks the right program. Example:
        /// "Plan.pdf" becomes a temp file with a random name ending in ".pdf". A READ entry is
        /// logged, but the stored file and its info file are kept, so the file stays listed.
        /// </summary>
        private void tsbOpen_Click(object sender, System.EventArgs e) {
            for (int j=0; j < dataGridViewTFI.SelectedRows.Count; j++) 
            {
                int idx = RunContext.String2Int(dataGridViewTFI.SelectedRows[j].Tag.ToString());

                string fileExt = Path.GetExtension(RunContext.tfiList[idx].FileName);
                string fileOut = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + fileExt);

                RunContext.ccAccess.GetFile(fileOut, RunContext.tfiList[idx].FileCode + DEF.DATEXT);

                string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X"));
                string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X") + ".log");

                RunContext.UserLogEntry(logFile, RunContext.tfiList[idx].FileCode, "OK", RunContext.UserName, "READ", RunContext.tfiList[idx].FileName, "", "", "", "", "", "Datei abgeholt");

                // A launch failure, for example when no program handles the extension, is reported
                // and the loop goes on with the next row.
                try 
                {
                    Process.Start(fileOut);
                }
                catch (System.Exception eX) 
                {
                    MessageBox.Show("Fehler beim Öffnen der Datei '" + RunContext.tfiList[idx].FileName + "':\n" + eX.Message, "Datei öffnen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Deletes the selected files after confirmation, without fetching them. For each file it
        /// removes the stored file and its info file and writes a DEL entry to the sender's log,
        /// then refreshes the grid once. Only Yes goes ahead; No and Cancel do nothing.
        /// </summary>
        private void tsbDel_Click(object sender, System.EventArgs e) {
            int idx;

            if (dataGridViewTFI.SelectedRows.Count == 1) {
                idx = RunContext.String2Int(dataGridViewTFI.SelectedRows[0].Tag.ToString());

                DialogResult dResult = MessageBox.Show("Datei '" + RunContext.tfiList[idx].FileName + "' aus dem Transferlaufwerk löschen?", "Datei löschen", 
                                                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dResult == DialogResult.Yes) 
                {
                    if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, true))
                    {
                        try
                        {
                            this.Cursor = Cursors.WaitCursor;

                            RunContext.ccAccess.RemoveFile(idx);
                            File.Delete(Path.Combine(RunContext.UsrDirName, RunContext.tfiList[idx].FileCode + DEF.INFOEXT));

                            string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X"));
                            string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X") + ".log");

                            RunContext.UserLogEntry(logFile, RunContext.tfiList[idx].FileCode, "OK", RunContext.UserName, "DEL", RunContext.tfiList[idx].FileName, "", "", "", "", "", "Datei gelöscht");

                            CheckFiles();
                        }
                        finally
                        {
                            RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            else if (dataGridViewTFI.SelectedRows.Count > 1) 
            {
                // Indices are read before the confirmation dialog, so they match the rows the user
                // had selected.
                int[] tfiList = new int[dataGridViewTFI.SelectedRows.Count];
                for (int i=0; i < dataGridViewTFI.SelectedRows.Count; i++)
                    tfiList[i] = RunContext.String2Int(dataGridViewTFI.SelectedRows[i].Tag.ToString());

                DialogResult dResult = MessageBox.Show(tfiList.Length + " selektierte Dateien aus dem Transferlaufwerk löschen?", "Dateien löschen", 
                                                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dResult == DialogResult.Yes) 
                {
                    if (RunContext.ccAccess.EnsureExclusiveAccessTLW(true, true))
                    {
                        try
                        {
                            this.Cursor = Cursors.WaitCursor;

                            for (int i=0; i < tfiList.Length; i++) 
                            {
                                idx = tfiList[i];

                                RunContext.ccAccess.RemoveFile(idx);
                                File.Delete(Path.Combine(RunContext.UsrDirName, RunContext.tfiList[idx].FileCode + DEF.INFOEXT));

                                string destDir = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X"));
                                string logFile = Path.Combine(destDir, RunContext.GetHashCode32(RunContext.tfiList[idx].From).ToString("X") + ".log");

                                RunContext.UserLogEntry(logFile, RunContext.tfiList[idx].FileCode, "OK", RunContext.UserName, "DEL", RunContext.tfiList[idx].FileName, "", "", "", "", "", "Datei gelöscht");
                            }
 
                            CheckFiles();
                        }
                        finally
                        {
                            RunContext.ccAccess.ReleaseExclusiveAccessTLW(true);
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks the licence once the window is first shown. When start-up display is turned off,
        /// the window hides right away, and the flag is set so the hide does not repeat.
        /// </summary>
        private void FileIn_Shown(object sender, System.EventArgs e) {
            RunContext.CheckLicence();

            if (!RunContext.ShowWinAtStartup) { 
                RunContext.ShowWinAtStartup = true;
                this.Hide();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e) {
            return;
        }

        /// <summary>
        /// Sends one file chosen in a dialog. The dialog result is not checked; a cancelled dialog
        /// leaves FileName empty, so nothing is sent.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e) {
            OpenFileDialog ofDlg = new OpenFileDialog();
            
            ofDlg.CheckFileExists = true;
            ofDlg.Multiselect     = false;
            ofDlg.Title           = "Datei zur Übertragung per Transferlaufwerk auswählen";

            ofDlg.ShowDialog();

            if (!string.IsNullOrEmpty(ofDlg.FileName)) 
                SendTLW(ofDlg.FileName);
        }

        /// <summary>
        /// Checks whether what was typed ends with the admin password. After each key, every suffix
        /// of AdminKeys is hashed behind a fixed prefix and compared with AdminPwdHash in hex. A
        /// match grants admin access and shows the admin and settings buttons. Example: typing "zz"
        /// followed by the password matches on the suffix that holds only the password.
        /// </summary>
        private void FileIn_KeyPress(object sender, KeyPressEventArgs e) {
            // check typed key sequence for the admin password
            AdminKeys = AdminKeys + e.KeyChar;

            Debug.Print("AdminKeys Check: " + AdminKeys.Length);

            for (int j = 0; j < AdminKeys.Length; j++) 
                for (int i = j; i < AdminKeys.Length; i++) 
                    if (RunContext.AdminPwdHash == RunContext.GetHashCode32("Mellon" + AdminKeys.Substring(i)).ToString("X")) {
                        tsbSettings.Visible = tsbAdmin.Visible = RunContext.AdminAccessGranted = true;
                    }        
        }

        /// <summary>
        /// F5 refreshes both grids at once, without going through the flags; KeyPreview lets this
        /// work while a grid has focus.
        /// </summary>
        private void FileIn_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.F5:
                    CheckFiles();
                    RunContext.ReadConsolidatedUserLog();
                    DisplayLog();
                    break;
                default:
                    break;
            }
        }

        private void tsbBB_Click(object sender, EventArgs e) {
            RunContext.ShowBulletinBoard();
        }

        /// <summary>
        /// Access is checked again on every click, and the console opens only if access is granted.
        /// </summary>
        private void tsbAdmin_Click(object sender, EventArgs e) {
            RunContext.CheckAdminAccess(false);
            if (RunContext.AdminAccessGranted) {
                AdminConsole aConsole = new AdminConsole();
                aConsole.ShowDialog();
            }
        }

        private void tsllVer_Click(object sender, EventArgs e) {
            Info info = new Info();
            info.ShowDialog();
        }

        /// <summary>
        /// Collapses or restores the sent-files panel. Collapsing saves the splitter position as a
        /// fraction of the height and pushes the splitter to the bottom. Restoring applies that
        /// fraction to the current height and sets RelativeSplitterPos to 0. Example: 223 / 448 ≈
        /// 0.498 is stored, and after resizing to 600 pixels the splitter returns to 298.
        /// </summary>
        private void pictureBoxSend_Click(object sender, EventArgs e) {
            if (RelativeSplitterPos == 0) {
                RelativeSplitterPos = (float)splitContainer1.SplitterDistance / splitContainer1.Height;
                splitContainer1.SplitterDistance = splitContainer1.Height;
                pictureBoxSend.Image = imageListTLW.Images["gb_expand.ico"];
            } else {
                splitContainer1.SplitterDistance = (int)(splitContainer1.Height * RelativeSplitterPos);
                RelativeSplitterPos = 0;
                pictureBoxSend.Image = imageListTLW.Images["gb_collapse.ico"];
            }    
        }

        /// <summary>
        /// 0 means the lower panel is not collapsed; any other value is the saved splitter
        /// fraction.
        /// </summary>
        float RelativeSplitterPos;

        /// <summary>
        /// No selection disables all three buttons. Save is also disabled when any selected file is
        /// open-only. Rows without a Tag, which exist briefly while CheckFiles adds them, are
        /// skipped.
        /// </summary>
        private void dataGridViewTFI_SelectionChanged(object sender, EventArgs e) {
            tsbDel.Enabled = tsbOpen.Enabled = tsbSave.Enabled = false;
            if (dataGridViewTFI.SelectedRows.Count > 0) {
                tsbDel.Enabled = tsbOpen.Enabled = tsbSave.Enabled = true;
            
                for (int i=0; i < dataGridViewTFI.SelectedRows.Count; i++) 
                    if (dataGridViewTFI.SelectedRows[i].Tag != null) 
                        if (RunContext.tfiList[RunContext.String2Int(dataGridViewTFI.SelectedRows[i].Tag.ToString())].OpenOnly)
                            tsbSave.Enabled = false;
            }
        }

        /// <summary>
        /// The first selected row decides between open and save, and the chosen handler then works
        /// on all selected rows.
        /// </summary>
        private void dataGridViewTFI_DoubleClick(object sender, EventArgs e) {
            int idx;

            if (dataGridViewTFI.SelectedRows.Count == 0)
                return;

            idx = RunContext.String2Int(dataGridViewTFI.SelectedRows[0].Tag.ToString());

            if (RunContext.tfiList[idx].OpenOnly) 
                tsbOpen_Click(sender, e);
            else
                tsbSave_Click(sender, e);
        }

        /// <summary>
        /// A manual drag away from the collapsed position clears the saved fraction and shows the
        /// collapse icon again. The move caused by collapsing leaves Panel2 at its minimum size and
        /// so keeps the fraction.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e) {
            if (RelativeSplitterPos != 0 && splitContainer1.Panel2.Height != splitContainer1.Panel2MinSize) {
                RelativeSplitterPos = 0;
                pictureBoxSend.Image = imageListTLW.Images["gb_collapse.ico"];
            }
        }

        private void tsbInfo_Click(object sender, EventArgs e) {
            Info fInfo = new Info();
            fInfo.ShowDialog();
        }

        /// <summary>
        /// Opens the settings dialog with the permissions of the current user. The user's groups
        /// are loaded from the directory service only the first time. Admins get "*" for read and
        /// write. Other users get a list joined with "|" that starts with "|". Example: rights to
        /// edit tech and user settings give "|TECH|USER".
        /// </summary>
        private void tsbSettings_Click(object sender, EventArgs e) {
            if (RunContext.UsrGrpList == null)
                RunContext.UsrGrpList = RunContext.accessAD.AD_GetUsrGroups(RunContext.UserName);

            SettingsGUI fSettings = new SettingsGUI();
            
            fSettings.Text             = "Programmeinstellungen";

            fSettings.SettingsData     = RunContext.AppSettings;
            if (RunContext.AdminAccessGranted) {
                fSettings.OrgaCatsPermRead  = "*";
                fSettings.OrgaCatsPermWrite = "*";
                fSettings.PermGlobalWrite   = true;
            }
            else {
                fSettings.OrgaCatsPermWrite = "";
                if (RunContext.CheckUserAccess(RunContext.EditTechUPM)) fSettings.OrgaCatsPermWrite += "|TECH";
                if (RunContext.CheckUserAccess(RunContext.EditOrgaUPM)) fSettings.OrgaCatsPermWrite += "|ORGA";
                if (RunContext.CheckUserAccess(RunContext.EditUserUPM)) fSettings.OrgaCatsPermWrite += "|USER";

                fSettings.OrgaCatsPermRead   = "";
                if (RunContext.ReadTechAll)                             fSettings.OrgaCatsPermRead  += "|TECH";
                if (RunContext.ReadOrgaAll)                             fSettings.OrgaCatsPermRead  += "|ORGA";
                if (RunContext.ReadUserAll)                             fSettings.OrgaCatsPermRead  += "|USER";

                fSettings.PermGlobalWrite    = RunContext.CheckUserAccess(RunContext.EditGlobalUPM);
            }
            fSettings.ShowDialog();
        }

        private void tsbLiz_Click(object sender, EventArgs e) {
            Lizenz liz = new Lizenz();
            liz.ShowDialog();
        }

        /// <summary>
        /// A licensed copy shows the info drop-down; an unlicensed copy goes straight to the
        /// licence dialog.
        /// </summary>
        private void ddbInfo_Click(object sender, EventArgs e) {
            if (RunContext.Lizenziert)
                ddbInfo.ShowDropDown();
            else
                TLW_Liz_Click(null, null);
        }
    
    }
}
