using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class KeysForm : Form
    {
        
    }
}
