/*
 * Fills an about box from the shared RunContext when it loads, and OK only closes it.
 */
using System;
using System.Windows.Forms;
using static PRILARIX.WelvaVik.Context;

namespace PRILARIX.WelvaVik
{
    public partial class Info : Form
    {
        public Info()
        {
            InitializeComponent();
        }

        private void Info_Load(object sender, EventArgs e)
        {
            labelVersion.Text = "Version " + Application.ProductVersion;
            // Shows the licensed RZBK only while RunContext.Lizenziert is set, otherwise the demo
            // text.
            labelLizenz.Text = RunContext.Lizenziert ? "lizenziert für RZBK " + RunContext.LizRZBK : "Demoversion";
            labelUser.Text = "Benutzer: " + RunContext.GetUserDisplayString(RunContext.UserName);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
