/*
 * Edits a Settings instance of its own, read when the form is built, and writes it back only from
 * OK. InitializeComponent lays the controls out top to bottom with small helpers that add to the
 * newest tab page and move a shared vertical cursor. The list pages hold the stored item objects
 * themselves. Their Add, Update and Remove buttons go through ListAction with delegates that build
 * an item from the fields, show one in them, or copy the fields into it. On OK, ok_Click copies
 * every control into the settings and saves them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BBCeditor
{
    /// <summary>
    /// Tools > Settings: shows the values of config.ini on plain tabs. OK stores the edited values
    /// and writes them with Settings.SaveSettings; Cancel writes nothing.
    /// </summary>
    public class SettingsForm : Form
    {
        /// <summary>
        /// Created and read in the constructor; other forms see the changes only through config.ini
        /// once SaveSettings has written it.
        /// </summary>
        private readonly Settings _sett;
        private TabControl _tabs;
        private TabPage _page;
        /// <summary>
        /// Top of the next row on _page; each helper moves it down, and Page resets it to 10.
        /// </summary>
        private int _y;

        #region controls
        private ComboBox _urlhandling, _fontname, _reftype, _dicfile;
        private CheckBox _matchsimpleurl, _sizesave, _askonexit, _recentuse, _recentclear, _newoverwrite,
            _altopen, _useinline, _useupper, _minescape, _mintray, _minsave, _useundo;
        private CheckBox _fontfix, _statusbar, _themein, _askforsave, _csvastable, _igdigits, _igupper, _ightml;
        private CheckBox _btnsingle, _btnsimple, _btnregexp;
        private NumericUpDown _recentmax, _maxundo, _fontsize, _btnimgsize, _refsec, _sugmax;
        private TextBox _savefilename, _themefolder, _bbcext, _txtext, _codeext, _quoteext, _csvsep;
        private TextBox _btnbb, _btnhtml, _btnimg, _snipname, _snipvalue, _appname, _appexe, _appparam;
        private ListBox _btnlist, _sniplist, _applist;
        #endregion

        public SettingsForm()
        {
            // ReadSettings must run before InitializeComponent, because every control is filled
            // from these values as it is created.
            _sett = new Settings();
            _sett.ReadSettings();
            InitializeComponent();
        }

        /// <summary>
        /// The delegates passed to ListPage use item fields that are created only after ListPage
        /// returns. This works because the delegates run only when a list button is clicked or the
        /// selection changes.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Settings";
            ClientSize = new Size(560, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            _tabs = new TabControl { Location = new Point(8, 8), Size = new Size(544, 420) };
            Controls.Add(_tabs);

            Page("General");
            _urlhandling = Choice("Links in the preview", new[] { "Block", "Follow in the preview", "Open outside (browser)" }, _sett.UrlHandling);
            _matchsimpleurl = Check("Make plain web addresses into links", _sett.MatchSimpleUrl);
            _savefilename = Field("New file name (%d(..) = date)", _sett.SaveFileName);
            _sizesave = Check("Remember window size and position", _sett.SizeSave);
            _askonexit = Check("Ask to save changes on exit", _sett.AskOnExit);
            _recentuse = Check("Keep a list of recent files", _sett.RecentUse);
            _recentmax = Num("Recent files kept", 1, 50, _sett.RecentMax);
            _recentclear = Check("Drop missing files from the recent list", _sett.RecentClear);
            _newoverwrite = Check("Save as: ask to overwrite, append or choose another file", _sett.NewOverwrite);
            _altopen = Check("Open dialog with preview", _sett.UseAltOpenDlg);
            _useinline = Check("Inline mode (caret between inserted tags)", _sett.UseInline);
            _useupper = Check("Upper case tags", _sett.UseUpperTags);
            _minescape = Check("Minimize on Escape", _sett.MinimizeOnEscape);
            _mintray = Check("Minimize to tray", _sett.MinimizeToTray);
            _minsave = Check("Save the file when minimized to tray", _sett.MinimizeSave);
            _useundo = Check("Use undo / redo", _sett.UseUndo);
            _maxundo = Num("Undo steps", 1, 1000, _sett.MaxUndo);

            Page("Appearance");
            _fontname = Choice("Editor font", FontFamily.Families.Select(f => f.Name).ToArray(), -1);
            _fontname.DropDownStyle = ComboBoxStyle.DropDown;
            _fontname.Text = _sett.FontName;
            _fontsize = Num("Font size", 6, 72, _sett.FontSize);
            _fontfix = Check("Reset the font of pasted text", _sett.FontFix);
            _statusbar = Check("Show the status bar", _sett.ShowStatusBar);
            _themein = Check("Use icons from the theme folder at the icon size below (off: built-in 16 px icons)", _sett.ThemeInternal);
            _themefolder = Field("Theme folder", _sett.ThemeCustomFolder);
            Browse(_themefolder, true);
            _btnimgsize = Num("Icon size (px)", 8, 64, _sett.BtnImgSize);
            _reftype = Choice("Refresh the preview", new[] { "Manually (F5)", "On each change", "Every N seconds" }, _sett.RefreshType);
            _refsec = Num("Seconds", 1, 3600, _sett.RefreshSeconds);

            Page("Drag && Drop");
            _bbcext = Field("Load as BBCode", _sett.BbcExtensions);
            _txtext = Field("Paste as text", _sett.TxtExtensions);
            _codeext = Field("Paste as [code]", _sett.CodeExtension);
            _quoteext = Field("Paste as [quote]", _sett.QuoteExtension);
            Hint("Extensions without dot, each ending with ;  e.g. txt;log;");
            _askforsave = Check("Ask to save changes before loading a dropped file", _sett.AskForSave);
            _csvastable = Check("Paste CSV files as a table", _sett.CsvAsTable);
            _csvsep = Field("CSV separator (\\t = tab)", _sett.CsvSeparator.Replace("\t", "\\t"));

            Page("Spell check");
            _igdigits = Check("Ignore words with digits", _sett.IgnoreDigits);
            _igupper = Check("Ignore upper case words", _sett.IgnoreUpperCase);
            _ightml = Check("Ignore HTML tags", _sett.IgnoreHtml);
            _sugmax = Num("Suggestions shown", 1, 100, _sett.SuggestionsMax);
            string dicfolder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "dic");
            List<string> dics = new List<string> { "" };
            if (Directory.Exists(dicfolder))
            {
                dics.AddRange(Directory.GetFiles(dicfolder, "*.dic").Select(f => Path.GetFileName(f)).OrderBy(f => f));
            }
            _dicfile = Choice("Dictionary (dic folder)", dics.ToArray(), Math.Max(0, dics.IndexOf(_sett.DicFile)));

            _btnlist = ListPage("Buttons", _sett.buttons, true,
                () => new CustomButton(_btnsingle.Checked, _btnsimple.Checked, _btnregexp.Checked, _btnbb.Text, Crlf(_btnhtml.Text), _btnimg.Text),
                o =>
                {
                    CustomButton b = (CustomButton)o;
                    _btnsingle.Checked = b.IsSingle;
                    _btnsimple.Checked = b.IsSimpleTxt;
                    _btnregexp.Checked = b.IsRegexp;
                    _btnbb.Text = b.CodeBB;
                    _btnhtml.Text = b.CodeHTML;
                    _btnimg.Text = b.ImgPath;
                },
                o =>
                {
                    CustomButton b = (CustomButton)o;
                    b.IsSingle = _btnsingle.Checked;
                    b.IsSimpleTxt = _btnsimple.Checked;
                    b.IsRegexp = _btnregexp.Checked;
                    b.CodeBB = _btnbb.Text;
                    b.CodeHTML = Crlf(_btnhtml.Text);
                    b.ImgPath = _btnimg.Text;
                    b.ValName();
                });
            _btnsingle = Check("Single tag (no closing tag)", false);
            _btnsimple = Check("Plain text (single: insert the code without brackets)", false);
            _btnregexp = Check("Regular expression", false);
            _btnbb = Field("BBCode", "");
            _btnhtml = Field("HTML", "", 60);
            _btnimg = Field("Image", "");
            Browse(_btnimg, false);

            _sniplist = ListPage("Snippets", _sett.Snippets, false,
                () => new SnippetItem(_snipname.Text, Crlf(_snipvalue.Text)),
                o =>
                {
                    _snipname.Text = ((SnippetItem)o).SnipName;
                    _snipvalue.Text = ((SnippetItem)o).SnipValue;
                },
                o =>
                {
                    ((SnippetItem)o).SnipName = _snipname.Text;
                    ((SnippetItem)o).SnipValue = Crlf(_snipvalue.Text);
                });
            _snipname = Field("Name", "");
            _snipvalue = Field("Value (%d(...) = date)", "", 150);

            _applist = ListPage("External apps", _sett.ExternalApps, false,
                () => new ExternalAppItem(_appname.Text, _appexe.Text, _appparam.Text),
                o =>
                {
                    _appname.Text = ((ExternalAppItem)o).ExtName;
                    _appexe.Text = ((ExternalAppItem)o).ExtExe;
                    _appparam.Text = ((ExternalAppItem)o).ExtParam;
                },
                o =>
                {
                    ((ExternalAppItem)o).ExtName = _appname.Text;
                    ((ExternalAppItem)o).ExtExe = _appexe.Text;
                    ((ExternalAppItem)o).ExtParam = _appparam.Text;
                });
            _appname = Field("Menu name", "");
            _appexe = Field("Program", "");
            Browse(_appexe, false);
            _appparam = Field("Parameters", "");
            Hint("%S selection, %A all text, %F file name");

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(388, 436), Size = new Size(75, 25) };
            ok.Click += ok_Click;
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 436), Size = new Size(75, 25) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Stores every edited value in the settings and writes config.ini.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            // Drop-down values are stored as the selected index; a stored value below zero leaves
            // nothing selected, and then -1 is written back.
            _sett.UrlHandling = _urlhandling.SelectedIndex;
            _sett.MatchSimpleUrl = _matchsimpleurl.Checked;
            _sett.SaveFileName = _savefilename.Text;
            _sett.SizeSave = _sizesave.Checked;
            _sett.AskOnExit = _askonexit.Checked;
            _sett.RecentUse = _recentuse.Checked;
            // Num keeps each value inside its range, so the cast to int keeps the range too.
            _sett.RecentMax = (int)_recentmax.Value;
            _sett.RecentClear = _recentclear.Checked;
            _sett.NewOverwrite = _newoverwrite.Checked;
            _sett.UseAltOpenDlg = _altopen.Checked;
            _sett.UseInline = _useinline.Checked;
            _sett.UseUpperTags = _useupper.Checked;
            _sett.MinimizeOnEscape = _minescape.Checked;
            _sett.MinimizeToTray = _mintray.Checked;
            _sett.MinimizeSave = _minsave.Checked;
            _sett.UseUndo = _useundo.Checked;
            _sett.MaxUndo = (int)_maxundo.Value;

            // The font box is editable, so any typed name is stored, not only an installed family.
            _sett.FontName = _fontname.Text;
            _sett.FontSize = (int)_fontsize.Value;
            _sett.FontFix = _fontfix.Checked;
            _sett.ShowStatusBar = _statusbar.Checked;
            _sett.ThemeInternal = _themein.Checked;
            _sett.ThemeCustomFolder = _themefolder.Text;
            _sett.BtnImgSize = (int)_btnimgsize.Value;
            _sett.RefreshType = _reftype.SelectedIndex;
            _sett.RefreshSeconds = (int)_refsec.Value;

            _sett.BbcExtensions = _bbcext.Text;
            _sett.TxtExtensions = _txtext.Text;
            _sett.CodeExtension = _codeext.Text;
            _sett.QuoteExtension = _quoteext.Text;
            _sett.AskForSave = _askforsave.Checked;
            _sett.CsvAsTable = _csvastable.Checked;
            // Reverses the display conversion: the two characters \t become a real tab again.
            _sett.CsvSeparator = _csvsep.Text.Replace("\\t", "\t");

            _sett.IgnoreDigits = _igdigits.Checked;
            _sett.IgnoreUpperCase = _igupper.Checked;
            _sett.IgnoreHtml = _ightml.Checked;
            _sett.SuggestionsMax = (int)_sugmax.Value;
            // Only the file name is stored, without the dic folder.
            _sett.DicFile = _dicfile.Text;

            // Update changes the stored item objects in place. Cancel still writes nothing,
            // because only this form's own Settings instance holds them.
            _sett.buttons = _btnlist.Items.Cast<CustomButton>().ToList();
            _sett.Snippets = _sniplist.Items.Cast<SnippetItem>().ToList();
            _sett.ExternalApps = _applist.Items.Cast<ExternalAppItem>().ToList();
            _sett.SaveSettings();
        }

        #region row helpers
        /// <summary>
        /// Starts a new tab; the helpers called next add to it from the top.
        /// </summary>
        private void Page(string title)
        {
            _page = new TabPage(title);
            _tabs.TabPages.Add(_page);
            _y = 10;
        }

        /// <summary>
        /// Puts a label at the left of the current row and the control beside it.
        /// </summary>
        private T Row<T>(string label, T control, int height) where T : Control
        {
            // Labels sit at x 10 and controls at x 180, 330 px wide, with 6 px between rows.
            _page.Controls.Add(new Label { Text = label, Location = new Point(10, _y + 3), Size = new Size(168, 18) });
            control.Location = new Point(180, _y);
            control.Size = new Size(330, height);
            _page.Controls.Add(control);
            _y += height + 6;
            return control;
        }

        private void Hint(string text)
        {
            _page.Controls.Add(new Label { Text = text, Location = new Point(180, _y), AutoSize = true });
            _y += 22;
        }

        private CheckBox Check(string text, bool value)
        {
            CheckBox cb = new CheckBox { Text = text, Checked = value, Location = new Point(10, _y), Size = new Size(510, 20) };
            _page.Controls.Add(cb);
            _y += 22;
            return cb;
        }

        private TextBox Field(string label, string value, int height = 21)
        {
            // Any height above 21 makes a multi-line box that accepts Enter, as the 60 px HTML
            // field and the 150 px snippet field do.
            TextBox tb = new TextBox { Multiline = height > 21, AcceptsReturn = height > 21, ScrollBars = ScrollBars.Vertical };
            tb.Text = value;
            return Row(label, tb, height);
        }

        private NumericUpDown Num(string label, int min, int max, int value)
        {
            // Setting Value outside Minimum and Maximum throws, so the stored value is clamped
            // first: a stored 0 for recent files shows as 1.
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)) };
            // Row gives every control 330 px; number boxes are narrowed to 80 afterwards.
            Row(label, nud, 21).Width = 80;
            return nud;
        }

        /// <summary>
        /// A drop-down list whose selected index is the stored value; other values select the first item.
        /// </summary>
        private ComboBox Choice(string label, string[] items, int index)
        {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.Items.AddRange(items);
            // An index of -1, as passed for the font list, leaves the list with no selection.
            if (index >= 0)
            {
                cb.SelectedIndex = index < items.Length ? index : 0;
            }
            return Row(label, cb, 21);
        }

        /// <summary>
        /// Shortens the field and adds a "..." button that picks a folder or a file; paths inside
        /// the program folder are stored with %APP_PATH%.
        /// </summary>
        private void Browse(TextBox tb, bool folder)
        {
            // The field is narrowed from 330 to 295 px, so it ends at 475 and the 30 px button
            // fits between 480 and the 510 edge.
            tb.Width = 295;
            // Reads tb.Top, so Browse must be called after Row has placed the field.
            Button b = new Button { Text = "...", Location = new Point(480, tb.Top - 1), Size = new Size(30, 23) };
            b.Click += delegate
            {
                if (folder)
                {
                    // The dialog opens at the stored path with the variable expanded.
                    using (FolderBrowserDialog fbd = new FolderBrowserDialog { SelectedPath = _sett.VariableToImgPath(tb.Text) })
                    {
                        if (fbd.ShowDialog(this) == DialogResult.OK) tb.Text = _sett.ImgPathToVariable(fbd.SelectedPath);
                    }
                }
                else
                {
                    using (OpenFileDialog ofd = new OpenFileDialog { FileName = _sett.VariableToImgPath(tb.Text) })
                    {
                        // The external app program is stored exactly as chosen; image paths go
                        // through ImgPathToVariable.
                        if (ofd.ShowDialog(this) == DialogResult.OK) tb.Text = tb == _appexe ? ofd.FileName : _sett.ImgPathToVariable(ofd.FileName);
                    }
                }
            };
            _page.Controls.Add(b);
        }

        /// <summary>
        /// A page with a list and its Add / Update / Remove (and Up / Down) buttons; the caller adds
        /// the item fields below it. show fills the fields from an item, update writes them back.
        /// </summary>
        private ListBox ListPage<T>(string title, List<T> items, bool movable, Func<object> create, Action<object> show, Action<object> update)
        {
            Page(title);
            ListBox lb = new ListBox { Location = new Point(10, 10), Size = new Size(420, 134), IntegralHeight = false };
            foreach (T item in items)
            {
                lb.Items.Add(item);
            }
            lb.SelectedIndexChanged += delegate
            {
                // Selecting an item copies its values into the fields below the list.
                if (lb.SelectedIndex >= 0) show(lb.Items[lb.SelectedIndex]);
            };
            _page.Controls.Add(lb);
            string[] names = movable ? new[] { "Add", "Update", "Remove", "Up", "Down" } : new[] { "Add", "Update", "Remove" };
            for (int i = 0; i < names.Length; i++)
            {
                // Buttons are stacked 27 px apart; only movable lists get Up and Down.
                Button b = new Button { Text = names[i], Location = new Point(440, 10 + i * 27), Size = new Size(80, 23) };
                // The button text doubles as the action name, so ListAction's strings must match
                // these labels.
                b.Click += delegate { ListAction(lb, b.Text, create, update); };
                _page.Controls.Add(b);
            }
            // The item fields start below the list, which ends at 144.
            _y = 152;
            return lb;
        }

        private static void ListAction(ListBox lb, string action, Func<object> create, Action<object> update)
        {
            // Items are addressed by index only: CustomButton equality compares tag lengths.
            int i = lb.SelectedIndex;
            if (action == "Add")
            {
                // Selecting the new item raises SelectedIndexChanged, which fills the fields from
                // it.
                lb.SelectedIndex = lb.Items.Add(create());
                return;
            }
            if (i < 0) return;
            object item = lb.Items[i];
            if (action == "Update")
            {
                update(item);
                // Assigning the item back makes the list redraw its text after the update.
                lb.Items[i] = item;
            }
            else if (action == "Remove")
            {
                lb.Items.RemoveAt(i);
            }
            else
            {
                // Up or Down swaps the item with its neighbour; a move past either end does
                // nothing.
                int j = action == "Up" ? i - 1 : i + 1;
                if (j < 0 || j >= lb.Items.Count) return;
                lb.Items[i] = lb.Items[j];
                lb.Items[j] = item;
                lb.SelectedIndex = j;
            }
        }

        /// <summary>
        /// Multi-line text with CR LF breaks, as SaveSettings escapes them to keep one ini line.
        /// </summary>
        private static string Crlf(string text)
        {
            // Everything is turned into LF first, so existing CR LF pairs don't become CR CR LF:
            // "a\r\nb" stays "a\r\nb" and a lone "\n" becomes "\r\n".
            return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
        #endregion
    }
}
