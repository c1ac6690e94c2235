using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class UrlForm : Form
    {
        public string BBCode;
    }
}
