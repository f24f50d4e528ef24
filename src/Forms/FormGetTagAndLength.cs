using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace dordeRa.Forms
{
    /// <summary>
    /// Asks for the tag and the length to cut its values to for method 12 (Job13).
    /// </summary>
    internal partial class FormGetTagAndLength : Form
    {
        public FormGetTagAndLength(string culture, ResourceManager rm_language)
        {
            InitializeComponent();
            Text = rm_language.GetString("FormGetTagAndLengthName", CultureInfo.InvariantCulture);
            LabelTag.Text = rm_language.GetString("LabelTag", CultureInfo.InvariantCulture);
            LabelLength.Text = rm_language.GetString("LabelLength", CultureInfo.InvariantCulture);
            ButtonOk.Text = rm_language.GetString("ButtonOk", CultureInfo.InvariantCulture);
            ButtonCancel.Text = rm_language.GetString("ButtonCancel", CultureInfo.InvariantCulture);
        }
    }
}
