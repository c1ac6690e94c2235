using System.Windows.Forms;
namespace BBCeditor
{
    // PLACEHOLDER
    public class ImageForm : Form
    {
        public string BBCode;
        public ImageForm(string documentFolder) { }
        public void SetAttachmentNumber(int n) { }
        public void SetImagePath(string path) { }
    }
}
