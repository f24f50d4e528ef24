using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace dordeRa.Forms
{
    /// <summary>
    /// Asks for the id of the cash session whose closing method 0 (Job1) puts back in the queue.
    /// </summary>
    internal partial class FormGetGUID : Form
    {
        public FormGetGUID(string culture, ResourceManager rm_language)
        {
            InitializeComponent();
            Text = rm_language.GetString("FormGetGUIDName", CultureInfo.InvariantCulture);
            LabelGetGUID.Text = rm_language.GetString("LabelGetGUID", CultureInfo.InvariantCulture);
            ButtonOk.Text = rm_language.GetString("ButtonOk", CultureInfo.InvariantCulture);
            ButtonCancel.Text = rm_language.GetString("ButtonCancel", CultureInfo.InvariantCulture);
        }
    }
}
