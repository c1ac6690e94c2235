/*
 * Dialog that turns an address and optional link text into a BBCode url tag in its OK handler. The
 * caller reads BBCode afterwards and gets null when nothing was built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks for a link address and its optional text; OK builds the code the URL button inserts
    /// at the caret.
    /// </summary>
    public class UrlForm : Form
    {
        private string _bbcode;
        private Label addressLbl;
        private TextBox addressTB;
        private Label textLbl;
        private TextBox textTB;
        private Button okBtn;
        private Button cancelBtn;

        public UrlForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "[url=address]text[/url]", or "[url]address[/url]" without text; null after Cancel or
        /// with no address.
        /// </summary>
        public string BBCode
        {
            get { return _bbcode; }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Resetting first means an empty address leaves null, even if this handler ran before.
            _bbcode = null;
            if (string.IsNullOrEmpty(addressTB.Text))
            {
                // The button still closes the dialog with OK, so the caller sees OK together with
                // a null BBCode.
                return;
            }
            if (string.IsNullOrEmpty(textTB.Text))
            {
                _bbcode = "[url]" + addressTB.Text + "[/url]";
            }
            else
            {
                // Address example.org with text Home gives [url=example.org]Home[/url].
                _bbcode = "[url=" + addressTB.Text + "]" + textTB.Text + "[/url]";
            }
        }

        private void InitializeComponent()
        {
            addressLbl = new Label();
            addressTB = new TextBox();
            textLbl = new Label();
            textTB = new TextBox();
            okBtn = new Button();
            cancelBtn = new Button();
            this.SuspendLayout();
            addressLbl.AutoSize = true;
            addressLbl.Location = new Point(12, 15);
            addressLbl.Text = "Address:";
            addressTB.Location = new Point(80, 12);
            addressTB.Size = new Size(260, 20);
            textLbl.AutoSize = true;
            textLbl.Location = new Point(12, 41);
            textLbl.Text = "Text:";
            textTB.Location = new Point(80, 38);
            textTB.Size = new Size(260, 20);
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(184, 70);
            okBtn.Size = new Size(75, 23);
            okBtn.Text = "OK";
            okBtn.Click += new EventHandler(okBtn_Click);
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(265, 70);
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.Text = "Cancel";
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.ClientSize = new Size(352, 105);
            this.Controls.Add(addressLbl);
            this.Controls.Add(addressTB);
            this.Controls.Add(textLbl);
            this.Controls.Add(textTB);
            this.Controls.Add(okBtn);
            this.Controls.Add(cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert link";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
