using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class SizeForm : Form
    {
        public int CustomFontSize;
    }
}
