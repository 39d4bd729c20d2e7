/*
 * Migrate holds exclusive TLW access for the whole run, collects file codes from the layout
 * opposite to the current mode, then for each code copies every existing extension through one
 * temp file into the current layout and removes the code from the source. The Start button runs it
 * under a wait cursor and reports the count or the lock failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    /// <summary>
    /// Übernimmt die Transfer-Dateien (.dat und .info) aus der anderen Containerart in die, die
    /// CONTAINERMODE in TLW.ini vorgibt: aus dem Sammel-Container nach CC/ oder umgekehrt.
    /// </summary>
    public partial class Migration : Form
    {
        public Migration()
        {
            InitializeComponent();
        }

        private void Migration_Load(object sender, EventArgs e)
        {
            labelMode.Text = "Aktueller Modus (CONTAINERMODE=" + (RunContext.SplitContainerMode ? "1): ein Crypto-Container je Datei" : "0): ein gemeinsamer Crypto-Container");
        }

        /// <summary> Anzahl der übernommenen Dateien, -1 ohne Zugriff auf den Container </summary>
        public int Migrate()
        {
            // Without the lock nothing is read or changed, and -1 keeps this apart from a run that
            // found zero files.
            if (!RunContext.ccAccess.EnsureExclusiveAccessTLW(false, true)) return -1;
            try
            {
                List<string> fileCodes = new List<string>();
                // In split mode the source is the common ZIP: codes are entry names without
                // extension, deduplicated because "A.dat" and "A.info" both yield "A". Otherwise
                // every file name in StoreDirCC is a code, and a missing directory gives none.
                if (RunContext.SplitContainerMode)
                {
                    using (ZipFile zip = ZipFile.Read(Path.Combine(RunContext.StoreDir, DEF.CRYPTOCONTAINERFILETLW)))
                        foreach (ZipEntry e in zip)
                            if (Path.GetExtension(e.FileName) == DEF.DATEXT || Path.GetExtension(e.FileName) == DEF.INFOEXT)
                                if (!fileCodes.Contains(Path.GetFileNameWithoutExtension(e.FileName)))
                                    fileCodes.Add(Path.GetFileNameWithoutExtension(e.FileName));
                }
                else if (Directory.Exists(RunContext.StoreDirCC))
                    foreach (string cName in Directory.GetFiles(RunContext.StoreDirCC))
                        fileCodes.Add(Path.GetFileName(cName));

                // Deleting the fixed temp path before each Get means File.Exists below only sees a
                // file that this Get produced.
                string tName = Path.Combine(Path.GetTempPath(), "Migration.tmp");
                foreach (string fileCode in fileCodes)
                {
                    foreach (string ext in new string[] { DEF.DATEXT, DEF.INFOEXT })
                    {
                        File.Delete(tName);
                        if (RunContext.SplitContainerMode) RunContext.ccAccess.GetFileCommon(tName, fileCode + ext);
                        else RunContext.ccAccess.GetFileSplit(tName, fileCode + ext);
                        if (File.Exists(tName))
                        {
                            if (RunContext.SplitContainerMode) RunContext.ccAccess.StoreFileSplit(tName, fileCode + ext);
                            else RunContext.ccAccess.StoreFileCommon(tName, fileCode + ext);
                        }
                    }
                    File.Delete(tName);
                    // The source entry is removed per code even when neither extension was found
                    // there.
                    if (RunContext.SplitContainerMode) RunContext.ccAccess.RemoveFileCommon(fileCode);
                    else RunContext.ccAccess.RemoveFileSplit(fileCode);
                }
                // Counts codes, not files: a code with both .dat and .info counts once.
                return fileCodes.Count;
            }
            finally
            {
                RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);
            }
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int moved = Migrate();
            this.Cursor = Cursors.Default;
            labelResult.Text = moved < 0 ? "Kein Zugriff auf den Crypto-Container - es wurde nichts übernommen." : moved + " Dateien übernommen.";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
