using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FileDialogs;

namespace BBCeditor
{
    /// <summary>
    /// The Open dialog's side panel: shows the chosen .bbc file rendered by ParserStarter with the
    /// editor's settings and custom buttons.
    /// </summary>
    public class MyOpenFileDialogControl : FileDialogControlBase
    {
        private readonly Settings _settings;
        private readonly List<CustomButton> _custombuttons;
        private TextBox _previewtb;

        public MyOpenFileDialogControl(Settings settings, List<CustomButton> customButtons)
        {
            _settings = settings;
            _custombuttons = customButtons;
            InitializeComponent();
        }

        /// <summary>The HTML rendered for the last selected file.</summary>
        public string PreviewHtml { get; private set; }

        private void InitializeComponent()
        {
            Label previewlabel = new Label();
            _previewtb = new TextBox();
            previewlabel.Text = "Preview (HTML):";
            previewlabel.Dock = DockStyle.Top;
            _previewtb.Multiline = true;
            _previewtb.ReadOnly = true;
            _previewtb.ScrollBars = ScrollBars.Both;
            _previewtb.WordWrap = false;
            _previewtb.Dock = DockStyle.Fill;
            Controls.Add(_previewtb);
            Controls.Add(previewlabel);
        }

        /// <summary>
        /// Renders the file as the editor would, with the file's folder as the document folder.
        /// </summary>
        protected override void OnSelectedFileChanged(string fileName)
        {
            ParserStarter ps = new ParserStarter();
            string folder = Path.GetDirectoryName(fileName) + Path.DirectorySeparatorChar;
            ps.StartProcedure(File.ReadAllText(fileName), _settings, folder, _custombuttons);
            PreviewHtml = ps.txthtml;
            _previewtb.Text = PreviewHtml;
        }
    }
}
