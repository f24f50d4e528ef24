using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace dordeRa.Forms
{
    /// <summary>
    /// Asks for the path of the old database whose queue method 8 (Job9) copies.
    /// </summary>
    internal partial class FormGetPathOldDB : Form
    {
        public FormGetPathOldDB(string culture, ResourceManager rm_language)
        {
            InitializeComponent();
            Text = rm_language.GetString("FormGetPathOldDBName", CultureInfo.InvariantCulture);
            LabelGetPath.Text = rm_language.GetString("LabelGetPath", CultureInfo.InvariantCulture);
            ButtonOk.Text = rm_language.GetString("ButtonOk", CultureInfo.InvariantCulture);
            ButtonCancel.Text = rm_language.GetString("ButtonCancel", CultureInfo.InvariantCulture);
        }
    }
}
