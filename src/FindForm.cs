using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class FindForm : Form
    {
        public FindForm(Form1 form1) { }
    }
}
