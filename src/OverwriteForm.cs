using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class OverwriteForm : Form
    {
        public static DialogResult ShowBox(string fileName) { return DialogResult.Cancel; }
    }
}
