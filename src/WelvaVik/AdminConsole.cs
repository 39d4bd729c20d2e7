/*
 * Shows an administration dialog whose six tabs cover admin access, who may change settings, the
 * files held in the transfer drive, and three logs. AdminConsole_Load copies the access and
 * permission values from RunContext into the controls, and buttonOK_Click writes them back, then
 * saves the configuration while holding exclusive access to the transfer drive. The four data tabs
 * are filled only when first selected, and DisplayTabFilled records which ones are done. The file
 * list is rebuilt from zip containers, either one per file (SplitContainerMode) or one shared
 * container, by pairing each file's info entry with its data entry. Deleting files removes those
 * entries, deletes the info file in the recipient's directory and writes a log entry in the
 * sender's log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using static PRILARIX.WelvaVik.Context;
using System.Security.Principal;
using System.Security.AccessControl;
using System.IO;
using Ionic.Zip;

namespace PRILARIX.WelvaVik
{
    public class AdminConsole : Form
    {
        /// <summary>
        /// These indexes follow the order of tabControl1.Controls.Add in InitializeComponent, not
        /// the page names: tabPage1=0, tabPage6=1, tabPage2=2, tabPage3=3, tabPage4=4, tabPage5=5.
        /// If tabs are added or reordered, these constants must be changed to match.
        /// </summary>
        public const int TAB_ADMIN = 0;
        public const int TAB_SETTINGS = 1;
        public const int TAB_FILES = 2;
        public const int TAB_LOG = 3;
        public const int TAB_VLOG = 4;
        public const int TAB_BBLOG = 5;
        private Button buttonAbbruch;
        private Button buttonOK;

        /// <summary>
        /// Holds one flag per tab, created in AdminConsole_Load with tabControl1.TabCount entries.
        /// A true flag tells tabControl1_SelectedIndexChanged to skip refilling that tab.
        /// </summary>
        public bool[] DisplayTabFilled;

        /// <summary>
        /// Each row in dataGridViewTFI has its index into this list as its Tag. Rows keep that
        /// mapping after sorting, and tsbFDel_Click relies on it to find the entry for each row.
        /// </summary>
        private List<TransferFileInfo> TlwFileList;
        /// <summary>
        /// Caches the raw lines of the history log file. They are read from disk once, and later
        /// refills of the grid only split them again.
        /// </summary>
        private string[] VLogList;
        private string[] BBLogList;

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TextBox textBoxPwd;
        private Label label1;
        private CheckBox checkBoxUPM;
        private CheckBox checkBoxPwd;
        private TabPage tabPage2;
        private Label labelPwdChg;
        private ToolStrip toolStripTLWF;
        private TabPage tabPage3;
        private DataGridView dataGridViewLog;
        private DataGridViewTextBoxColumn LFROM;
        private DataGridViewTextBoxColumn LTO;
        private DataGridViewTextBoxColumn LCREATED;
        private DataGridViewTextBoxColumn LDELETED;
        private DataGridViewTextBoxColumn LREAD;
        private DataGridViewTextBoxColumn LFILE;
        private DataGridView dataGridViewTFI;
        private ToolStripButton tsbFDel;
        private ImageList imageListAdmin;
        private DataGridViewImageColumn TOPEN;
        private DataGridViewTextBoxColumn TWHENSENT;
        private DataGridViewTextBoxColumn TFROM;
        private DataGridViewTextBoxColumn TTO;
        private DataGridViewTextBoxColumn TFILENAME;
        private DataGridViewTextBoxColumn TFILESIZE;
        private DataGridViewTextBoxColumn TCREATED;
        private DataGridViewTextBoxColumn TMODIFIED;
        private DataGridViewTextBoxColumn TTIMELIMIT;
        private DataGridViewTextBoxColumn TERRCODE;
        private TabPage tabPage4;
        private DataGridView dataGridViewVLog;
        private DataGridViewTextBoxColumn VDATE;
        private DataGridViewTextBoxColumn VUSER;
        private DataGridViewTextBoxColumn VOP;
        private DataGridViewTextBoxColumn VFILE;
        private DataGridViewTextBoxColumn VTEXT;
        private TabPage tabPage5;
        private DataGridView dataGridViewBBLog;
        private DataGridViewTextBoxColumn BBDATE;
        private DataGridViewTextBoxColumn BBUSER;
        private DataGridViewTextBoxColumn BBOP;
        private DataGridViewTextBoxColumn BBDIR;
        private DataGridViewTextBoxColumn BBFILE;
        private DataGridViewTextBoxColumn BBTEXT;
        private LinkLabel linkLabelUPM;
        private TextBox textBoxUPM;
        private TabPage tabPage6;
        private GroupBox groupBoxTech;
        private TextBox textBoxTech;
        private LinkLabel linkLabelTech;
        private CheckBox checkBoxTech;
        private Label label3;
        private LinkLabel linkLabel1;
        private TextBox textBoxGlobal;
        private Label label6;
        private GroupBox groupBoxUser;
        private CheckBox checkBoxUser;
        private Label label5;
        private LinkLabel linkLabelUser;
        private TextBox textBoxUser;
        private GroupBox groupBoxOrga;
        private CheckBox checkBoxOrga;
        private Label label4;
        private LinkLabel linkLabelOrga;
        private TextBox textBoxOrga;
        private Button buttonMigration;
        private CheckBox checkBoxAdminOnly;

        /// <summary>
        /// Disposes the designer container, which owns imageListAdmin, and then lets the Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their event handlers. The order in which the pages are
        /// added to tabControl1 sets their indexes. TFILESIZE uses format N0, so sizes show with
        /// group separators and no decimal places.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminConsole));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.linkLabelUPM = new System.Windows.Forms.LinkLabel();
            this.textBoxUPM = new System.Windows.Forms.TextBox();
            this.labelPwdChg = new System.Windows.Forms.Label();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUPM = new System.Windows.Forms.CheckBox();
            this.checkBoxPwd = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.textBoxGlobal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxUser = new System.Windows.Forms.GroupBox();
            this.checkBoxUser = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabelUser = new System.Windows.Forms.LinkLabel();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.groupBoxOrga = new System.Windows.Forms.GroupBox();
            this.checkBoxOrga = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabelOrga = new System.Windows.Forms.LinkLabel();
            this.textBoxOrga = new System.Windows.Forms.TextBox();
            this.groupBoxTech = new System.Windows.Forms.GroupBox();
            this.checkBoxTech = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelTech = new System.Windows.Forms.LinkLabel();
            this.textBoxTech = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridViewTFI = new System.Windows.Forms.DataGridView();
            this.TOPEN = new System.Windows.Forms.DataGridViewImageColumn();
            this.TWHENSENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TFROM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TFILENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TFILESIZE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TCREATED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TMODIFIED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTIMELIMIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TERRCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripTLWF = new System.Windows.Forms.ToolStrip();
            this.tsbFDel = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataGridViewLog = new System.Windows.Forms.DataGridView();
            this.LFROM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LCREATED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LDELETED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LREAD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LFILE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.dataGridViewVLog = new System.Windows.Forms.DataGridView();
            this.VDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VUSER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VOP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VFILE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.dataGridViewBBLog = new System.Windows.Forms.DataGridView();
            this.BBDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BBUSER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BBOP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BBDIR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BBFILE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BBTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageListAdmin = new System.Windows.Forms.ImageList(this.components);
            this.buttonMigration = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxAdminOnly = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBoxUser.SuspendLayout();
            this.groupBoxOrga.SuspendLayout();
            this.groupBoxTech.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTFI)).BeginInit();
            this.toolStripTLWF.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVLog)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBBLog)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(12, 21);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(729, 391);
            this.tabControl1.TabIndex = 13;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.checkBoxAdminOnly);
            this.tabPage1.Controls.Add(this.linkLabelUPM);
            this.tabPage1.Controls.Add(this.textBoxUPM);
            this.tabPage1.Controls.Add(this.labelPwdChg);
            this.tabPage1.Controls.Add(this.textBoxPwd);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.checkBoxUPM);
            this.tabPage1.Controls.Add(this.checkBoxPwd);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(721, 362);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Admin-Zugang";
            this.tabPage1.ToolTipText = "Zugangssicherung für die Administrationsfunktionen";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // linkLabelUPM
            // 
            this.linkLabelUPM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelUPM.AutoSize = true;
            this.linkLabelUPM.Location = new System.Drawing.Point(609, 97);
            this.linkLabelUPM.Name = "linkLabelUPM";
            this.linkLabelUPM.Size = new System.Drawing.Size(87, 17);
            this.linkLabelUPM.TabIndex = 10;
            this.linkLabelUPM.TabStop = true;
            this.linkLabelUPM.Text = "auswählen...";
            this.linkLabelUPM.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelUPM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUPM_LinkClicked);
            // 
            // textBoxUPM
            // 
            this.textBoxUPM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUPM.Location = new System.Drawing.Point(39, 117);
            this.textBoxUPM.Name = "textBoxUPM";
            this.textBoxUPM.Size = new System.Drawing.Size(657, 22);
            this.textBoxUPM.TabIndex = 9;
            // 
            // labelPwdChg
            // 
            this.labelPwdChg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPwdChg.AutoSize = true;
            this.labelPwdChg.ForeColor = System.Drawing.Color.Red;
            this.labelPwdChg.Location = new System.Drawing.Point(417, 55);
            this.labelPwdChg.Name = "labelPwdChg";
            this.labelPwdChg.Size = new System.Drawing.Size(128, 17);
            this.labelPwdChg.TabIndex = 6;
            this.labelPwdChg.Text = "Kennwort geändert";
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPwd.Location = new System.Drawing.Point(209, 52);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(188, 22);
            this.textBoxPwd.TabIndex = 4;
            this.textBoxPwd.TextChanged += new System.EventHandler(this.textBoxPwd_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(411, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Zugang zu Admininstrationsfunktionen soll beschränkt werden...";
            // 
            // checkBoxUPM
            // 
            this.checkBoxUPM.AutoSize = true;
            this.checkBoxUPM.Location = new System.Drawing.Point(19, 93);
            this.checkBoxUPM.Name = "checkBoxUPM";
            this.checkBoxUPM.Size = new System.Drawing.Size(234, 21);
            this.checkBoxUPM.TabIndex = 1;
            this.checkBoxUPM.Text = "auf folgende Benutzer/Gruppen:";
            this.checkBoxUPM.UseVisualStyleBackColor = true;
            // 
            // checkBoxPwd
            // 
            this.checkBoxPwd.AutoSize = true;
            this.checkBoxPwd.Location = new System.Drawing.Point(19, 52);
            this.checkBoxPwd.Name = "checkBoxPwd";
            this.checkBoxPwd.Size = new System.Drawing.Size(184, 21);
            this.checkBoxPwd.TabIndex = 0;
            this.checkBoxPwd.Text = "durch Kennworteingabe:";
            this.checkBoxPwd.UseVisualStyleBackColor = true;
            this.checkBoxPwd.CheckedChanged += new System.EventHandler(this.checkBoxPwd_CheckedChanged);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.linkLabel1);
            this.tabPage6.Controls.Add(this.textBoxGlobal);
            this.tabPage6.Controls.Add(this.label6);
            this.tabPage6.Controls.Add(this.groupBoxUser);
            this.tabPage6.Controls.Add(this.groupBoxOrga);
            this.tabPage6.Controls.Add(this.groupBoxTech);
            this.tabPage6.Location = new System.Drawing.Point(4, 25);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(721, 362);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Einstellungen";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(588, 12);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(87, 17);
            this.linkLabel1.TabIndex = 17;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "auswählen...";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // textBoxGlobal
            // 
            this.textBoxGlobal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxGlobal.Location = new System.Drawing.Point(317, 32);
            this.textBoxGlobal.Name = "textBoxGlobal";
            this.textBoxGlobal.Size = new System.Drawing.Size(377, 22);
            this.textBoxGlobal.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(292, 17);
            this.label6.TabIndex = 15;
            this.label6.Text = "Benutzerübergreifende Einstellungen ändern";
            // 
            // groupBoxUser
            // 
            this.groupBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUser.Controls.Add(this.checkBoxUser);
            this.groupBoxUser.Controls.Add(this.label5);
            this.groupBoxUser.Controls.Add(this.linkLabelUser);
            this.groupBoxUser.Controls.Add(this.textBoxUser);
            this.groupBoxUser.Location = new System.Drawing.Point(21, 254);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new System.Drawing.Size(674, 90);
            this.groupBoxUser.TabIndex = 12;
            this.groupBoxUser.TabStop = false;
            this.groupBoxUser.Text = "Einstellungen zu Darstellung/Handhabung";
            // 
            // checkBoxUser
            // 
            this.checkBoxUser.AutoSize = true;
            this.checkBoxUser.Location = new System.Drawing.Point(140, 59);
            this.checkBoxUser.Name = "checkBoxUser";
            this.checkBoxUser.Size = new System.Drawing.Size(191, 21);
            this.checkBoxUser.TabIndex = 11;
            this.checkBoxUser.Text = "Leseberechtigung für alle";
            this.checkBoxUser.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "Änderungsrechte";
            // 
            // linkLabelUser
            // 
            this.linkLabelUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelUser.AutoSize = true;
            this.linkLabelUser.Location = new System.Drawing.Point(567, 11);
            this.linkLabelUser.Name = "linkLabelUser";
            this.linkLabelUser.Size = new System.Drawing.Size(87, 17);
            this.linkLabelUser.TabIndex = 9;
            this.linkLabelUser.TabStop = true;
            this.linkLabelUser.Text = "auswählen...";
            this.linkLabelUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUser_LinkClicked);
            // 
            // textBoxUser
            // 
            this.textBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUser.Location = new System.Drawing.Point(140, 31);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(514, 22);
            this.textBoxUser.TabIndex = 0;
            // 
            // groupBoxOrga
            // 
            this.groupBoxOrga.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOrga.Controls.Add(this.checkBoxOrga);
            this.groupBoxOrga.Controls.Add(this.label4);
            this.groupBoxOrga.Controls.Add(this.linkLabelOrga);
            this.groupBoxOrga.Controls.Add(this.textBoxOrga);
            this.groupBoxOrga.Location = new System.Drawing.Point(22, 158);
            this.groupBoxOrga.Name = "groupBoxOrga";
            this.groupBoxOrga.Size = new System.Drawing.Size(674, 90);
            this.groupBoxOrga.TabIndex = 2;
            this.groupBoxOrga.TabStop = false;
            this.groupBoxOrga.Text = "Organisatorische Einstellungen";
            // 
            // checkBoxOrga
            // 
            this.checkBoxOrga.AutoSize = true;
            this.checkBoxOrga.Location = new System.Drawing.Point(139, 59);
            this.checkBoxOrga.Name = "checkBoxOrga";
            this.checkBoxOrga.Size = new System.Drawing.Size(191, 21);
            this.checkBoxOrga.TabIndex = 11;
            this.checkBoxOrga.Text = "Leseberechtigung für alle";
            this.checkBoxOrga.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Änderungsrechte";
            // 
            // linkLabelOrga
            // 
            this.linkLabelOrga.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelOrga.AutoSize = true;
            this.linkLabelOrga.Location = new System.Drawing.Point(567, 11);
            this.linkLabelOrga.Name = "linkLabelOrga";
            this.linkLabelOrga.Size = new System.Drawing.Size(87, 17);
            this.linkLabelOrga.TabIndex = 9;
            this.linkLabelOrga.TabStop = true;
            this.linkLabelOrga.Text = "auswählen...";
            this.linkLabelOrga.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelOrga.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOrga_LinkClicked);
            // 
            // textBoxOrga
            // 
            this.textBoxOrga.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOrga.Location = new System.Drawing.Point(140, 31);
            this.textBoxOrga.Name = "textBoxOrga";
            this.textBoxOrga.Size = new System.Drawing.Size(514, 22);
            this.textBoxOrga.TabIndex = 0;
            // 
            // groupBoxTech
            // 
            this.groupBoxTech.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTech.Controls.Add(this.checkBoxTech);
            this.groupBoxTech.Controls.Add(this.label3);
            this.groupBoxTech.Controls.Add(this.linkLabelTech);
            this.groupBoxTech.Controls.Add(this.textBoxTech);
            this.groupBoxTech.Location = new System.Drawing.Point(21, 65);
            this.groupBoxTech.Name = "groupBoxTech";
            this.groupBoxTech.Size = new System.Drawing.Size(674, 90);
            this.groupBoxTech.TabIndex = 1;
            this.groupBoxTech.TabStop = false;
            this.groupBoxTech.Text = "Technische Einstellungen";
            // 
            // checkBoxTech
            // 
            this.checkBoxTech.AutoSize = true;
            this.checkBoxTech.Location = new System.Drawing.Point(140, 59);
            this.checkBoxTech.Name = "checkBoxTech";
            this.checkBoxTech.Size = new System.Drawing.Size(191, 21);
            this.checkBoxTech.TabIndex = 11;
            this.checkBoxTech.Text = "Leseberechtigung für alle";
            this.checkBoxTech.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 17);
            this.label3.TabIndex = 10;
            this.label3.Text = "Änderungsrechte";
            // 
            // linkLabelTech
            // 
            this.linkLabelTech.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTech.AutoSize = true;
            this.linkLabelTech.Location = new System.Drawing.Point(567, 11);
            this.linkLabelTech.Name = "linkLabelTech";
            this.linkLabelTech.Size = new System.Drawing.Size(87, 17);
            this.linkLabelTech.TabIndex = 9;
            this.linkLabelTech.TabStop = true;
            this.linkLabelTech.Text = "auswählen...";
            this.linkLabelTech.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkLabelTech.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTech_LinkClicked);
            // 
            // textBoxTech
            // 
            this.textBoxTech.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTech.Location = new System.Drawing.Point(140, 31);
            this.textBoxTech.Name = "textBoxTech";
            this.textBoxTech.Size = new System.Drawing.Size(514, 22);
            this.textBoxTech.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridViewTFI);
            this.tabPage2.Controls.Add(this.toolStripTLWF);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(721, 362);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Dateien";
            this.tabPage2.ToolTipText = "Dateien im Transferlaufwerk";
            this.tabPage2.UseVisualStyleBackColor = true;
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
            this.TFILENAME,
            this.TFILESIZE,
            this.TCREATED,
            this.TMODIFIED,
            this.TTIMELIMIT,
            this.TERRCODE});
            this.dataGridViewTFI.Location = new System.Drawing.Point(0, 31);
            this.dataGridViewTFI.Name = "dataGridViewTFI";
            this.dataGridViewTFI.ReadOnly = true;
            this.dataGridViewTFI.RowHeadersVisible = false;
            this.dataGridViewTFI.RowTemplate.Height = 24;
            this.dataGridViewTFI.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTFI.Size = new System.Drawing.Size(721, 335);
            this.dataGridViewTFI.TabIndex = 1;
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
            // TFILESIZE
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle1.Format = "N0";
            dataGridViewCellStyle1.NullValue = null;
            this.TFILESIZE.DefaultCellStyle = dataGridViewCellStyle1;
            this.TFILESIZE.HeaderText = "Größe (kB)";
            this.TFILESIZE.Name = "TFILESIZE";
            this.TFILESIZE.ReadOnly = true;
            this.TFILESIZE.Width = 96;
            // 
            // TCREATED
            // 
            this.TCREATED.HeaderText = "Erstellt";
            this.TCREATED.Name = "TCREATED";
            this.TCREATED.ReadOnly = true;
            this.TCREATED.Width = 76;
            // 
            // TMODIFIED
            // 
            this.TMODIFIED.HeaderText = "letzte Änderung";
            this.TMODIFIED.Name = "TMODIFIED";
            this.TMODIFIED.ReadOnly = true;
            this.TMODIFIED.Width = 122;
            // 
            // TTIMELIMIT
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.TTIMELIMIT.DefaultCellStyle = dataGridViewCellStyle2;
            this.TTIMELIMIT.HeaderText = "Zeitlimit (Tage)";
            this.TTIMELIMIT.Name = "TTIMELIMIT";
            this.TTIMELIMIT.ReadOnly = true;
            this.TTIMELIMIT.Width = 117;
            // 
            // TERRCODE
            // 
            this.TERRCODE.HeaderText = "Fehler";
            this.TERRCODE.Name = "TERRCODE";
            this.TERRCODE.ReadOnly = true;
            this.TERRCODE.Width = 73;
            // 
            // toolStripTLWF
            // 
            this.toolStripTLWF.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFDel});
            this.toolStripTLWF.Location = new System.Drawing.Point(3, 3);
            this.toolStripTLWF.Name = "toolStripTLWF";
            this.toolStripTLWF.Size = new System.Drawing.Size(715, 25);
            this.toolStripTLWF.TabIndex = 0;
            this.toolStripTLWF.Text = "toolStrip1";
            // 
            // tsbFDel
            // 
            this.tsbFDel.Image = ((System.Drawing.Image)(resources.GetObject("tsbFDel.Image")));
            this.tsbFDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFDel.Name = "tsbFDel";
            this.tsbFDel.Size = new System.Drawing.Size(81, 22);
            this.tsbFDel.Text = "Löschen";
            this.tsbFDel.ToolTipText = "Datei aus dem Transferlaufwerk löschen";
            this.tsbFDel.Click += new System.EventHandler(this.tsbFDel_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataGridViewLog);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(721, 362);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Bestandslog";
            this.tabPage3.ToolTipText = "konsolidiertes Ein- und Ausgangslog des Transferlaufwerks";
            this.tabPage3.UseVisualStyleBackColor = true;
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
            this.dataGridViewLog.Location = new System.Drawing.Point(-1, 15);
            this.dataGridViewLog.Name = "dataGridViewLog";
            this.dataGridViewLog.RowHeadersVisible = false;
            this.dataGridViewLog.RowTemplate.Height = 24;
            this.dataGridViewLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLog.Size = new System.Drawing.Size(722, 349);
            this.dataGridViewLog.TabIndex = 3;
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
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.dataGridViewVLog);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(721, 362);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Verlaufslog";
            this.tabPage4.ToolTipText = "Verlaufslog des Transferlaufwerks";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // dataGridViewVLog
            // 
            this.dataGridViewVLog.AllowUserToAddRows = false;
            this.dataGridViewVLog.AllowUserToDeleteRows = false;
            this.dataGridViewVLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewVLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewVLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewVLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VDATE,
            this.VUSER,
            this.VOP,
            this.VFILE,
            this.VTEXT});
            this.dataGridViewVLog.Location = new System.Drawing.Point(-1, 10);
            this.dataGridViewVLog.Name = "dataGridViewVLog";
            this.dataGridViewVLog.RowHeadersVisible = false;
            this.dataGridViewVLog.RowTemplate.Height = 24;
            this.dataGridViewVLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewVLog.Size = new System.Drawing.Size(722, 349);
            this.dataGridViewVLog.TabIndex = 4;
            // 
            // VDATE
            // 
            this.VDATE.HeaderText = "Datum";
            this.VDATE.Name = "VDATE";
            this.VDATE.ReadOnly = true;
            this.VDATE.Width = 74;
            // 
            // VUSER
            // 
            this.VUSER.HeaderText = "Benutzer";
            this.VUSER.Name = "VUSER";
            this.VUSER.ReadOnly = true;
            this.VUSER.Width = 90;
            // 
            // VOP
            // 
            this.VOP.HeaderText = "Operation";
            this.VOP.Name = "VOP";
            this.VOP.ReadOnly = true;
            this.VOP.Width = 96;
            // 
            // VFILE
            // 
            this.VFILE.HeaderText = "Datei";
            this.VFILE.Name = "VFILE";
            this.VFILE.ReadOnly = true;
            this.VFILE.Width = 66;
            // 
            // VTEXT
            // 
            this.VTEXT.HeaderText = "Erläuterungen";
            this.VTEXT.Name = "VTEXT";
            this.VTEXT.ReadOnly = true;
            this.VTEXT.Width = 123;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.dataGridViewBBLog);
            this.tabPage5.Location = new System.Drawing.Point(4, 25);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(721, 362);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "BulletinBoard-Log";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // dataGridViewBBLog
            // 
            this.dataGridViewBBLog.AllowUserToAddRows = false;
            this.dataGridViewBBLog.AllowUserToDeleteRows = false;
            this.dataGridViewBBLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBBLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewBBLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBBLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BBDATE,
            this.BBUSER,
            this.BBOP,
            this.BBDIR,
            this.BBFILE,
            this.BBTEXT});
            this.dataGridViewBBLog.Location = new System.Drawing.Point(-1, 10);
            this.dataGridViewBBLog.Name = "dataGridViewBBLog";
            this.dataGridViewBBLog.RowHeadersVisible = false;
            this.dataGridViewBBLog.RowTemplate.Height = 24;
            this.dataGridViewBBLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBBLog.Size = new System.Drawing.Size(722, 349);
            this.dataGridViewBBLog.TabIndex = 5;
            // 
            // BBDATE
            // 
            this.BBDATE.HeaderText = "Datum";
            this.BBDATE.Name = "BBDATE";
            this.BBDATE.ReadOnly = true;
            this.BBDATE.Width = 74;
            // 
            // BBUSER
            // 
            this.BBUSER.HeaderText = "Benutzer";
            this.BBUSER.Name = "BBUSER";
            this.BBUSER.ReadOnly = true;
            this.BBUSER.Width = 90;
            // 
            // BBOP
            // 
            this.BBOP.HeaderText = "Operation";
            this.BBOP.Name = "BBOP";
            this.BBOP.ReadOnly = true;
            this.BBOP.Width = 96;
            // 
            // BBDIR
            // 
            this.BBDIR.HeaderText = "Ordner";
            this.BBDIR.Name = "BBDIR";
            this.BBDIR.ReadOnly = true;
            this.BBDIR.Width = 78;
            // 
            // BBFILE
            // 
            this.BBFILE.HeaderText = "Datei";
            this.BBFILE.Name = "BBFILE";
            this.BBFILE.ReadOnly = true;
            this.BBFILE.Width = 66;
            // 
            // BBTEXT
            // 
            this.BBTEXT.HeaderText = "Erläuterungen";
            this.BBTEXT.Name = "BBTEXT";
            this.BBTEXT.ReadOnly = true;
            this.BBTEXT.Width = 123;
            // 
            // imageListAdmin
            // 
            this.imageListAdmin.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAdmin.ImageStream")));
            this.imageListAdmin.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListAdmin.Images.SetKeyName(0, "NoSave.ico");
            this.imageListAdmin.Images.SetKeyName(1, "save.ico");
            // 
            // buttonMigration
            // 
            this.buttonMigration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonMigration.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonMigration.Image = ((System.Drawing.Image)(resources.GetObject("buttonMigration.Image")));
            this.buttonMigration.Location = new System.Drawing.Point(16, 429);
            this.buttonMigration.Name = "buttonMigration";
            this.buttonMigration.Size = new System.Drawing.Size(112, 31);
            this.buttonMigration.TabIndex = 14;
            this.buttonMigration.Text = "&Migration";
            this.buttonMigration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMigration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonMigration.UseVisualStyleBackColor = true;
            this.buttonMigration.Click += new System.EventHandler(this.buttonMigration_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.WelvaVik.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(629, 429);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(112, 31);
            this.buttonAbbruch.TabIndex = 12;
            this.buttonAbbruch.Text = "&Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.WelvaVik.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(496, 429);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(112, 31);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "&OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxAdminOnly
            // 
            this.checkBoxAdminOnly.AutoSize = true;
            this.checkBoxAdminOnly.Location = new System.Drawing.Point(19, 160);
            this.checkBoxAdminOnly.Name = "checkBoxAdminOnly";
            this.checkBoxAdminOnly.Size = new System.Drawing.Size(509, 21);
            this.checkBoxAdminOnly.TabIndex = 11;
            this.checkBoxAdminOnly.Text = "Schaltflächen \'Administrieren\' und \'Einstellungen\' für Nichtadmins verbergen";
            this.checkBoxAdminOnly.UseVisualStyleBackColor = true;
            // 
            // AdminConsole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 472);
            this.Controls.Add(this.buttonMigration);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdminConsole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Administrationsfunktionen";
            this.Load += new System.EventHandler(this.AdminConsole_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.groupBoxUser.ResumeLayout(false);
            this.groupBoxUser.PerformLayout();
            this.groupBoxOrga.ResumeLayout(false);
            this.groupBoxOrga.PerformLayout();
            this.groupBoxTech.ResumeLayout(false);
            this.groupBoxTech.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTFI)).EndInit();
            this.toolStripTLWF.ResumeLayout(false);
            this.toolStripTLWF.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewVLog)).EndInit();
            this.tabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBBLog)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Created first in InitializeComponent so that imageListAdmin can register with it.
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public AdminConsole()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the stored settings into the controls. Everything is only read here; nothing goes
        /// back into RunContext until OK is pressed.
        /// </summary>
        void AdminConsole_Load(object sender, EventArgs e)
        {
            //Zugriff auf Admin-Funktionen
            checkBoxPwd.Checked = RunContext.AdminAccessPwd;
            // Shows a placeholder instead of the stored password. Comparing the box against this
            // placeholder is how the dialog later tells whether a new password was typed.
            textBoxPwd.Text = DEF.ADMINPWDNOTCHANGED;
            // Applies the initial enabled state directly, because CheckedChanged only fires if the
            // value actually changed.
            textBoxPwd.Enabled = checkBoxPwd.Checked;

            checkBoxUPM.Checked = RunContext.AdminAccessUPM;
            textBoxUPM.Text = RunContext.AdminUPM;

            checkBoxAdminOnly.Checked = RunContext.AdminOnly;

            //Berechtigungen zum Ändern von Einstellungen
            textBoxGlobal.Text = RunContext.EditGlobalUPM;
            
            textBoxTech.Text = RunContext.EditTechUPM;
            checkBoxTech.Checked = RunContext.ReadTechAll;

            textBoxOrga.Text = RunContext.EditOrgaUPM;
            checkBoxOrga.Checked = RunContext.ReadOrgaAll;

            textBoxUser.Text = RunContext.EditUserUPM;
            checkBoxUser.Checked = RunContext.ReadUserAll;

            // Sized from the live tab count, so every index SelectedIndexChanged can report has a
            // flag. All flags start as false, meaning not filled yet.
            DisplayTabFilled = new bool[tabControl1.TabCount];
        }

        /// <summary>
        /// Keeps the password box usable only while password protection is ticked.
        /// </summary>
        private void checkBoxPwd_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPwd.Enabled = checkBoxPwd.Checked;
        }

        private void textBoxPwd_TextChanged(object sender, EventArgs e)
        {
            // Shows the red "changed" label as soon as the text differs from the placeholder.
            // Typing the placeholder text back in hides the label again.
            labelPwdChg.Visible = textBoxPwd.Text != DEF.ADMINPWDNOTCHANGED;
        }

        /// <summary>
        /// Schließen Dialog, Änderungen in Variablen übernehmen
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            // Copies every control back into RunContext before saving.
            RunContext.AdminAccessPwd = checkBoxPwd.Checked;

            // The password and its hash are replaced only when the text differs from the
            // placeholder. Opening and confirming the dialog without typing keeps the old
            // password.
            if (textBoxPwd.Text != DEF.ADMINPWDNOTCHANGED)
            {
                RunContext.AdminPwd = textBoxPwd.Text;
                // Stores the 32-bit hash of a fixed prefix followed by the password as uppercase
                // hexadecimal without padding. For example, a hash value of 255 would be stored as
                // "FF".
                RunContext.AdminPwdHash = RunContext.GetHashCode32("Mellon" + RunContext.AdminPwd).ToString("X");
            }

            RunContext.AdminAccessUPM = checkBoxUPM.Checked;
            RunContext.AdminUPM = textBoxUPM.Text;

            RunContext.AdminOnly = checkBoxAdminOnly.Checked;

            RunContext.EditGlobalUPM = textBoxGlobal.Text;

            RunContext.EditTechUPM = textBoxTech.Text;
            RunContext.ReadTechAll = checkBoxTech.Checked;

            RunContext.EditOrgaUPM = textBoxOrga.Text;
            RunContext.ReadOrgaAll = checkBoxOrga.Checked;

            RunContext.EditUserUPM = textBoxUser.Text;
            RunContext.ReadUserAll = checkBoxUser.Checked;

            // The configuration is written only if exclusive access is obtained. If it is not, the
            // new values stay in RunContext for this session but are not written out.
            if (RunContext.ccAccess.EnsureExclusiveAccessTLW(false, true))
            {
                try
                {
                    RunContext.WriteCfgData();  //ini und upm
                }
                finally
                {
                    // The finally block releases the lock even when WriteCfgData throws, so other
                    // users are not left locked out of the transfer drive.
                    RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);
                }
            }
            // Closes in every case, whether or not the data could be saved.
            Close();
        }

        /// <summary>
        /// Schließen Dialog, keine Änderungen
        /// </summary>
        void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds TlwFileList from the containers and refills the files grid. Each entry's
        /// ErrCode records which half is present: info only gives "Dateiinhalt fehlt", data only
        /// gives "Dateiinfos fehlen", and both give an empty ErrCode.
        /// </summary>
        public void GetTlwFiles()
        {
            TlwFileList = new List<TransferFileInfo>();

            if (RunContext.SplitContainerMode)
            {
                // In split mode every file in StoreDirCC is opened as its own zip container, which
                // holds at most one transferred file.
                string[] FileNames = Directory.GetFiles(RunContext.StoreDirCC);
                for (int i = 0; i < FileNames.Length; i++)
                {
                    ZipFile Zip = ZipFile.Read(FileNames[i]);
                    TransferFileInfo TFIFile = null;
                    foreach (ZipEntry e in Zip)
                    {
                        // Looks for an entry named exactly as the container file plus INFOEXT,
                        // ignoring case. For a container named X, that is X plus INFOEXT. Its
                        // decrypted text is parsed line by line into a TransferFileInfo.
                        if (string.Compare(Path.GetFileName(FileNames[i]) + DEF.INFOEXT, e.FileName, true) == 0)
                        {   //File mit Meta-Infos
                            string data = RunContext.ccAccess.GetDataSplit(e.FileName);
                            string[] FileInfoSplit = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                            TFIFile = RunContext.GetTransferFileInfo(FileInfoSplit);
                            TFIFile.ZipUserDir = Path.GetDirectoryName(e.FileName);
                            // Marked as missing its content until the data entry is found in the
                            // next loop.
                            TFIFile.ErrCode = "Dateiinhalt fehlt";
                        }
                    }

                    // This second pass must run after the info pass. A data entry either clears
                    // the error on the info record or, if there was no info, creates a stub from
                    // the entry name.
                    foreach (ZipEntry zipEntry in Zip)
                    {
                        if (string.Compare(Path.GetFileName(FileNames[i]) + DEF.DATEXT, zipEntry.FileName, true) == 0)
                        {
                            if (TFIFile == null)
                            {
                                TFIFile = new TransferFileInfo();
                                TFIFile.ErrCode = "Dateiinfos fehlen";
                                TFIFile.FileCode = Path.GetFileNameWithoutExtension(zipEntry.FileName);
                                TFIFile.ZipUserDir = Path.GetDirectoryName(zipEntry.FileName);
                            }
                            else
                            {
                                TFIFile.ErrCode = "";
                            }
                        }
                    }
                    // A container with neither matching entry adds no row.
                    if (TFIFile != null) TlwFileList.Add(TFIFile);
                    Zip.Dispose();
                } 
            }
            else
            {
                // Common mode keeps all files in one shared container in StoreDir.
                string ContainerFile = Path.Combine(RunContext.StoreDir, DEF.CRYPTOCONTAINERFILETLW);
                ZipFile Container = ZipFile.Read(ContainerFile);

                // First pass adds one record for every info entry, each marked as missing its
                // content.
                foreach (ZipEntry zipEntry in Container)
                {
                    if (Path.GetExtension(zipEntry.FileName) == DEF.INFOEXT)
                    {   //File mit Meta-Infos
                        string data = RunContext.ccAccess.GetDataCommon(zipEntry.FileName);
                        string[] FileInfoSplit = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        TransferFileInfo TFIFile = RunContext.GetTransferFileInfo(FileInfoSplit);
                        TFIFile.ZipUserDir = Path.GetDirectoryName(zipEntry.FileName);
                        TFIFile.ErrCode = "Dateiinhalt fehlt";
                        TlwFileList.Add(TFIFile);
                    }
                }

                // Second pass pairs data entries with records by FileCode, compared with the entry
                // name without its extension. If several records match, the last one wins. A data
                // entry with no match becomes a stub marked as missing its info.
                foreach (ZipEntry zipEntry in Container)
                {
                    if (Path.GetExtension(zipEntry.FileName) == DEF.DATEXT)
                    {   
                        int Index = -1;
                        for (int i = 0; i < TlwFileList.Count; i++)
                            if (TlwFileList[i].FileCode == Path.GetFileNameWithoutExtension(zipEntry.FileName))
                                Index = i;
                        if (Index == -1)
                        {
                            TransferFileInfo TFIFile = new TransferFileInfo();
                            TFIFile.ErrCode = "Dateiinfos fehlen";
                            TFIFile.FileCode = Path.GetFileNameWithoutExtension(zipEntry.FileName);
                            TFIFile.ZipUserDir = Path.GetDirectoryName(zipEntry.FileName);
                            TlwFileList.Add(TFIFile);
                        }
                        else
                        {
                            TlwFileList[Index].ErrCode = "";
                        }
                    }
                }
                Container.Dispose();
            }

            // Fills the grid in list order, so row i and TlwFileList[i] line up before sorting.
            DataGridView Grid = dataGridViewTFI;
            Grid.Rows.Clear();
            for (int i = 0; i < TlwFileList.Count; i++)
            {
                Grid.Rows.Add(1);
                // Stores the list index in the row's Tag, because the sort below changes row
                // positions.
                Grid.Rows[i].Tag = i;
                // The icon shows whether the file may only be opened or may also be saved.
                Grid.Rows[i].Cells["TOPEN"].Value = TlwFileList[i].OpenOnly ? imageListAdmin.Images["NoSave.ico"] : imageListAdmin.Images["save.ico"];
                Grid.Rows[i].Cells["TWHENSENT"].Value = TlwFileList[i].WhenSent;
                Grid.Rows[i].Cells["TFROM"].Value = RunContext.GetUserDisplayString(TlwFileList[i].From);
                Grid.Rows[i].Cells["TTO"].Value = RunContext.GetUserDisplayString(TlwFileList[i].To);
                Grid.Rows[i].Cells["TFILENAME"].Value = TlwFileList[i].FileName;
                // Divides by 1000 for the kB column. For example, 2500000 becomes 2500.
                Grid.Rows[i].Cells["TFILESIZE"].Value = TlwFileList[i].FileSize / 1000;
                Grid.Rows[i].Cells["TCREATED"].Value = TlwFileList[i].Created;
                Grid.Rows[i].Cells["TMODIFIED"].Value = TlwFileList[i].Modified;
                Grid.Rows[i].Cells["TTIMELIMIT"].Value = TlwFileList[i].TimeLimit;
                Grid.Rows[i].Cells["TERRCODE"].Value = TlwFileList[i].ErrCode;

                // Rows with any error text are drawn in ErrColor.
                if (!string.IsNullOrEmpty(TlwFileList[i].ErrCode))
                    Grid.Rows[i].DefaultCellStyle.ForeColor = RunContext.ErrColor;
            }
            // Sorts newest first and preselects the top row, so the delete button has a target
            // right away.
            Grid.Sort(Grid.Columns["TWHENSENT"], System.ComponentModel.ListSortDirection.Descending);
            Grid.ClearSelection();
            if (Grid.Rows.Count > 0)
                Grid.Rows[0].Selected = true;
        }

        /// <summary>
        /// Reads the consolidated log into RunContext.TlwLogList only if it is not loaded yet, then
        /// lists it.
        /// </summary>
        public void DisplayTlwLog()
        {
            if (RunContext.TlwLogList == null) RunContext.ReadConsolidatedTlwLog();

            DataGridView Grid = dataGridViewLog;
            Grid.Rows.Clear();
            // If reading produced nothing, the grid stays empty but is still sorted.
            if (RunContext.TlwLogList != null)
            {
                for (int i = 0; i < RunContext.TlwLogList.Length; i++)
                {
                    Grid.Rows.Add(1);
                    Grid.Rows[i].Cells["LFROM"].Value = RunContext.GetUserDisplayString(RunContext.TlwLogList[i].From);
                    Grid.Rows[i].Cells["LTO"].Value = RunContext.GetUserDisplayString(RunContext.TlwLogList[i].To);
                    // DateTime.MinValue stands for "not happened". Such cells are left blank
                    // instead of showing the minimum date. The same applies to the deleted and
                    // read dates below.
                    if (RunContext.TlwLogList[i].WhenSent != DateTime.MinValue) Grid.Rows[i].Cells["LCREATED"].Value = RunContext.TlwLogList[i].WhenSent;
                    if (RunContext.TlwLogList[i].WhenDeleted != DateTime.MinValue) Grid.Rows[i].Cells["LDELETED"].Value = RunContext.TlwLogList[i].WhenDeleted;
                    if (RunContext.TlwLogList[i].WhenRead != DateTime.MinValue) Grid.Rows[i].Cells["LREAD"].Value = RunContext.TlwLogList[i].WhenRead;
                    Grid.Rows[i].Cells["LFILE"].Value = RunContext.TlwLogList[i].FileName;
                }
            }
            // Sorts by the date the file was put in, newest first. Rows without that date have
            // empty cells in the sort column.
            Grid.Sort(Grid.Columns["LCREATED"], System.ComponentModel.ListSortDirection.Descending);
        }

        /// <summary>
        /// Shows the transfer drive's history log. The file is read once with the system default
        /// encoding and kept in VLogList.
        /// </summary>
        public void DisplayTlwVLog()
        {
            if (VLogList == null)
            {
                // If the file does not exist, the method returns before clearing the grid, and
                // VLogList stays null, so the next call tries again.
                if (!File.Exists(RunContext.TlwLogFileName)) return;
                VLogList = File.ReadAllLines(RunContext.TlwLogFileName, System.Text.Encoding.Default);
            }

            DataGridView Grid = dataGridViewVLog;
            Grid.Rows.Clear();
            if (VLogList == null) return;
            for (int i = 0; i < VLogList.Length; i++)
            {
                // Splits each line on DEF.SEP. Only lines with exactly 12 fields are shown. Fields
                // used: 1 date, 3 user, 4 operation, 5 file, 6 sender, 7 recipient, 11 text.
                string[] split = VLogList[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                if (split.Length == 12)
                {
                    int row = Grid.Rows.Add(1);
                    Grid.Rows[row].Cells["VDATE"].Value = RunContext.String2DateTime(split[1]);
                    Grid.Rows[row].Cells["VUSER"].Value = RunContext.GetUserDisplayString(split[3]);
                    Grid.Rows[row].Cells["VOP"].Value = split[4];
                    Grid.Rows[row].Cells["VFILE"].Value = split[5];
                    Grid.Rows[row].Cells["VTEXT"].Value = split[11];
                    // For SEND lines, sender and recipient are appended to the text unless the
                    // text already contains the recipient field.
                    if (split[4] == "SEND")
                    {   //Verhindert Aufblähen des Logs in SplitContainerMode, wenn an viele gleichzeitig gesendet wird
                        if (split[11].IndexOf(split[7]) == -1)
                            Grid.Rows[row].Cells["VTEXT"].Value = split[11] + " von " + RunContext.GetUserDisplayString(split[6]) + " an " + RunContext.GetUserDisplayString(split[7]);
                    }
                }
            }
            // Sorts by the parsed date, newest first.
            Grid.Sort(Grid.Columns["VDATE"], System.ComponentModel.ListSortDirection.Descending);
        }

        /// <summary>
        /// Maps an operation code to its German label, ignoring case. For example, "deladmin" gives
        /// "Löschen (Admin)". Unknown codes are returned unchanged.
        /// </summary>
        public string GetOpName(string Op)
        {
            switch (Op.ToUpper())
            {
                case ("SEND"): return "Senden";
                case ("DEL"): return "Löschen";
                case ("DELADMIN"): return "Löschen (Admin)";
                case ("READ"): return "Abrufen";
                default: return Op;
            }
        }

        /// <summary>
        /// Same pattern as DisplayTlwVLog, for the bulletin board log: the file is read once and
        /// cached, and a missing file returns early.
        /// </summary>
        public void DisplayBBLog()
        {
            if (BBLogList == null)
            {
                if (!File.Exists(RunContext.BBLogFileName)) return;
                BBLogList = File.ReadAllLines(RunContext.BBLogFileName, System.Text.Encoding.Default);
            }

            DataGridView Grid = dataGridViewBBLog;
            Grid.Rows.Clear();
            if (BBLogList == null) return;
            for (int i = 0; i < BBLogList.Length; i++)
            {
                string[] split = BBLogList[i].Split(new string[] { DEF.SEP }, StringSplitOptions.None);
                // Only lines with exactly 7 fields are shown. Fields used: 0 date, 1 user, 3
                // folder, 4 file, 5 operation, 6 text. Field 2 is not displayed.
                if (split.Length == 7)
                {
                    int row = Grid.Rows.Add(1);
                    Grid.Rows[row].Cells["BBDATE"].Value = RunContext.String2DateTime(split[0]);
                    Grid.Rows[row].Cells["BBUSER"].Value = RunContext.GetUserDisplayString(split[1]);
                    Grid.Rows[row].Cells["BBOP"].Value = split[5];
                    Grid.Rows[row].Cells["BBDIR"].Value = split[3];
                    Grid.Rows[row].Cells["BBFILE"].Value = split[4];
                    Grid.Rows[row].Cells["BBTEXT"].Value = split[6];
                }
            }
            Grid.Sort(Grid.Columns["BBDATE"], System.ComponentModel.ListSortDirection.Descending);
        }
        /// <summary>
        /// Fills a data tab the first time it is selected. The admin and settings tabs have no case
        /// here but are still marked as filled.
        /// </summary>
        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisplayTabFilled[tabControl1.SelectedIndex]) return;
            switch (tabControl1.SelectedIndex)
            {
                case (TAB_FILES):
                    GetTlwFiles();
                    break;
                case (TAB_LOG):
                    DisplayTlwLog();
                    break;
                case (TAB_VLOG):
                    DisplayTlwVLog();
                    break;
                case (TAB_BBLOG):
                    DisplayBBLog();
                    break;
            }
            DisplayTabFilled[tabControl1.SelectedIndex] = true;
        }

        /// <summary>
        /// Deletes the selected files from the transfer drive after asking for confirmation, then
        /// reloads the file list.
        /// </summary>
        void tsbFDel_Click(object sender, EventArgs e)
        {
            DataGridView Grid = dataGridViewTFI;
            if (Grid.SelectedRows.Count > 0)
            {
                // Converts the selected rows to TlwFileList indexes through their Tags, so the
                // grid's sort order does not matter.
                int[] IntSelectedRows = new int[Grid.SelectedRows.Count];
                for (int i = 0; i < Grid.SelectedRows.Count; i++)
                    IntSelectedRows[i] = RunContext.String2Int(Grid.SelectedRows[i].Tag.ToString());

                DialogResult Result = MessageBox.Show(IntSelectedRows.Length + " selektierte Dateien aus dem Transferlaufwerk löschen?", "Dateien löschen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Only Yes deletes. No and Cancel both leave everything unchanged.
                if (Result == DialogResult.Yes)
                {
                    // Clears the filled flag so the log grid is rebuilt the next time its tab is
                    // shown.
                    DisplayTabFilled[TAB_LOG] = false;
                    int Index = 0;
                    if (RunContext.SplitContainerMode)
                    {
                        for (int i = 0; i < IntSelectedRows.Length; i++)
                        {
                            // In split mode each file has its own try block, so one failure is
                            // reported and the remaining files are still processed.
                            try
                            {
                                Index = IntSelectedRows[i];
                                string ContainerFile = Path.Combine(RunContext.StoreDirCC, TlwFileList[Index].FileCode);
                                if (System.IO.File.Exists(ContainerFile))  //Kann fehlen, wenn Datei zuvor selbst gelöscht wurde
                                    System.IO.File.Delete(ContainerFile);
                                // User directories and the sender's log file are named by the
                                // 32-bit hash of the user name in hex. The info file is removed
                                // from the recipient's directory, and the deletion is logged as
                                // DELADMIN in the sender's log.
                                string DirFrom = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(TlwFileList[Index].From).ToString("X"));
                                string LogFile = Path.Combine(DirFrom, RunContext.GetHashCode32(TlwFileList[Index].From).ToString("X") + ".log");
                                string DirTo = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(TlwFileList[Index].To).ToString("X"));
                                System.IO.File.Delete(Path.Combine(DirTo, TlwFileList[Index].FileCode + DEF.INFOEXT));
                                RunContext.UserLogEntry(LogFile, TlwFileList[Index].FileCode, "OK", RunContext.UserName, "DELADMIN", TlwFileList[Index].FileName, "", "", "", "", "", "Datei gelöscht (durch Admin)");
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Fehler bei Entfernen der Datei '" + TlwFileList[Index].FileName + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {   //Löschung der Datei im Container
                        try
                        {
                            string ContainerFile = Path.Combine(RunContext.StoreDir, DEF.CRYPTOCONTAINERFILETLW);
                            // In common mode the shared container is opened once, all selected
                            // entries are removed, and it is saved once.
                            ZipFile Container = new ZipFile(ContainerFile); 
                            for (int i = 0; i < IntSelectedRows.Length; i++)
                            {
                                Index = IntSelectedRows[i];
                                // Each entry is removed only if present, so a stub that has only
                                // its data or only its info entry can still be deleted.
                                if (Container.ContainsEntry(TlwFileList[Index].FileCode + DEF.DATEXT)) Container.RemoveEntry(TlwFileList[Index].FileCode + DEF.DATEXT);
                                if (Container.ContainsEntry(TlwFileList[Index].FileCode + DEF.INFOEXT)) Container.RemoveEntry(TlwFileList[Index].FileCode + DEF.INFOEXT);
                                //Datei aus eingestellt-Verzeichnis löschen
                                if (string.IsNullOrEmpty(TlwFileList[Index].ErrCode))   //sonst fehlen Pfadbestandteile
                                {
                                    string DirFrom = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(TlwFileList[Index].From).ToString("X"));
                                    string LogFile = Path.Combine(DirFrom, RunContext.GetHashCode32(TlwFileList[Index].From).ToString("X") + ".log");
                                    string DirTo = Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(TlwFileList[Index].To).ToString("X"));
                                    System.IO.File.Delete(Path.Combine(DirTo, TlwFileList[Index].FileCode + DEF.INFOEXT));
                                    RunContext.UserLogEntry(LogFile, TlwFileList[Index].FileCode, "OK", RunContext.UserName, "DELADMIN", TlwFileList[Index].FileName, "", "", "", "", "", "Datei gelöscht (durch Admin)");
                                }
                            }
                            // Removals take effect only at Save. An exception earlier in the loop
                            // skips the save, so the container file on disk is not changed.
                            Container.Save(ContainerFile);
                            Container.Dispose();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Fehler bei Entfernen der Datei '" + TlwFileList[Index].FileName + "' aus dem Crypto-Container:\n" + ex.Message, "Datei entfernen",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Reloads the list so deleted rows disappear and the Tag indexes match the new
                    // list.
                    GetTlwFiles();
                }
            }
        }

        /// <summary>
        /// Lets the user pick users or groups for admin access and merges them into the text box.
        /// It works like AddTrustees, but the selection dialog is shown with this console as its
        /// owner and with an empty PermDir.
        /// </summary>
        void linkLabelUPM_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string OldList = textBoxUPM.Text;

            FileSend SendDialog = new FileSend();
            // Resets the selection count so that nothing is added if the dialog selects nothing.
            RunContext.SelAnz = 0;
            SendDialog.Mode = FileSend.SelMode.Perm;
            SendDialog.PermType = "Admin-Zugang";
            SendDialog.PermDir = "";
            SendDialog.ShowDialog(this);
            string newList = ";"; //leerer Empfänger geht nicht: ";;"
            // Commas are treated as separators too. The list is wrapped in semicolons so each name
            // can be matched as a whole item.
            string oldListUL = OldList.Replace(',',';');
            string AllTrustees = newList + oldListUL.Trim(new char[] { ',', ';' }) + ";";

            if (RunContext.SelAnz > 0)
                for (int i = 1; i <= RunContext.SelAnz; i++)
                {
                    // Checks for the name with a semicolon on each side, ignoring case, so "G1"
                    // does not match inside "G12". For example, ";G1;G2;" plus a selection of "g2"
                    // and "G3" gives "G1;G2;G3".
                    string RecS = ";" + RunContext.SelList[i].Name + ";";
                    if (AllTrustees.IndexOf(RecS, StringComparison.OrdinalIgnoreCase) == -1)
                            AllTrustees = AllTrustees + RunContext.SelList[i].Name + ";";
                }
            // Removes the outer separators again. An empty old list with no selection gives "".
            textBoxUPM.Text = AllTrustees.Trim(new char[] { ',', ';' });
        }

        /// <summary>
        /// Opens the selection dialog in permission mode and returns OldTrusteeList with the
        /// selected names added. Names already in the list, in any letter case, are not added
        /// again. The newly selected names are read from RunContext.SelList, starting at index 1,
        /// up to RunContext.SelAnz.
        /// </summary>
        internal static string AddTrustees(string OldTrusteeList, string PermType, string PermDir = "XXXXX")
        {
            FileSend SendDialog = new FileSend();
            RunContext.SelAnz = 0;
            SendDialog.Mode = FileSend.SelMode.Perm;
            SendDialog.PermType = PermType;
            SendDialog.PermDir = PermDir;
            SendDialog.ShowDialog();
            string newList = ";"; //leerer Empfänger geht nicht: ";;"
            string oldListUL = OldTrusteeList.Replace(',', ';');
            string AllTrustees = newList + oldListUL.Trim(new char[] { ',', ';' }) + ";";

            if (RunContext.SelAnz > 0)
                for (int i = 1; i <= RunContext.SelAnz; i++)
                {
                    string RecS = ";" + RunContext.SelList[i].Name + ";";
                    if (AllTrustees.IndexOf(RecS, StringComparison.OrdinalIgnoreCase) == -1)
                        AllTrustees = AllTrustees + RunContext.SelList[i].Name + ";";
                }
            // Returns the merged list, always separated by semicolons, with no leading or trailing
            // separator.
            return AllTrustees.Trim(new char[] { ',', ';' });
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The four settings links differ only in the permission label they pass to the
            // selection dialog and the box they update.
            textBoxGlobal.Text = AddTrustees(textBoxGlobal.Text, "Benutzerübergreifende Einstellungen ändern");
        }

        private void linkLabelTech_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxTech.Text = AddTrustees(textBoxTech.Text, "Technische Einstellungen ändern");
        }

        private void linkLabelOrga_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxOrga.Text = AddTrustees(textBoxOrga.Text, "Organisatorische Einstellungen ändern");
        }

        private void linkLabelUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            textBoxUser.Text = AddTrustees(textBoxUser.Text, "Einstellungen zu Darstellung/Handhabung ändern");
        }

        /// <summary>
        /// Opens the migration dialog modally. This button's DialogResult is Cancel, so if this
        /// console was itself opened with ShowDialog, it closes after the Migration dialog returns.
        /// </summary>
        private void buttonMigration_Click(object sender, EventArgs e)
        {
            Migration Dlg = new Migration();
            Dlg.ShowDialog();
        }
    }
}
