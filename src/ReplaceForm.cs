using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ReplaceForm : Form
    {
        public ReplaceForm(Form1 form1) { }
    }
}
