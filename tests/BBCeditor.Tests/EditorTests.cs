/*
 * Tests drive Form1 through its private handlers and controls. Each test opens an editor with
 * Harness.OpenEditor, optionally seeding settings through the ini callback first, then asserts on
 * codeTB's text and caret, the window title or private fields read with Harness.Get. A modal
 * dialog is answered by a Harness.WhenShown callback registered before the click that opens it.
 * Tests that touch files get their own temp folder, which is deleted in the finally block after
 * the form is closed. Assertions built from %d(yyyy) templates expect the current year.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    /// <summary>
    /// The editor's own commands, each through the handler the menu, toolbar or key runs.
    /// </summary>
    public class EditorTests
    {
        private static void Key(Form1 form, Keys keys)
        {
            // Passes the key combination to the form's codeTB_KeyDown with codeTB as sender, so
            // shortcuts such as Ctrl+Z, Ctrl+Space or Apps are tested without a real key press.
            Harness.Call(form, "codeTB_KeyDown", form.codeTB, new KeyEventArgs(keys));
        }

        private static string TempDir()
        {
            // A GUID in "N" form (32 hex digits, no hyphens) gives each call a folder no other
            // test shares.
            string dir = Path.Combine(Path.GetTempPath(), "bbceditor" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The trailing separator lets callers build paths by plain concatenation, as in dir +
            // "r.bbc".
            return dir + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void RecentNewAndSaveAsTemplate()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "r.bbc", "recent");
            Form1 form = Harness.OpenEditor(ini =>
            {
                // The recent file is seeded before the editor starts, so recentTSMI already holds
                // it as its first item.
                ini.WriteValue("RecentFiles", "File_1", dir + "r.bbc");
                ini.WriteValue("General", "SaveFileName", "note_%d(yyyy)");
            });
            try
            {
                ((ToolStripMenuItem)Harness.Get(form, "recentTSMI")).DropDownItems[0].PerformClick();
                // The file holds no line break, yet the loaded text ends with Environment.NewLine,
                // so the expectation adds one.
                Assert.Equal("recent" + Environment.NewLine, form.codeTB.Text);
                Assert.EndsWith(" - " + dir + "r.bbc", form.Text);

                Harness.Click(form, "newTSB");
                Assert.Equal("", form.codeTB.Text);
                Assert.EndsWith(" - Untitled", form.Text);

                SaveFileDialog saveFD = (SaveFileDialog)Harness.Get(form, "saveFD");
                saveFD.InitialDirectory = dir;
                // Mono's save dialog is matched by its internal type name and cancelled.
                // Cancelling still leaves saveFD.FileName as the editor set it from SaveFileName.
                Harness.WhenShown<Form>(d => { d.DialogResult = DialogResult.Cancel; d.Close(); }, d => d.GetType().Name == "DialogForm");
                Harness.Click(form, "saveasTSB");
                // %d(yyyy) expands to the current year, so "note_%d(yyyy)" becomes "note_"
                // followed by the four-digit year, with no extension added.
                Assert.Equal("note_" + DateTime.Now.Year, Path.GetFileName(saveFD.FileName));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FormattingButtonsMenusAndShortcutsWrapTheSelection()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                form.codeTB.Text = "word";
                form.codeTB.Select(0, 4);
                Harness.Click(form, "boldTSB");
                Assert.Equal("[b]word[/b]", form.codeTB.Text);
                // After wrapping, the caret sits just past the closing tag: "[b]word[/b]" is 11
                // characters long, and the selection is collapsed.
                Assert.Equal(11, form.codeTB.SelectionStart);
                Assert.Equal(0, form.codeTB.SelectionLength);
                // With nothing selected, each command below inserts an empty tag pair at the
                // caret, so the pairs line up in call order.
                Key(form, Keys.Control | Keys.I);
                Harness.Click(form, "size8TSMI");
                Harness.Click(form, "redTSMI");
                Harness.Click(form, "hrTSB");
                Assert.Equal("[b]word[/b][i][/i][size=8][/size][color=red][/color][hr]", form.codeTB.Text);

                ColorDialog colorDlg = (ColorDialog)Harness.Get(form, "colorDlg");
                // RGB (255, 0, 128) is written as upper-case hex, giving #FF0080 in the tag.
                colorDlg.Color = Color.FromArgb(255, 0, 128);
                form.codeTB.Text = "";
                Harness.WhenShown<Form>(d => { d.DialogResult = DialogResult.OK; d.Close(); }, d => d.GetType().Name == "DialogForm");
                Harness.Click(form, "moreColorTSMI");
                Assert.Equal("[color=#FF0080][/color]", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void InlineModePutsTheCaretWhereTheTextGoes()
        {
            // InlineMode=1 puts the caret inside the new tags instead of after them, so after
            // "[b]" it is at 3.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("General", "InlineMode", 1));
            try
            {
                Harness.Click(form, "boldTSB");
                Assert.Equal(3, form.codeTB.SelectionStart);
                form.codeTB.Text = "";
                // Fills the list dialog with a single item "a" and presses OK.
                Harness.WhenShown<ListForm>(d => { ((TextBox)Harness.Get(d, "itemsTB")).Text = "a"; ((Button)Harness.Get(d, "okBtn")).PerformClick(); });
                Harness.Click(form, "listTSB");
                Assert.Equal("[list]\n[*]a\n[/list]", form.codeTB.Text);
                // The caret lands right after the first "[*]", at index 10, where the item text
                // starts.
                Assert.Equal("[list]\n[*]".Length, form.codeTB.SelectionStart);
                form.codeTB.Text = "";
                Harness.WhenShown<TableForm>(d => ((Button)Harness.Get(d, "okBtn")).PerformClick());
                Harness.Click(form, "autotableTSB");
                // The caret lands just inside the first header cell, 4 characters after the start
                // of "[th]".
                Assert.Equal(form.codeTB.Text.IndexOf("[th]") + 4, form.codeTB.SelectionStart);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void EditMenuPastesFormatsAndRemovesTags()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                // The clipboard holds a tagged line and a plain line, so the list paste shows that
                // tags are kept and each line becomes its own [*] item.
                Clipboard.SetText("[b]a[/b]\nb");
                Harness.Click(form, "listToolStripMenuItem");
                Assert.Equal("[list]\n[*][b]a[/b]\n[*]b\n[/list]", form.codeTB.Text);
                form.codeTB.Text = "";
                // The plain-text quote drops the tags, so "[b]a[/b]" becomes "a".
                Harness.Click(form, "plainTextQuoteTSMI");
                Assert.Equal("[quote]a\nb[/quote]", form.codeTB.Text);
                form.codeTB.Select(7, 1);
                Harness.Click(form, "removeTagsFromSelectionToolStripMenuItem");
                form.codeTB.Text = "x [b]y[/b] z";
                // The selection (2, 8) covers exactly "[b]y[/b]", so removing its tags leaves "x y
                // z".
                form.codeTB.Select(2, 8);
                Harness.Click(form, "removeTagsFromSelectionToolStripMenuItem");
                Assert.Equal("x y z", form.codeTB.Text);
                // Selects the single "y"; Make Code wraps it with line breaks inside the tags.
                form.codeTB.Select(2, 1);
                Harness.Click(form, "makecodeTSMI");
                Assert.Equal("x [code]\ny\n[/code] z", form.codeTB.Text);
                form.codeTB.Text = "";
                // Ctrl+V pastes the clipboard text as it is, with no formatting.
                Key(form, Keys.Control | Keys.V);
                Assert.Equal("[b]a[/b]\nb", form.codeTB.Text);

                // After the Apps key the context menu is shown once more, at the caret, and no
                // further (a guard ahead of the editor's handler stops a runaway).
                ContextMenuStrip cms = (ContextMenuStrip)Harness.Get(form, "codeCMS");
                // Builds a delegate for the form's private codeCMS_Opening so it can be removed
                // and added back after the counting handler, which puts the counter first in the
                // Opening list.
                CancelEventHandler own = (CancelEventHandler)Delegate.CreateDelegate(typeof(CancelEventHandler), form, typeof(Form1).GetMethod("codeCMS_Opening", BindingFlags.Instance | BindingFlags.NonPublic));
                int opened = 0;
                cms.Opening -= own;
                // Past the third opening the counter clears _ismenukey, which caps the openings.
                // The assert expects 2, the Show below plus one reopening.
                cms.Opening += (s, e) => { if (++opened > 3) Harness.Set(form, "_ismenukey", false); };
                cms.Opening += own;
                Key(form, Keys.Apps);
                cms.Show(form.codeTB, Point.Empty);
                Assert.Equal(2, opened);
                cms.Close();
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void CustomSingleAndRegexpButtonsInsertTheirCode()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                // Button 1 is single, so it inserts one tag with no closing tag. Button 2 is a
                // regexp button, and its pattern's literal brackets end up around the selection.
                ini.WriteValue("Buttons", "BtnCount", 2);
                ini.WriteValue("Buttons", "1_IsSingle", 1);
                ini.WriteValue("Buttons", "1_CodeBB", "smile");
                ini.WriteValue("Buttons", "2_IsSingle", 0);
                ini.WriteValue("Buttons", "2_IsRegexp", 1);
                ini.WriteValue("Buttons", "2_CodeBB", @"\[red](.*?)\[/red]");
            });
            try
            {
                ToolStrip bar = (ToolStrip)Harness.Get(form, "toolStrip1");
                form.codeTB.Text = "ab";
                // A caret between "a" and "b" with nothing selected, so the single button inserts
                // "[smile]" there.
                form.codeTB.Select(1, 0);
                bar.Items["custombtn_1"].PerformClick();
                Assert.Equal("a[smile]b", form.codeTB.Text);
                // In "a[smile]b" the "b" is at index 8, since "[smile]" fills indexes 1 to 7.
                form.codeTB.Select(8, 1);
                bar.Items["custombtn_2"].PerformClick();
                Assert.Equal("a[smile][red]b[/red]", form.codeTB.Text);
                // Buttons are equal by tag length, so they hash alike too.
                Assert.Equal(new CustomButton(true, false, false, "ab", "", "").GetHashCode(), new CustomButton(true, false, false, "cd", "", "").GetHashCode());
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void SnippetFromCtrlSpaceIsInsertedWithItsDate()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                // Snippet keys put the number directly before the name ("1SnipName"), with no
                // underscore as in the button keys.
                ini.WriteValue("Snippets", "SnipCount", 1);
                ini.WriteValue("Snippets", "1SnipName", "sig");
                ini.WriteValue("Snippets", "1SnipValue", "by me, %d(yyyy)");
            });
            try
            {
                form.codeTB.Text = "ab";
                form.codeTB.Select(1, 0);
                Key(form, Keys.Control | Keys.Space);
                ListBox list = (ListBox)Harness.Get(form, "_sniplist");
                Assert.True(list.Visible);
                list.SelectedIndex = 0;
                // Return on the selected entry inserts its value at the caret and hides the list.
                // "by me, %d(yyyy)" is inserted with the year expanded.
                Harness.Call(form, "_sniplist_KeyDown", list, new KeyEventArgs(Keys.Return));
                Assert.Equal("aby me, " + DateTime.Now.Year + "b", form.codeTB.Text);
                Assert.False(list.Visible);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void ExternalMenuRunsTheProgramWithTheFileName()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "doc.bbc", "content");
            Form1 form = Harness.OpenEditor(ini =>
            {
                ini.WriteValue("ExternalApps", "AppCount", 1);
                ini.WriteValue("ExternalApps", "1_AppName", "Copy");
                // %F in the parameters takes the current file's path, so /bin/cp copies doc.bbc to
                // copy.bbc. This needs a system with /bin/cp.
                ini.WriteValue("ExternalApps", "1_AppExe", "/bin/cp");
                ini.WriteValue("ExternalApps", "1_AppParam", "%F " + dir + "copy.bbc");
            });
            try
            {
                Harness.Call(form, "SetFilenamePath", dir + "doc.bbc");
                ToolStripMenuItem external = (ToolStripMenuItem)Harness.Get(form, "externalTSMI");
                // The External menu is asserted enabled once a file name is set.
                Assert.True(external.Enabled);
                external.DropDownItems[0].PerformClick();
                // The program runs on its own, so messages are pumped in steps of up to 100 ms, at
                // most 50 times, until the copy appears.
                for (int i = 0; i < 50 && !File.Exists(dir + "copy.bbc"); i++) Harness.Pump(100);
                Assert.Equal("content", File.ReadAllText(dir + "copy.bbc"));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DroppedFilesLoadOrPasteByTheirExtension()
        {
            string dir = TempDir();
            File.WriteAllText(dir + "doc.bbc", "loaded");
            File.WriteAllText(dir + "t.txt", "text");
            File.WriteAllText(dir + "c.cs", "code");
            File.WriteAllText(dir + "m.c", "c");
            File.WriteAllText(dir + "q.log", "said");
            Form1 form = Harness.OpenEditor(ini =>
            {
                // The extension lists end with a semicolon. A .bbc file appears in none of them
                // and is loaded as the document. The .txt text is pasted raw, .cs and .c files go
                // inside [code], .log files inside [quote], and the .png becomes an [img] tag.
                ini.WriteValue("DragDrop", "TxtExt", "txt;");
                ini.WriteValue("DragDrop", "CodeExt", "cs;c;");
                ini.WriteValue("DragDrop", "QuoteExt", "log;");
            });
            try
            {
                foreach (string file in new[] { "doc.bbc", "t.txt", "c.cs", "q.log", "img" + Path.DirectorySeparatorChar + "p.png", "m.c" })
                {
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { dir + file });
                    // The image file is created only at its turn in the loop, inside an img
                    // subfolder of dir.
                    if (file.EndsWith(".png")) { Directory.CreateDirectory(dir + "img"); File.WriteAllText(dir + file, ""); }
                    Harness.Call(form, "codeTB_DragDrop", form.codeTB, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                }
                string nl = Environment.NewLine;
                // Each pasted file's text keeps a trailing NewLine before its closing tag. The
                // image path is relative to the loaded document's folder.
                Assert.Equal("loaded" + nl + "text" + nl + "[code]code" + nl + "[/code][quote]said" + nl + "[/quote][img]img" + Path.DirectorySeparatorChar + "p.png[/img][code]c" + nl + "[/code]", form.codeTB.Text);
                // Only the .bbc drop names the document; the later drops leave _filename
                // unchanged.
                Assert.Equal(dir + "doc.bbc", Harness.Get(form, "_filename"));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheChanges()
        {
            // UseUndo in the SpellCheck section turns the undo history on.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("SpellCheck", "UseUndo", 1));
            try
            {
                // Each assignment of Text counts as one undo step.
                form.codeTB.Text = "a";
                form.codeTB.Text = "ab";
                form.codeTB.Text = "abc";
                Key(form, Keys.Control | Keys.Z);
                Assert.Equal("ab", form.codeTB.Text);
                Key(form, Keys.Control | Keys.Z);
                // The extra undo still leaves "a", so nothing before the first assignment is
                // undone.
                Key(form, Keys.Control | Keys.Z);
                Assert.Equal("a", form.codeTB.Text);
                // Ctrl+R is redo, taking the text back to "ab".
                Key(form, Keys.Control | Keys.R);
                Assert.Equal("ab", form.codeTB.Text);
                // A new edit after an undo drops the pending redo, so the following Ctrl+R changes
                // nothing.
                form.codeTB.Text = "abX";
                Key(form, Keys.Control | Keys.R);
                Assert.Equal("abX", form.codeTB.Text);
                Key(form, Keys.Control | Keys.Z);
                Assert.Equal("ab", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void HelpBoxesAndSplitterMenu()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                bool about = false, keys = false;
                // Each handler records that its dialog appeared and then closes it, so the assert
                // needs both boxes to have been shown.
                Harness.WhenShown<AboutForm>(d => { about = true; d.Close(); });
                Harness.Click(form, "aboutBBCeditorToolStripMenuItem");
                Harness.WhenShown<KeysForm>(d => { keys = true; d.Close(); });
                Harness.Click(form, "shortcutsToolStripMenuItem");
                Assert.True(about && keys);

                Harness.Click(form, "split30TSMI");
                // The splitter moves to 30% of the form width with integer division; a width of
                // 800 gives 240.
                Assert.Equal(form.Width * 30 / 100, ((SplitContainer)Harness.Get(form, "mainSplit")).SplitterDistance);
            }
            finally
            {
                Harness.Close(form);
            }
        }
    }
}
