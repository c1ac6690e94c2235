/*
 * Find next hands the search to FindForm.FindNext on the main form's editor box. Replace and
 * Replace all do their own matching with Comparison, driven by the same Match case box. The
 * editor's selection is kept visible while this dialog is open and hidden again when it closes.
 * Replace all rebuilds the whole text in one pass and assigns it back only when at least one match
 * was found.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Non-modal find and replace in the editor: Find next as in FindForm, Replace swaps the
    /// selected match and moves on, Replace all swaps every occurrence and reports the count.
    /// </summary>
    public class ReplaceForm : Form
    {
        private readonly Form1 _form1;
        private TextBox findTB;
        private TextBox replaceTB;
        private CheckBox matchCB;
        private Button findBtn;
        private Button replaceBtn;
        private Button replaceAllBtn;
        private Button closeBtn;
        private Label statusLbl;

        public ReplaceForm(Form1 form1)
        {
            _form1 = form1;
            InitializeComponent();
            // With HideSelection off, the match selected by FindNext stays highlighted while focus
            // is in this dialog; the FormClosed handler turns it back on.
            _form1.codeTB.HideSelection = false;
            FormClosed += delegate { _form1.codeTB.HideSelection = true; };
        }

        private StringComparison Comparison
        {
            // Match case checked gives an exact ordinal compare; unchecked ignores case, also
            // ordinally.
            get { return matchCB.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; }
        }

        private void findBtn_Click(object sender, EventArgs e)
        {
            statusLbl.Text = BBCeditor.FindForm.FindNext(_form1.codeTB, findTB.Text, matchCB.Checked) ? "" : "Text not found.";
        }

        /// <summary>
        /// Replaces the selection only when it is a match, so the first click just finds one.
        /// </summary>
        private void replaceBtn_Click(object sender, EventArgs e)
        {
            RichTextBox tb = _form1.codeTB;
            // An empty search text never replaces anything, so Replace then acts as Find next
            // alone.
            if (findTB.Text.Length > 0 && string.Equals(tb.SelectedText, findTB.Text, Comparison))
            {
                tb.SelectedText = replaceTB.Text;
            }
            findBtn_Click(sender, e);
        }

        private void replaceAllBtn_Click(object sender, EventArgs e)
        {
            string text = _form1.codeTB.Text;
            string find = findTB.Text;
            StringBuilder sb = new StringBuilder();
            int count = 0;
            int start = 0;
            int pos;
            // Each match appends the text since the previous match and then the replacement, and
            // start jumps past the match. Replaced text is never searched again and matches never
            // overlap: "aaa" with "aa" replaced by "b" matches once at 0, start becomes 2, and the
            // result is "ba" with a count of 1.
            while (find.Length > 0 && (pos = text.IndexOf(find, start, Comparison)) >= 0)
            {
                sb.Append(text, start, pos - start).Append(replaceTB.Text);
                start = pos + find.Length;
                count++;
            }
            if (count == 0)
            {
                statusLbl.Text = "Text not found.";
                return;
            }
            sb.Append(text, start, text.Length - start);
            // Assigning Text replaces the whole content of the editor box at once.
            _form1.codeTB.Text = sb.ToString();
            statusLbl.Text = "Replaced: " + count + ".";
        }

        private void InitializeComponent()
        {
            Label findLbl = new Label { Text = "Find what:", Location = new Point(10, 14), AutoSize = true };
            Label replaceLbl = new Label { Text = "Replace with:", Location = new Point(10, 44), AutoSize = true };
            findTB = new TextBox { Location = new Point(95, 10), Width = 190 };
            replaceTB = new TextBox { Location = new Point(95, 40), Width = 190 };
            matchCB = new CheckBox { Text = "Match case", Location = new Point(95, 70), AutoSize = true };
            statusLbl = new Label { Location = new Point(10, 100), Size = new Size(275, 20) };
            findBtn = new Button { Text = "Find next", Location = new Point(295, 8), Width = 90 };
            replaceBtn = new Button { Text = "Replace", Location = new Point(295, 38), Width = 90 };
            replaceAllBtn = new Button { Text = "Replace all", Location = new Point(295, 68), Width = 90 };
            closeBtn = new Button { Text = "Close", Location = new Point(295, 98), Width = 90, DialogResult = DialogResult.Cancel };
            findBtn.Click += findBtn_Click;
            replaceBtn.Click += replaceBtn_Click;
            replaceAllBtn.Click += replaceAllBtn_Click;
            closeBtn.Click += delegate { Close(); };

            Controls.AddRange(new Control[] { findLbl, replaceLbl, findTB, replaceTB, matchCB, statusLbl, findBtn, replaceBtn, replaceAllBtn, closeBtn });
            AcceptButton = findBtn;
            CancelButton = closeBtn;
            ClientSize = new Size(395, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Owner = _form1;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find & Replace";
        }
    }
}
