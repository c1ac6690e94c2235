using System;
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Non-modal search in the editor: each Find next selects the next occurrence after the
    /// selection, wrapping to the top; the status line says when there is none.
    /// </summary>
    public class FindForm : Form
    {
        private readonly Form1 _form1;
        private TextBox findTB;
        private CheckBox matchCB;
        private Button findBtn;
        private Button closeBtn;
        private Label statusLbl;

        public FindForm(Form1 form1)
        {
            _form1 = form1;
            InitializeComponent();
            // The editor keeps showing the found text while this window has the focus.
            _form1.codeTB.HideSelection = false;
            FormClosed += delegate { _form1.codeTB.HideSelection = true; };
        }

        /// <summary>
        /// Selects the next occurrence of text after the selection in tb, searching again from the
        /// top when there is none below; false when the text is not there at all.
        /// </summary>
        internal static bool FindNext(RichTextBox tb, string text, bool matchcase)
        {
            if (string.IsNullOrEmpty(text)) return false;
            StringComparison cmp = matchcase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int pos = tb.Text.IndexOf(text, tb.SelectionStart + tb.SelectionLength, cmp);
            if (pos < 0) pos = tb.Text.IndexOf(text, cmp);
            if (pos < 0) return false;
            tb.Select(pos, text.Length);
            tb.ScrollToCaret();
            return true;
        }

        private void findBtn_Click(object sender, EventArgs e)
        {
            statusLbl.Text = FindNext(_form1.codeTB, findTB.Text, matchCB.Checked) ? "" : "Text not found.";
        }

        private void InitializeComponent()
        {
            Label findLbl = new Label { Text = "Find what:", Location = new Point(10, 14), AutoSize = true };
            findTB = new TextBox { Location = new Point(80, 10), Width = 200 };
            matchCB = new CheckBox { Text = "Match case", Location = new Point(80, 38), AutoSize = true };
            statusLbl = new Label { Location = new Point(10, 70), Size = new Size(270, 20) };
            findBtn = new Button { Text = "Find next", Location = new Point(290, 8), Width = 85 };
            closeBtn = new Button { Text = "Close", Location = new Point(290, 38), Width = 85, DialogResult = DialogResult.Cancel };
            findBtn.Click += findBtn_Click;
            closeBtn.Click += delegate { Close(); };

            Controls.AddRange(new Control[] { findLbl, findTB, matchCB, statusLbl, findBtn, closeBtn });
            AcceptButton = findBtn;
            CancelButton = closeBtn;
            ClientSize = new Size(385, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Owner = _form1;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Find";
        }
    }
}
