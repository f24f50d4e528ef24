/*
 * Shows a fixed-size dialog with an old-number and a new-number text box, which the caller reads
 * through their public fields after ShowDialog returns OK. Enter and Esc close it as OK and
 * Cancel.
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace dordeRa.Forms
{
    /// <summary>
    /// Asks for the number to replace and its replacement for method 3 (Job4).
    /// </summary>
    internal partial class FormGetOldAndNewNumbers : Form
    {
        public FormGetOldAndNewNumbers(string culture, ResourceManager rm_language)
        {
            InitializeComponent();
            // The invariant culture reads the neutral resources, so the passed ResourceManager
            // decides the language. A missing key yields null, which shows an empty caption.
            Text = rm_language.GetString("FormGetOldAndNewNumbersName", CultureInfo.InvariantCulture);
            LabelOldNumber.Text = rm_language.GetString("LabelOldNumber", CultureInfo.InvariantCulture);
            LabelNewNumber.Text = rm_language.GetString("LabelNewNumber", CultureInfo.InvariantCulture);
            ButtonOk.Text = rm_language.GetString("ButtonOk", CultureInfo.InvariantCulture);
            ButtonCancel.Text = rm_language.GetString("ButtonCancel", CultureInfo.InvariantCulture);
        }
    }
}
