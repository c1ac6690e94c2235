/*
 * Drives the editor's Settings dialog through its menu handler and reaches the dialog's private
 * controls by field name through Harness. Each test does the same steps in order. It seeds
 * config.ini through Harness.OpenEditor, makes its edits in a callback run while the modal dialog
 * is shown, and presses OK or Cancel. Once the dialog returns, it checks both config.ini and the
 * editor's live controls. Tab pages are picked by index: 4 holds buttons, 5 snippets and 6
 * external apps.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    /// <summary>
    /// Tools > Settings as the editor opens it: edits in the dialog, OK or Cancel, then config.ini
    /// and the refreshed editor.
    /// </summary>
    public class SettingsFormTests
    {
        /// <summary>
        /// Looks up a dialog field by its name and casts it, so the cast throws if the field holds
        /// a different control type.
        /// </summary>
        private static T C<T>(SettingsForm d, string field)
        {
            return (T)Harness.Get(d, field);
        }

        /// <summary>
        /// Clicks the button with this text on the dialog or, after showing it, on tab page "page".
        /// </summary>
        private static void Press(SettingsForm d, string text, int page = -1)
        {
            Control parent = d;
            if (page >= 0)
            {
                // The page is selected first because PerformClick does nothing for a button that
                // cannot be selected, and controls on a hidden tab page are not visible.
                C<TabControl>(d, "_tabs").SelectedIndex = page;
                parent = C<TabControl>(d, "_tabs").TabPages[page];
            }
            // Only direct children of the dialog or page are searched, and First throws if no
            // button there has this exact text.
            parent.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        private static void OpenSettings(Form1 form, Action<SettingsForm> edit)
        {
            // A failing check inside the dialog closes it, and is thrown once ShowDialog returns.
            Exception error = null;
            // The callback runs while ShowDialog is still blocking, so every edit and check
            // happens inside the open dialog.
            Harness.WhenShown<SettingsForm>(d =>
            {
                try
                {
                    edit(d);
                }
                catch (Exception e)
                {
                    // The exception is kept and the dialog closed, so ShowDialog returns instead
                    // of leaving the test waiting on a modal window.
                    error = e;
                    d.Close();
                }
            });
            // Calls the menu handler directly with the editor as sender, the same path as clicking
            // Tools > Settings.
            Harness.Call(form, "settingsToolStripMenuItem_Click", form, EventArgs.Empty);
            Harness.Pump();
            // Rethrown after the dialog is gone so the test fails with the original assertion
            // message.
            if (error != null) throw error;
        }

        private static string Ini(string section, string key)
        {
            // Opens config.ini afresh on each call, so it sees what the dialog wrote; a missing
            // key comes back as null.
            return new IniFile(Harness.ConfigPath).GetString(section, key, null);
        }

        [Fact]
        public void OkStoresEditedValuesKeepsTheOthersAndRefreshesTheEditor()
        {
            string dic = Path.Combine(Harness.AppDir, "dic");
            // Remembers whether dic already existed so the cleanup removes only what this test
            // added.
            bool dicexists = Directory.Exists(dic);
            Directory.CreateDirectory(dic);
            // An empty .dic file is enough for the dictionary combo box to list it for selection.
            File.WriteAllText(Path.Combine(dic, "zz-test.dic"), "");
            // These keys are seeded but never touched in the dialog, so they show whether OK
            // writes back loaded values unchanged.
            Form1 form = Harness.OpenEditor(ini =>
            {
                ini.WriteValue("General", "MinimizeToTray", 1);
                ini.WriteValue("General", "RecentMax", 7);
                ini.WriteValue("DragDrop", "CSVSeparator", ";");
                ini.WriteValue("SpellCheck", "IgnoreDigits", 1);
                ini.WriteValue("Appearance", "ThemeBtnImgSize", 24);
                ini.WriteValue("General", "UseUndo", 1);
                ini.WriteValue("General", "MaxUndo", 35);
            });
            try
            {
                OpenSettings(form, d =>
                {
                    C<CheckBox>(d, "_statusbar").Checked = true;
                    C<ComboBox>(d, "_urlhandling").SelectedIndex = 2;
                    C<TextBox>(d, "_savefilename").Text = "doc_%d(yyyy)";
                    C<NumericUpDown>(d, "_fontsize").Value = 13;
                    C<ComboBox>(d, "_reftype").SelectedIndex = 2;
                    C<NumericUpDown>(d, "_refsec").Value = 7;
                    C<CheckBox>(d, "_themein").Checked = false;
                    C<TextBox>(d, "_txtext").Text = "txt;log;";
                    C<TextBox>(d, "_codeext").Text = "cs;";
                    // UseUndo and MaxUndo come from the seeded config.ini, which shows the dialog
                    // loads them before any edit.
                    Assert.True(C<CheckBox>(d, "_useundo").Checked);
                    Assert.Equal(35, C<NumericUpDown>(d, "_maxundo").Value);
                    C<ComboBox>(d, "_dicfile").SelectedItem = "zz-test.dic";
                    Press(d, "OK");
                });

                Assert.Equal("1", Ini("Appearance", "ShowStatusBar"));
                Assert.Equal("2", Ini("General", "UrlHandling"));
                Assert.Equal("doc_%d(yyyy)", Ini("General", "SaveFileName"));
                Assert.Equal("0", Ini("Appearance", "ThemeInternal"));
                Assert.Equal("txt;log;", Ini("DragDrop", "TxtExt"));
                Assert.Equal("zz-test.dic", Ini("SpellCheck", "Dictionary"));
                // Values the dialog showed but the user left alone are written back as loaded.
                Assert.Equal("1", Ini("General", "MinimizeToTray"));
                Assert.Equal("7", Ini("General", "RecentMax"));
                Assert.Equal(";", Ini("DragDrop", "CSVSeparator"));
                Assert.Equal("1", Ini("SpellCheck", "IgnoreDigits"));
                Assert.Equal("24", Ini("Appearance", "ThemeBtnImgSize"));

                // Sett returns the editor's current Settings object, which must now hold the value
                // from the dialog.
                Settings s = Harness.Sett();
                Assert.Equal("cs;", s.CodeExtension);
                Assert.True(((ToolStrip)Harness.Get(form, "statusbarStrip")).Visible);
                Assert.Equal(13f, form.codeTB.Font.Size);
                Timer timer = (Timer)Harness.Get(form, "refreshTimer");
                Assert.True(timer.Enabled);
                // The refresh field was set to 7 seconds in the dialog, which becomes a 7000 ms
                // timer interval.
                Assert.Equal(7000, timer.Interval);
                // The spell button is expected to be enabled once a dictionary file is chosen.
                Assert.True(((ToolStripItem)Harness.Get(form, "spellTSB")).Enabled);
            }
            finally
            {
                Harness.Close(form);
                // If dic existed before, only the test file is deleted; otherwise the whole folder
                // it created is removed.
                if (dicexists) File.Delete(Path.Combine(dic, "zz-test.dic"));
                else Directory.Delete(dic, true);
            }
        }

        /// <summary>
        /// Two tags of the same length (equal as CustomButtons) are moved, edited and removed by
        /// position; the new button lands on the toolbar and wraps the selection.
        /// </summary>
        [Fact]
        public void ButtonsAreEditedByPositionAndAppearOnTheToolbar()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                // Buttons are stored under 1-based keys, with BtnCount giving how many to read.
                ini.WriteValue("Buttons", "BtnCount", 2);
                ini.WriteValue("Buttons", "1_IsSingle", 0);
                ini.WriteValue("Buttons", "1_CodeBB", "aa");
                ini.WriteValue("Buttons", "2_IsSingle", 0);
                ini.WriteValue("Buttons", "2_CodeBB", "bb");
            });
            try
            {
                OpenSettings(form, d =>
                {
                    ListBox lb = C<ListBox>(d, "_btnlist");
                    // A paired tag is listed as its open and close tags, so "aa" shows as "[aa]
                    // [/aa]".
                    Assert.Equal(new[] { "[aa] [/aa]", "[bb] [/bb]" }, lb.Items.Cast<object>().Select(o => o.ToString()));
                    // Trace: selecting bb and pressing Up gives [bb, aa]. Add appends zz to give
                    // [bb, aa, zz]. Update turns aa into a single tag at index 1, and Remove drops
                    // bb at index 0, leaving [aa, zz].
                    lb.SelectedIndex = 1;
                    Press(d, "Up", 4);
                    C<TextBox>(d, "_btnbb").Text = "zz";
                    C<TextBox>(d, "_btnhtml").Text = "<b>\n</b>";
                    Press(d, "Add", 4);
                    lb.SelectedIndex = 1;
                    Assert.Equal("aa", C<TextBox>(d, "_btnbb").Text);
                    C<CheckBox>(d, "_btnsingle").Checked = true;
                    Press(d, "Update", 4);
                    Assert.Equal("[aa]", lb.Items[1].ToString());
                    lb.SelectedIndex = 0;
                    Press(d, "Remove", 4);
                    Press(d, "OK");
                });

                Assert.Equal("2", Ini("Buttons", "BtnCount"));
                Assert.Equal("aa", Ini("Buttons", "1_CodeBB"));
                // The button moved and updated by position is now first and single, which shows
                // edits follow list order even for equal buttons.
                Assert.Equal("1", Ini("Buttons", "1_IsSingle"));
                Assert.Equal("zz", Ini("Buttons", "2_CodeBB"));
                Assert.Equal("0", Ini("Buttons", "2_IsSingle"));
                // The newline typed into the HTML box is stored as the four literal characters
                // backslash r backslash n.
                Assert.Equal("<b>\\r\\n</b>", Ini("Buttons", "2_CodeHtml"));
                Assert.Null(Ini("Buttons", "3_CodeBB"));

                ToolStrip ts = (ToolStrip)Harness.Get(form, "toolStrip1");
                // A single-tag button keeps its tag text "[aa]" in its toolbar item's Tag.
                Assert.Equal("[aa]", ts.Items["custombtn_1"].Tag);
                form.codeTB.Text = "t";
                form.codeTB.SelectAll();
                // Clicking the new paired button wraps the selected "t" in its open and close
                // tags.
                ts.Items["custombtn_2"].PerformClick();
                Assert.Equal("[zz]t[/zz]", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void SnippetsAreEditedAndShownInTheSnippetList()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                // Snippet keys put the number before the name, unlike the button keys.
                ini.WriteValue("Snippets", "SnipCount", 2);
                ini.WriteValue("Snippets", "1SnipName", "old");
                ini.WriteValue("Snippets", "1SnipValue", "o");
                ini.WriteValue("Snippets", "2SnipName", "gone");
                ini.WriteValue("Snippets", "2SnipValue", "g");
            });
            try
            {
                OpenSettings(form, d =>
                {
                    ListBox lb = C<ListBox>(d, "_sniplist");
                    // Trace: old is renamed to sig with a two-line value, gone is removed, and x
                    // is added, which leaves [sig, x] and a count of 2.
                    lb.SelectedIndex = 0;
                    Assert.Equal("o", C<TextBox>(d, "_snipvalue").Text);
                    C<TextBox>(d, "_snipname").Text = "sig";
                    C<TextBox>(d, "_snipvalue").Text = "Best\nMe %d(yyyy)";
                    Press(d, "Update", 5);
                    lb.SelectedIndex = 1;
                    Press(d, "Remove", 5);
                    C<TextBox>(d, "_snipname").Text = "x";
                    C<TextBox>(d, "_snipvalue").Text = "y";
                    Press(d, "Add", 5);
                    Press(d, "OK");
                });

                Assert.Equal("2", Ini("Snippets", "SnipCount"));
                Assert.Equal("sig", Ini("Snippets", "1SnipName"));
                // The newline is stored escaped and the %d(yyyy) pattern is kept as typed, not
                // expanded.
                Assert.Equal("Best\\r\\nMe %d(yyyy)", Ini("Snippets", "1SnipValue"));
                Assert.Equal("x", Ini("Snippets", "2SnipName"));
                // This reads the editor's own snippet list, which is rebuilt after OK.
                ListBox shown = (ListBox)Harness.Get(form, "_sniplist");
                Assert.Equal(new[] { "sig", "x" }, shown.Items.Cast<object>().Select(o => o.ToString()));
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void ExternalAppsAreEditedAndShownUnderExternal()
        {
            Form1 form = Harness.OpenEditor(ini =>
            {
                ini.WriteValue("ExternalApps", "AppCount", 1);
                ini.WriteValue("ExternalApps", "1_AppName", "Old");
                ini.WriteValue("ExternalApps", "1_AppExe", "/bin/false");
            });
            try
            {
                OpenSettings(form, d =>
                {
                    // Trace: Echo is added after Old to give [Old, Echo], then Old at index 0 is
                    // removed, so Echo is renumbered to 1.
                    C<TextBox>(d, "_appname").Text = "Echo";
                    C<TextBox>(d, "_appexe").Text = "/bin/echo";
                    C<TextBox>(d, "_appparam").Text = "%S %F";
                    Press(d, "Add", 6);
                    C<ListBox>(d, "_applist").SelectedIndex = 0;
                    Press(d, "Remove", 6);
                    Press(d, "OK");
                });

                Assert.Equal("1", Ini("ExternalApps", "AppCount"));
                Assert.Equal("Echo", Ini("ExternalApps", "1_AppName"));
                Assert.Equal("/bin/echo", Ini("ExternalApps", "1_AppExe"));
                Assert.Equal("%S %F", Ini("ExternalApps", "1_AppParam"));
                ToolStripMenuItem ext = (ToolStripMenuItem)Harness.Get(form, "externalTSMI");
                Assert.True(ext.Enabled);
                // The External menu is expected to hold exactly one item, named after the
                // remaining app.
                Assert.Equal("Echo", ext.DropDownItems.Cast<ToolStripItem>().Single().Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void CancelWritesNothingAndLeavesTheEditorAsItWas()
        {
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("Appearance", "FontSize", 11));
            try
            {
                // The whole file is kept as text so any write at all, even a rewrite of the same
                // values, would be caught.
                string before = File.ReadAllText(Harness.ConfigPath);
                Settings sett = Harness.Sett();
                OpenSettings(form, d =>
                {
                    C<CheckBox>(d, "_statusbar").Checked = true;
                    C<NumericUpDown>(d, "_fontsize").Value = 20;
                    C<TextBox>(d, "_snipname").Text = "n";
                    // A snippet added before Cancel must not reach config.ini or the editor
                    // either.
                    Press(d, "Add", 5);
                    Press(d, "Cancel");
                });

                Assert.Equal(before, File.ReadAllText(Harness.ConfigPath));
                // Cancel keeps the same Settings instance, which shows that no new settings were
                // applied.
                Assert.Same(sett, Harness.Sett());
                Assert.False(((ToolStrip)Harness.Get(form, "statusbarStrip")).Visible);
                // The editor's snippet list field stays null, which shows the Add made in the
                // dialog never reached the editor.
                Assert.Null(Harness.Get(form, "_sniplist"));
            }
            finally
            {
                Harness.Close(form);
            }
        }
    }
}
