using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetSpell.SpellChecker;
using Xunit;

namespace BBCeditor.Tests
{
    /// <summary>
    /// The spell button with a tiny dictionary written into dic/ beside the program.
    /// </summary>
    public class SpellTests : IDisposable
    {
        private const string DicName = "xx-TEST.dic";
        private readonly string _dicDir = Path.Combine(Harness.AppDir, "dic");
        private readonly bool _madeDir;

        public SpellTests()
        {
            _madeDir = !Directory.Exists(_dicDir);
            Directory.CreateDirectory(_dicDir);
            File.WriteAllText(Path.Combine(_dicDir, DicName), "4\nThe\ncolour\nis\ngreen\n");
            File.WriteAllText(Path.Combine(_dicDir, "xx-TEST.aff"), "SET UTF-8\nTRY esianrtolcdugmphbyfvkwz\n");
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(_dicDir, DicName));
            File.Delete(Path.Combine(_dicDir, "xx-TEST.aff"));
            if (_madeDir) Directory.Delete(_dicDir);
        }

        /// <summary>
        /// Delete "Teh", then Replace "grene" with its suggestion: the second edit lands at the
        /// index the first one left, through Form1's DeletedWord/ReplacedWord handlers.
        /// </summary>
        [Fact]
        public void SpellButtonDeletesAndReplacesInTheEditor()
        {
            Form1 form = Open(1, 0, 0);
            try
            {
                Assert.True(((ToolStripButton)Harness.Get(form, "spellTSB")).Enabled);
                form.codeTB.Text = "Teh colour is grene";
                List<string> asked = Check(form,
                    d => d.deleteBtn.PerformClick(),
                    d =>
                    {
                        d.suggestionsLB.SelectedItem = "green";
                        d.replaceBtn.PerformClick();
                    });
                Assert.Equal(new[] { "Teh", "grene" }, asked);
                Assert.Equal(" colour is green", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// BBCode tags are never words; HTML tags, all-caps words and words with digits are
        /// skipped only when the settings say so; Ignore keeps the text; Cancel stops the walk.
        /// </summary>
        [Fact]
        public void SkipsWhatTheSettingsSayAndCancelStops()
        {
            const string text = "[b]Teh[/b] <i>NASA</i> b2b [url=http://x.y]is[/url]";
            Action<SpellDialog> ignore = d => d.ignoreBtn.PerformClick();
            Form1 form = Open(1, 1, 1);
            try
            {
                form.codeTB.Text = text;
                Assert.Equal(new[] { "Teh" }, Check(form, ignore));
            }
            finally
            {
                Harness.Close(form);
            }

            form = Open(0, 0, 0);
            try
            {
                form.codeTB.Text = text;
                Assert.Equal(new[] { "Teh" }, Check(form, d => d.cancelBtn.PerformClick()));
                Assert.Equal(new[] { "Teh", "i", "NASA", "i", "b2b" }, Check(form, ignore, ignore, ignore, ignore, ignore));
                Assert.Equal(text, form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        private Form1 Open(int html, int upper, int digits)
        {
            return Harness.OpenEditor(ini =>
            {
                ini.WriteValue("SpellCheck", "Dictionary", DicName);
                ini.WriteValue("SpellCheck", "IgnoreHtml", html);
                ini.WriteValue("SpellCheck", "IgnoreUpper", upper);
                ini.WriteValue("SpellCheck", "IgnoreDigits", digits);
            });
        }

        /// <summary>
        /// Clicks the spell button and answers each dialog in turn (Cancel past the answers
        /// given); returns the words the dialogs showed highlighted in their text.
        /// </summary>
        private static List<string> Check(Form1 form, params Action<SpellDialog>[] answers)
        {
            List<string> asked = new List<string>();
            List<SpellDialog> seen = new List<SpellDialog>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                SpellDialog d = Application.OpenForms.OfType<SpellDialog>().FirstOrDefault(f => f.Visible && !seen.Contains(f));
                if (d == null) return;
                seen.Add(d);
                asked.Add(d.contextRTB.SelectedText);
                if (asked.Count > answers.Length) d.cancelBtn.PerformClick();
                else answers[asked.Count - 1](d);
            };
            timer.Start();
            try
            {
                Harness.Click(form, "spellTSB");
            }
            finally
            {
                timer.Dispose();
            }
            return asked;
        }
    }
}
