/*
 * A four-button fixed dialog whose buttons return Retry, Ignore, Abort or Cancel, the values
 * callers switch on. Enter overwrites and Esc cancels. ShowBox fills in the message, shows the box
 * modally and disposes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks what to do with an existing file when saving: Retry overwrites, Ignore appends,
    /// Abort chooses another name, Cancel cancels the save.
    /// </summary>
    public class OverwriteForm : Form
    {
        private Label _msglabel;
        private Button _overwritebtn;
        private Button _appendbtn;
        private Button _anotherbtn;
        private Button _cancelbtn;

        public OverwriteForm()
        {
            InitializeComponent();
        }

        /// <summary>Shows the box for the file and returns the chosen result.</summary>
        public static DialogResult ShowBox(string fileName)
        {
            using (OverwriteForm form = new OverwriteForm())
            {
                // The label gets its text here because InitializeComponent leaves it empty; its
                // 72-pixel height gives a long file name room on its own line.
                form._msglabel.Text = "The file already exists:\r\n" + fileName + "\r\n\r\nWhat do you want to do?";
                return form.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            _msglabel = new Label();
            _overwritebtn = new Button();
            _appendbtn = new Button();
            _anotherbtn = new Button();
            _cancelbtn = new Button();

            _msglabel.SetBounds(12, 12, 436, 72);
            _overwritebtn.SetBounds(12, 92, 100, 25);
            _overwritebtn.Text = "&Overwrite";
            _overwritebtn.DialogResult = DialogResult.Retry;
            _appendbtn.SetBounds(124, 92, 100, 25);
            _appendbtn.Text = "&Append";
            _appendbtn.DialogResult = DialogResult.Ignore;
            _anotherbtn.SetBounds(236, 92, 100, 25);
            _anotherbtn.Text = "Choose a&nother";
            _anotherbtn.DialogResult = DialogResult.Abort;
            _cancelbtn.SetBounds(348, 92, 100, 25);
            _cancelbtn.Text = "Cancel";
            _cancelbtn.DialogResult = DialogResult.Cancel;

            Text = "File exists";
            ClientSize = new Size(460, 129);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = _overwritebtn;
            CancelButton = _cancelbtn;
            Controls.AddRange(new Control[] { _msglabel, _overwritebtn, _appendbtn, _anotherbtn, _cancelbtn });
        }
    }
}
