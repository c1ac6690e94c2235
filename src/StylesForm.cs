using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class StylesForm : Form
    {
        public string CSStyle;
        public StylesForm(string css) { }
    }
}
