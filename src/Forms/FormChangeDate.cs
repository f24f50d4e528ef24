/*
 * Shows a fixed-size dialog with an old-date and a new-date text box, which the caller reads
 * through their public fields after ShowDialog returns OK. Enter acts as OK and Esc as Cancel.
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace dordeRa.Forms
{
    /// <summary>
    /// Asks for the date to replace and its replacement (yyyy-MM-dd) for method 2 (Job3).
    /// </summary>
    internal partial class FormChangeDate : Form
    {
        public FormChangeDate(string culture, ResourceManager rm_language)
        {
            // Must run before the caption assignments, because the controls do not exist until it
            // creates them.
            InitializeComponent();
            Text = rm_language.GetString("FormChangeDateName", CultureInfo.InvariantCulture);
            LabelOldDate.Text = rm_language.GetString("LabelOldDate", CultureInfo.InvariantCulture);
            LabelNewDate.Text = rm_language.GetString("LabelNewDate", CultureInfo.InvariantCulture);
            ButtonOk.Text = rm_language.GetString("ButtonOk", CultureInfo.InvariantCulture);
            ButtonCancel.Text = rm_language.GetString("ButtonCancel", CultureInfo.InvariantCulture);
        }
    }
}
