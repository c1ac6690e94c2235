/*
 * A fixed dialog with four buttons, each setting a different DialogResult that closes the modal
 * box. ShowBox creates, shows and disposes one instance, so callers only switch on the returned
 * value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asked on exit with unsaved text: Yes saves and closes, No closes without saving, Cancel
    /// stays, Abort stays with the document closed.
    /// </summary>
    public class ClosingForm : Form
    {
        private Label _msglabel;
        private Button _yesbtn;
        private Button _nobtn;
        private Button _abortbtn;
        private Button _cancelbtn;

        public ClosingForm()
        {
            InitializeComponent();
        }

        /// <summary>Shows the box and returns the chosen result.</summary>
        public static DialogResult ShowBox()
        {
            using (ClosingForm form = new ClosingForm())
            {
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Enter chooses Save and exit and Esc chooses Cancel, as set by AcceptButton and
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            _msglabel = new Label();
            _yesbtn = new Button();
            _nobtn = new Button();
            _abortbtn = new Button();
            _cancelbtn = new Button();

            _msglabel.SetBounds(12, 12, 436, 40);
            _msglabel.Text = "The text has been changed.\r\nDo you want to save it before closing?";
            _yesbtn.SetBounds(12, 60, 100, 25);
            _yesbtn.Text = "&Save and exit";
            _yesbtn.DialogResult = DialogResult.Yes;
            _nobtn.SetBounds(124, 60, 100, 25);
            _nobtn.Text = "E&xit, don't save";
            _nobtn.DialogResult = DialogResult.No;
            _abortbtn.SetBounds(236, 60, 100, 25);
            _abortbtn.Text = "Close &document";
            _abortbtn.DialogResult = DialogResult.Abort;
            _cancelbtn.SetBounds(348, 60, 100, 25);
            _cancelbtn.Text = "Cancel";
            _cancelbtn.DialogResult = DialogResult.Cancel;

            Text = "Exit";
            ClientSize = new Size(460, 97);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = _yesbtn;
            CancelButton = _cancelbtn;
            Controls.AddRange(new Control[] { _msglabel, _yesbtn, _nobtn, _abortbtn, _cancelbtn });
        }
    }
}
