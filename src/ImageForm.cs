/*
 * A modal dialog with two radio choices: a typed or browsed image path, or an attachment kind and
 * number. Nothing is built until OK's click handler runs; it fills BBCode before the OK
 * DialogResult closes the form. The caller may preset the number and path before showing the form
 * and reads BBCode after it closes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks for an image (typed or browsed) or an attachment number and kind; OK builds the code
    /// the image button inserts at the caret, or puts in place of the selection.
    /// </summary>
    public class ImageForm : Form
    {
        private readonly string _documentfolder;
        private string _bbcode;
        private RadioButton imageRB;
        private TextBox pathTB;
        private Button browseBtn;
        private RadioButton attachRB;
        private ComboBox kindCB;
        private NumericUpDown attachNUD;
        private Button okBtn;
        private Button cancelBtn;
        private OpenFileDialog imageOFD;

        /// <summary>
        /// documentFolder is the open document's folder ending with the path separator, or empty.
        /// </summary>
        public ImageForm(string documentFolder)
        {
            _documentfolder = documentFolder;
            InitializeComponent();
        }

        /// <summary>
        /// "[img]path[/img]", the path relative when it lies under the document folder, or
        /// "[attachimg=n]" and the like; null after Cancel or with no image path.
        /// </summary>
        public string BBCode
        {
            get { return _bbcode; }
        }

        /// <summary>
        /// Presets the attachment number (the caller offers the highest one in the text plus one).
        /// </summary>
        public void SetAttachmentNumber(int n)
        {
            // NumericUpDown throws ArgumentOutOfRangeException below its Minimum of 1, so n must
            // be at least 1.
            attachNUD.Value = n;
        }

        /// <summary>
        /// Presets the image field (the caller passes the selected text).
        /// </summary>
        public void SetImagePath(string path)
        {
            pathTB.Text = path;
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            // Browsing starts in the document's folder when there is one, so a file picked there
            // becomes relative on OK.
            if (!string.IsNullOrEmpty(_documentfolder))
            {
                imageOFD.InitialDirectory = _documentfolder;
            }
            if (imageOFD.ShowDialog(this) == DialogResult.OK)
            {
                pathTB.Text = imageOFD.FileName;
                // Picking a file also switches the choice back to the image option.
                imageRB.Checked = true;
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Reset first, so an empty path yields null rather than an earlier result.
            _bbcode = null;
            if (attachRB.Checked)
            {
                // E.g. kind attachthumb and number 3 give [attachthumb=3]; the invariant culture
                // keeps the digits plain.
                _bbcode = "[" + kindCB.Text + "=" + ((int)attachNUD.Value).ToString(CultureInfo.InvariantCulture) + "]";
            }
            else if (!string.IsNullOrEmpty(pathTB.Text))
            {
                string path = pathTB.Text;
                // An ordinal, case-sensitive prefix test: with folder C:\Docs\ the path
                // C:\Docs\img\a.png becomes img\a.png, but c:\docs\img\a.png stays absolute.
                if (!string.IsNullOrEmpty(_documentfolder) && path.StartsWith(_documentfolder, StringComparison.Ordinal))
                {
                    path = path.Substring(_documentfolder.Length);
                }
                _bbcode = "[img]" + path + "[/img]";
            }
        }

        private void InitializeComponent()
        {
            imageRB = new RadioButton();
            pathTB = new TextBox();
            browseBtn = new Button();
            attachRB = new RadioButton();
            kindCB = new ComboBox();
            attachNUD = new NumericUpDown();
            okBtn = new Button();
            cancelBtn = new Button();
            imageOFD = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(attachNUD)).BeginInit();
            this.SuspendLayout();
            imageRB.AutoSize = true;
            imageRB.Checked = true;
            imageRB.Location = new Point(12, 12);
            imageRB.Text = "Image:";
            pathTB.Location = new Point(30, 36);
            pathTB.Size = new Size(229, 20);
            browseBtn.Location = new Point(265, 34);
            browseBtn.Size = new Size(75, 23);
            browseBtn.Text = "Browse...";
            browseBtn.Click += new EventHandler(browseBtn_Click);
            attachRB.AutoSize = true;
            attachRB.Location = new Point(12, 68);
            attachRB.Text = "Attachment:";
            kindCB.DropDownStyle = ComboBoxStyle.DropDownList;
            kindCB.Items.AddRange(new object[] { "attach", "attachimg", "attachthumb", "attachurl", "attachmini" });
            kindCB.Location = new Point(30, 92);
            kindCB.SelectedIndex = 0;
            kindCB.Size = new Size(120, 21);
            attachNUD.Location = new Point(160, 92);
            attachNUD.Minimum = 1;
            attachNUD.Maximum = int.MaxValue;
            attachNUD.Size = new Size(80, 20);
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(184, 128);
            okBtn.Size = new Size(75, 23);
            okBtn.Text = "OK";
            okBtn.Click += new EventHandler(okBtn_Click);
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(265, 128);
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.Text = "Cancel";
            imageOFD.Filter = "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp|All files|*.*";
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.ClientSize = new Size(352, 163);
            this.Controls.Add(imageRB);
            this.Controls.Add(pathTB);
            this.Controls.Add(browseBtn);
            this.Controls.Add(attachRB);
            this.Controls.Add(kindCB);
            this.Controls.Add(attachNUD);
            this.Controls.Add(okBtn);
            this.Controls.Add(cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert image";
            ((System.ComponentModel.ISupportInitialize)(attachNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
