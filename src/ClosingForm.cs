using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ClosingForm : Form
    {
        public static DialogResult ShowBox() { return DialogResult.Cancel; }
    }
}
