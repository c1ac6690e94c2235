// Stand-in for the outside Windows-only file-dialog library (a user control hosted inside the
// system Open dialog). This is a small working replacement: a plain modal window listing the
// folder's files that match the filter, with the control beside the list.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FileDialogs
{
    /// <summary>
    /// Base for a control shown beside a file list; ShowDialog returns OK with FileDlgFileName set.
    /// </summary>
    public class FileDialogControlBase : UserControl
    {
        private Form _form;
        private Label _folderlabel;
        private ListBox _list;
        private TextBox _namebox;
        private Button _okbtn;
        private string _folder;

        #region properties

        /// <summary>Filter as "Description|*.ext;*.ext2"; only the first pair is used.</summary>
        public string FileDlgFilter { get; set; }

        /// <summary>Kept for the caller; the list has a single view.</summary>
        public Win32Types.FolderViewMode FileDlgDefaultViewMode { get; set; }

        public bool FileDlgEnableOkBtn { get; set; } = true;

        public string FileDlgCaption { get; set; }

        /// <summary>Kept for the caller; the window has no help button.</summary>
        public bool FileDlgShowHelp { get; set; }

        /// <summary>Full path of the chosen file once ShowDialog returned OK.</summary>
        public string FileDlgFileName { get; set; }

        #endregion

        /// <summary>
        /// Called with the full path whenever a file (not a folder) is selected in the list.
        /// </summary>
        protected virtual void OnSelectedFileChanged(string fileName)
        {
        }

        /// <summary>
        /// Shows the window, starting in the current folder; the control is taken out again before
        /// it returns, so the caller still owns it.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            InitializeComponent();
            ShowFolder(Directory.GetCurrentDirectory());
            DialogResult result = _form.ShowDialog(owner);
            _form.Controls.Remove(this);
            _form.Dispose();
            return result;
        }

        private void InitializeComponent()
        {
            _form = new Form();
            _folderlabel = new Label();
            _list = new ListBox();
            _namebox = new TextBox();
            _okbtn = new Button();
            Button cancelbtn = new Button();

            _folderlabel.SetBounds(8, 8, 704, 20);
            _folderlabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _list.SetBounds(8, 32, 260, 340);
            _list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            _list.SelectedIndexChanged += new EventHandler(list_SelectedIndexChanged);
            _list.DoubleClick += new EventHandler(okbtn_Click);
            SetBounds(276, 32, 436, 340);
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _namebox.SetBounds(8, 382, 536, 20);
            _namebox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _okbtn.SetBounds(552, 380, 75, 23);
            _okbtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okbtn.Text = "OK";
            _okbtn.Enabled = FileDlgEnableOkBtn;
            _okbtn.Click += new EventHandler(okbtn_Click);
            cancelbtn.SetBounds(637, 380, 75, 23);
            cancelbtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelbtn.Text = "Cancel";
            cancelbtn.DialogResult = DialogResult.Cancel;

            _form.Text = FileDlgCaption;
            _form.ClientSize = new Size(720, 412);
            _form.StartPosition = FormStartPosition.CenterParent;
            _form.MinimizeBox = false;
            _form.ShowInTaskbar = false;
            _form.AcceptButton = _okbtn;
            _form.CancelButton = cancelbtn;
            _form.Controls.AddRange(new Control[] { _folderlabel, _list, this, _namebox, _okbtn, cancelbtn });
        }

        /// <summary>
        /// Lists "../", the subfolders (ending in a separator) and the files matching the filter.
        /// </summary>
        private void ShowFolder(string folder)
        {
            _folder = Path.GetFullPath(folder);
            if (_folder.Length > Path.GetPathRoot(_folder).Length)
            {
                _folder = _folder.TrimEnd(Path.DirectorySeparatorChar);
            }
            _folderlabel.Text = _folder;
            _namebox.Text = "";
            string[] parts = (FileDlgFilter ?? "").Split('|');
            string[] patterns = (parts.Length > 1 ? parts[1] : "*").Split(';');
            _list.BeginUpdate();
            _list.Items.Clear();
            if (Directory.GetParent(_folder) != null)
            {
                _list.Items.Add(".." + Path.DirectorySeparatorChar);
            }
            string[] dirs = Directory.GetDirectories(_folder);
            Array.Sort(dirs);
            foreach (string dir in dirs)
            {
                _list.Items.Add(Path.GetFileName(dir) + Path.DirectorySeparatorChar);
            }
            foreach (string pattern in patterns)
            {
                string[] files = Directory.GetFiles(_folder, pattern.Trim());
                Array.Sort(files);
                foreach (string file in files)
                {
                    _list.Items.Add(Path.GetFileName(file));
                }
            }
            _list.EndUpdate();
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_list.SelectedItem == null)
            {
                return;
            }
            _namebox.Text = _list.SelectedItem.ToString();
            string path = Path.Combine(_folder, _namebox.Text);
            if (File.Exists(path))
            {
                OnSelectedFileChanged(path);
            }
        }

        /// <summary>
        /// A folder name (or a typed folder path) opens that folder; an existing file closes the
        /// window with OK.
        /// </summary>
        private void okbtn_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(_folder, _namebox.Text);
            if (Directory.Exists(path))
            {
                ShowFolder(path);
            }
            else if (File.Exists(path))
            {
                FileDlgFileName = Path.GetFullPath(path);
                _form.DialogResult = DialogResult.OK;
            }
        }
    }
}

namespace Win32Types
{
    /// <summary>View modes of the outside library; only the one the editor asks for.</summary>
    public enum FolderViewMode
    {
        FVM_THUMBNAIL
    }
}
