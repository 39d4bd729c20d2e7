/*
 * Shows the bulletin board directories in a read-only grid and passes the chosen directory number
 * back through SelDirNr. The caller sets DisplayTitle, ShowPermCols and ShowFTypeCols before
 * showing the form, since the Shown handler reads them, hides column groups and then fills the
 * grid. Each row's Tag carries a 1-based directory number, which OK or a double-click parses back;
 * cancel or a parse failure leaves 0.
 */
using System;
using System.Windows.Forms;

namespace PRILARIX.WelvaVik
{
    public partial class DirSelect : Form
    {
        public DirSelect()
        {
            InitializeComponent();
        }

        public string DisplayTitle;
        public bool ShowPermCols;      //auf true Setzen, wenn bei Auswahlliste vorhanden / Rechte-Spalten sollen angezeigt werden
        public bool ShowFTypeCols;     //auf true Setzen, wenn bei Auswahlliste vorhanden / Dateityp-Spalten sollen angezeigt werden
        /// <summary>
        /// Zero means no directory was chosen; both buttons use DialogResult.Cancel, so this field,
        /// not the dialog result, tells OK from cancel.
        /// </summary>
        public int SelDirNr = 0;

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Tags look like "DIR#7", and Substring(4) drops "DIR#" to leave "7"; with no row
                // selected, SelectedRows[0] throws and the catch sets 0.
                SelDirNr = Context.RunContext.String2Int(dataGridView1.SelectedRows[0].Tag.ToString().Substring(4));
            }
            catch
            {
                SelDirNr = 0;
            }
            Close();
        }

        private void Abbruch_Click(object sender, EventArgs e)
        {
            SelDirNr = 0;
            Close();
        }

        public void FillDirList()
        {
            DataGridView grid = dataGridView1;

            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            grid.Rows.Clear();
            // Rows.Add(count) rejects a count below one, so an empty list skips it and leaves the
            // grid empty.
            if (Context.RunContext.BulletinBoardWindow.bbDirAnz > 0)
            {
                grid.Rows.Add(Context.RunContext.BulletinBoardWindow.bbDirAnz);
            }
            int ind=0;
            // bbDirList is read from index 1 to bbDirAnz while grid rows start at 0, hence ind = l
            // - 1.
            for (int l = 1; l <= Context.RunContext.BulletinBoardWindow.bbDirAnz; l++)
            {
                ind = l - 1;
                grid.Rows[ind].Tag = "DIR#" + l ;
                grid.Rows[ind].Cells["CDIR"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].Name;
                string path = "";
                // Walks Parent links up to 0, prepending each name: directory 3 "Sub" with parent
                // 1 "Docs", whose parent is 0, gives "\Docs\Sub".
                for (int p = l; p != 0; p = Context.RunContext.BulletinBoardWindow.bbDirList[p].Parent)
                    path = @"\" + Context.RunContext.BulletinBoardWindow.bbDirList[p].Name + path;
                grid.Rows[ind].Cells["CPATH"].Value = path;
                grid.Rows[ind].Cells["CTEXT"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].Description;
                grid.Rows[ind].Cells["CPERMI"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].InheritPerms;
                grid.Rows[ind].Cells["CPERMREAD"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].PermRead;
                grid.Rows[ind].Cells["CPERMMODIFY"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].PermModify;
                grid.Rows[ind].Cells["CPERMDELETE"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].PermDelete;
                grid.Rows[ind].Cells["CFTYPEI"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].InheritFTypes;
                grid.Rows[ind].Cells["CWHITELIST"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].Whitelist;
                grid.Rows[ind].Cells["CBLACKLIST"].Value = Context.RunContext.BulletinBoardWindow.bbDirList[l].Blacklist;
            }
            // Auto-sizing is off during filling and turned on once here, so columns are measured
            // after all values are set.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      }

        private void DirSelect_Shown(object sender, EventArgs e)
        {
            this.Text = DisplayTitle;
            DataGridView grid = dataGridView1;

            //Spalten für Rechte (z.B. für das Transfer-Fenster auszublenden)
            grid.Columns["CPERMI"].Visible =
            grid.Columns["CPERMREAD"].Visible =
            grid.Columns["CPERMMODIFY"].Visible =
            grid.Columns["CPERMDELETE"].Visible = this.ShowPermCols;

            //Spalten für Dateitypen (z.B. bei BulletinBoardAdd-Aufruf auszublenden)
            grid.Columns["CFTYPEI"].Visible =
            grid.Columns["CWHITELIST"].Visible =
            grid.Columns["CBLACKLIST"].Visible = this.ShowFTypeCols;

            FillDirList();
      }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The OK handler reads neither argument, so null is passed for both.
            buttonOK_Click(null, null);
        }
    }
}
