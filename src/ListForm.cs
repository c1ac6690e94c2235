/*
 * A modal dialog with a bulleted or numbered choice and a multiline item box. OK's click handler
 * builds BBCode before the OK result closes the form, and the caller reads it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Asks for a list kind and its items, one a line; OK builds the list code the list button
    /// inserts at the caret.
    /// </summary>
    public class ListForm : Form
    {
        private string _bbcode;
        private RadioButton bulletRB;
        private RadioButton numberRB;
        private Label itemsLbl;
        private TextBox itemsTB;
        private Button okBtn;
        private Button cancelBtn;

        public ListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "[list]\n[*]a\n[*]b\n[/list]" ("[list=1]" when numbered); null after Cancel or with no
        /// items. Blank lines give no item.
        /// </summary>
        public string BBCode
        {
            get { return _bbcode; }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            string items = "";
            foreach (string line in itemsTB.Lines)
            {
                // Lines made only of whitespace are skipped, but kept lines go in untrimmed,
                // leading spaces included.
                if (line.Trim().Length > 0)
                {
                    items += "[*]" + line + "\n";
                }
            }
            _bbcode = null;
            if (items.Length > 0)
            {
                // E.g. the lines "a", "" and "b" with Numbered give [list=1], [*]a, [*]b and
                // [/list], each line ended by \n except the last.
                _bbcode = (numberRB.Checked ? "[list=1]" : "[list]") + "\n" + items + "[/list]";
            }
        }

        private void InitializeComponent()
        {
            bulletRB = new RadioButton();
            numberRB = new RadioButton();
            itemsLbl = new Label();
            itemsTB = new TextBox();
            okBtn = new Button();
            cancelBtn = new Button();
            this.SuspendLayout();
            bulletRB.AutoSize = true;
            bulletRB.Checked = true;
            bulletRB.Location = new Point(12, 12);
            bulletRB.Text = "Bulleted";
            numberRB.AutoSize = true;
            numberRB.Location = new Point(110, 12);
            numberRB.Text = "Numbered";
            itemsLbl.AutoSize = true;
            itemsLbl.Location = new Point(12, 40);
            itemsLbl.Text = "Items (one a line):";
            itemsTB.AcceptsReturn = true;
            itemsTB.Location = new Point(12, 58);
            itemsTB.Multiline = true;
            itemsTB.ScrollBars = ScrollBars.Vertical;
            itemsTB.Size = new Size(236, 120);
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(92, 190);
            okBtn.Size = new Size(75, 23);
            okBtn.Text = "OK";
            okBtn.Click += new EventHandler(okBtn_Click);
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(173, 190);
            cancelBtn.Size = new Size(75, 23);
            cancelBtn.Text = "Cancel";
            this.AcceptButton = okBtn;
            this.CancelButton = cancelBtn;
            this.ClientSize = new Size(260, 225);
            this.Controls.Add(bulletRB);
            this.Controls.Add(numberRB);
            this.Controls.Add(itemsLbl);
            this.Controls.Add(itemsTB);
            this.Controls.Add(okBtn);
            this.Controls.Add(cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert list";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
