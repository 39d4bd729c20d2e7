/*
 * Generic one-line input dialog: the caller sets the public fields before showing it, Load copies
 * them into the controls, and after closing the caller reads OK and InputText. The OK button
 * starts disabled and is enabled only while the box holds text.
 */
using System;
using System.Windows.Forms;

namespace PRILARIX.WelvaVik
{
    public partial class InputForm : Form
    {
        public string Explanation;
        public string InputText;
        public bool PwdMode;                // Eingabe maskieren (Kennwort)
        public string IconName;             // anzuzeigendes Bild aus imageList1
        public bool OK;                     // nur nach OK true

        public InputForm()
        {
            InitializeComponent();
        }

        private void InputForm_Load(object sender, EventArgs e)
        {
            labelExplanation.Text = Explanation;
            textBoxInput.UseSystemPasswordChar = PwdMode;
            // Assigning a non-empty preset fires TextChanged, which enables OK right away.
            textBoxInput.Text = InputText;
            if (!String.IsNullOrEmpty(IconName)) pictureBoxIcon.Image = imageList1.Images[IconName];
        }

        private void textBoxInput_TextChanged(object sender, EventArgs e)
        {
            // ohne Eingabe kein OK (z.B. leerer ZIP-Dateiname)
            buttonOK.Enabled = !String.IsNullOrEmpty(textBoxInput.Text);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // InputText is overwritten only here, so after a cancel it still holds the caller's
            // preset.
            InputText = textBoxInput.Text;
            OK = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            OK = false;
            Close();
        }
    }
}
