using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ListForm : Form
    {
        public string BBCode;
    }
}
