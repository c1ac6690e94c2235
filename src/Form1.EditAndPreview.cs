/*
 * Editing commands for the BBCode text box codeTB and its HTML preview, as part of the main form.
 * Menu handlers read a tag name from the sender's Tag and wrap text in "[tag]…[/tag]", or put
 * "[*]" before each line for lists. Context-menu items forward to the main-menu handlers and pass
 * the main item as sender, so its Tag is the one used. The preview runs on a BackgroundWorker:
 * RefreshPreviewWB saves the scroll position and a copy of the text, bw_DoWork parses that copy
 * into ps, bw_RunWorkerCompleted loads ps.txthtml between a generated header and footer, and
 * previewWB_DocumentCompleted scrolls back. codeTB_TextChanged links the undo stack urc, the
 * changed flag and title, live refresh and the font reset, and the spell-checker events write
 * their edits back into codeTB.
 */
namespace BBCeditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Removes every bracketed run, matching lazily up to the nearest ']' even across newlines,
        /// so "[b]hi[/b] [url=x]a[/url]" becomes "hi a"; a '[' with no later ']' stays as it is.
        /// </summary>
        private static string GetPlainText(string txt)
        {
            txt = Regex.Replace(txt, @"\[(.|\n)*?\]", string.Empty);
            return txt;
        }

        /// <summary>
        /// Wraps the clipboard text, not the selection, in the tag named by the sender's Tag; a
        /// selection only marks the span that gets replaced. With Tag "code" and clipboard "x=1" it
        /// inserts "[code]x=1[/code]" and leaves the caret just after it.
        /// </summary>
        private void codeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                // Clipboard.GetText returns an empty string when there is no text, which gives an
                // empty pair such as "[code][/code]".
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = tag + txt + ctags;
                // The selected length is read before Text is reassigned; each assignment that
                // changes the text runs codeTB_TextChanged, which sets SelectionLength back to 0.
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length; 
            }
            else
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = tag + txt + ctags;
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
        }

        /// <summary>
        /// Same as codeToolStripMenuItem_Click, except that tags are stripped from the clipboard
        /// text first: clipboard "[b]x[/b]" with Tag "code" gives "[code]x[/code]".
        /// </summary>
        private void plainTextCodeTSMI_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = GetPlainText(txt);
                txt = tag + txt + ctags;
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
            else
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = GetPlainText(txt);
                txt = tag + txt + ctags;
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            codeTB.Select(0, codeTB.TextLength);
        }

        /// <summary>
        /// Called from F5, from every text change when RefreshType is 1, and after the settings
        /// dialog.
        /// </summary>
        private void RefreshPreviewWB()
        {
            // Mono's WebBrowser has no HTML engine on Linux, so Document can be null there.
            if (previewWB.Document != null && previewWB.Document.Body != null)
            {
                // The current scroll offset is kept in scr_pos so previewWB_DocumentCompleted can
                // return to it after DocumentText replaces the page.
                scr_pos = new Point(previewWB.Document.Body.ScrollLeft, previewWB.Document.Body.ScrollTop);
            }
            else
            {
                scr_pos = new Point(0, 0);
            }
            // A snapshot on the UI thread; bw_DoWork parses this field and does not read codeTB.
            _codetoparse = codeTB.Text;
            // Each refresh creates a new worker, so several parses can be in flight at once;
            // whichever completes last sets the preview from the last finished parse in ps.
            bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it. The result is read from ps
        /// rather than e.Result, and when txthtml is null the old page stays shown.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ps.txthtml != null)
            {
                // Rebuilt on every completion, so a changed stylesheet setting shows up on the
                // next refresh.
                SetHeaderFooter();
                this.previewWB.DocumentText = this.header + ps.txthtml + this.footer;
            }
        }

        /// <summary>
        /// Builds the HTML around the parsed body. The stylesheet defaults to style.css in the
        /// folder that VariableToImgPath gives for "%APP_PATH%"; a non-empty LastUsedCss replaces
        /// it and goes through the same substitution. The path goes into the href as it is.
        /// </summary>
        private void SetHeaderFooter()
        {
            header = "<html>\r\n<head>\r\n";
            string cssfile = _sett.VariableToImgPath("%APP_PATH%");
            cssfile += System.IO.Path.DirectorySeparatorChar + "style.css";
            if (!string.IsNullOrEmpty(_sett.LastUsedCss))
            {
                cssfile = _sett.VariableToImgPath(_sett.LastUsedCss);
            }
            header += @"<link rel=""stylesheet"" href=""" + cssfile + @""" type=""text/css"" media=""screen"" />" + "\r\n";
            header += "</head>\r\n<body>\r\n";
            footer = "\r\n</body>\r\n</html>\r\n";
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // ps is replaced on the worker thread, only once parsed, and read back in
            // bw_RunWorkerCompleted.
            ParserStarter parser = new ParserStarter();
            parser.StartProcedure(_codetoparse, _sett, _path, _custombtnslist);
            ps = parser;
        }

        /// <summary>
        /// Makes a list from the clipboard: a temporary TextBox splits the text into Lines. With
        /// Tag "list" and clipboard "a\r\nb" the result is "[list]\n[*]a\n[*]b\n[/list]", with "\n"
        /// alone as the separator.
        /// </summary>
        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                TextBox tbox = new TextBox();
                tbox.Text = txt;
                string[] lines = tbox.Lines;
                txt = tag + "\n";
                for (int i = 0; i < lines.Length; i++)
                {
                    txt += "[*]" + lines[i] + "\n";
                }
                txt += ctags;
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
            else
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                TextBox tbox = new TextBox();
                tbox.Text = txt;
                string[] lines = tbox.Lines;
                txt = tag + "\n";
                for (int i = 0; i < lines.Length; i++)
                {
                    txt += "[*]" + lines[i] + "\n";
                }
                txt += ctags;
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
        }

        /// <summary>
        /// Same as listToolStripMenuItem_Click, but the clipboard text is stripped of tags before
        /// it is split, so "[b]a[/b]\r\nb" yields items "a" and "b".
        /// </summary>
        private void plainTextListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = GetPlainText(txt);
                TextBox tbox = new TextBox();
                tbox.Text = txt;
                string[] lines = tbox.Lines;
                txt = tag + "\n";
                for (int i = 0; i < lines.Length; i++)
                {
                    txt += "[*]" + lines[i] + "\n";
                }
                txt += ctags;
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
            else
            {
                txt = Clipboard.GetText(TextDataFormat.Text);
                txt = GetPlainText(txt);
                TextBox tbox = new TextBox();
                tbox.Text = txt;
                string[] lines = tbox.Lines;
                txt = tag + "\n";
                for (int i = 0; i < lines.Length; i++)
                {
                    txt += "[*]" + lines[i] + "\n";
                }
                txt += ctags;
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
        }

        /// <summary>
        /// Strips tags from the selected text in place and puts the caret after the result; with no
        /// selection it does nothing.
        /// </summary>
        private void removeTagsFromSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = codeTB.SelectedText;
                txt = GetPlainText(txt);
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length; 
            }
        }

        /// <summary>
        /// Wraps the current selection, not the clipboard, with the tags on lines of their own:
        /// selection "x" with Tag "code" becomes "[code]\nx\n[/code]". Also used for quotes through
        /// makequoteTSMI; with no selection nothing happens.
        /// </summary>
        private void makecodeTSMI_Click(object sender, EventArgs e)
        {
            int pos = codeTB.SelectionStart;
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = codeTB.SelectedText;
                txt = tag + "\n" + txt + "\n" + ctags;
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length; 
            }
        }

        /// <summary>
        /// Like listToolStripMenuItem_Click, but the lines come from the selection, and nothing
        /// happens without one.
        /// </summary>
        private void makelistTSMI_Click(object sender, EventArgs e)
        {
            string tag = ((ToolStripMenuItem)sender).Tag.ToString();
            string ctags = "[/" + tag + "]";
            tag = "[" + tag + "]";

            int pos = codeTB.SelectionStart;
            string txt = "";
            if (codeTB.SelectionLength > 0)
            {
                txt = codeTB.SelectedText;
                TextBox tbox = new TextBox();
                tbox.Text = txt;
                string[] lines = tbox.Lines;
                txt = tag + "\n";
                for (int i = 0; i < lines.Length; i++)
                {
                    txt += "[*]" + lines[i] + "\n";
                }
                txt += ctags;
                codeTB.Text = codeTB.Text.Remove(pos, codeTB.SelectedText.Length);
                codeTB.Text = codeTB.Text.Insert(pos, txt);
                codeTB.SelectionStart = pos + txt.Length;
            }
        }

        /// <summary>
        /// Clicking Edit disables Cut; cutToolStripMenuItem_Paint enables it again each time the
        /// item is drawn with a non-empty selection.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cutToolStripMenuItem.Enabled = false;
        }

        private void cutToolStripMenuItem_Paint(object sender, PaintEventArgs e)
        {
            ((ToolStripMenuItem)sender).Enabled = !string.IsNullOrEmpty(codeTB.SelectedText);
        }

        /// <summary>
        /// The enabled state is worked out again at each paint, so it follows the clipboard without
        /// any event.
        /// </summary>
        private void pasteToolStripMenuItem_Paint(object sender, PaintEventArgs e)
        {
            ((ToolStripMenuItem)sender).Enabled = Clipboard.ContainsText();
        }

        /// <summary>
        /// Enables the context-menu items from the current state: cut, copy, remove-tags and
        /// format-as need a selection, and paste and paste-as need text on the clipboard.
        /// </summary>
        private void codeCMS_Opening(object sender, CancelEventArgs e)
        {
            if (_ismenukey)
            {
                // Reset first, as Show raises Opening again.
                _ismenukey = false;
                // When the menu was opened with the keyboard Apps key, it is shown again at the
                // caret's pixel position instead of at the mouse.
                Point p = codeTB.GetPositionFromCharIndex(codeTB.SelectionStart);
                codeCMS.Show(codeTB, p);
            }
            if (!string.IsNullOrEmpty(codeTB.SelectedText))
            {
                cutToolStripMenuItem1.Enabled = true;
                copyToolStripMenuItem1.Enabled = true;
                removeTagsToolStripMenuItem1.Enabled = true;
                formatAsToolStripMenuItem1.Enabled = true;
            }
            else
            {
                cutToolStripMenuItem1.Enabled = false;
                copyToolStripMenuItem1.Enabled = false;
                removeTagsToolStripMenuItem1.Enabled = false;
                formatAsToolStripMenuItem1.Enabled = false;
            }
            if (Clipboard.ContainsText())
            {
                pasteToolStripMenuItem1.Enabled = true;
                pasteAsToolStripMenuItem.Enabled = true;
            }
            else
            {
                pasteToolStripMenuItem1.Enabled = false;
                pasteAsToolStripMenuItem.Enabled = false;
            }
        }

        private void codeTB_KeyDown(object sender, KeyEventArgs e)
        {
            // Cleared on every key, so the flag only holds when the Apps key, with no modifiers,
            // was the last key before the menu opens.
            _ismenukey = false;
            if (e.KeyCode == Keys.Apps && !e.Control && !e.Alt && !e.Shift)
            {
                _ismenukey = true;
            }
            if (e.KeyCode == Keys.F5)
            {
                RefreshPreviewWB();
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.B)
            {
                // SuppressKeyPress also drops the KeyPress for this chord, so no character reaches
                // codeTB. The other Ctrl shortcuts below do the same.
                e.Handled = true;
                e.SuppressKeyPress = true;
                InsertText("[b]", "[/b]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.I)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                InsertText("[i]", "[/i]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.U)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                InsertText("[u]", "[/u]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.T)
            {
                e.Handled = true; 
                e.SuppressKeyPress = true;
                InsertText("[tt]", "[/tt]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.H)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                InsertTextInplace("[hr]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.L)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Ctrl+L does what the list toolbar button does.
                listTSB_Click(listTSB, new EventArgs());
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Q)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                InsertText("[quote]", "[/quote]");
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Find and replace only open when there is text to search.
                if (!string.IsNullOrEmpty(codeTB.Text))
	            {
                     findToolStripMenuItem_Click(this, new EventArgs());
	            }
                
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.G)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (!string.IsNullOrEmpty(codeTB.Text))
                {
                    findReplaceToolStripMenuItem_Click(this, new EventArgs());
                }
            }
            // Alt is not tested here, so Ctrl+Alt+Space also opens the snippet list.
            if (e.KeyCode == Keys.Space && e.Control && !e.Shift)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (_sniplist != null)
                {
                    Point p = codeTB.GetPositionFromCharIndex(codeTB.SelectionStart);
                    // The list is placed one text line plus 2 pixels under the caret, moved by the
                    // offsets of codeTB and panel1.
                    p.Y += (int)Math.Ceiling(codeTB.Font.GetHeight()) + 2 + panel1.Top;
                    p.X += 2 + codeTB.Left;
                    // Clamped to stay inside codeTB and panel1: with codeTB.Left 0, Width 500 and
                    // a list 200 wide, a caret at x 450 gives p.X 452, which is pulled back to
                    // 300.
                    if (p.X > codeTB.Left + codeTB.Width - _sniplist.Width)
                    {
                        p.X = codeTB.Left + codeTB.Width - _sniplist.Width;
                    }
                    if (p.Y > panel1.Top + panel1.Height - _sniplist.Height)
                    {
                        p.Y = panel1.Top + panel1.Height - _sniplist.Height;
                    }
                    _sniplist.Location = p;
                    _sniplist.BringToFront();
                    _sniplist.Visible = true;
                    _sniplist.Focus();
                }
            }
            // Ctrl+Shift+L is consumed here and has no action of its own.
            if (e.KeyCode == Keys.L && e.Control && !e.Alt && e.Shift)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.Z)
            {
                // When UseUndo is off, Handled stays false and the control's own Ctrl+Z behaviour
                // runs.
                if (_sett.UseUndo)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    urc.Undo();
                    // The flag must be set before Text is assigned: codeTB_TextChanged sees it,
                    // skips AddUndo and clears it, so the restored text is not pushed as a new
                    // undo step.
                    urc.IsUndo = true;
                    codeTB.Text = urc.GetText();
                    // Debug.WriteLine only runs in builds with DEBUG defined.
                    Debug.WriteLine("UNDO|REDO:\t" + urc.GetUndoSize().ToString(CultureInfo.InvariantCulture) + "|" + urc.GetRedoSize().ToString(CultureInfo.InvariantCulture));
                }
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.R)
            {
                if (_sett.UseUndo)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    urc.Redo();
                    // Same order as undo: IsRedo is set before Text is assigned, so the change
                    // handler does not record the restored text.
                    urc.IsRedo = true;
                    codeTB.Text = urc.GetText();
                    Debug.WriteLine("UNDO|REDO:\t" + urc.GetUndoSize().ToString(CultureInfo.InvariantCulture) + "|" + urc.GetRedoSize().ToString(CultureInfo.InvariantCulture));
                }
            }
            if (e.Control && !e.Alt && !e.Shift && e.KeyCode == Keys.V)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // Pastes only the plain Text format, so rich formatting on the clipboard does not
                // enter codeTB.
                codeTB.Paste(DataFormats.GetFormat("Text"));
            }
            if (e.KeyCode == Keys.Escape)
            {
                if (_sett.MinimizeOnEscape)
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Context-menu twins pass the matching main-menu item as sender, since the shared handlers
        /// read the tag name from sender.Tag.
        /// </summary>
        private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            cutToolStripMenuItem_Click(cutToolStripMenuItem, e);
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            copyToolStripMenuItem_Click(copyToolStripMenuItem, e);
        }

        private void pasteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            pasteToolStripMenuItem_Click(pasteToolStripMenuItem, e);
        }

        private void codeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            codeToolStripMenuItem_Click(codeToolStripMenuItem, e);
        }

        private void listToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            listToolStripMenuItem_Click(listToolStripMenuItem, e);
        }

        /// <summary>
        /// Quote reuses the code handler; only the sender's Tag differs.
        /// </summary>
        private void quoteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            codeToolStripMenuItem_Click(quoteToolStripMenuItem, e);
        }

        private void plainTextToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            plainTextToolStripMenuItem_Click(plainTextToolStripMenuItem, e);
        }

        private void plainTextCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            plainTextCodeTSMI_Click(plainTextCodeTSMI, e);
        }

        private void plainTextListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            plainTextListToolStripMenuItem_Click(plainTextListToolStripMenuItem, e);
        }

        /// <summary>
        /// The plain-text quote reuses the plain-text code handler with plainTextQuoteTSMI's Tag.
        /// </summary>
        private void plainTextQuoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            plainTextCodeTSMI_Click(plainTextQuoteTSMI, e);
        }

        private void selectAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            selectAllToolStripMenuItem_Click(selectAllToolStripMenuItem, e);
        }

        private void removeTagsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            removeTagsFromSelectionToolStripMenuItem_Click(removeTagsFromSelectionToolStripMenuItem, e);
        }

        private void codeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            makecodeTSMI_Click(makecodeTSMI, e);
        }

        private void listToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            makelistTSMI_Click(makelistTSMI, e);
        }

        /// <summary>
        /// Selection quote reuses makecodeTSMI_Click with makequoteTSMI's Tag.
        /// </summary>
        private void quoteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            makecodeTSMI_Click(makequoteTSMI, e);
        }

        private void aboutTSMI_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after each DocumentText load and moves back to the offset RefreshPreviewWB saved.
        /// </summary>
        private void previewWB_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            previewWB.Document.Window.ScrollTo(scr_pos.X, scr_pos.Y);
        }

        /// <summary>
        /// Sets up the NetSpell checker with the word dictionary and the settings ini path, and
        /// connects its events so corrections are written into codeTB.
        /// </summary>
        private void InitializeSpell()
        {
            spelling = new NetSpell.SpellChecker.Spelling(components);
            spelling.Dictionary = wordsDict;
            spelling.SettingsIni = _sett.IniPath;
            spelling.EndOfText += new NetSpell.SpellChecker.Spelling.EndOfTextEventHandler(spelling_EndOfText);
            spelling.DeletedWord += new NetSpell.SpellChecker.Spelling.DeletedWordEventHandler(spelling_DeletedWord);
            spelling.ReplacedWord += new NetSpell.SpellChecker.Spelling.ReplacedWordEventHandler(spelling_ReplacedWord);
        }

        /// <summary>
        /// The checker reports where the word sits in the text copied in spellTSB_Click. The
        /// handler selects that range, deletes it, then restores the user's selection, clamped to
        /// the shorter text: with 20 characters, a selection at 18 of length 2 and a 5-letter word
        /// removed, the start becomes 15 and the length 0.
        /// </summary>
        private void spelling_DeletedWord(object sender, NetSpell.SpellChecker.SpellingEventArgs e)
        {
            int selstart = codeTB.SelectionStart;
            int sellength = codeTB.SelectionLength;
            
            codeTB.Select(e.TextIndex, e.Word.Length);
            codeTB.SelectedText = string.Empty;
            if (selstart > codeTB.Text.Length) selstart = codeTB.Text.Length;
            if (selstart + sellength > codeTB.Text.Length) sellength = 0;
            codeTB.Select(selstart, sellength);
        }

        /// <summary>
        /// Like spelling_DeletedWord, but the word's range is replaced with the replacement word
        /// before the old selection is clamped and restored.
        /// </summary>
        private void spelling_ReplacedWord(object sender, NetSpell.SpellChecker.ReplaceWordEventArgs e)
        {
            int selstart = codeTB.SelectionStart;
            int sellength = codeTB.SelectionLength;

            codeTB.Select(e.TextIndex, e.Word.Length);
            codeTB.SelectedText = e.ReplacementWord;
            if (selstart > codeTB.Text.Length) selstart = codeTB.Text.Length;
            if (selstart + sellength > codeTB.Text.Length) sellength = 0;
            codeTB.Select(selstart, sellength);
        }

        /// <summary>
        /// When checking ends, the checker's option values are copied into _sett.
        /// </summary>
        private void spelling_EndOfText(object sender, EventArgs e)
        {
            _sett.SuggestionsMax = spelling.MaxSuggestions;
            _sett.IgnoreDigits = spelling.IgnoreWordsWithDigits;
            _sett.IgnoreHtml = spelling.IgnoreHtml;
            _sett.IgnoreUpperCase = spelling.IgnoreAllCapsWords;
        }

        /// <summary>
        /// Checks a copy of codeTB.Text. The options come from the scSpelling component, not from
        /// _sett.
        /// </summary>
        private void spellTSB_Click(object sender, EventArgs e)
        {
            spelling.PreviewFont = codeTB.Font;
            spelling.Text = codeTB.Text;
            spelling.MaxSuggestions = scSpelling.MaxSuggestions;
            spelling.IgnoreAllCapsWords = scSpelling.IgnoreAllCapsWords;
            spelling.IgnoreHtml = scSpelling.IgnoreHtml;
            spelling.IgnoreWordsWithDigits = scSpelling.IgnoreWordsWithDigits;
            spelling.SpellCheck();
        }

        private void previewWB_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // DocumentText loads arrive as about:blank and always go ahead. For other URLs,
            // UrlHandling 1 lets the preview follow the link, 2 passes the URL to Process.Start
            // and cancels, and any other value cancels.
            if (!e.Url.ToString().Equals("about:blank"))
            {
                switch (_sett.UrlHandling)
                {
                    case 1:
                        break;
                    case 2:
                        Process p = new Process();
                        p.StartInfo.FileName = e.Url.ToString();
                        p.Start();
                        e.Cancel = true;
                        break;
                    default:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a title such as "BBCeditor &lt;version&gt; - notes.txt*": "Untitled" stands in
        /// when _filename is empty, and "*" marks unsaved changes.
        /// </summary>
        private void RefreshTitle()
        {
            string version = Application.ProductVersion;
            this.Text = "BBCeditor " + version;
            if (!string.IsNullOrEmpty(_filename))
            {
                this.Text += " - " + _filename;
            }
            else
            {
                this.Text += " - Untitled";
            }
            if (_ischanged)
            {
                this.Text += "*";
            }
        }

        private void codeTB_TextChanged(object sender, EventArgs e)
        {
            // Mono keeps the old selection length when Text is set, so the handlers' later
            // SelectionStart would select the text after the caret.
            codeTB.SelectionLength = 0;
            // With undo on, each change that is not an undo or redo pushes the whole text, so a
            // menu handler that assigns Text twice can add two entries.
            if (_sett.UseUndo)
            {
                if (urc.IsUndo || urc.IsRedo)
            	{
                    urc.IsUndo = false;
                    urc.IsRedo = false;
                    // After an undo or redo the whole text was replaced, so the caret goes to the
                    // end.
                    codeTB.SelectionStart = codeTB.Text.Length;
            	}
                else
                {
                    urc.AddUndo(codeTB.Text);
                }
            }
            // The title is only rebuilt on the first change after the flag was cleared.
            if (!_ischanged)
            {
                _ischanged = true;
                RefreshTitle();
            }
            // RefreshType 1 gives a live preview: every change starts one more background parse.
            if (_sett.RefreshType == 1)
            {
                RefreshPreviewWB();
            }
            // FontFix resets the whole text and font from the settings and restores the caret
            // start.
            if (_sett.FontFix)
            {
                string txt = codeTB.Text;
                int selstart = codeTB.SelectionStart;
                // Detached meanwhile, as setting the text again would call this handler anew.
                codeTB.TextChanged -= codeTB_TextChanged;
                codeTB.Clear();
                codeTB.Text = txt;
                codeTB.Font = new System.Drawing.Font(_sett.FontName, _sett.FontSize);
                codeTB.SelectionFont = new System.Drawing.Font(_sett.FontName, _sett.FontSize);
                codeTB.SelectionStart = selstart;
                codeTB.TextChanged += codeTB_TextChanged;
            }
            RefreshStatusBar();
        }

        /// <summary>
        /// Opens the settings dialog. On OK it reloads settings and refreshes the interface, the
        /// recent menu, the snippets and the preview. The form is disposed whether or not the
        /// dialog was accepted.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The chosen style is written first, so that the dialog, which reads config.ini, keeps it.
            _sett.SaveLastCss();
            SettingsForm sf = new SettingsForm();
            if (_sett.RecentUse && _recentfiles != null)
            {
                // With recent files on, the list is saved before the dialog opens.
                _sett.SaveRecent(_recentfiles); 
            }
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // A new Settings object is read in place of the old one instead of being patched.
                _sett = new Settings();
                _sett.ReadSettings();
                // _ischanged is saved and put back around RefreshInterface, so the unsaved marker
                // in the title survives the refresh.
                bool refchange = _ischanged;
                RefreshInterface();
                _ischanged = refchange;
                RefreshTitle();
                RefreshRecentMenu();
                RefreshSnippetsList();
                RefreshPreviewWB();
            }
            sf.Dispose();
        }
    }
}
