/*
 * Shows a dialog where the user browses program settings by category and edits the ones they may
 * change. When the form is shown, it saves each setting's current value, works out a permission
 * level per setting from pipe-separated category lists, and builds a tree of categories and
 * visible settings. Selecting a category fills a grid with its settings. Selecting a setting
 * builds an editor control whose change handler writes straight into that setting's CurrentVal
 * through ProgSetSelect. OK compares the values with the saved ones and writes them through
 * RunContext only if something changed and exclusive access is granted; Abbruch restores the saved
 * values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX
{
	public partial class SettingsGUI : Form
	{
		/// <summary>
		/// Must be assigned by the caller before the form is shown, since the Shown handler and
		/// every other method read its lists without a null check.
		/// </summary>
		public Settings SettingsData;
		public Color CatColor=Color.DarkBlue;
		public Color ProgSetColorWrite=Color.Black;
		public Color ProgSetColorRead=Color.Gray;
		/// <summary>
		/// Pipe-separated list of OrgaCat values, or "*" for all; a setting matching it gets write
		/// permission (level 2) if it is user-specific or PermGlobalWrite is set.
		/// </summary>
		public string OrgaCatsPermWrite;
		/// <summary>
		/// Same format as OrgaCatsPermWrite; a match gives read permission (level 1).
		/// </summary>
		public string OrgaCatsPermRead;
		public bool ShowUserSpecificSettings=true;
		public bool ShowGlobalSettings=true;
		public bool PermGlobalWrite;
		/// <summary>
		/// Holds one entry per ProgSetList item at the same index: 0 hides the setting, 1 shows it
		/// read-only, 2 allows editing.
		/// </summary>
		public int[] ProgSetPerms;
		/// <summary>
		/// Holds the CurrentVal of each setting as it was when the form was shown, at the same
		/// index as ProgSetList; OK compares against it and Abbruch restores from it.
		/// </summary>
		public string[] ProgSetStartValues;
		/// <summary>
		/// The text box or picture box that the browse or color button of the displayed setting
		/// edits; the button handlers cast it back to that type.
		/// </summary>
		private Control ProgSetControl;
		/// <summary>
		/// The setting currently shown in the detail pane; every editor change handler writes its
		/// CurrentVal.
		/// </summary>
		private ProgramSettings ProgSetSelect;
		
		public SettingsGUI()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Counts settings whose value differs from the saved start value. String != compares
		/// contents, so retyping the original text counts as no change.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{

			// gibt es aenderungen
			int Aend=0;
			// Relies on ProgSetStartValues having been filled in SettingsGUI_Shown and on
			// ProgSetList keeping the same order and length since then.
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
				if(SettingsData.ProgSetList[i].CurrentVal!=ProgSetStartValues[i])
					Aend++;
			// Called whether or not any value changed.
			RunContext.ExpandSettings2Vars();
			// wenn aenderungen, dann schreiben
			if(Aend>0)
			{
				// The wait cursor covers the access request and the write.
				this.Cursor=Cursors.WaitCursor;
				// The write happens only when this call returns true; otherwise nothing is
				// written, but the form still closes below.
				if(RunContext.ccAccess.EnsureExclusiveAccessTLW(false,true))
				{
					// The finally block releases the exclusive access even if WriteSettings
					// throws.
					try
					{
						// schreiben
						RunContext.WriteSettings();
					} 
					finally
					{
						// exklusivzugriff releasen
						RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);
					}
				}
				this.Cursor=Cursors.Default;
			}
			// Editors have already written into the setting objects, so closing here keeps the new
			// values in memory even when nothing was written out.
			this.Close();
		}

		/// <summary>
		/// Editor handlers change CurrentVal the moment a control changes, so cancelling has to
		/// copy every saved start value back. The designer also makes this the form's CancelButton,
		/// so Escape runs this path too.
		/// </summary>
		private void buttonAbbruch_Click(object sender, EventArgs e)
		{
			// alle werte wieder auf startwerte setzen
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
				SettingsData.ProgSetList[i].CurrentVal=ProgSetStartValues[i];
			// formular schließen
			this.Close();
		}

		
		
		/// <summary>
		/// Gives the detail pane the grid's size because both sit at the same place in the right
		/// panel and only one is visible at a time. For example, a 615-pixel grid makes the group
		/// box and description 605 pixels wide.
		/// </summary>
		void SettingsGUI_Shown(object sender, EventArgs e)
		{
			splitContainerProgSet.Size=dataGridView1.Size;
			groupBoxProgSet.Width=labelDesc.Width=splitContainerProgSet.Width-10;
			groupBoxProgSet.Height=splitContainerProgSet.Panel2.Height-10;
			// Startwerte
			ProgSetStartValues=new string[SettingsData.ProgSetList.Count];
			// The snapshot must be taken before any editor is built, because editors write into
			// CurrentVal at once.
			for(int i=0;i<SettingsData.ProgSetList.Count;i++)
				ProgSetStartValues[i]=SettingsData.ProgSetList[i].CurrentVal;
			// Einstellungspermissions bestimmen
			CalcProgSetPerms();
			// CalcProgSetPerms must run first, because DrawSettings reads ProgSetPerms and would
			// fail on a null array.
			ShowTree();
		}
		
		/// <summary>
		/// Write permission overrides read permission when both lists match.
		/// </summary>
		public void CalcProgSetPerms()
		{
			// Einstellungspermissions bestimmen
			ProgSetPerms=new int[SettingsData.ProgSetList.Count];
			// Wrapping both the list and the searched value in pipes makes the search match whole
			// entries only. For example, with "ADM|USR", OrgaCat "usr" matches "|ADM|USR|" (case
			// is ignored), but "US" does not. A null or empty list becomes "||", which only an
			// empty OrgaCat would match.
			string cat_r="|"+OrgaCatsPermRead+"|";
			string cat_w="|"+OrgaCatsPermWrite+"|";
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
			{
				// The read test runs first, so a write match found below replaces level 1 with
				// level 2.
				if(OrgaCatsPermRead=="*" || cat_r.IndexOf("|"+SettingsData.ProgSetList[i].OrgaCat+"|",StringComparison.OrdinalIgnoreCase)!=-1)
					ProgSetPerms[i]=1;
				// A global (non user-specific) setting gets write permission only when
				// PermGlobalWrite is set, even if its category is in the write list.
				if(OrgaCatsPermWrite=="*" || cat_w.IndexOf("|"+SettingsData.ProgSetList[i].OrgaCat+"|",StringComparison.OrdinalIgnoreCase)!=-1)
					if(SettingsData.ProgSetList[i].UserSpecific || PermGlobalWrite)
						ProgSetPerms[i]=2;
			}
		}
		
		#region Tree zeichnen
		
		/// <summary>
		/// Rebuilds the whole tree from scratch, so it is called again whenever a filter toggle
		/// changes.
		/// </summary>
		public void ShowTree()
		{
			// The toolbar icons show the filter state: the crossed-out variants mean that kind of
			// setting is hidden.
			tsbUsr.Image=ShowUserSpecificSettings?imageList1.Images["usr.ico"]:imageList1.Images["usrX.ico"];
			tsbGrp.Image=ShowGlobalSettings?imageList1.Images["grp.ico"]:imageList1.Images["grpX.ico"];
			treeView1.Nodes.Clear();
			// Only categories with a null or empty ParentCatToken start a branch; DrawCatTree
			// attaches their descendants recursively.
			for (int i=0;i<SettingsData.ProgSetCatList.Count;i++)
				if(string.IsNullOrEmpty(SettingsData.ProgSetCatList[i].ParentCatToken))
					DrawCatTree(null,SettingsData.ProgSetCatList[i]);
			// Settings whose CatToken is exactly "" are added at the root level after all
			// categories.
			DrawSettings(null,"");
			// Selecting the first root node raises AfterSelect, so the right pane always reflects
			// a fresh selection after a rebuild.
			foreach(TreeNode tn in treeView1.Nodes)
				tn.ExpandAll();
			// Wurzel selecten wenn möglich
			if(treeView1.Nodes.Count>0)
				treeView1.SelectedNode=treeView1.Nodes[0];
		}
		
		/// <summary>
		/// Adds a category node, then its child categories recursively, then its own settings, so
		/// subcategories appear above settings inside each category.
		/// </summary>
		public void DrawCatTree(TreeNode tnParent,ProgramSettingsCategory psCat)
		{
			TreeView tv=treeView1;
			// The node key "PROGCAT#" plus token is what treeView1_AfterSelect splits on '#' to
			// tell categories from settings.
			string Tag="PROGCAT#"+psCat.CatToken;
			// Categories without an IconName fall back to the generic settings icon from
			// imageList1.
			string icoName=string.IsNullOrEmpty(psCat.IconName)?"settings.ico":psCat.IconName;
			TreeNode tn=tnParent==null
				?tv.Nodes.Add(Tag,psCat.CatName,icoName)
				:tnParent.Nodes.Add(Tag,psCat.CatName,icoName);
			tn.ForeColor=CatColor;
			// Children are found by comparing ParentCatToken with this category's token, scanning
			// the whole category list once per category.
			for (int i=0;i<SettingsData.ProgSetCatList.Count;i++)
				if(SettingsData.ProgSetCatList[i].ParentCatToken==psCat.CatToken)
					DrawCatTree(tn,SettingsData.ProgSetCatList[i]);
			DrawSettings(tn,psCat.CatToken);
		}
		
		/// <summary>
		/// Adds under tnCat, or at the root when it is null, each setting whose CatToken equals
		/// psCatName exactly, that the user may at least read, and whose kind (user-specific or
		/// global) is not filtered out.
		/// </summary>
		public void DrawSettings(TreeNode tnCat,string psCatName)
		{
			TreeView tv=treeView1;
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
				if(SettingsData.ProgSetList[i].CatToken==psCatName && ProgSetPerms[i]>0)
					if((SettingsData.ProgSetList[i].UserSpecific && ShowUserSpecificSettings)||
					   (!SettingsData.ProgSetList[i].UserSpecific && ShowGlobalSettings))
					{
						// The "PROGSET#" prefix plus the setting Name is parsed back in
						// treeView1_AfterSelect to find the setting again.
						string Tag="PROGSET#"+SettingsData.ProgSetList[i].Name;
						string txt=SettingsData.ProgSetList[i].DisplayName;
						string icoN=GetSettingsIconName(SettingsData.ProgSetList[i].Type);
						TreeNode tn=tnCat==null
							?tv.Nodes.Add(Tag,txt,icoN,icoN)
							:tnCat.Nodes.Add(Tag,txt,icoN,icoN);
						// Read-only settings are drawn in ProgSetColorRead (gray by default),
						// writable ones in ProgSetColorWrite.
						tn.ForeColor=ProgSetPerms[i]==1?ProgSetColorRead:ProgSetColorWrite;
					}
		}
		
		/// <summary>
		/// The returned names are keys of imageList1 set in the designer; any type not listed gets
		/// set_default.ico.
		/// </summary>
		public string GetSettingsIconName(ProgramSettings.ProgSetType psType)
		{
			switch(psType)
			{
					case(ProgramSettings.ProgSetType.Color):return "set_color.ico";
					case(ProgramSettings.ProgSetType.Dir):return "set_dir.ico";
					case(ProgramSettings.ProgSetType.File):return "set_file.ico";
					case(ProgramSettings.ProgSetType.MultiSel):return "set_multisel.ico";
					case(ProgramSettings.ProgSetType.Num):return "set_num.ico";
					case(ProgramSettings.ProgSetType.SingleSel):return "set_select.ico";
					case(ProgramSettings.ProgSetType.Text):return "set_string.ico";
					case(ProgramSettings.ProgSetType.eMail):return "set_email.ico";
					default: return "set_default.ico";
			}
		}
		
		/// <summary>
		/// The prefix before '#' chooses the pane and the text after it is the token; a key without
		/// '#' gives an empty token. A token containing another '#' is cut at it, since only
		/// znTag[1] is used.
		/// </summary>
		void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string[] znTag=e.Node.Name.Split('#');
			string znTyp=znTag[0];
			string znVal=znTag.Length==1?"":znTag[1];
			switch(znTyp)
			{
					// A category shows the grid and hides the detail pane.
					case("PROGCAT"):
						toolStrip2.Visible=dataGridView1.Visible=true;
						splitContainerProgSet.Visible=false;
						FillSettingsList(znVal);
						// The label shows the number of rows FillSettingsList just added, followed
						// by the node's text.
						tslCat.Text=dataGridView1.Rows.Count+" Einträge in '"+e.Node.Text+"'";
						break;
					// A single setting hides the grid and builds its editor in the detail pane.
					case("PROGSET"):
						toolStrip2.Visible=dataGridView1.Visible=false;
						splitContainerProgSet.Visible=true;
						DisplayProgSet(znVal);
						break;
			}
		}
		
		#endregion
		
		#region tabelle aufbereiten
		
		/// <summary>
		/// Lists every setting that SettingsData.IsInCat accepts for the category. Unlike the tree,
		/// it does not check ProgSetPerms or the user/global toggles.
		/// </summary>
		public void FillSettingsList(string psCatToken)
		{
			DataGridView dgv=dataGridView1;
			dgv.Rows.Clear();
			// z is the index of the row just added, since rows are only appended after the Clear.
			int z=-1;
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
				if(SettingsData.IsInCat(SettingsData.ProgSetList[i].CatToken,psCatToken))
				{
					z++;
					dgv.Rows.Add(1);
					// userspecific
					dgv.Rows[z].Cells["CICON"].Value=SettingsData.ProgSetList[i].UserSpecific?imageList1.Images["usr.ico"]:imageList1.Images["grp.ico"];
					dgv.Rows[z].Cells["CICON"].ToolTipText=SettingsData.ProgSetList[i].UserSpecific?"benutzerspezifisch":"für alle Benutzer";
					// orgacat
					dgv.Rows[z].Cells["CTYPE"].Value=SettingsData.ProgSetList[i].OrgaCat;
					// The tooltip holds the OrgaCatList entry looked up by the setting's OrgaCat,
					// while the cell itself shows the raw OrgaCat.
					dgv.Rows[z].Cells["CTYPE"].ToolTipText=SettingsData.OrgaCatList[SettingsData.ProgSetList[i].OrgaCat];
					// name / description
					dgv.Rows[z].Cells["CSET"].Value=SettingsData.ProgSetList[i].DisplayName;
					dgv.Rows[z].Cells["CDESC"].Value=SettingsData.ProgSetList[i].Description;
				}
		}
		
		#endregion
		
		#region alt
		
		/// <summary>
		/// Einstellung anzeigen alt - for each ganze liste durchsuchen
		/// </summary>
		/// <param name="psToken">Einstellung</param>
		public void DisplayProgSetAlt(string psToken)
		{
			// Same layout numbers as DisplayProgSet: the label at (13,16), controls from x 16 and
			// y 45, and rows 27 pixels apart.
			Point PointLabel=new Point(13,16);
			int ctrlLeft=16;
			int ctrlTop=45;
			int ctrlTopStep=27;
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
			{
				// ProgSetSelect is assigned on every pass through the loop, before the Name
				// comparison.
				ProgSetSelect=SettingsData.ProgSetList[i];
				if(SettingsData.ProgSetList[i].Name==psToken)
				{
					labelTitle.Text=SettingsData.ProgSetList[i].DisplayName;
					labelSubTitle.Text=SettingsData.OrgaCatList[SettingsData.ProgSetList[i].OrgaCat]+" - "
						+(SettingsData.ProgSetList[i].UserSpecific?"benutzerspezifisch":"für alle Benutzer");
					labelDesc.Text=SettingsData.ProgSetList[i].Description;
					panelProgSet.Dock=DockStyle.Fill;
					panelProgSet.Controls.Clear();
					// Builds controls in panelProgSet with a separate label, and attaches no
					// value-change handlers, so edits here do not reach CurrentVal; only the
					// browse and color buttons are wired.
					panelProgSet.Enabled=ProgSetPerms[i]==2;
					// label
					Label lblP=new Label();
					lblP.Text=SettingsData.ProgSetList[i].Labeltext;
					lblP.Location=PointLabel;
					lblP.AutoSize=true;
					switch (SettingsData.ProgSetList[i].Type)
					{
						case(ProgramSettings.ProgSetType.Text):
							// label
							panelProgSet.Controls.Add(lblP);
							// textbox
							TextBox tbT=new TextBox();
							tbT.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbT.Left=ctrlLeft;
							tbT.Top=ctrlTop;
							tbT.Width=panelProgSet.Width-2*ctrlLeft;
							tbT.Height=25;
							tbT.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							panelProgSet.Controls.Add(tbT);
							break;
						case(ProgramSettings.ProgSetType.SingleSel):
							// label
							panelProgSet.Controls.Add(lblP);
							if(SettingsData.ProgSetList[i].SubType==ProgramSettings.ProgSetSubType.Radio)
							{
								for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
								{
									// radio
									RadioButton rb=new RadioButton();
									rb.Text=SettingsData.ProgSetList[i].AllowedValList[j];
									rb.Left=ctrlLeft;
									rb.Top=ctrlTop+j*ctrlTopStep;
									panelProgSet.Controls.Add(rb);
									// check
									rb.Checked=SettingsData.ProgSetList[i].AllowedValTokenList[j]==SettingsData.ProgSetList[i].CurrentVal;
								}
							}
							else // combobox
							{
								ComboBox cb=new ComboBox();
								cb.DropDownStyle=ComboBoxStyle.DropDownList;
								cb.Left=ctrlLeft;
								cb.Top=ctrlTop;
								cb.Width=panelProgSet.Width-2*ctrlLeft;
								cb.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
								{
									cb.Items.Add(SettingsData.ProgSetList[i].AllowedValList[j]);
									if(SettingsData.ProgSetList[i].AllowedValTokenList[j]==SettingsData.ProgSetList[i].CurrentVal)
										cb.Text=SettingsData.ProgSetList[i].AllowedValList[j];
								}
								panelProgSet.Controls.Add(cb);
							}
							break;
						case(ProgramSettings.ProgSetType.MultiSel):
							// label
							panelProgSet.Controls.Add(lblP);
							// checklist
							CheckedListBox tgl=new CheckedListBox();
							tgl.Left=ctrlLeft;
							tgl.Top=ctrlTop;
							tgl.Width=panelProgSet.Width-2*ctrlLeft;
							tgl.Height=panelProgSet.Height-tgl.Top;
							tgl.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top|AnchorStyles.Bottom;
							for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
							{
								tgl.Items.Add(SettingsData.ProgSetList[i].AllowedValList[j]);
								// Here an item is checked only when its token equals the whole
								// CurrentVal string.
								tgl.SetItemCheckState(j,SettingsData.ProgSetList[i].AllowedValTokenList[j]==SettingsData.ProgSetList[i].CurrentVal?CheckState.Checked:CheckState.Unchecked);
							}
							panelProgSet.Controls.Add(tgl);
							break;
						case(ProgramSettings.ProgSetType.Num):
							// label
							panelProgSet.Controls.Add(lblP);
							if(SettingsData.ProgSetList[i].SubType==ProgramSettings.ProgSetSubType.NumericUpDown)
							{
								NumericUpDown num=new NumericUpDown();
								num.Left=ctrlLeft;
								num.Top=ctrlTop;
								num.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								num.Minimum=SettingsData.ProgSetList[i].MinValue;
								num.Maximum=SettingsData.ProgSetList[i].MaxValue;
								num.Value=RunContext.String2Decimal(SettingsData.ProgSetList[i].CurrentVal);
								panelProgSet.Controls.Add(num);
							}
							else // textbox
							{
								TextBox tbN=new TextBox();
								tbN.Text=SettingsData.ProgSetList[i].CurrentVal;
								tbN.Left=ctrlLeft;
								tbN.Top=ctrlTop;
								tbN.Width=panelProgSet.Width-2*ctrlLeft;
								tbN.Height=25;
								tbN.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								panelProgSet.Controls.Add(tbN);
							}
							break;
						case(ProgramSettings.ProgSetType.Dir):
							// label
							panelProgSet.Controls.Add(lblP);
							// textbox
							TextBox tbD=new TextBox();
							tbD.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbD.Left=ctrlLeft;
							tbD.Top=ctrlTop;
							tbD.Width=panelProgSet.Width-2*ctrlLeft-35;
							tbD.Height=25;
							tbD.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							panelProgSet.Controls.Add(tbD);
							// button
							Button btD=new Button();
							btD.Top=tbD.Top;
							btD.Left=tbD.Left+tbD.Width+10;
							btD.Width=25;
							btD.Height=tbD.Height;
							btD.Image=imageList1.Images["cn_open.ico"];
							btD.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btD.Click+=new EventHandler(bd_Click);
							panelProgSet.Controls.Add(btD);
							ProgSetControl=tbD;
							break;
						case(ProgramSettings.ProgSetType.File):
							// label
							panelProgSet.Controls.Add(lblP);
							// textbox
							TextBox tbF=new TextBox();
							tbF.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbF.Left=ctrlLeft;
							tbF.Top=ctrlTop;
							tbF.Width=panelProgSet.Width-2*ctrlLeft-35;
							tbF.Height=25;
							tbF.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							panelProgSet.Controls.Add(tbF);
							// button
							Button btF=new Button();
							btF.Top=tbF.Top;
							btF.Left=tbF.Left+tbF.Width+10;
							btF.Width=25;
							btF.Height=tbF.Height;
							btF.Image=imageList1.Images["cn_open.ico"];
							btF.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btF.Click+=new EventHandler(bf_Click);
							panelProgSet.Controls.Add(btF);
							ProgSetControl=tbF;
							break;
						case(ProgramSettings.ProgSetType.Color):
							// label
							panelProgSet.Controls.Add(lblP);
							PictureBox pbC=new PictureBox();
							Color col=Color.FromArgb(RunContext.String2Int(SettingsData.ProgSetList[i].CurrentVal));
							pbC.BackColor=col;
							pbC.BorderStyle=BorderStyle.FixedSingle;
							pbC.Left=ctrlLeft;
							pbC.Top=ctrlTop;
							pbC.Width=panelProgSet.Width-2*ctrlLeft-35;
							pbC.Height=25;
							pbC.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							panelProgSet.Controls.Add(pbC);
							// button
							Button btC=new Button();
							btC.Top=pbC.Top;
							btC.Left=pbC.Left+pbC.Width+10;
							btC.Width=25;
							btC.Height=pbC.Height;
							btC.Image=imageList1.Images["color.ico"];
							btC.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btC.Click+=new EventHandler(bc_Click);
							panelProgSet.Controls.Add(btC);
							ProgSetControl=pbC;
							break;
					}
				}
			}
		}
		
		#endregion
		
		#region neu
		
		/// <summary>
		/// Finds the setting by Name, remembers it in ProgSetSelect for the change handlers, fills
		/// the header labels, and rebuilds the group box with one editor suited to the setting's
		/// Type. The group box is enabled only at permission level 2, so read-only settings stay
		/// visible but cannot be edited.
		/// </summary>
		public void DisplayProgSet(string psToken)
		{
			Point PointLabel=new Point(13,16);
			int ctrlLeft=16;
			int ctrlTop=45;
			int ctrlTopStep=27;
			for (int i=0;i<SettingsData.ProgSetList.Count;i++)
			{
				if(SettingsData.ProgSetList[i].Name==psToken)
				{
					ProgSetSelect=SettingsData.ProgSetList[i];
					labelTitle.Text=SettingsData.ProgSetList[i].DisplayName;
					labelSubTitle.Text=SettingsData.OrgaCatList[SettingsData.ProgSetList[i].OrgaCat]+" - "
						+(SettingsData.ProgSetList[i].UserSpecific?"benutzerspezifisch":"für alle Benutzer");
					labelDesc.Text=SettingsData.ProgSetList[i].Description;
					groupBoxProgSet.Text=SettingsData.ProgSetList[i].Labeltext;
					// Clearing removes the previous setting's editor, so only one setting's
					// handlers are attached at a time.
					groupBoxProgSet.Controls.Clear();
					groupBoxProgSet.Enabled=ProgSetPerms[i]==2;
					switch (SettingsData.ProgSetList[i].Type)
					{
						case(ProgramSettings.ProgSetType.Text):
							// textbox
							TextBox tbT=new TextBox();
							tbT.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbT.Left=ctrlLeft;
							tbT.Top=ctrlTop;
							// Full-width editors leave a 16-pixel margin on each side: the group
							// box width minus 2*16.
							tbT.Width=groupBoxProgSet.Width-2*ctrlLeft;
							tbT.Height=25;
							tbT.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							tbT.TextChanged+=new EventHandler(psTextBox_TextChanged);
							groupBoxProgSet.Controls.Add(tbT);
							break;
						case(ProgramSettings.ProgSetType.SingleSel):
							groupBoxProgSet.Text=SettingsData.ProgSetList[i].Labeltext;
							// Each radio button's Tag carries its token, parallel to the display
							// text in AllowedValList; the handler writes the Tag.
							if(SettingsData.ProgSetList[i].SubType==ProgramSettings.ProgSetSubType.Radio)
							{
								for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
								{
									// radio
									RadioButton rb=new RadioButton();
									rb.Text=SettingsData.ProgSetList[i].AllowedValList[j];
									rb.Left=ctrlLeft;
									// Radios stack 27 pixels apart, so the third option (j=2) sits
									// at 45+54=99.
									rb.Top=ctrlTop+j*ctrlTopStep;
									rb.Tag=SettingsData.ProgSetList[i].AllowedValTokenList[j];
									rb.CheckedChanged+=new EventHandler(psRadioButton_CheckedChanged);
									groupBoxProgSet.Controls.Add(rb);
									// check
									rb.Checked=SettingsData.ProgSetList[i].AllowedValTokenList[j]==SettingsData.ProgSetList[i].CurrentVal;
								}
							}
							else // combobox
							{
								ComboBox cb=new ComboBox();
								cb.DropDownStyle=ComboBoxStyle.DropDownList;
								cb.Left=ctrlLeft;
								cb.Top=ctrlTop;
								cb.Width=groupBoxProgSet.Width-2*ctrlLeft;
								cb.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
								{
									cb.Items.Add(SettingsData.ProgSetList[i].AllowedValList[j]);
									// With DropDownList, setting Text selects the matching item.
									// The handler is attached only afterwards, so this first
									// selection does not write CurrentVal.
									if(SettingsData.ProgSetList[i].AllowedValTokenList[j]==SettingsData.ProgSetList[i].CurrentVal)
										cb.Text=SettingsData.ProgSetList[i].AllowedValList[j];
								}
								// SelectedIndex is used as an index into AllowedValTokenList, so
								// the display list and the token list must have the same order and
								// length.
								cb.SelectedIndexChanged+=new EventHandler(psComboBox_SelectedIndexChanged);
								groupBoxProgSet.Controls.Add(cb);
							}
							break;
						case(ProgramSettings.ProgSetType.MultiSel):
							// checklist
							CheckedListBox tgl=new CheckedListBox();
							tgl.Left=ctrlLeft;
							tgl.Top=ctrlTop;
							tgl.Width=groupBoxProgSet.Width-2*ctrlLeft;
							tgl.Height=groupBoxProgSet.Height-tgl.Top;
							tgl.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top|AnchorStyles.Bottom;
							for (int j=0;j<SettingsData.ProgSetList[i].AllowedValList.Length;j++)
							{
								tgl.Items.Add(SettingsData.ProgSetList[i].AllowedValList[j]);
								// CurrentVal stores the chosen tokens separated by pipes; wrapping
								// both sides in pipes matches whole tokens. For example,
								// CurrentVal "A|C" becomes "|A|C|", which checks A and C and
								// leaves B unchecked.
								tgl.SetItemCheckState(j,("|"+SettingsData.ProgSetList[i].CurrentVal+"|").IndexOf("|"+SettingsData.ProgSetList[i].AllowedValTokenList[j]+"|")==-1?CheckState.Unchecked:CheckState.Checked);
							}
							// Attached after the initial check states are set, so building the
							// list does not rewrite CurrentVal.
							tgl.ItemCheck+=new ItemCheckEventHandler(psCheckedListBox_ItemCheck);
							groupBoxProgSet.Controls.Add(tgl);
							break;
						case(ProgramSettings.ProgSetType.Num):
							if(SettingsData.ProgSetList[i].SubType==ProgramSettings.ProgSetSubType.NumericUpDown)
							{
								NumericUpDown num=new NumericUpDown();
								num.Left=ctrlLeft;
								num.Top=ctrlTop;
								num.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								// Minimum and Maximum are set before Value because NumericUpDown
								// throws when Value lies outside its range, and the default range
								// is 0 to 100.
								num.Minimum=SettingsData.ProgSetList[i].MinValue;
								num.Maximum=SettingsData.ProgSetList[i].MaxValue;
								num.Value=RunContext.String2Decimal(SettingsData.ProgSetList[i].CurrentVal);
								num.ValueChanged+=new EventHandler(psNumericUpDown_ValueChanged);
								groupBoxProgSet.Controls.Add(num);
							}
							else // textbox
							{
								TextBox tbN=new TextBox();
								tbN.Text=SettingsData.ProgSetList[i].CurrentVal;
								tbN.Left=ctrlLeft;
								tbN.Top=ctrlTop;
								tbN.Width=groupBoxProgSet.Width-2*ctrlLeft;
								tbN.Height=25;
								tbN.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
								tbN.TextChanged+=new EventHandler(psTextBox_TextChanged);
								groupBoxProgSet.Controls.Add(tbN);
							}
							break;
						case(ProgramSettings.ProgSetType.Dir):
							// textbox
							TextBox tbD=new TextBox();
							tbD.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbD.Left=ctrlLeft;
							tbD.Top=ctrlTop;
							// Browse-style editors are 35 pixels narrower to make room for the
							// button. For example, a 545-pixel group box gives a 478-pixel box,
							// with the 25-pixel button at 16+478+10=504, ending 16 pixels before
							// the edge.
							tbD.Width=groupBoxProgSet.Width-2*ctrlLeft-35;
							tbD.Height=25;
							tbD.TextChanged+=new EventHandler(psTextBox_TextChanged);
							tbD.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							groupBoxProgSet.Controls.Add(tbD);
							// button
							Button btD=new Button();
							btD.Top=tbD.Top;
							btD.Left=tbD.Left+tbD.Width+10;
							btD.Width=25;
							btD.Height=tbD.Height;
							btD.Image=imageList1.Images["cn_open.ico"];
							btD.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btD.Click+=new EventHandler(bd_Click);
							groupBoxProgSet.Controls.Add(btD);
							ProgSetControl=tbD;
							break;
						case(ProgramSettings.ProgSetType.File):
							// textbox
							TextBox tbF=new TextBox();
							tbF.Text=SettingsData.ProgSetList[i].CurrentVal;
							tbF.Left=ctrlLeft;
							tbF.Top=ctrlTop;
							tbF.Width=groupBoxProgSet.Width-2*ctrlLeft-35;
							tbF.Height=25;
							tbF.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							tbF.TextChanged+=new EventHandler(psTextBox_TextChanged);
							groupBoxProgSet.Controls.Add(tbF);
							// button
							Button btF=new Button();
							btF.Top=tbF.Top;
							btF.Left=tbF.Left+tbF.Width+10;
							btF.Width=25;
							btF.Height=tbF.Height;
							btF.Image=imageList1.Images["cn_open.ico"];
							btF.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btF.Click+=new EventHandler(bf_Click);
							groupBoxProgSet.Controls.Add(btF);
							ProgSetControl=tbF;
							break;
						case(ProgramSettings.ProgSetType.Color):
							PictureBox pbC=new PictureBox();
							// Colors are stored as the decimal ARGB integer, matching
							// psPictureBox_BackColorChanged, which writes ToArgb back as text.
							Color col=Color.FromArgb(RunContext.String2Int(SettingsData.ProgSetList[i].CurrentVal));
							pbC.BackColor=col;
							pbC.BorderStyle=BorderStyle.FixedSingle;
							pbC.Left=ctrlLeft;
							pbC.Top=ctrlTop;
							pbC.Width=groupBoxProgSet.Width-2*ctrlLeft-35;
							pbC.Height=25;
							pbC.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
							pbC.BackColorChanged+=new EventHandler(psPictureBox_BackColorChanged);
							groupBoxProgSet.Controls.Add(pbC);
							// button
							Button btC=new Button();
							btC.Top=pbC.Top;
							btC.Left=pbC.Left+pbC.Width+10;
							btC.Width=25;
							btC.Height=pbC.Height;
							btC.Image=imageList1.Images["color.ico"];
							btC.Anchor=AnchorStyles.Right|AnchorStyles.Top;
							btC.Click+=new EventHandler(bc_Click);
							groupBoxProgSet.Controls.Add(btC);
							ProgSetControl=pbC;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Shared by the text, number, directory and file editors; every keystroke updates
		/// CurrentVal.
		/// </summary>
		void psTextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox tb=(TextBox)sender;
			ProgSetSelect.CurrentVal=tb.Text;
		}

		void psRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb=(RadioButton)sender;
			// Unchecking the previous radio raises this event too, so only the newly checked
			// button writes its token.
			if(rb.Checked)
				ProgSetSelect.CurrentVal=rb.Tag.ToString();
		}

		void psComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb=(ComboBox)sender;
			// An index of -1 (nothing selected) stores an empty string.
			ProgSetSelect.CurrentVal=cb.SelectedIndex==-1?"":ProgSetSelect.AllowedValTokenList[cb.SelectedIndex];
		}

		/// <summary>
		/// ItemCheck fires before the item's state changes, so GetItemChecked would still report
		/// the old state for e.Index; that item uses e.NewValue instead. For example, with tokens
		/// A, B and C, A already checked and the user checking C, s becomes "|A|C" and CurrentVal
		/// becomes "A|C".
		/// </summary>
		void psCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			CheckedListBox cl=(CheckedListBox)sender;
			string s="";
			for (int i=0;i<cl.Items.Count;i++)
				if (i==e.Index)
				{
					if(e.NewValue==CheckState.Checked)
						s=s+"|"+ProgSetSelect.AllowedValTokenList[i];
				}
				else
				{
					if(cl.GetItemChecked(i))
						s=s+"|"+ProgSetSelect.AllowedValTokenList[i];
				}
			// The leading pipe is dropped; with nothing checked the value is an empty string.
			ProgSetSelect.CurrentVal=string.IsNullOrEmpty(s)?"":s.Substring(1);
		}

		void psNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown nud=(NumericUpDown)sender;
			ProgSetSelect.CurrentVal=nud.Value.ToString();
		}

		void psPictureBox_BackColorChanged(object sender, EventArgs e)
		{
			PictureBox pb=(PictureBox)sender;
			// For example, opaque red has ToArgb -65536, so CurrentVal becomes "-65536".
			ProgSetSelect.CurrentVal=pb.BackColor.ToArgb().ToString();
		}

		/// <summary>
		/// The dialog opens at the path in the text box; accepting it sets the box's Text, whose
		/// TextChanged handler then stores the path in CurrentVal.
		/// </summary>
		void bd_Click(object sender, EventArgs e)
		{
			TextBox tb=(TextBox)ProgSetControl;
			FolderBrowserDialog fbd=new FolderBrowserDialog();
			fbd.Description=ProgSetSelect.Labeltext;
			fbd.SelectedPath=tb.Text;
			fbd.ShowNewFolderButton=true;
			if(fbd.ShowDialog()==DialogResult.OK)
				tb.Text=fbd.SelectedPath;
			return;
		}
		
		/// <summary>
		/// Accepting a file sets the text box, and the text box's own handler updates CurrentVal.
		/// </summary>
		void bf_Click(object sender, EventArgs e)
		{
			TextBox tb=(TextBox)ProgSetControl;
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Title=ProgSetSelect.Labeltext;
			ofd.FileName=tb.Text;
			ofd.Multiselect=false;
			if(ofd.ShowDialog()==DialogResult.OK)
				tb.Text=ofd.FileName;
			return;
		}
		
		/// <summary>
		/// The dialog is not preset with the current color. Accepting it sets BackColor, which
		/// raises BackColorChanged and stores the new ARGB value.
		/// </summary>
		void bc_Click(object sender, EventArgs e)
		{
			PictureBox pb=(PictureBox)ProgSetControl;
			ColorDialog cd=new ColorDialog();
			if (cd.ShowDialog()==DialogResult.OK)
				pb.BackColor=cd.Color;
			return;
		}
		
		#endregion
		
		/// <summary>
		/// Both toggles flip a filter and rebuild the tree, which also reselects the first root
		/// node and replaces the right pane.
		/// </summary>
		void tsbUsr_Click(object sender, EventArgs e)
		{
			ShowUserSpecificSettings=!ShowUserSpecificSettings;
			ShowTree();
		}
		void tsbGrp_Click(object sender, EventArgs e)
		{
			ShowGlobalSettings=!ShowGlobalSettings;
			ShowTree();
		}
		
	}
}
