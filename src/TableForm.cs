using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class TableForm : Form
    {
        public string BBCode;
    }
}
