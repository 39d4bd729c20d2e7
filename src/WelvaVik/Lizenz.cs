/*
 * Licence dialog: shows the stored RZBK and licence code, and on OK passes the trimmed entries to
 * SetLicence, which rejects them unless RunContext.CheckLizCode accepts the pair. On rejection the
 * dialog stays open with an error message.
 */
using System;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    public partial class Lizenz : Form
    {
        public Lizenz()
        {
            InitializeComponent();
        }

        private void Lizenz_Load(object sender, EventArgs e)
        {
            textBoxRZBK.Text = RunContext.LizRZBK;
            textBoxCode.Text = RunContext.LizCode;
        }

        /// <summary>
        /// Übernimmt RZBK und Lizenzcode nur, wenn CheckLizCode sie annimmt, und legt sie in den
        /// Metadaten des Crypto-Containers ab.
        /// </summary>
        public bool SetLicence(string rzbk, string code)
        {
            if (!RunContext.CheckLizCode(rzbk, code)) return false;

            RunContext.LizRZBK = rzbk;
            RunContext.LizCode = code;
            // The values are written only if exclusive access is obtained; otherwise they stay in
            // RunContext for this run and the method still returns true.
            if (RunContext.ccAccess.EnsureExclusiveAccessTLW(false, true))
            {
                try
                {
                    RunContext.WriteCfgData();
                }
                finally
                {
                    // Release sits in finally so the lock is given back even when WriteCfgData
                    // throws.
                    RunContext.ccAccess.ReleaseExclusiveAccessTLW(false);
                }
            }
            RunContext.CheckLicence();
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (SetLicence(textBoxRZBK.Text.Trim(), textBoxCode.Text.Trim()))
                Close();
            else
                MessageBox.Show("Der Lizenzcode ist für die angegebene RZBK nicht gültig.", "Lizenz", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
