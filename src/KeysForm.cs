/*
 * A fixed dialog that lists a static table of shortcut keys and their actions in a two-column
 * details view. The table is closed by OK, Enter or Esc.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Help > Shortcuts: the keys the editor and its menus handle.
    /// </summary>
    public class KeysForm : Form
    {
        /// <summary>
        /// Each row holds the key text, then the action text; rows appear in this order, so a new
        /// shortcut needs only a new pair here.
        /// </summary>
        private static readonly string[,] Keylist =
        {
            { "Ctrl+N", "New document" },
            { "Ctrl+O", "Open" },
            { "Ctrl+S", "Save" },
            { "Ctrl+Shift+S", "Save as" },
            { "Alt+F4", "Exit" },
            { "Ctrl+B", "Bold [b]" },
            { "Ctrl+I", "Italic [i]" },
            { "Ctrl+U", "Underline [u]" },
            { "Ctrl+T", "Teletype [tt]" },
            { "Ctrl+H", "Horizontal line [hr]" },
            { "Ctrl+L", "List" },
            { "Ctrl+Q", "Quote [quote]" },
            { "Ctrl+F", "Find" },
            { "Ctrl+G", "Find & Replace" },
            { "Ctrl+Space", "Snippets list" },
            { "Ctrl+Z", "Undo (when undo is on)" },
            { "Ctrl+R", "Redo (when undo is on)" },
            { "Ctrl+V", "Paste as plain text" },
            { "F5", "Refresh the preview" },
            { "Esc", "Minimize (when set in Settings)" },
            { "Apps key", "Context menu at the caret" }
        };

        public KeysForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GetLength(0) counts rows, so the 21 pairs give 21 list items.
        /// </summary>
        private void InitializeComponent()
        {
            ListView keysLV = new ListView { Location = new Point(10, 10), Size = new Size(330, 365), View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            keysLV.Columns.Add("Keys", 100);
            keysLV.Columns.Add("Action", 205);
            for (int i = 0; i < Keylist.GetLength(0); i++)
            {
                keysLV.Items.Add(new ListViewItem(new[] { Keylist[i, 0], Keylist[i, 1] }));
            }
            Button okBtn = new Button { Text = "OK", Location = new Point(265, 385), Width = 75, DialogResult = DialogResult.OK };

            Controls.AddRange(new Control[] { keysLV, okBtn });
            AcceptButton = okBtn;
            CancelButton = okBtn;
            ClientSize = new Size(350, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Shortcuts";
        }
    }
}
