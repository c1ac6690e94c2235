// Part of the small working replacement for the NetSpell library: the dialog Spelling shows for
// an unknown word.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetSpell.SpellChecker
{
    /// <summary>
    /// Shows an unknown word in its text with suggestions. DialogResult: OK = Replace (with
    /// Replacement), Ignore, Abort = Delete, Cancel = stop checking.
    /// </summary>
    internal class SpellDialog : Form
    {
        internal RichTextBox contextRTB;
        internal TextBox replacementTB;
        internal ListBox suggestionsLB;
        internal Button replaceBtn;
        internal Button ignoreBtn;
        internal Button deleteBtn;
        internal Button cancelBtn;

        public SpellDialog(string text, int index, string word, string[] suggestions, Font previewFont)
        {
            InitializeComponent();
            if (previewFont != null) contextRTB.Font = previewFont;
            contextRTB.Text = text;
            contextRTB.Select(index, word.Length);
            contextRTB.ScrollToCaret();
            suggestionsLB.Items.AddRange(suggestions);
            replacementTB.Text = suggestions.Length > 0 ? suggestions[0] : word;
            Text = "Spell check: " + word;
        }

        /// <summary>
        /// The word typed or picked from the suggestions.
        /// </summary>
        public string Replacement
        {
            get { return replacementTB.Text; }
        }

        private void suggestionsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (suggestionsLB.SelectedItem != null) replacementTB.Text = suggestionsLB.SelectedItem.ToString();
        }

        private void suggestionsLB_DoubleClick(object sender, EventArgs e)
        {
            replaceBtn.PerformClick();
        }

        private void InitializeComponent()
        {
            contextRTB = new RichTextBox { Location = new Point(12, 12), Size = new Size(330, 70), ReadOnly = true, HideSelection = false, TabStop = false };
            Label changeLab = new Label { Text = "Change to:", Location = new Point(12, 92), AutoSize = true };
            replacementTB = new TextBox { Location = new Point(90, 89), Size = new Size(252, 20) };
            suggestionsLB = new ListBox { Location = new Point(12, 116), Size = new Size(330, 108) };
            suggestionsLB.SelectedIndexChanged += suggestionsLB_SelectedIndexChanged;
            suggestionsLB.DoubleClick += suggestionsLB_DoubleClick;
            replaceBtn = new Button { Text = "&Replace", Location = new Point(354, 12), DialogResult = DialogResult.OK };
            ignoreBtn = new Button { Text = "&Ignore", Location = new Point(354, 41), DialogResult = DialogResult.Ignore };
            deleteBtn = new Button { Text = "&Delete", Location = new Point(354, 70), DialogResult = DialogResult.Abort };
            cancelBtn = new Button { Text = "Cancel", Location = new Point(354, 201), DialogResult = DialogResult.Cancel };

            ClientSize = new Size(441, 236);
            Controls.AddRange(new Control[] { contextRTB, changeLab, replacementTB, suggestionsLB, replaceBtn, ignoreBtn, deleteBtn, cancelBtn });
            AcceptButton = replaceBtn;
            CancelButton = cancelBtn;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
