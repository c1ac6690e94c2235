/*
 * Each test builds only the state it needs, a config.ini written through OpenEditor's callback, a
 * temporary folder named with a fresh GUID, or a bare Settings, and then asserts on label text,
 * image pixels or the editor's text. Private status labels, toolbar items and handlers are reached
 * through Harness reflection, and forms, folders and files are removed in finally blocks so the
 * next test starts from a missing config.ini.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    /// <summary>
    /// The places that stopped the editor under Mono on Linux: path separators, the status bar
    /// and the CSV drop (the preview pane is covered by every PreviewTests refresh).
    /// </summary>
    public class MonoTests
    {
        [Fact]
        public void ConfigAndAppPathResolveBesideTheExecutable()
        {
            // A bare Settings, without ReadSettings, already resolves IniPath to config.ini beside
            // the test host.
            Settings sett = new Settings();
            string file = Path.Combine(Harness.AppDir, "x.png");
            Assert.Equal(Harness.ConfigPath, sett.IniPath);
            // A file inside the program folder maps to %APP_PATH% followed by the platform
            // separator, and the next line maps it back.
            Assert.Equal("%APP_PATH%" + Path.DirectorySeparatorChar + "x.png", sett.ImgPathToVariable(file));
            Assert.Equal(file, sett.VariableToImgPath("%APP_PATH%" + Path.DirectorySeparatorChar + "x.png"));
        }

        [Fact]
        public void StatusBarCountsFollowTyping()
        {
            // ShowStatusBar=1 in the Appearance section.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("Appearance", "ShowStatusBar", 1));
            try
            {
                form.codeTB.Text = "one two\nthree";
                // 12 is the seven characters of "one two" plus the five of "three", so the line
                // break is not counted.
                Assert.Equal("12 chars", ((ToolStripStatusLabel)Harness.Get(form, "charsTSStatLab")).Text);
                Assert.Equal("3 words", ((ToolStripStatusLabel)Harness.Get(form, "wordsTSStatLab")).Text);
                Assert.Equal("2 lines", ((ToolStripStatusLabel)Harness.Get(form, "linesTSStatLab")).Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void ThemeFolderIconShowsOnTheBoldButton()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bbctheme" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The single red pixel at (3, 3) in a 24x24 image identifies the file on the bold
            // button; width 24 shows it kept its size.
            using (Bitmap bmp = new Bitmap(24, 24))
            {
                bmp.SetPixel(3, 3, Color.Red);
                bmp.Save(Path.Combine(dir, "bold.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            // ThemeCustomFolder points the icons at the folder holding bold.png.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("Appearance", "ThemeCustomFolder", dir));
            try
            {
                Image image = ((ToolStripButton)Harness.Get(form, "boldTSB")).Image;
                Assert.Equal(24, image.Width);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)image).GetPixel(3, 3).ToArgb());
            }
            finally
            {
                Harness.Close(form);
                // The folder is deleted only after the form is closed and disposed.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Mono's SelectionLength counts one more per line break than the selected text: the tag
        /// button, Format as list and a regexp custom button put the tags around exactly the
        /// selected lines and keep the text after them.
        /// </summary>
        [Fact]
        public void TagsWrapExactlyAMultiLineSelection()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                // One custom button, paired (IsSingle 0) and a regular expression, whose capture
                // group is where the selection goes; its toolbar item is keyed custombtn_1.
                ini.WriteValue("Buttons", "BtnCount", 1);
                ini.WriteValue("Buttons", "1_IsSingle", 0);
                ini.WriteValue("Buttons", "1_IsRegexp", 1);
                ini.WriteValue("Buttons", "1_CodeBB", @"\[red](.*?)\[/red]");
            });
            try
            {
                form.codeTB.Text = "para one\npara two\nend";
                // 17 is "para one" (8) plus the break plus "para two" (8): exactly the first two
                // lines, leaving "\nend" outside the quote.
                form.codeTB.Select(0, 17);
                Harness.Click(form, "quoteTSB");
                Assert.Equal("[quote]para one\npara two[/quote]\nend", form.codeTB.Text);
                form.codeTB.Text = "a\nb\nc";
                // 3 covers "a\nb", so c stays after the closing tag.
                form.codeTB.Select(0, 3);
                ((ToolStrip)Harness.Get(form, "toolStrip1")).Items["custombtn_1"].PerformClick();
                Assert.Equal("[red]a\nb[/red]\nc", form.codeTB.Text);
                form.codeTB.Text = "a\nb";
                // Here 3 covers all of "a\nb", and each line becomes one [*] item.
                form.codeTB.Select(0, 3);
                Harness.Click(form, "makelistTSMI");
                Assert.Equal("[list]\n[*]a\n[*]b\n[/list]", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// Edit > Select all with the caret on the empty last line, where Mono's SelectAll does
        /// nothing.
        /// </summary>
        [Fact]
        public void SelectAllFromTheEmptyLastLine()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                form.codeTB.Text = "a\nb\n";
                // The caret goes after the final newline, on the empty last line.
                form.codeTB.SelectionStart = form.codeTB.TextLength;
                Harness.Click(form, "selectAllToolStripMenuItem");
                Assert.Equal("a\nb\n", form.codeTB.SelectedText);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void DroppedCsvBecomesOneRowPerLine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bbc.drop" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string csv = Path.Combine(dir, "data.csv");
            // Three lines: quotes around c are removed, the empty cell after it renders as a
            // single space, and the trailing newline adds no row.
            File.WriteAllText(csv, "a;b\n\"c\";\nd;e\n");
            Form1 form = Harness.OpenEditor(ini =>
            {
                // CSVAsTable=1 with ';' as CSV separator makes a dropped CSV file become a table.
                ini.WriteValue("DragDrop", "CSVAsTable", 1);
                ini.WriteValue("DragDrop", "CSVSeparator", ";");
            });
            try
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { csv });
                // The drop is simulated by calling the handler with codeTB as sender and a
                // FileDrop DataObject holding the one path.
                Harness.Call(form, "codeTB_DragDrop", form.codeTB, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                // The table is written with \r\n line ends, one [tr] per CSV line and one [td] per
                // field.
                Assert.Equal("[table]\r\n[tr]\r\n[td]a[/td]\r\n[td]b[/td]\r\n[/tr]\r\n[tr]\r\n[td]c[/td]\r\n[td] [/td]\r\n[/tr]\r\n"
                    + "[tr]\r\n[td]d[/td]\r\n[td]e[/td]\r\n[/tr]\r\n[/table]\r\n", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }
    }
}
