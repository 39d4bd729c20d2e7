/*
 * Shows a modal wait dialog that keeps trying to take the exclusive write lock on the crypto
 * container. It tries once when the form is shown and again on each timer tick, until the lock is
 * obtained or the user cancels. TryLock reads the lock file and releases a lock older than
 * TlwLockTimeLimit seconds. It then asks ccAccess for exclusive access: on success it sets
 * LockSecured and closes the form, otherwise it shows who holds the lock. Callers read LockSecured
 * after the dialog has closed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    /// <summary>
    /// Wartet, solange ein anderer Benutzer den Crypto-Container sperrt, und versucht jede Sekunde,
    /// die Sperre zu erhalten. Eine Sperre, die älter als TlwLockTimeLimit Sekunden ist, wird
    /// automatisch zurückgesetzt (0 = nie).
    /// </summary>
    public partial class WaitLock : Form
    {
        /// <summary>
        /// Result for the caller once the dialog is gone: true only after TryLock obtained the
        /// lock, and set back to false by the cancel button.
        /// </summary>
        public bool LockSecured;

        public WaitLock()
        {
            InitializeComponent();
        }

        private void WaitLock_Shown(object sender, EventArgs e)
        {
            TryLock();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            TryLock();
        }

        private void WaitLock_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the ticks so that no further TryLock runs once the dialog is closed.
            timer1.Stop();
        }

        private void TryLock()
        {
            string lockFile = Path.Combine(RunContext.StoreDir, CryptoContainerAccess.TlwLockFileName);
            string[] lines = new string[0];
            // A missing or unreadable lock file leaves lines empty, so the age check and the
            // holder message are both skipped and only the lock attempt runs.
            try { lines = File.ReadAllLines(lockFile, Encoding.Default); }
            catch { }

            // Only a lock file of exactly three lines (time, user, workstation) is judged, and a
            // limit of 0 turns this off. Example: with a limit of 300 and a lock written 400
            // seconds ago, 400 > 300, so the lock is released before the attempt below.
            if (lines.Length == 3 && RunContext.TlwLockTimeLimit > 0 &&
                DateTime.Now.Subtract(RunContext.String2DateTime(lines[0])).TotalSeconds > RunContext.TlwLockTimeLimit)
                RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);

            // The attempt comes after any stale release, so a lock that was just cleared can be
            // taken in the same call.
            if (RunContext.ccAccess.EnsureExclusiveAccessTLW(false, false))
            {
                LockSecured = true;
                BeginInvoke(new MethodInvoker(Close));  // als Nachricht, damit die modale Schleife sofort endet
            }
            else if (lines.Length == 3)
                labelLock.Text = "Der Crypto-Container ist seit " + lines[0] + " durch " + RunContext.GetUserDisplayString(lines[1]) +
                                 " (Arbeitsplatz " + lines[2] + ") für Schreibzugriffe gesperrt.\n\nBitte warten Sie, bis die Sperre aufgehoben wird.";
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            LockSecured = false;
            Close();
        }
    }
}
