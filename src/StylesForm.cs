/*
 * Lets the user choose the preview stylesheet. The constructor fills the list with the names of
 * the program folder's .css files and shows the stored path. Picking a list entry or browsing
 * writes a full path into the text box, and OK turns that box's text back into %APP_PATH% form for
 * CSStyle. The text box alone decides the result, so a path typed by hand is taken as well.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Picks the preview stylesheet: the .css files in the program folder, or any file by
    /// browsing. CSStyle is the choice with %APP_PATH% for the program folder.
    /// </summary>
    public class StylesForm : Form
    {
        private readonly Settings _sett = new Settings();
        private readonly string _appdir;
        private string _cssstyle;
        private ListBox stylesLB;
        private TextBox pathTB;
        private Button browseBtn;
        private Button okBtn;
        private Button cancelBtn;

        /// <summary>
        /// css is the stored LastUsedCss; empty means the default style.css.
        /// </summary>
        public StylesForm(string css)
        {
            InitializeComponent();
            // Expanding the bare variable gives the program folder, which is used both for the
            // listing and for the path comparison in ShowPath.
            _appdir = _sett.VariableToImgPath("%APP_PATH%");
            if (string.IsNullOrEmpty(css))
            {
                css = "%APP_PATH%" + Path.DirectorySeparatorChar + "style.css";
            }
            foreach (string file in Directory.GetFiles(_appdir, "*.css"))
            {
                stylesLB.Items.Add(Path.GetFileName(file));
            }
            ShowPath(_sett.VariableToImgPath(css));
        }

        /// <summary>
        /// The chosen stylesheet path, set when OK is clicked.
        /// </summary>
        public string CSStyle
        {
            get { return _cssstyle; }
        }

        /// <summary>
        /// Shows the path and selects it in the list when it lies in the program folder.
        /// </summary>
        private void ShowPath(string path)
        {
            pathTB.Text = path;
            string name = Path.GetFileName(path);
            // The comparison is an exact string match: "C:\App\style.css" with folder "C:\App"
            // selects "style.css", while a file elsewhere, or one whose case differs, clears the
            // selection. The SelectedIndexChanged this raises rewrites the box with the same
            // combined path.
            stylesLB.SelectedIndex = Path.Combine(_appdir, name) == path ? stylesLB.Items.IndexOf(name) : -1;
        }

        private void stylesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stylesLB.SelectedItem != null)
            {
                pathTB.Text = Path.Combine(_appdir, (string)stylesLB.SelectedItem);
            }
        }

        private void browseBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Stylesheets (*.css)|*.css|All files (*.*)|*.*";
                ofd.InitialDirectory = _appdir;
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    ShowPath(ofd.FileName);
                }
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // This runs only on OK, so CSStyle stays null after Cancel.
            _cssstyle = _sett.ImgPathToVariable(pathTB.Text);
        }

        private void InitializeComponent()
        {
            Label stylesLbl = new Label { Text = "Stylesheets in the program folder:", Location = new Point(10, 10), AutoSize = true };
            stylesLB = new ListBox { Location = new Point(10, 30), Size = new Size(360, 130), Sorted = true };
            pathTB = new TextBox { Location = new Point(10, 170), Width = 270 };
            browseBtn = new Button { Text = "Browse…", Location = new Point(290, 168), Width = 80 };
            okBtn = new Button { Text = "OK", Location = new Point(200, 205), Width = 80, DialogResult = DialogResult.OK };
            cancelBtn = new Button { Text = "Cancel", Location = new Point(290, 205), Width = 80, DialogResult = DialogResult.Cancel };
            stylesLB.SelectedIndexChanged += stylesLB_SelectedIndexChanged;
            browseBtn.Click += browseBtn_Click;
            okBtn.Click += okBtn_Click;

            Controls.AddRange(new Control[] { stylesLbl, stylesLB, pathTB, browseBtn, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            ClientSize = new Size(380, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Choose style";
        }
    }
}
