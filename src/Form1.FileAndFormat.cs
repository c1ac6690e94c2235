/*
 * Runs the main editor window's file handling and BBCode insertion. On load it reads the settings,
 * opens a file named on the command line, restores the window geometry and wires drag and drop,
 * then menu and toolbar handlers read, write and edit the text in codeTB. Dropped files are sorted
 * by extension in GetDropFileType and then loaded, appended as text, wrapped in tags or turned
 * into a table. Most handlers share _sett, _filename, _path and _ischanged, and several set
 * _sett.RefreshType to 0 while they replace the text, restoring it afterwards. saveasTSB_Click and
 * saveFD_FileOk pass the user's overwrite choice through _overresult, so the FileOk handler must
 * run inside the dialog before the switch reads the value.
 */
using NetSpell.SpellChecker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BBCeditor
{
    public partial class Form1 : Form
    {
        #region initialize the variables

        /// <summary>
        /// Preview wrapper text; newTSB_Click shows header + footer alone in the preview for an
        /// empty document.
        /// </summary>
        private string header = "";
        private string footer = "";
        #endregion
        private IContainer components = null;
        
        #region Form initialize / refresh
				
        public Form1()
        {
            InitializeComponent();
            // Empty _path and _filename mean an unsaved, unnamed document; saveTSB_Click switches
            // to Save As while _filename is empty.
            _path = "";
            _filename = "";
            scr_pos = new Point(0, 0);
            // -1 means no overwrite choice has been made yet; saveasTSB_Click treats it like
            // choice 1 and overwrites the file.
            _overresult = -1;
            // This list is passed to the alternative open dialog in openTSB_Click.
            _custombtnslist = new List<CustomButton>();
        }
		
				
        private void Form1_Resize(object sender, EventArgs e)
        {
            panel1.Top = toolStrip1.Height + toolStrip1.Top + 2; // correction for titlebar = + 2
            
            // Tray handling and the save-on-minimize below are both inside this check, so with
            // MinimizeToTray off, minimizing neither hides the window nor saves the file.
            if (_sett.MinimizeToTray)
            {
                if (FormWindowState.Minimized == WindowState)
                {
                    BBCnotifyIcon.Visible = true;
                    BBCnotifyIcon.ShowBalloonTip(500);
                    // Once the form is hidden it leaves the taskbar, and the tray icon made
                    // visible just above is its visible entry.
                    Hide();
                }
                else if (FormWindowState.Normal == WindowState)
                {
                    BBCnotifyIcon.Visible = false;
                }
                // The document is saved only when the window is minimized with unsaved changes.
                if (FormWindowState.Minimized == WindowState && _sett.MinimizeSave && _ischanged && !string.IsNullOrEmpty(_filename))
                {
                    // Overwrites the current file (append false), then clears the changed flag and
                    // moves the file to the top of the recent list before that list is redrawn.
                    WriteFileContent(codeTB.Text, _filename, false);
                    _ischanged = false;
                    RefreshTitle();
                    RecentMoveToTop(_filename);
                    RefreshRecentFiles();
                }
            }
        }
        
        void Form1_Load(object sender, EventArgs e)
        {
            previewWB.Navigate("about:blank");
            // Settings are created and read first because the undo history size and every later
            // step in this method read _sett.
            _sett = new Settings();
            _sett.ReadSettings();
            
            // The undo/redo history is bounded by the MaxUndo setting.
            urc = new UndoRedoClass(_sett.MaxUndo);
            
            SetHeaderFooter();
            RefreshInterface();
            RefreshTitle();
            // find filename from command line
            string[] args = Environment.GetCommandLineArgs();
            // args[0] is the program path, so a length of 2 means exactly one argument; with more
            // than one argument none of them is opened.
            if (args.Length == 2)
            {
                if (File.Exists(args[1]))
                {
                    codeTB.Text = "";
                    // The file name is set before reading because ReadFileContent is given
                    // _filename, which SetFilenamePath fills.
                    SetFilenamePath(args[1]);
                    codeTB.Text = ReadFileContent(_filename);
                    // Cleared after the text is assigned, so a freshly opened file starts as
                    // unchanged.
                    _ischanged = false;
                    RefreshTitle();
                }
            }
            
            // Select window size & position
            if (_sett.SizeSave)
            {
                if (_sett.SizeIsMax)
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    // A saved width or height of zero or less falls back to 800 by 391.
                    if (_sett.SizeWidth > 0 && _sett.SizeHeight > 0)
                    {
                        Width = _sett.SizeWidth;
                        Height = _sett.SizeHeight;
                    }
                    else
                    {
                        Width = 800;
                        Height = 391;
                    }
                    // A saved coordinate at or below -50000 is treated as no stored position, and
                    // the window is centred instead.
                    if (_sett.PosX > -50000 && _sett.PosY > -50000)
                    {
                        StartPosition = FormStartPosition.Manual;
                        Left = _sett.PosX;
                        Top = _sett.PosY;
                    }
                    else
                    {
                        StartPosition = FormStartPosition.CenterScreen;
                    }
                }
                // A stored splitter position of zero or less falls back to half the form width, as
                // when sizes are not saved at all.
                if (_sett.SizeSplitterPos > 0)
                {
                    mainSplit.SplitterDistance = _sett.SizeSplitterPos;
                }
                else
                {
                    mainSplit.SplitterDistance = Width / 2;
                }
            }
            else
            {
                mainSplit.SplitterDistance = Width / 2;
            }
            
            // Drag & Drop - set all container to true!
            codeTB.AllowDrop = true;
            // Drop handling is wired only to codeTB, so files dropped elsewhere on the form are
            // not accepted by these handlers.
            codeTB.DragEnter += new DragEventHandler(codeTB_DragEnter);
            codeTB.DragDrop += new DragEventHandler(codeTB_DragDrop);
			
            // With recent files turned off, the list is never read and the menu stays disabled.
            if (_sett.RecentUse)
            {
                _recentfiles = _sett.ReadRecent();
                RefreshRecentMenu();
                recentTSMI.Enabled = true;
            }
            else
            {
                recentTSMI.Enabled = false;
            }
            RefreshSnippetsList();
        }

        void codeTB_DragDrop(object sender, DragEventArgs e)
        {
            // Only file drops are handled; other dragged data such as plain text is ignored here.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] myFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped file is used, and it must exist as a file; a dropped
                // folder fails File.Exists and nothing happens.
                if (File.Exists(myFiles[0]))
                {

                    // The name after the last path separator is cut at its last dot, so "notes.old.csv"
                    // gives "CSV" and a name with no dot gives an empty extension, which
                    // GetDropFileType maps to DROP_NONE.
                    string ext = myFiles[0].Substring(myFiles[0].LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.CurrentCulture) + 1);
                    if (ext.Contains("."))
                    {
                        ext = ext.Substring(ext.LastIndexOf(".", StringComparison.CurrentCulture) + 1);
                        ext = ext.ToUpper(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        ext = "";
                    }

                    // The refresh mode is saved and set to 0 while the text is replaced, then
                    // restored after the switch; each branch calls RefreshPreviewWB itself.
                    int reftype = _sett.RefreshType;
                    _sett.RefreshType = 0;
                    switch (GetDropFileType(ext))
                    {
                        case (int)DropFileTypes.DROP_LOAD:
                            // Both branches replace the whole document; AskForSave only adds the
                            // save prompt, and answering No discards the unsaved edits.
                            if (_sett.AskForSave)
                            {
                                if (_ischanged) // ask for save
                                {
                                    if (MessageBox.Show(this, "File has been changed.\r\nDo you want to save it?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                    {
                                        // If the document has no file name yet, saveTSB_Click
                                        // opens the Save As dialog before the dropped file
                                        // replaces the text.
                                        saveTSB_Click(saveTSB, e);
                                    }
                                }
                                codeTB.Text = "";
                                codeTB.Text = ReadFileContent(myFiles[0]);
                                // Here the name is set after reading, because the dropped path is
                                // read directly rather than through _filename.
                                SetFilenamePath(myFiles[0]);
                                RefreshPreviewWB();
                                _ischanged = false;
                                RefreshTitle();
                            }
                            else
                            {
                                codeTB.Text = "";
                                codeTB.Text = ReadFileContent(myFiles[0]);
                                SetFilenamePath(myFiles[0]);
                                RefreshPreviewWB();
                                _ischanged = false;
                                RefreshTitle();
                            }
                            break;
                        case (int)DropFileTypes.DROP_PASTE_TEXT:
                            // Text drops are appended at the end of the document, not at the
                            // caret, and the changed flag is left as it was.
                            codeTB.Text = codeTB.Text + ReadFileContent(myFiles[0]);
                            RefreshPreviewWB();
                            RefreshTitle();
                            break;
                        case (int)DropFileTypes.DROP_PASTE_CODE:
                            // Wraps the whole file content in a single [code] block appended to
                            // the end.
                            codeTB.Text = codeTB.Text + "[code]" + ReadFileContent(myFiles[0]) + "[/code]";
                            RefreshPreviewWB();
                            RefreshTitle();
                            _sett.RefreshType = reftype;
                            break;
                        case (int)DropFileTypes.DROP_PASTE_QUOTE:
                            codeTB.Text = codeTB.Text + "[quote]" + ReadFileContent(myFiles[0]) + "[/quote]";
                            RefreshPreviewWB();
                            RefreshTitle();
                            break;
                        case (int)DropFileTypes.DROP_PASTE_IMG:
                            string imgpath = "";
                            // Makes the image path relative to the current document folder: with
                            // _path "C:\docs\" and a dropped "C:\docs\img\a.png", the substring
                            // after "C:\docs\" is "img\a.png"; a file outside that folder keeps
                            // its full path.
                            if (!string.IsNullOrEmpty(_path) && myFiles[0].Contains(_path))
                            {
                                imgpath = myFiles[0].Substring(myFiles[0].LastIndexOf(_path, StringComparison.CurrentCulture) + _path.Length);
                            }
                            else
                            {
                                imgpath = myFiles[0];
                            }
                            if (!string.IsNullOrEmpty(_path))
                            {
                                // Removes any remaining copy of the document folder from the path;
                                // _path keeps its trailing separator from SetFilenamePath or
                                // saveasTSB_Click.
                                imgpath = imgpath.Replace(_path, "");
                            }
                            codeTB.Text = codeTB.Text + "[img]" + imgpath + "[/img]";
                            RefreshPreviewWB();
                            RefreshTitle();
                            break;
                        case (int)DropFileTypes.DROP_PASTE_CSVTABLE:
                            string table = "";
                            string csv = ReadFileContent(myFiles[0]);
                            string text;
                            // Lines are split on the system newline, which ReadFileContent ends
                            // every line with, and empty entries are dropped, so blank lines
                            // produce no table row.
                            string[] line = csv.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                            string separator = _sett.CsvSeparator;
                            // An empty separator setting falls back to a tab, so tab-separated
                            // files work without any configuration.
                            if (string.IsNullOrEmpty(separator))
                            {
                                separator = "\t";
                            }
                            
                            table += "[table]\r\n";
                            // Each line becomes one [tr] row and each field one [td] cell; lines
                            // are not padded, so rows can have different cell counts.
                            foreach (string l in line)
                            {
                                table += "[tr]\r\n";
                                // Fields are split on the separator alone, with no parsing of
                                // quotes, so a separator inside quotes still starts a new cell.
                                string[] word = l.Split(new string[] { separator }, StringSplitOptions.None);
                                foreach (string w in word)
                                {
                                    text = w;
                                    if (string.IsNullOrEmpty(w))
                                    {
                                        // Empty cells get a single space, so every [td] holds some
                                        // content.
                                        text = @" ";
                                    }
                                    else
                                    {
                                        // One pair of surrounding double quotes is stripped; with
                                        // separator ";" the line a;"b";"" gives cells a, b and a
                                        // space, while a lone quote character (length 1) stays as
                                        // it is.
                                        if (w.Length > 1 && w[0].Equals('"') && w[w.Length - 1].Equals('"'))
                                        {
                                            text = w.Substring(1, w.Length - 2);
                                            if (string.IsNullOrEmpty(text))
                                            {
                                                text = @" ";
                                            }
                                        }
                                    }
                                    table += "[td]" + text + @"[/td]" + "\r\n";
                                }
                                table += "[/tr]\r\n";
                            }
                            table += "[/table]\r\n";
                            
                            codeTB.Text = codeTB.Text + table;
                            RefreshPreviewWB();
                            RefreshTitle();
                            break;
                    }
                    // Restored for every drop type, including unknown extensions that match no
                    // case.
                    _sett.RefreshType = reftype;
                }
            }
        }
        
        /// <summary>
        /// Returns true only when the whole write succeeded; a null or empty name returns false
        /// with no message, and any exception is shown in a message box and returns false.
        /// </summary>
        static bool WriteFileContent(string content, string filename, bool append)
        {
            StreamWriter stw = null;
            bool ret = false;
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            try
            {
                // With append true the content is added to the end of an existing file; with false
                // the file is replaced or created.
                stw = new StreamWriter(filename, append);
                stw.Write(content);
                ret = true;
            }
            catch (Exception x)
            {
                MessageBox.Show(x.ToString());
                ret = false;
            }
            finally
            {
                if (stw != null)
                {
                    // Closing in finally flushes and releases the file even when Write throws.
                    stw.Close();
                }
            }
            return ret;
        }
        
        /// <summary>
        /// Reads line by line and re-adds Environment.NewLine after each line, so line endings are
        /// normalised and a final newline is always added: "a\nb" becomes "a" + NewLine + "b" +
        /// NewLine.
        /// </summary>
        static string ReadFileContent(string fname)
        {
            StringBuilder sb = new StringBuilder("");
            // A missing file gives an empty string without an exception; only
            // FileNotFoundException is caught inside, so other read errors reach the caller.
            if (File.Exists(fname))
            {
                StreamReader str = null;
                try
                {
                    str = new StreamReader(fname);
                    string line;
                    while ((line = str.ReadLine()) != null)
                    {
                        sb.AppendLine(line);
                    }
                }
                catch (FileNotFoundException)
                {
                    sb = new StringBuilder("");
                }
                finally
                {
                    if (str != null)
                    {
                        str.Close();
                    }
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Sorts an extension into a drop action in fixed order: BBC extensions, then text, code,
        /// quote and image lists, then a built-in CSV rule; the first match wins, and an empty
        /// extension gives DROP_NONE.
        /// </summary>
        static int GetDropFileType(string ext)
        {
            if (string.IsNullOrEmpty(ext))
            {
                return (int)DropFileTypes.DROP_NONE;
            }
            // The trailing ";" makes only whole entries match, so "BBC" does not match "BBCX;";
            // each entry in a setting list must therefore be followed by ";", for example
            // "TXT;CSV;", or the last entry never matches.
            ext = ext.ToUpper(CultureInfo.InvariantCulture) + ";";
            // Each list and the extension get a leading ";", so only whole entries match: "C;"
            // does not match an entry "BBC;".
            if ((";" + _sett.BbcExtensions).ToUpper(CultureInfo.InvariantCulture).Contains(";" + ext.ToUpper(CultureInfo.InvariantCulture)))
            {
                return (int)DropFileTypes.DROP_LOAD;
            }
            else if ((";" + _sett.TxtExtensions).ToUpper(CultureInfo.InvariantCulture).Contains(";" + ext.ToUpper(CultureInfo.InvariantCulture)))
            {
                // A CSV extension listed among the text extensions still becomes a table when
                // CsvAsTable is on.
                if (ext.Equals("CSV;") && _sett.CsvAsTable)
                {
                    return (int)DropFileTypes.DROP_PASTE_CSVTABLE;
                }
                else
                {
                    return (int)DropFileTypes.DROP_PASTE_TEXT;
                }
            }
            else
            {
                if ((";" + _sett.CodeExtension).ToUpper(CultureInfo.InvariantCulture).Contains(";" + ext.ToUpper(CultureInfo.InvariantCulture)))
                {
                    return (int)DropFileTypes.DROP_PASTE_CODE;
                }
                else if ((";" + _sett.QuoteExtension).ToUpper(CultureInfo.InvariantCulture).Contains(";" + ext.ToUpper(CultureInfo.InvariantCulture)))
                {
                    return (int)DropFileTypes.DROP_PASTE_QUOTE;
                }
                else if ((";" + _sett.ImgExtension).ToUpper(CultureInfo.InvariantCulture).Contains(";" + ext.ToUpper(CultureInfo.InvariantCulture)))
                {
                    return (int)DropFileTypes.DROP_PASTE_IMG;
                }
                else if (ext.Equals("CSV;"))
                {
                    if (_sett.CsvAsTable)
                    {
                        return (int)DropFileTypes.DROP_PASTE_CSVTABLE;
                    }
                    else
                    {
                        return (int)DropFileTypes.DROP_PASTE_TEXT;
                    }
                }
                else
                    return (int)DropFileTypes.DROP_NONE;
            }
        }

        /// <summary>
        /// Uses the same extension parsing and GetDropFileType as codeTB_DragDrop, so the drop
        /// cursor is offered only for files the drop handler would act on.
        /// </summary>
        void codeTB_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                string[] myFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (File.Exists(myFiles[0]))
                {

                    string ext = myFiles[0].Substring(myFiles[0].LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.CurrentCulture) + 1);
                    if (ext.Contains("."))
                    {
                        ext = ext.Substring(ext.LastIndexOf(".", StringComparison.CurrentCulture) + 1);
                        ext = ext.ToUpper(CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        ext = "";
                    }
                    // Any type ranked above DROP_NONE in the enum accepts the drop.
                    if (GetDropFileType(ext) > (int)DropFileTypes.DROP_NONE)
                    {
                        e.Effect = DragDropEffects.All;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }
        #endregion

        #region Toolstrip events (show preview)
        void refreshTSB_Click(object sender, EventArgs e)
        {
            // Rebuilds the preview on demand from the toolbar.
            RefreshPreviewWB();
        }
        #endregion

        // Insert text (toolstrip bold, italic, underline click and others)
        public void InsertText(string st_txt, string en_txt)
        {
            int st = -1;
            string sel = "";
            string result = "";
            // With a selection, the selected text is wrapped in the two tags; with none,
            // SelectedText is empty and the empty tag pair is inserted at the caret.
            if ((st = codeTB.SelectionStart) >= 0)
            {
                sel = codeTB.SelectedText;
                result = st_txt + sel + en_txt;
                // The selection is removed and the wrapped text inserted in two steps; assigning
                // Text resets the caret, so SelectionStart is set again afterwards.
                codeTB.Text = codeTB.Text.Remove(st, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(st, result);
                // Inline mode puts the caret before the closing tag: "ab cd" with "cd" selected at
                // 3 and tags [b], [/b] gives "ab [b]cd[/b]" with the caret at 3 + 5 = 8, just
                // before "[/b]"; otherwise it goes to 3 + 9 = 12, after the closing tag.
                if (_sett.UseInline)
                {
                    sel = st_txt + sel;
                    codeTB.SelectionStart = st + sel.Length;
                }
                else
                {
                    codeTB.SelectionStart = st + result.Length;
                }
            }
            else
            {
                codeTB.Text = codeTB.Text + st_txt + en_txt;
            }
        }

        public void InsertTextSelection(string st_txt, string en_txt)
        {
            int st = -1;
            string sel = "";
            string result = "";
            if ((st = codeTB.SelectionStart) >= 0)
            {
                sel = codeTB.SelectedText;
                result = st_txt + sel + en_txt;
                codeTB.Text = codeTB.Text.Remove(st, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(st, sel);
                if (_sett.UseInline)
                {
                    sel = st_txt + sel;
                    codeTB.SelectionStart = st + sel.Length;
                }
                else
                {
                    codeTB.SelectionStart = st + result.Length;
                }
            }
        }
        
        // Insert text at the cursor position (font size, font color)
        public void InsertTextInplace(string st_txt)
        {
            int st = -1;
            if ((st = codeTB.SelectionStart) >= 0)
            {
                // Inserts at the caret without removing any selection, then moves the caret just
                // past the inserted text.
                codeTB.Text = codeTB.Text.Insert(st, st_txt);
                codeTB.SelectionStart = st + st_txt.Length;
            }
        }
        
        #region font options
        void boldTSB_Click(object sender, EventArgs e)
        {
            // The tag comes from the button's Tag, so one handler serves several buttons: a Tag of
            // "b" wraps the selection in [b]...[/b].
            string tag = ((ToolStripButton)sender).Tag.ToString();
            InsertText("[" + tag + "]", "[/" + tag + "]");
        }
        
        #region fontsize
        void sizeTSSB_Click(object sender, EventArgs e)
        {
            MessageBox.Show("kk");
        }

        void size8TSMI_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string tag2 = "";
            // A Tag with a value, such as "size=8", opens with [size=8] and closes with [/size],
            // because the closing tag takes only the part before "=".
            if (tag.Contains("="))
            {
                tag2 = tag.Substring(0, tag.IndexOf("=", StringComparison.Ordinal));
                InsertText("[" + tag + "]", "[/" + tag2 + "]");
            }
            else
            {
                InsertText("[" + tag + "]", "[/" + tag + "]");
            }
        }

        void moreSizeTSMI_Click(object sender, EventArgs e)
        {
            SizeForm sizeform = new SizeForm();
            if (sizeform.ShowDialog() == DialogResult.OK)
            {
                // The custom size is formatted with the invariant culture, so the number in the
                // tag never depends on the user's regional settings.
                InsertText("[size=" + sizeform.CustomFontSize.ToString(CultureInfo.InvariantCulture) + "]", "[/size]");
            }
        }
        #endregion
        
        #region hr
        void hrTSB_Click(object sender, EventArgs e)
        {
            int start = codeTB.SelectionStart;
            const string result = "[hr]";
            // Inserts a single [hr] with no closing tag at the caret, leaving any selected text in
            // place, and puts the caret after it.
            codeTB.Text = codeTB.Text.Insert(start, result);
            codeTB.SelectionStart = start + result.Length;
        }
        #endregion
        
        #region color
        void moreColorTSMI_Click(object sender, EventArgs e)
        {
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                Color c = colorDlg.Color;
                // Each channel becomes two upper-case hex digits and alpha is dropped: RGB 255,
                // 128, 0 gives [color=#FF8000].
                string hc = c.R.ToString("X2", CultureInfo.InvariantCulture) + c.G.ToString("X2", CultureInfo.InvariantCulture) + c.B.ToString("X2", CultureInfo.InvariantCulture);
                InsertText("[color=#" + hc + "]", "[/color]");
            }
        }

        private void listTSB_Click(object sender, EventArgs e)
        {
            // With a selection, the work is handed to the make-list menu handler instead of
            // opening the list dialog.
            if (!string.IsNullOrEmpty(codeTB.SelectedText))
            {
                makelistTSMI_Click(makelistTSMI, e);
                return;
            }
            
            ListForm lform = new ListForm();
            int cursorpos = 0;
            int insertpos = 0;
            string findstring = "";

            if ((cursorpos = codeTB.SelectionStart) >= 0)
            {
                if (lform.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(lform.BBCode))
                    {
                        // The generated list is inserted at the caret; any selected text is not
                        // replaced because this path runs only with no selection.
                        codeTB.Text = codeTB.Text.Insert(cursorpos, lform.BBCode);
                        if (_sett.UseInline)
                        {
                            findstring = "[*]";
                            // Places the caret just after the first "[*]", ready for the first item.
                            insertpos = lform.BBCode.IndexOf(findstring) + findstring.Length;
                            codeTB.SelectionStart = cursorpos + insertpos;
                        }
                        else
                        {
                            // Outside inline mode the caret goes after the whole list.
                            codeTB.SelectionStart = cursorpos + lform.BBCode.Length;
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region table options
        void autotableTSB_Click(object sender, EventArgs e)
        {
            TableForm tblform = new TableForm();

            int cursorpos = 0;
            int insertpos = 0;
            if (tblform.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(tblform.BBCode))
                {
                    cursorpos = codeTB.SelectionStart;
                    // The table is inserted at the caret without removing any selected text.
                    codeTB.Text = codeTB.Text.Insert(cursorpos, tblform.BBCode);
                    if (_sett.UseInline)
                    {
                        insertpos = 0;
                        String findstring = "[th]";

                        if (!tblform.BBCode.Contains(findstring))
                        {
                            findstring = "[td]";
                        }
                        // The caret lands just after the first [th], or the first [td] when there
                        // is no header, ready for the first cell.
                        insertpos = tblform.BBCode.IndexOf(findstring) + findstring.Length;
                        
                        codeTB.SelectionStart = cursorpos + insertpos;
                    }
                    else
                    {
                        // Outside inline mode the caret goes after the whole table.
                        codeTB.SelectionStart = cursorpos + tblform.BBCode.Length;
                    }
                }
            }
        }
        #endregion

        #region link & image insert

        void urlTSB_Click(object sender, EventArgs e)
        {
            // With a selection, the selected text is wrapped in the button's Tag, for example
            // [url]...[/url], without opening the dialog.
            if (!string.IsNullOrEmpty(codeTB.SelectedText))
            {
                string tag = ((ToolStripButton)sender).Tag.ToString();
                InsertText("[" + tag + "]", "[/" + tag + "]");
                return;
            }
            
            UrlForm urlform = new UrlForm();
            
            int cursorpos = 0;
            int insertpos = 0;
            String findstring;

            if (urlform.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(urlform.BBCode))
                {
                    cursorpos = codeTB.SelectionStart;
                    codeTB.Text = codeTB.Text.Insert(cursorpos, urlform.BBCode);
                    if (_sett.UseInline)
                    {
                        insertpos = 0;
                        findstring = "[/url]";
                        // Inline mode puts the caret just before the first "[/url]", at the end of
                        // the link text, ready for it to be edited.
                        insertpos = urlform.BBCode.IndexOf(findstring);
                        codeTB.SelectionStart = cursorpos + insertpos;
                    }
                    else
                    {
                        codeTB.SelectionStart = cursorpos + urlform.BBCode.Length;
                    }
                }
            }
        }

        #endregion
        
        #region Insert Attachment
        

        void backBtn_Click(object sender, EventArgs e)
        {
            RefreshPreviewWB();
        }
        
        void imgTSB_Click(object sender, EventArgs e)
        {
            ImageForm imgform = new ImageForm(_path);
            
            int cursorpos = codeTB.SelectionStart;
            int current = 0; 
            int max = 0;
            // Group 2 captures the value after "=" in [attach=..], [attachimg=..],
            // [attachthumb=..], [attachurl=..] and [attachmini=..]; matching ignores case only
            // when UseUpperTags is set.
            const string pattern = @"\[attach(img|thumb|url|mini)?=([^\]]+)\]";
            RegexOptions options = RegexOptions.Singleline;
            
            if (_sett.UseUpperTags)
            {
                options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            }
                
            Debug.WriteLine("Start test");
            Regex regex = new Regex(pattern, options);
            MatchCollection mc = regex.Matches(codeTB.Text);
            // The highest numeric attachment value found so far is kept; values that are not
            // integers, such as a file name, fail TryParse and are skipped. With [attach=2] and
            // [attachthumb=5] in the text, max is 5.
            foreach (Match m in mc)
            {
                if (int.TryParse(m.Result("$2"),out current))
                {
                    if (current > max)
                    {
                        max = current;
                    }
                }
            }
            // The next attachment number is one above the highest found, or 1 when the text has
            // none.
            imgform.SetAttachmentNumber(max+1);
            if (!string.IsNullOrEmpty(codeTB.SelectedText))
            {
                // The selected text is offered to the dialog as the image path, and on OK the
                // generated code replaces that selection.
                imgform.SetImagePath( codeTB.SelectedText);
            }
            if (imgform.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(imgform.BBCode))
                {
                    if (!string.IsNullOrEmpty(codeTB.SelectedText))
                    {
                        // cursorpos was read before the dialog opened, so it still marks the start
                        // of the selection being replaced.
                        codeTB.Text = codeTB.Text.Remove(codeTB.SelectionStart, codeTB.SelectedText.Length);
                        codeTB.Text = codeTB.Text.Insert(cursorpos, imgform.BBCode);
                        codeTB.SelectionStart = cursorpos + imgform.BBCode.Length;
                    }
                    else
                    {
                        codeTB.Text = codeTB.Text.Insert(cursorpos, imgform.BBCode);
                        codeTB.SelectionStart = cursorpos + imgform.BBCode.Length;
                    }
                }
            }
        }
        
        #endregion

        #region menu: new, save, save as, open

        void saveTSB_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_filename))
            {
                // The changed flag stays set when the write fails, so the title and later save
                // prompts still show unsaved edits.
                _ischanged = !WriteFileContent(codeTB.Text, _filename, false);
                RefreshTitle();
                RecentMoveToTop(_filename);
                RefreshRecentFiles();
            }
            else
            {
                // An unnamed document is routed to Save As.
                saveasTSB_Click(this, new EventArgs());
            }
        }
        void saveasTSB_Click(object sender, EventArgs e)
        {
            // The suggested name comes from the SaveFileName setting after ParseFileName processes
            // it.
            string filename = _sett.SaveFileName;
            filename = _sett.ParseFileName(filename);
            saveFD.FileName = filename;
            // With NewOverwrite on, the standard overwrite prompt is turned off and saveFD_FileOk
            // asks instead, recording the choice in _overresult for the switch below.
            if (_sett.NewOverwrite)
            {
                saveFD.OverwritePrompt = false;
                // The FileOk handler is attached only for this call and removed after the dialog
                // closes, so the plain Save As path never runs it.
                saveFD.FileOk += new CancelEventHandler(saveFD_FileOk);
                DialogResult dgr = saveFD.ShowDialog();
                if (dgr == DialogResult.OK)
                {
                    switch (_overresult)
                    {
                        // -1 (new file) and 1 (overwrite) both replace the file; a failed write is
                        // recorded as 3 so the document keeps its old name.
                        case -1:
                        case 1:
                            if (!WriteFileContent(codeTB.Text, saveFD.FileName, false))
                            {
                                _overresult = 3;
                            }
                            break;
                        // Choice 2 appends the editor text to the existing file, then reloads the
                        // whole file so the editor shows the combined content with the caret at
                        // the end.
                        case 2:
                            if (!WriteFileContent(codeTB.Text, saveFD.FileName, true))
                            {
                                _overresult = 3;
                                break;
                            }
                            int rtype = _sett.RefreshType;
                            // The refresh mode is zeroed while the text is replaced and restored
                            // after the explicit preview refresh.
                            _sett.RefreshType = 0;
                            codeTB.Clear();
                            codeTB.Text = ReadFileContent(saveFD.FileName);
                            if (!string.IsNullOrEmpty(codeTB.Text))
                            {
                                codeTB.SelectionStart = codeTB.Text.Length;
                                codeTB.ScrollToCaret();
                            }
                            RefreshPreviewWB();
                            _sett.RefreshType = rtype;
                            break;
                    }
                    // Choosing cancel (3), or a failed write, keeps the previous file name and
                    // changed flag.
                    if (_overresult != 3)
                    {
                        _filename = saveFD.FileName;
                        // _path keeps the trailing separator: "C:\docs\a.bbc" gives "C:\docs\",
                        // the form that the image drop code strips from dropped paths.
                        _path = _filename.Substring(0, _filename.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.CurrentCulture) + 1);
                        _ischanged = false;
                        RefreshTitle();
                        RecentMoveToTop(_filename);
                        RefreshRecentFiles();
                    }
                    Debug.WriteLine(dgr.ToString());
                    Debug.WriteLine(_overresult.ToString(CultureInfo.InvariantCulture));
                    // Left at 3 after each save; saveFD_FileOk sets it back to -1 at the start of
                    // the next confirmation, before any choice is known.
                    _overresult = 3;
                }
                saveFD.FileOk -= new CancelEventHandler(saveFD_FileOk);
                saveFD.OverwritePrompt = true;
            }
            else
            {
                saveFD.OverwritePrompt = true;
                // Detaching a handler that is not attached has no effect, so this is harmless when
                // the custom prompt was never wired.
                saveFD.FileOk -= new CancelEventHandler(saveFD_FileOk);
                if (saveFD.ShowDialog() == DialogResult.OK)
                {

                    // The new name is adopted even if the write fails; in that case only the
                    // changed flag stays set.
                    _ischanged = !WriteFileContent(codeTB.Text, saveFD.FileName, false);
                    _filename = saveFD.FileName;
                    _path = _filename.Substring(0, _filename.LastIndexOf(Path.DirectorySeparatorChar.ToString(), StringComparison.CurrentCulture) + 1);
                    RefreshTitle();
                    RecentMoveToTop(_filename);
                    RefreshRecentFiles();
                }
            }
        }

        /// <summary>
        /// Runs when the dialog's OK is pressed and maps the overwrite form's answer onto
        /// _overresult: Abort gives 0 and cancels the close so the dialog stays open for another
        /// name, Retry gives 1 (overwrite), Ignore gives 2 (append) and Cancel gives 3 (close
        /// without saving).
        /// </summary>
        void saveFD_FileOk(object sender, CancelEventArgs e)
        {
            _overresult = -1;
            // A name that does not exist yet leaves _overresult at -1, which the caller treats as
            // a normal write.
            if (File.Exists(saveFD.FileName))
            {
                DialogResult result = OverwriteForm.ShowBox(saveFD.FileName);
                if (result == DialogResult.Abort)
                {
                    e.Cancel = true;
                    _overresult = 0;
                }
                if (result == DialogResult.Retry)
                {
                    e.Cancel = false;
                    _overresult = 1;
                }
                if (result == DialogResult.Ignore)
                {
                    e.Cancel = false;
                    _overresult = 2;
                }
                if (result == DialogResult.Cancel)
                {
                    e.Cancel = false;
                    _overresult = 3;
                }
            }
        }

        void newTSB_Click(object sender, EventArgs e)
        {
            // Answering No discards the edits; after the prompt the document is cleared whatever
            // the answer.
            if (_ischanged) // ask for save
            {
                if (MessageBox.Show(this, "File has been changed.\r\nDo you want to save it?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    saveTSB_Click(saveTSB, e);
                }
            }
            _path = "";
            _filename = "";
            codeTB.Clear();
            // The empty preview is just the wrapper text, with no rendering pass.
            previewWB.DocumentText = header + footer;
            _ischanged = false;
            RefreshTitle();
        }        
        
        void openTSB_Click(object sender, EventArgs e)
        {
            // The refresh mode is saved and zeroed for the whole open, including a cancelled
            // dialog, and restored near the end of the method.
            int reftype = _sett.RefreshType;
            _sett.RefreshType = 0;
            if (_ischanged) // ask for save
            {
                if (MessageBox.Show(this, "File has been changed.\r\nDo you want to save it?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    saveTSB_Click(saveTSB, e);
                }
            }
            // UseAltOpenDlg chooses between the standard open dialog and a custom one built from
            // the settings and the custom button list.
            if (!_sett.UseAltOpenDlg)
            {
                // old version
                if (openFD.ShowDialog() == DialogResult.OK)
                {

                    SetFilenamePath(openFD.FileName);
                    codeTB.Clear();
                    // Read after SetFilenamePath, then the caret is moved to the end of the text
                    // and scrolled into view.
                    codeTB.Text = ReadFileContent(openFD.FileName);
                    if (!string.IsNullOrEmpty(codeTB.Text))
                    {
                        codeTB.SelectionStart = codeTB.Text.Length;
                        codeTB.ScrollToCaret();
                    }
                    RefreshPreviewWB();
                    _ischanged = false;
                    RecentMoveToTop(_filename);
                    RefreshRecentFiles();
                }
            }
            else
            {
                // new version
                MyOpenFileDialogControl dialogControl = new MyOpenFileDialogControl(_sett,_custombtnslist);
                // The custom dialog lists only .bbc files and opens in thumbnail view.
                dialogControl.FileDlgFilter = "BBCeditor files (*.bbc)|*.bbc";
                dialogControl.FileDlgDefaultViewMode = Win32Types.FolderViewMode.FVM_THUMBNAIL;
                dialogControl.FileDlgEnableOkBtn = true;
                dialogControl.FileDlgCaption = "Choose file…";
                dialogControl.FileDlgShowHelp = false;
                if (dialogControl.ShowDialog(this) == DialogResult.OK)
                {
                    codeTB.Clear();
                    SetFilenamePath(dialogControl.FileDlgFileName);
                    codeTB.Text = ReadFileContent(_filename);

                    if (!string.IsNullOrEmpty(codeTB.Text))
                    {
                        codeTB.SelectionStart = codeTB.Text.Length;
                        codeTB.ScrollToCaret();
                    }
                    RefreshPreviewWB();
                    _ischanged = false;
                    RecentMoveToTop(_filename);
                    RefreshRecentFiles();
                }
                // The custom dialog is disposed as soon as it has been used, followed by a forced
                // collection and wait for finalizers.
                dialogControl.Dispose();
                dialogControl = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            // The title is refreshed whether or not a file was opened, and focus returns to the
            // editor.
            RefreshTitle();
            _sett.RefreshType = reftype;
            codeTB.Focus();
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        
        #region edit menu: cut, copy, paste, plain text
        void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pastes clipboard text in place of any selection and puts the caret after it; with no
            // text on the clipboard GetText returns an empty string, so a selection is simply
            // deleted.
            int startpos = codeTB.SelectionStart;
            string clip = "";
            if (codeTB.SelectionLength > 0)
            {
                clip = Clipboard.GetText(TextDataFormat.Text);
                codeTB.Text = codeTB.Text.Remove(startpos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(startpos, clip);
                codeTB.SelectionStart = startpos + clip.Length;
            }
            else
            {
                clip = Clipboard.GetText(TextDataFormat.Text);
                codeTB.Text = codeTB.Text.Insert(startpos, clip);
                codeTB.SelectionStart = startpos + clip.Length;
            }
        }

        void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int startpos = codeTB.SelectionStart;
            if (codeTB.SelectionLength > 0)
            {
                // The selection is copied as plain text before it is removed, and the caret stays
                // where the selection began.
                Clipboard.SetText(codeTB.SelectedText, TextDataFormat.Text);
                codeTB.Text = codeTB.Text.Remove(startpos, codeTB.SelectedText.Length);
                codeTB.SelectionStart = startpos;
            }
        }

        void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (codeTB.SelectionLength > 0)
            {
                // Nothing is copied when no text is selected, so the clipboard keeps its previous
                // content.
                Clipboard.SetText(codeTB.SelectedText, TextDataFormat.Text);
            }
        }

        void plainTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int startpos = codeTB.SelectionStart;
            string clip = "";
            if (codeTB.SelectionLength > 0)
            {
                clip = Clipboard.GetText(TextDataFormat.Text);
                // Works like paste, except that the clipboard text is passed through GetPlainText
                // before it is inserted.
                clip = GetPlainText(clip);
                codeTB.Text = codeTB.Text.Remove(startpos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(startpos, clip);
                codeTB.SelectionStart = startpos + clip.Length;
            }
            else
            {
                clip = Clipboard.GetText(TextDataFormat.Text);
                clip = GetPlainText(clip);
                codeTB.Text = codeTB.Text.Insert(startpos, clip);
                codeTB.SelectionStart = startpos + clip.Length;
            }
        }
        #endregion       
    }
}
