using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    public class ToolsDialogTests
    {
        /// <summary>
        /// Tools > Find on "Word word Word": with match case, Find next selects the two "Word"s
        /// and then wraps to the first; without it the lower-case one is found too; a missing
        /// text leaves the selection and says so.
        /// </summary>
        [Fact]
        public void FindSelectsMatchesWrapsAndSaysNotFound()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                RichTextBox tb = Harness.Editor(form);
                tb.Text = "Word word Word";
                tb.Select(0, 0);
                Harness.Call(form, "findToolStripMenuItem_Click", null, EventArgs.Empty);
                FindForm dlg = Application.OpenForms.OfType<FindForm>().Single();
                ((TextBox)Harness.Get(dlg, "findTB")).Text = "Word";
                ((CheckBox)Harness.Get(dlg, "matchCB")).Checked = true;

                Harness.Click(dlg, "findBtn");
                Assert.Equal(new[] { 0, 4 }, new[] { tb.SelectionStart, tb.SelectionLength });
                Harness.Click(dlg, "findBtn");
                Assert.Equal(10, tb.SelectionStart);
                Harness.Click(dlg, "findBtn");
                Assert.Equal(0, tb.SelectionStart);
                ((CheckBox)Harness.Get(dlg, "matchCB")).Checked = false;
                Harness.Click(dlg, "findBtn");
                Assert.Equal(new[] { 5, 4 }, new[] { tb.SelectionStart, tb.SelectionLength });
                Assert.Equal("", ((Label)Harness.Get(dlg, "statusLbl")).Text);

                ((TextBox)Harness.Get(dlg, "findTB")).Text = "missing";
                Harness.Click(dlg, "findBtn");
                Assert.Equal(new[] { 5, 4 }, new[] { tb.SelectionStart, tb.SelectionLength });
                Assert.Contains("not found", ((Label)Harness.Get(dlg, "statusLbl")).Text);
                dlg.Close();
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// Tools > Find &amp; Replace: Replace first only finds, the next click replaces that match
        /// and selects the following one; Replace all changes all three (any case) and reports 3,
        /// and a second Replace all finds nothing.
        /// </summary>
        [Fact]
        public void ReplaceCurrentAndReplaceAllWithCount()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                RichTextBox tb = Harness.Editor(form);
                tb.Text = "cat dog cat";
                tb.Select(0, 0);
                Harness.Call(form, "findReplaceToolStripMenuItem_Click", null, EventArgs.Empty);
                ReplaceForm dlg = Application.OpenForms.OfType<ReplaceForm>().Single();
                ((TextBox)Harness.Get(dlg, "findTB")).Text = "cat";
                ((TextBox)Harness.Get(dlg, "replaceTB")).Text = "cow";
                Label status = (Label)Harness.Get(dlg, "statusLbl");

                Harness.Click(dlg, "replaceBtn");
                Assert.Equal("cat dog cat", tb.Text);
                Assert.Equal(new[] { 0, 3 }, new[] { tb.SelectionStart, tb.SelectionLength });
                Harness.Click(dlg, "replaceBtn");
                Assert.Equal("cow dog cat", tb.Text);
                Assert.Equal(new[] { 8, 3 }, new[] { tb.SelectionStart, tb.SelectionLength });

                tb.Text = "cat Cat dog CAT";
                Harness.Click(dlg, "replaceAllBtn");
                Assert.Equal("cow cow dog cow", tb.Text);
                Assert.Contains("3", status.Text);
                Harness.Click(dlg, "replaceAllBtn");
                Assert.Equal("cow cow dog cow", tb.Text);
                Assert.Contains("not found", status.Text);
                dlg.Close();
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// Tools > Choose style with no LastUsedCss in config.ini shows the default style.css;
        /// picking second.css from the program folder stores it with %APP_PATH%, it stays in use
        /// after Settings OK, and closing the editor writes it to config.ini.
        /// </summary>
        [Fact]
        public void ChooseStyleStaysAfterSettingsOkAndIsStoredOnExit()
        {
            string css = Path.Combine(Harness.AppDir, "second.css");
            File.WriteAllText(css, "body { color: red; }");
            Form1 form = Harness.OpenEditor();
            try
            {
                string shown = null;
                Harness.WhenShown<StylesForm>(d =>
                {
                    shown = ((TextBox)Harness.Get(d, "pathTB")).Text;
                    ((ListBox)Harness.Get(d, "stylesLB")).SelectedItem = "second.css";
                    Harness.Click(d, "okBtn");
                });
                Harness.Call(form, "chooseStyleToolStripMenuItem_Click", null, EventArgs.Empty);

                Assert.Equal(Path.Combine(Harness.AppDir, "style.css"), shown);
                string stored = "%APP_PATH%" + Path.DirectorySeparatorChar + "second.css";
                Assert.Equal(stored, Harness.Sett().LastUsedCss);
                Harness.WhenShown<SettingsForm>(d => d.AcceptButton.PerformClick());
                Harness.Call(form, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(stored, Harness.Sett().LastUsedCss);
                Harness.Set(form, "_ischanged", false);
                form.Close();
                Harness.Pump();
                Assert.Equal(stored, new IniFile(Harness.ConfigPath).GetString("General", "LastUsedCss", ""));
            }
            finally
            {
                Harness.Close(form);
                File.Delete(css);
            }
        }
    }
}
