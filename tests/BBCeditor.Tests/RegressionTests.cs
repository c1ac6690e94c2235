/*
 * Pins behavior of settings persistence, table row parsing, saving on minimize to the tray, the
 * recent-files menu, undo snapshots, the export dialog's state and FontFix. Some tests use
 * Settings, TableClass and UndoRedoClass directly; the rest drive a shown Form1 through Harness
 * reflection. Several share config.ini beside the test host, which is why Harness disables
 * parallel tests; each test deletes its files in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    public class RegressionTests
    {
        [Fact]
        public void UndoSettingsAreReadWhereTheyAreWrittenAndOffOrTwentyStick()
        {
            // Starting without config.ini makes ReadSettings begin from its defaults.
            File.Delete(Harness.ConfigPath);
            try
            {
                Settings sett = new Settings();
                sett.ReadSettings();
                // true and 35 must survive SaveSettings and a fresh ReadSettings.
                sett.UseUndo = true;
                sett.MaxUndo = 35;
                sett.SaveSettings();
                sett = new Settings();
                sett.ReadSettings();
                Assert.True(sett.UseUndo);
                Assert.Equal(35, sett.MaxUndo);
                // false and 20 are checked too, so these values must persist as well.
                sett.UseUndo = false;
                sett.MaxUndo = 20;
                sett.SaveSettings();
                sett = new Settings();
                sett.ReadSettings();
                Assert.False(sett.UseUndo);
                Assert.Equal(20, sett.MaxUndo);

                // A hand-written file shows the keys are read from the General section as UseUndo
                // and MaxUndo.
                File.WriteAllText(Harness.ConfigPath, "[General]\nUseUndo=1\nMaxUndo=7\n");
                sett = new Settings();
                sett.ReadSettings();
                Assert.True(sett.UseUndo);
                Assert.Equal(7, sett.MaxUndo);
            }
            finally
            {
                File.Delete(Harness.ConfigPath);
            }
        }

        [Fact]
        public void IdenticalTableRowsStaySeparateRows()
        {
            // Both rows have identical cells; rowcount 2 and a tr2 row class show they were not
            // merged.
            TableClass table = new TableClass("[table][tr][td] [/td][td] [/td][/tr][tr][td] [/td][td] [/td][/tr][/table]");
            string html = table.ToString();
            Assert.Equal(2, table.rowcount);
            Assert.Contains("<tr class=\"tr2\">", html);
        }

        /// <summary>
        /// A resize that is not a minimize leaves the file alone; minimizing to the tray saves it
        /// once, and nothing more is written while it stays there (minimizing needs a window
        /// manager, which bare Xvfb has not: openbox is started for it).
        /// </summary>
        [Fact]
        public void MinimizeSaveSavesOnceOnMinimizeOnly()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "old");
            // openbox is started without a shell, with its error output redirected, and the pump
            // gives it a second to come up.
            System.Diagnostics.Process wm = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true });
            Harness.Pump(1000);
            Form1 form = Harness.OpenEditor(ini =>
            {
                ini.WriteValue("General", "MinimizeToTray", 1);
                ini.WriteValue("General", "MinimizeSave", 1);
            });
            try
            {
                // SetFilenamePath makes the temporary file the save target.
                Harness.Call(form, "SetFilenamePath", file);
                form.codeTB.Text = "new";
                // A width change is a resize that is not a minimize, so the file must still read
                // "old".
                form.Width += 20;
                Harness.Pump();
                Assert.Equal("old", File.ReadAllText(file));
                form.WindowState = FormWindowState.Minimized;
                // Waits up to 50 x 100 ms for the form to hide to the tray.
                for (int i = 0; i < 50 && form.Visible; i++) Harness.Pump(100);
                Assert.Equal("new", File.ReadAllText(file));
                // After overwriting the file, half a second in the tray must not write it again.
                File.WriteAllText(file, "kept");
                Harness.Pump(500);
                Assert.Equal("kept", File.ReadAllText(file));
            }
            finally
            {
                Harness.Close(form);
                wm.Kill();
                File.Delete(file);
            }
        }

        [Fact]
        public void RecentMenuListsAtMostRecentMax()
        {
            // All three files exist so the recent list keeps them.
            string a = Path.GetTempFileName(), b = Path.GetTempFileName(), c = Path.GetTempFileName();
            Form1 form = Harness.OpenEditor(ini =>
            {
                // RecentMax 2 with two stored entries, so adding a third must drop one.
                ini.WriteValue("General", "RecentMax", 2);
                ini.WriteValue("RecentFiles", "File_1", a);
                ini.WriteValue("RecentFiles", "File_2", b);
            });
            try
            {
                ToolStripMenuItem recent = (ToolStripMenuItem)Harness.Get(form, "recentTSMI");
                // c moves to the top; after refreshing, two items remain with c first.
                Harness.Call(form, "RecentMoveToTop", c);
                Harness.Call(form, "RefreshRecentFiles");
                Assert.Equal(2, recent.DropDownItems.Count);
                Assert.Equal(c, recent.DropDownItems[0].Text);

                // With missing files removed, the list is shorter than RecentMax.
                Harness.Sett().RecentClear = true;
                File.Delete(c);
                File.Delete(a);
                Harness.Call(form, "RefreshRecentFiles");
                Assert.Equal(b, Assert.Single(recent.DropDownItems).ToString());
            }
            finally
            {
                Harness.Close(form);
                // c was already deleted in the test body.
                File.Delete(a);
                File.Delete(b);
            }
        }

        [Fact]
        public void RepeatedFirstSnapshotIsNotStored()
        {
            // Adding the same snapshot twice stores it once.
            UndoRedoClass urc = new UndoRedoClass(20);
            urc.AddUndo("a");
            urc.AddUndo("a");
            Assert.Equal(1, urc.GetUndoSize());
        }

        [Fact]
        public void ExportLeavesTheSaveAsDialogAsItWas()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                SaveFileDialog saveFD = (SaveFileDialog)Harness.Get(form, "saveFD");
                // The dialog's title, filter and default extension are captured before the export
                // uses the dialog.
                string title = saveFD.Title, filter = saveFD.Filter, ext = saveFD.DefaultExt;
                saveFD.InitialDirectory = Path.GetTempPath();
                // The file dialog is matched by its title and answered with Cancel, so nothing is
                // exported.
                Harness.WhenShown<Form>(d => { d.DialogResult = DialogResult.Cancel; d.Close(); }, d => d.Text == "Export to MHT file..");
                Harness.Call(form, "exportMHTTSMI_Click", form, EventArgs.Empty);
                Assert.Equal(title, saveFD.Title);
                Assert.Equal(filter, saveFD.Filter);
                Assert.Equal(ext, saveFD.DefaultExt);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// FontFix resets the text inside its own TextChanged; typing must neither recurse nor
        /// lose the text or the caret.
        /// </summary>
        [Fact]
        public void FontFixKeepsTextAndCaret()
        {
            // FontFix=1 in the Appearance section.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("Appearance", "FontFix", 1));
            try
            {
                form.codeTB.Text = "abc";
                form.codeTB.SelectionStart = 1;
                // Inserting X at index 1 must give "aXbc" with the caret right after X, at 2.
                form.codeTB.SelectedText = "X";
                Assert.Equal("aXbc", form.codeTB.Text);
                Assert.Equal(2, form.codeTB.SelectionStart);
            }
            finally
            {
                Harness.Close(form);
            }
        }
    }
}
