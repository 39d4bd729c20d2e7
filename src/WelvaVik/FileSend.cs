/*
 * Lets the user pick recipients for a file (Send mode) or holders of a folder permission (Perm
 * mode) from five lists: favourites, recent recipients, directory users, directory groups and the
 * current selection. The lists and the selection itself live in Context.RunContext as one-based
 * arrays with separate counters; each grid row keeps its array index in Tag, and every handler
 * reads that Tag back to reach the entry. FillDisplayPanel copies a list into its grid, and
 * DisplayPanelFilled records which grids are current, so switching panels reuses earlier work
 * until an edit clears a flag. Double-clicking a row toggles it in the selection through
 * ToggleSelect and UpdateSelected, which keep the button caption and the OK button in step with
 * SelAnz.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PRILARIX.WelvaVik {
    public partial class FileSend : Form {

        /// <summary>
        /// Send shows the file name, folder and the open-only and time-limit options, and clears
        /// any earlier selection; Perm shows the permission type and folder and keeps the
        /// selection; None leaves the designer texts in place.
        /// </summary>
        public enum SelMode { None, Send, Perm }

        /// <summary>
        /// Read only when the form is shown, so the caller must set it before showing the form.
        /// </summary>
        public SelMode Mode = SelMode.None;

        /// <summary>
        /// Width in pixels applied to both search boxes when the form loads.
        /// </summary>
        public const int SEARCHFIELDWIDTH = 150;

        /// <summary>
        /// Panel numbers used as values of SelPanel and as indexes into DisplayPanelFilled.
        /// </summary>
        public const int PANEL_FAV = 0;
        public const int PANEL_REC = 1;
        public const int PANEL_USR = 2;
        public const int PANEL_GRP = 3;
        public const int PANEL_SEL = 4;
        /// <summary>
        /// Number of panels; sizes DisplayPanelFilled and bounds the loops that clear it.
        /// </summary>
        public const int PANEL_ANZ = 5;

        /// <summary>
        /// Full path of the file in Send mode; the form splits it into file name and folder for the
        /// two labels.
        /// </summary>
        public string FileName;
        public string PermType;
        public string PermDir;
        /// <summary>
        /// Panel shown first and after each toolbar click; its default 0 opens the favourites
        /// unless the caller sets another value.
        /// </summary>
        public int SelPanel;
        /// <summary>
        /// Output for the caller, written only by the OK handler: the day count when the time-limit
        /// box is checked, otherwise 0.
        /// </summary>
        public int TimeLimit;
        /// <summary>
        /// Output for the caller, written only by the OK handler from the open-only check box.
        /// </summary>
        public bool OpenOnly;

        /// <summary>
        /// One flag per panel, true once its grid holds the current list; created in FileSend_Load,
        /// so no panel can be filled before the form has loaded.
        /// </summary>
        public bool[] DisplayPanelFilled;

        public FileSend() {
            InitializeComponent();
        }

        /// <summary>
        /// Copies option switches and the default time limit from the run context before the form
        /// appears, and disables OK until something is selected.
        /// </summary>
        private void FileSend_Load(object sender, EventArgs e) {
            checkBoxOpenOnly.Enabled = Context.RunContext.OptionOpenOnly;
            checkBoxOpenOnly.Checked = false;
            checkBoxTimeLimit.Enabled = Context.RunContext.OptionTimeLimit;
            // A limit of 0 or less leaves the box unchecked, while the text box still shows that
            // number.
            checkBoxTimeLimit.Checked = (Context.RunContext.TimeLimit > 0);
            textBoxTimeLimit.Text = Context.RunContext.TimeLimit.ToString();

            DisplayPanelFilled = new bool[PANEL_ANZ];

            tstUSearch.Width = tstGSearch.Width = SEARCHFIELDWIDTH;

            // form allocation of classic font and bold font is unknown until the form is shown...
            Context.RunContext.StdFont = dataGridViewF.Font;
            // The bold copy is derived from the grid's own font, so rows marked as selected keep
            // the grid's face and size.
            Context.RunContext.SelFont = new System.Drawing.Font(dataGridViewF.Font, System.Drawing.FontStyle.Bold);

            buttonOK.Enabled = false;
        }

        /// <summary>
        /// Runs after Load, when the form is visible, so the labels and panel layout are set up
        /// from the values the caller stored after creating the form.
        /// </summary>
        private void FileSend_Shown(object sender, EventArgs e) {
            switch ( Mode) {
                case SelMode.Send:
                    // Starting at 0 discards a selection left from an earlier use of the shared
                    // context, so a send always begins empty.
                    Context.RunContext.SelAnz = 0;

                    Text = "Empfänger auswählen";

                    labelFile.Text = "Datei:";
                    labelPath.Text = "aus Verzeichnis:";
                    labelFileName.Text = Path.GetFileName(FileName);
                    labelFilePath.Text = Path.GetDirectoryName(FileName);

                    checkBoxOpenOnly.Visible = checkBoxTimeLimit.Visible = textBoxTimeLimit.Visible = true;
                    tsbRecent.Visible = true;
                    break;
                case SelMode.Perm:
                    Text = "Berechtigte auswählen";

                    labelFile.Text = "Berechtigung:";
                    labelPath.Text = "für Ordner:";
                    labelFileName.Text = PermType;
                    labelFilePath.Text = PermDir;

                    checkBoxOpenOnly.Visible = checkBoxTimeLimit.Visible = textBoxTimeLimit.Visible = false;
                    tsbRecent.Visible = false;
                    // The assignment of tsbSel.Text raises tsbSel_TextChanged, which enables OK
                    // when the kept selection is not empty.
                    UpdateSelected();   // count of the kept selection, enables OK through tsbSel_TextChanged
                    break;
            }

            // All five panels are stacked on the favourites panel's position and size, so they
            // occupy the same area and DisplayPanel only has to toggle visibility.
            panelGrp.Top = panelSel.Top = panelRecent.Top = panelUsr.Top = panelFav.Top;
            panelGrp.Left = panelSel.Left = panelRecent.Left = panelUsr.Left = panelFav.Left;
            // Five pixels narrower than panelBase; the height copies panelFav's own height, so
            // panelFav stays as designed.
            panelGrp.Width = panelFav.Width = panelRecent.Width = panelUsr.Width = panelSel.Width = panelBase.Width - 5;
            panelGrp.Height = panelFav.Height = panelRecent.Height = panelUsr.Height = panelSel.Height = panelFav.Height;

            DisplayPanel();
        }

        /// <summary>
        /// The day count is converted with String2Int only when the box is checked; an unchecked
        /// box yields 0 whatever the text box holds.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            TimeLimit = (checkBoxTimeLimit.Checked) ? Context.RunContext.String2Int(textBoxTimeLimit.Text) : 0;
            OpenOnly = (checkBoxOpenOnly.Checked);
            Close();
        }

        /// <summary>
        /// Clearing the counter hands the caller an empty selection after a cancel.
        /// </summary>
        private void buttonAbbruch_Click(object sender, EventArgs e) {
            Context.RunContext.SelAnz = 0;
            Close();
        }

        private void tsbFav_Click(object sender, EventArgs e) {
            SelPanel = PANEL_FAV;
            DisplayPanel();
        }

        private void tsbSingle_Click(object sender, EventArgs e) {
            SelPanel = PANEL_USR;
            DisplayPanel();
        }

        private void tsbMulti_Click(object sender, EventArgs e) {
            SelPanel = PANEL_GRP;
            DisplayPanel();
        }

        private void tsbRecent_Click(object sender, EventArgs e) {
            SelPanel = PANEL_REC;
            DisplayPanel();
        }

        /// <summary>
        /// Fills the chosen panel when its flag is clear, then shows only that panel and checks
        /// only its toolbar button, because each button's state is bound to the same comparison as
        /// its panel.
        /// </summary>
        public void DisplayPanel() {
            FillDisplayPanel(SelPanel, false);

            tsbFav.Checked = panelFav.Visible = (SelPanel == PANEL_FAV);
            tsbRecent.Checked = panelRecent.Visible = (SelPanel == PANEL_REC);
            tsbUsr.Checked = panelUsr.Visible = (SelPanel == PANEL_USR);
            tsbGrp.Checked = panelGrp.Visible = (SelPanel == PANEL_GRP);
            tsbSel.Checked = panelSel.Visible = (SelPanel == PANEL_SEL);
        }

        /// <summary>
        /// Copies one run-context list into its grid, one row per entry; PanelNr must lie between 0
        /// and PANEL_ANZ - 1, because it indexes DisplayPanelFilled before the switch. When the
        /// panel is already filled, the call returns at once unless ForceUpdate is true.
        /// </summary>
        public void FillDisplayPanel(int PanelNr, bool ForceUpdate) {
            if (DisplayPanelFilled[PanelNr] && !ForceUpdate) return;

            this.Cursor = Cursors.WaitCursor;

            DataGridView dgv;
            DataGridViewAutoSizeColumnMode[] sm;

            switch (PanelNr) {
                case PANEL_FAV:
                    dgv = dataGridViewF;
                    sm = new DataGridViewAutoSizeColumnMode[dgv.Columns.Count];
                    // Each column's size mode is saved and switched off during the fill, then
                    // restored after the loop, so widths are measured once for the complete rows
                    // and not after every cell.
                    for (int i = 0; i < dgv.Columns.Count; i++) sm[i] =  dgv.Columns[i].AutoSizeMode;
                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode =  DataGridViewAutoSizeColumnMode.None;

                    dgv.Rows.Clear();

                    if (Context.RunContext.FavAnz > 0) {
                        // Rows.Add with a count creates that many empty rows in one call; the loop
                        // then fills row i - 1 from list entry i, because the lists start at index
                        // 1.
                        dgv.Rows.Add(Context.RunContext.FavAnz);
                        for (int i = 1; i <= Context.RunContext.FavAnz; i++) {
                            // The one-based list index is kept in Tag; the delete, favourite and
                            // double-click handlers convert it back with String2Int.
                            dgv.Rows[i - 1].Tag = i;
                            dgv.Rows[i - 1].Cells["FTYPE"].Value = (Context.RunContext.FavList[i].Type == Recipient.RType.Group) ? imageList1.Images["Grp.ico"] : imageList1.Images["usr.ico"];
                            dgv.Rows[i - 1].Cells["FNAME"].Value = Context.RunContext.FavList[i].Name;
                            dgv.Rows[i - 1].Cells["FDNAME"].Value = Context.RunContext.FavList[i].DisplayName;
                        }
                    }

                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = sm[i];
                    break;
                case PANEL_REC:
                    dgv = dataGridViewR;
                    sm = new DataGridViewAutoSizeColumnMode[dgv.Columns.Count];
                    for (int i = 0; i < dgv.Columns.Count; i++) sm[i] =  dgv.Columns[i].AutoSizeMode;
                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode =  DataGridViewAutoSizeColumnMode.None;

                    dgv.Rows.Clear();
                    if (Context.RunContext.RecentAnz > 0) {
                        dgv.Rows.Add(Context.RunContext.RecentAnz);
                        for (int i = 1; i <= Context.RunContext.RecentAnz; i++) {
                            dgv.Rows[i - 1].Tag = i;
                            dgv.Rows[i - 1].Cells["RTYPE"].Value = (Context.RunContext.RecentList[i].Type == Recipient.RType.Group) ? imageList1.Images["Grp.ico"] : imageList1.Images["usr.ico"];
                            dgv.Rows[i - 1].Cells["RNAME"].Value = Context.RunContext.RecentList[i].Name;
                            dgv.Rows[i - 1].Cells["RDNAME"].Value = Context.RunContext.RecentList[i].DisplayName;
                        }
                    }

                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = sm[i];
                    break;
                case PANEL_USR:
                    // The user list is reloaded from the directory on each fill, then saved
                    // through WriteUsrList when it is not empty, so an empty result leaves the
                    // saved list unchanged.
                    Context.RunContext.accessAD.AD_GetUserList();
                    if (Context.RunContext.UsrAnz > 0) Context.RunContext.WriteUsrList();

                    dgv = dataGridViewU;
                    sm = new DataGridViewAutoSizeColumnMode[dgv.Columns.Count];
                    for (int i = 0; i < dgv.Columns.Count; i++) sm[i] = dgv.Columns[i].AutoSizeMode;
                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    dgv.Rows.Clear();
                    if (Context.RunContext.UsrAnz > 0) {
                        dgv.Rows.Add(Context.RunContext.UsrAnz);
                        for (int i = 1; i <= Context.RunContext.UsrAnz; i++) {
                            dgv.Rows[i - 1].Tag = i;
                            dgv.Rows[i - 1].Cells["UTYPE"].Value = (Context.RunContext.UsrList[i].Type == Recipient.RType.Group) ? imageList1.Images["Grp.ico"] : imageList1.Images["usr.ico"];
                            dgv.Rows[i - 1].Cells["UNAME"].Value = Context.RunContext.UsrList[i].Name;
                            dgv.Rows[i - 1].Cells["UDNAME"].Value = Context.RunContext.UsrList[i].DisplayName;

                            // FindInFavList returns 0 for a name not found; any other position
                            // means the user is already a favourite and the row is coloured
                            // FavColor.
                            int pos = Context.RunContext.FindInFavList(Context.RunContext.UsrList[i].Name);
                            if (pos != 0) dgv.Rows[i - 1].DefaultCellStyle.ForeColor = Context.RunContext.FavColor;
                        }
                    }

                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = sm[i];
                    break;
                case PANEL_GRP:
                    // As with users, groups are reloaded from the directory each time this panel
                    // is filled and saved only when at least one was found.
                    Context.RunContext.accessAD.AD_GetGroupList();
                    if (Context.RunContext.GrpAnz > 0) Context.RunContext.WriteGrpList();

                    dgv = dataGridViewG;
                    sm = new DataGridViewAutoSizeColumnMode[dgv.Columns.Count];
                    for (int i = 0; i < dgv.Columns.Count; i++) sm[i] = dgv.Columns[i].AutoSizeMode;
                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    dgv.Rows.Clear();
                    if (Context.RunContext.GrpAnz > 0) {
                        dgv.Rows.Add(Context.RunContext.GrpAnz);
                        for (int i = 1; i <= Context.RunContext.GrpAnz; i++) {
                            dgv.Rows[i - 1].Tag = i;
                            dgv.Rows[i - 1].Cells["GTYPE"].Value = (Context.RunContext.GrpList[i].Type == Recipient.RType.Group) ? imageList1.Images["Grp.ico"] : imageList1.Images["usr.ico"];
                            dgv.Rows[i - 1].Cells["GNAME"].Value = Context.RunContext.GrpList[i].Name;
                            dgv.Rows[i - 1].Cells["GDNAME"].Value = Context.RunContext.GrpList[i].DisplayName;
                        }
                    }

                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = sm[i];
                    break;
                case PANEL_SEL:
                    dgv = dataGridViewS;
                    sm = new DataGridViewAutoSizeColumnMode[dgv.Columns.Count];
                    for (int i = 0; i < dgv.Columns.Count; i++) sm[i] = dgv.Columns[i].AutoSizeMode;
                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                    dgv.Rows.Clear();
                    if (Context.RunContext.SelAnz > 0) {
                        dgv.Rows.Add(Context.RunContext.SelAnz);
                        for (int i = 1; i <= Context.RunContext.SelAnz; i++) {
                            dgv.Rows[i - 1].Tag = i;
                            dgv.Rows[i - 1].Cells["STYPE"].Value = (Context.RunContext.SelList[i].Type == Recipient.RType.Group) ? imageList1.Images["Grp.ico"] : imageList1.Images["usr.ico"];
                            dgv.Rows[i - 1].Cells["SNAME"].Value = Context.RunContext.SelList[i].Name;
                            dgv.Rows[i - 1].Cells["SDNAME"].Value = Context.RunContext.SelList[i].DisplayName;
                        }
                    }

                    for (int i = 0; i < dgv.Columns.Count; i++) dgv.Columns[i].AutoSizeMode = sm[i];
                    // Rewriting the caption also re-runs tsbSel_TextChanged, so the OK button
                    // follows SelAnz after every fill of this panel.
                    tsbSel.Text = "Ausgewählt (" + Context.RunContext.SelAnz + ")";
                    break;
            }

            // Set last, after every branch, so the next DisplayPanel call for this panel skips the
            // refill.
            DisplayPanelFilled[PanelNr] = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// SelPanel is the users panel while this button is visible, so the forced refill reloads
        /// users from the directory.
        /// </summary>
        private void tsbURefresh_Click(object sender, EventArgs e) {
            FillDisplayPanel(SelPanel, true);
        }

        private void tsbGRefresh_Click(object sender, EventArgs e) {
            FillDisplayPanel(SelPanel, true);
        }

        private void tsbU2Fav_Click(object sender, EventArgs e) {
            AddSelectedToFavList(dataGridViewU, Context.RunContext.UsrList);
        }

        /// <summary>
        /// Adds each selected row's entry of the given list to the favourites, skipping names
        /// already there, and marks each added row in FavColor. The grid and the list must belong
        /// together, as the row Tags index into that list. The message and WriteFavList run on
        /// every call with at least one selected row, even when nothing new was added.
        /// </summary>
        private void AddSelectedToFavList(DataGridView dgv, Recipient[] list) {
            int cneu = 0;

            if (dgv.SelectedRows.Count == 0) return;

            for (int j = 0; j < dgv.SelectedRows.Count; j++) {
                int i = Context.RunContext.String2Int(dgv.SelectedRows[j].Tag.ToString()); // index in UsrList or GrpList
                // Tags that convert to 0 or less are skipped, as the lists start at index 1.
                if (i > 0) {
                    int pos = Context.RunContext.FindInFavList(list[i].Name); // Suche nach dem Login-Namen in FavList
                    if (pos == 0) { // bisher nicht in Favoritenliste -> jetzt aufnehmen.
                        if (Context.RunContext.AddToFavList(list[i])) {
                            dgv.SelectedRows[j].DefaultCellStyle.ForeColor = Context.RunContext.FavColor;
                            cneu++;
                        }
                    }
                }
            }

            // Only the favourites flag is cleared, so that grid is rebuilt when it is shown next.
            if (cneu > 0) DisplayPanelFilled[PANEL_FAV] = false;
            MessageBox.Show(cneu + " neue Einträge in die Favoritenliste aufgenommen", "zu den Favoriten hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Information);

            Context.RunContext.WriteFavList();
        }

        private void tsbG2Fav_Click(object sender, EventArgs e) {
            AddSelectedToFavList(dataGridViewG, Context.RunContext.GrpList);
        }

        /// <summary>
        /// Asks once for all selected rows of the recent list; only Yes removes anything, No and
        /// Cancel do nothing.
        /// </summary>
        private void tsbRDel_Click(object sender, EventArgs e) {
            int cdel;
            DataGridView dgv = dataGridViewR;

            if (dgv.SelectedRows.Count == 0) return;

            // Only the first selected row's index is read here, to name that entry in the question
            // when exactly one row is selected.
            int irow = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in RecList
            DialogResult res = DialogResult.None;

            if (dgv.SelectedRows.Count == 1)
                res = MessageBox.Show("Eintrag '" + Context.RunContext.RecentList[irow].Name + "' aus der Empfängerhistorie entfernen?", "Historieneintrag entfernen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            else
                res = MessageBox.Show(dgv.SelectedRows.Count + " Einträge aus der Empfängerhistorie entfernen?", "Historieneinträge entfernen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (res == DialogResult.Yes) {
                cdel = 0;
                // Each selected row is removed by the index stored in its Tag, from the highest index
                // down, so that a removal does not shift the entries still to be removed.
                foreach (int index in SelectedIndicesDescending(dgv)) { // index in RecList
                    if (Context.RunContext.RemoveFromRecentList(index)) cdel++;
                }

                // The grid is refilled at once because the row Tags no longer match the shortened
                // list; the list is written back even if no entry was removed.
                if (cdel > 0) FillDisplayPanel(PANEL_REC, true);
                MessageBox.Show(cdel + " Einträge aus der Empfängerhistorie entfernt", "Historieneinträge entfernen", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Context.RunContext.WriteRecentList();
            }
        }

        /// <summary>
        /// Same flow as the recent list, applied to the favourites: confirm, remove from the
        /// highest index down, refill and save.
        /// </summary>
        private void tsbFDel_Click(object sender, EventArgs e) {
            int cdel;
            DataGridView dgv = dataGridViewF;

            if (dgv.SelectedRows.Count == 0) return;

            int irow = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in FavList
            DialogResult res = DialogResult.None;

            if (dgv.SelectedRows.Count == 1)
                res = MessageBox.Show("Eintrag '" + Context.RunContext.FavList[irow].Name + "' aus der Favoritenliste entfernen?", "Favoriteneintrag entfernen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            else
                res = MessageBox.Show(dgv.SelectedRows.Count + " Einträge aus der Favoritenliste entfernen?", "Favoriteneinträge entfernen",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (res == DialogResult.Yes) {
                cdel = 0;
                foreach (int index in SelectedIndicesDescending(dgv)) { // index in FavList
                    if (Context.RunContext.RemoveFromFavList(index)) cdel++;
                }

                // Refilling right away keeps the remaining rows' Tags equal to their new positions
                // in FavList.
                if (cdel > 0) FillDisplayPanel(PANEL_FAV, true);
                MessageBox.Show(cdel + " Einträge aus der Favoritenliste entfernt", "Favoriteneinträge entfernen", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Context.RunContext.WriteFavList();
            }
        }

        // list indices (Tags) of the selected rows, highest first
        private static int[] SelectedIndicesDescending(DataGridView dgv) {
            // Collects the Tag of each selected row, sorts ascending and reverses; for example
            // Tags 2, 5 and 3 become 5, 3, 2.
            int[] indices = new int[dgv.SelectedRows.Count];
            for (int j = 0; j < indices.Length; j++) indices[j] = Context.RunContext.String2Int(dgv.SelectedRows[j].Tag.ToString());
            Array.Sort(indices);
            Array.Reverse(indices);
            return indices;
        }

        private void tsbSel_Click(object sender, EventArgs e) {
            SelPanel = PANEL_SEL;
            DisplayPanel();
        }

        /// <summary>
        /// Adds r to the selection when its name is not found there, otherwise removes it, and
        /// returns whether r is selected afterwards. For example, with r at position 3,
        /// RemoveFromSelList(3) succeeding gives false; a failed add also gives false. Selection is
        /// matched by Name only.
        /// </summary>
        public bool ToggleSelect(Recipient r) {
            bool result = false;

            int pos = Context.RunContext.FindInSelList(r.Name);
            if (pos == 0)
                result = Context.RunContext.AddToSelList(r);
            else
                result = !Context.RunContext.RemoveFromSelList(pos);

            UpdateSelected();
            
            return result;
        }

        /// <summary>
        /// The caption assignment triggers tsbSel_TextChanged, which sets OK; the selection grid is
        /// marked stale so it is rebuilt from SelList when shown next.
        /// </summary>
        public void UpdateSelected() {
            tsbSel.Text = "Ausgewählt (" + Context.RunContext.SelAnz + ")";
            DisplayPanelFilled[PANEL_SEL] = false;
        }

        /// <summary>
        /// Uses the first selected row rather than the clicked cell; with full-row selection the
        /// double-clicked row is the selected one. The row is styled bold in SelColor when it
        /// became selected, and in black with the standard font otherwise.
        /// </summary>
        private void dataGridViewU_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            int i;
            bool isSelected;
            DataGridView dgv = dataGridViewU;

            if (dgv.SelectedRows.Count == 0) return;

            i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in UsrList
            isSelected = ToggleSelect(Context.RunContext.UsrList[i]);

            // The style lasts only until the grid is refilled, because FillDisplayPanel recreates
            // all rows without selection styling.
            dgv.SelectedRows[0].DefaultCellStyle.ForeColor = (isSelected) ? Context.RunContext.SelColor : System.Drawing.Color.Black;
            dgv.SelectedRows[0].DefaultCellStyle.Font = (isSelected) ? Context.RunContext.SelFont : Context.RunContext.StdFont;
        }

        /// <summary>
        /// Same toggle for a group row; the Tag indexes GrpList.
        /// </summary>
        private void dataGridViewG_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            int i;
            bool isSelected;
            DataGridView dgv = dataGridViewG;

            if (dgv.SelectedRows.Count == 0) return;

            i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in GrpList
            isSelected = ToggleSelect(Context.RunContext.GrpList[i]);

            dgv.SelectedRows[0].DefaultCellStyle.ForeColor = (isSelected) ? Context.RunContext.SelColor : System.Drawing.Color.Black;
            dgv.SelectedRows[0].DefaultCellStyle.Font = (isSelected) ? Context.RunContext.SelFont : Context.RunContext.StdFont;
        }

        /// <summary>
        /// Same toggle for a row of the recent list; the Tag indexes RecentList.
        /// </summary>
        private void dataGridViewR_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            int i;
            bool isSelected;
            DataGridView dgv = dataGridViewR;

            if (dgv.SelectedRows.Count == 0) return;

            i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in RecList
            isSelected = ToggleSelect(Context.RunContext.RecentList[i]);

            dgv.SelectedRows[0].DefaultCellStyle.ForeColor = (isSelected) ? Context.RunContext.SelColor : System.Drawing.Color.Black;
            dgv.SelectedRows[0].DefaultCellStyle.Font = (isSelected) ? Context.RunContext.SelFont : Context.RunContext.StdFont;
        }

        /// <summary>
        /// Same toggle for a favourite row; the Tag indexes FavList.
        /// </summary>
        private void dataGridViewF_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            int i;
            bool isSelected;
            DataGridView dgv = dataGridViewF;

            if (dgv.SelectedRows.Count == 0) return;

            i = Context.RunContext.String2Int(dgv.SelectedRows[0].Tag.ToString()); // index in FavList
            isSelected = ToggleSelect(Context.RunContext.FavList[i]);

            dgv.SelectedRows[0].DefaultCellStyle.ForeColor = (isSelected) ? Context.RunContext.SelColor : System.Drawing.Color.Black;
            dgv.SelectedRows[0].DefaultCellStyle.Font = (isSelected) ? Context.RunContext.SelFont : Context.RunContext.StdFont;
        }

        /// <summary>
        /// Empties the selection by resetting the counter only. All flags are cleared so every grid
        /// loses its selection styling on its next display; this button sits on the selection
        /// panel, so DisplayPanel refills that grid at once, rewriting tsbSel's caption and thereby
        /// disabling OK.
        /// </summary>
        private void tsbSClear_Click(object sender, EventArgs e) {
            if (Context.RunContext.SelAnz == 0) return;

            Context.RunContext.SelAnz = 0;

            for (int i=0; i<PANEL_ANZ; i++) DisplayPanelFilled[i] = false;
            DisplayPanel();
        }

        private void tsbSDel_Click(object sender, EventArgs e) {
            int cdel;
            DataGridView dgv = dataGridViewS;

            if (dgv.SelectedRows.Count == 0) return;

            // The answer is fixed to Yes, so selected rows are removed without a question.
            DialogResult res = DialogResult.Yes;

            if (res == DialogResult.Yes) {
                cdel = 0;
                // Removed from the highest index down, so each removal leaves the indexes still to
                // be removed unchanged.
                foreach (int index in SelectedIndicesDescending(dgv)) { // index in SelList
                    if (Context.RunContext.RemoveFromSelList(index)) cdel++;
                }

                if (cdel > 0) {
                    // Every flag is cleared so rows styled as selected in other grids are rebuilt;
                    // the selection grid is refilled at once, as it is the panel shown.
                    for (int i = 0; i < PANEL_ANZ; i++) DisplayPanelFilled[i] = false;
                    DisplayPanel();
                }
            }
        }

        /// <summary>
        /// Searches all cells, case-insensitively, first for an equal value, then for one that
        /// starts with s, then for one that contains s, and selects and scrolls to the first row
        /// found. Each pass starts one row after the selected row and wraps around the end, so
        /// repeating a search walks through the matches.
        /// </summary>
        public void FindInDGV(DataGridView dgv, string s) {
            if (dgv.Rows.Count == 0) return;

            if (String.IsNullOrEmpty(s)) {
                // An empty search text only scrolls back to the first row and keeps the selection.
                dgv.FirstDisplayedScrollingRowIndex = 0;
            }
            else {
                int startrow = dgv.FirstDisplayedScrollingRowIndex;
                while (!dgv.Rows[startrow].Selected && startrow < dgv.Rows.Count-1) startrow++; // es fängt bei der /nächsten/ nach der ggf. letzten gefundenen Zelle an zu suchen...
                // The search starts after the first selected row at or below the top visible row.
                // With 5 rows, row 0 at the top and row 2 selected, startrow stops at 2, becomes
                // 3, and rows are tried in the order 3, 4, 0, 1, 2. With no selected row there,
                // startrow ends at Count, and the modulo starts at row 0.
                startrow++;

                int rc = -1;
                for (int i = 0; i < dgv.Rows.Count && rc == -1; i++) { // Sucht zuerst nach gleichem Inhalt!
                    int r = (startrow + i) % dgv.Rows.Count;
                    for (int c = 0; c < dgv.Columns.Count && rc == -1; c++) {
                        string str = (dgv.Rows[r].Cells[c].Value == null) ? "" : dgv.Rows[r].Cells[c].Value.ToString();
                        // The third argument makes the comparison ignore case; a null cell
                        // compares as an empty string.
                        if (String.Compare(str, s, true) == 0) rc = r;
                    }
                }

                // Runs only when no exact match was found, since rc stays -1 otherwise.
                for (int i = 0; i < dgv.Rows.Count && rc == -1; i++) { // Sucht dann nach anfangs gleichem Inhalt!
                    int r = (startrow + i) % dgv.Rows.Count;
                    for (int c = 0; c < dgv.Columns.Count && rc == -1; c++) {
                        string str = (dgv.Rows[r].Cells[c].Value == null) ? "" : dgv.Rows[r].Cells[c].Value.ToString();
                        if (str.StartsWith(s, StringComparison.OrdinalIgnoreCase)) rc = r;
                    }
                }

                // Last and widest pass, used only when neither earlier pass found a row.
                for (int i = 0; i < dgv.Rows.Count && rc == -1; i++) { // Sucht schließlich nach enthaltenem Inhalt!
                    int r = (startrow + i) % dgv.Rows.Count;
                    for (int c = 0; c < dgv.Columns.Count && rc == -1; c++) {
                        string str = (dgv.Rows[r].Cells[c].Value == null) ? "" : dgv.Rows[r].Cells[c].Value.ToString();
                        if (str.IndexOf(s, StringComparison.OrdinalIgnoreCase) != -1) rc = r;
                    }
                }

                // When no pass finds a row, the selection and scroll position stay as they were.
                if (rc != -1) {
                    dgv.ClearSelection();
                    dgv.FirstDisplayedScrollingRowIndex = rc;
                    dgv.Rows[rc].Selected = true;
                }
            }
        }

        /// <summary>
        /// Searches again on every keystroke, starting after the current match, so typing narrows
        /// the search from where it stands.
        /// </summary>
        private void tstUSearch_TextChanged(object sender, EventArgs e) {
            FindInDGV(dataGridViewU, tstUSearch.Text);
        }

        /// <summary>
        /// Repeats the same search; as it starts after the selected row, each click moves to the
        /// next match.
        /// </summary>
        private void tsbUFindNext_Click(object sender, EventArgs e) {
            FindInDGV(dataGridViewU, tstUSearch.Text);
        }

        /// <summary>
        /// Same search behaviour for the group grid and its own search box.
        /// </summary>
        private void tstGSearch_TextChanged(object sender, EventArgs e) {
            FindInDGV(dataGridViewG, tstGSearch.Text);
        }

        private void tsbGFindNext_Click(object sender, EventArgs e) {
            FindInDGV(dataGridViewG, tstGSearch.Text);
        }

        /// <summary>
        /// Changing the caption is the only place OK is enabled or disabled after load, so every
        /// change to SelAnz must be followed by a caption update.
        /// </summary>
        private void tsbSel_TextChanged(object sender, EventArgs e) {
            buttonOK.Enabled = (Context.RunContext.SelAnz > 0);
        }

    }
}
