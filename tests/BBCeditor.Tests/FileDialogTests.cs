using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    public class FileDialogTests
    {
        /// <summary>
        /// Save As with NewOverwrite=1 onto an existing file, through Mono's save dialog (its
        /// FileOk runs saveFD_FileOk) and OverwriteForm: overwrite, append (the editor then shows
        /// the whole file), cancel (nothing written, still changed) and choose another name (the
        /// save dialog stays open for a second name).
        /// </summary>
        [Fact]
        public void SaveAsOntoExistingFileDoesWhatOverwriteFormChose()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "doc.bbc");
            string other = Path.Combine(dir, "other.bbc");
            File.WriteAllText(file, "old\n");
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("General", "NewOverwrite", 1));
            try
            {
                form.codeTB.Text = "new";
                SaveAs(form, "_overwritebtn", file);
                Assert.Equal("new", File.ReadAllText(file));
                Assert.Equal(file, Harness.Get(form, "_filename"));
                Assert.False((bool)Harness.Get(form, "_ischanged"));

                form.codeTB.Text = "tail";
                SaveAs(form, "_appendbtn", file);
                Assert.Equal("newtail", File.ReadAllText(file));
                Assert.Equal("newtail" + Environment.NewLine, form.codeTB.Text);

                form.codeTB.Text = "x";
                SaveAs(form, "_cancelbtn", file);
                Assert.Equal("newtail", File.ReadAllText(file));
                Assert.True((bool)Harness.Get(form, "_ischanged"));

                SaveAs(form, "_anotherbtn", file, other);
                Assert.Equal("newtail", File.ReadAllText(file));
                Assert.Equal("x", File.ReadAllText(other));
                Assert.Equal(other, Harness.Get(form, "_filename"));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Closing with unsaved text and AskForSaveOnExit=1: Cancel stays with the text, Yes saves
        /// to the file and closes (or stays, still changed, when the file cannot be written), No
        /// closes without saving, Abort stays with an empty unnamed document and the file first in
        /// the recent list.
        /// </summary>
        [Fact]
        public void ClosingWithUnsavedTextDoesWhatClosingFormChose()
        {
            string dir = TempDir();
            string file = Path.Combine(dir, "doc.bbc");
            File.WriteAllText(file, "old");
            Form1 form = EditorWithChangedFile(file);
            try
            {
                CloseWith(form, "_cancelbtn");
                Assert.False(form.IsDisposed);
                Assert.Equal("edited", form.codeTB.Text);
                Assert.True((bool)Harness.Get(form, "_ischanged"));
                File.Delete(file);
                Directory.CreateDirectory(file);
                Harness.WhenShown<Form>(d => d.Close(), d => d.GetType().Name == "MessageBoxForm");
                CloseWith(form, "_yesbtn");
                Assert.False(form.IsDisposed);
                Assert.True((bool)Harness.Get(form, "_ischanged"));
                Directory.Delete(file);
                CloseWith(form, "_yesbtn");
                Assert.True(form.IsDisposed);
                Assert.Equal("edited", File.ReadAllText(file));
                Harness.Close(form);

                File.WriteAllText(file, "old");
                form = EditorWithChangedFile(file);
                CloseWith(form, "_nobtn");
                Assert.True(form.IsDisposed);
                Assert.Equal("old", File.ReadAllText(file));
                Harness.Close(form);

                form = EditorWithChangedFile(file);
                CloseWith(form, "_abortbtn");
                Assert.False(form.IsDisposed);
                Assert.Equal("", form.codeTB.Text);
                Assert.Equal("", Harness.Get(form, "_filename"));
                Assert.False((bool)Harness.Get(form, "_ischanged"));
                Assert.EndsWith("Untitled", form.Text);
                Assert.Equal(file, ((List<string>)Harness.Get(form, "_recentfiles"))[0]);
                Assert.Equal("old", File.ReadAllText(file));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// File > Open loads the chosen file with Mono's open dialog (UseAltOpenDlg=0) and with
        /// MyOpenFileDialogControl (1), whose preview is ParserStarter's HTML for the selected
        /// file with its folder, the settings and the custom buttons.
        /// </summary>
        [Fact]
        public void OpenLoadsTheChosenFileWithEitherDialog()
        {
            string dir = TempDir();
            string a = Path.Combine(dir, "a.bbc");
            string b = Path.Combine(dir, "b.bbc");
            File.WriteAllText(a, "[b]one[/b]\ntwo");
            File.WriteAllText(b, "[i]three[/i]\n");
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("General", "UseAltOpenDlg", 0));
            try
            {
                FileDialog openfd = (FileDialog)Harness.Get(form, "openFD");
                openfd.InitialDirectory = Path.GetTempPath();
                Harness.WhenShown<Form>(f => Choose(openfd, a), f => f.GetType().Name == "DialogForm");
                Harness.Click(form, "openTSB");
                Assert.Equal("[b]one[/b]\ntwo\n".Replace("\n", Environment.NewLine), form.codeTB.Text);
                Assert.Equal(a, Harness.Get(form, "_filename"));

                Harness.Sett().UseAltOpenDlg = true;
                string html = null;
                Harness.WhenShown<Form>(f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = dir;
                    ((Button)f.AcceptButton).PerformClick();
                    f.Controls.OfType<ListBox>().Single().SelectedItem = "b.bbc";
                    html = f.Controls.OfType<MyOpenFileDialogControl>().Single().PreviewHtml;
                    ((Button)f.AcceptButton).PerformClick();
                }, f => f.Controls.OfType<MyOpenFileDialogControl>().Any());
                Harness.Click(form, "openTSB");
                ParserStarter ps = new ParserStarter();
                ps.StartProcedure(File.ReadAllText(b), Harness.Sett(), dir + Path.DirectorySeparatorChar, (List<CustomButton>)Harness.Get(form, "_custombtnslist"));
                Assert.NotNull(html);
                Assert.Equal(ps.txthtml, html);
                Assert.Equal("[i]three[/i]" + Environment.NewLine, form.codeTB.Text);
                Assert.Equal(b, Harness.Get(form, "_filename"));
                Assert.False((bool)Harness.Get(form, "_ischanged"));
            }
            finally
            {
                Harness.Close(form);
                Directory.Delete(dir, true);
            }
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bbcfd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static Form1 EditorWithChangedFile(string file)
        {
            Form1 form = Harness.OpenEditor();
            Harness.Call(form, "SetFilenamePath", file);
            form.codeTB.Text = "edited";
            return form;
        }

        private static void CloseWith(Form1 form, string button)
        {
            Harness.WhenShown<ClosingForm>(d => ((Button)Harness.Get(d, button)).PerformClick());
            form.Close();
            Harness.Pump();
        }

        /// <summary>
        /// Save As from the toolbar: types each name into Mono's save dialog and presses Save,
        /// answering OverwriteForm with the given button.
        /// </summary>
        private static void SaveAs(Form1 form, string choice, params string[] names)
        {
            FileDialog savefd = (FileDialog)Harness.Get(form, "saveFD");
            savefd.InitialDirectory = Path.GetTempPath();
            Harness.WhenShown<OverwriteForm>(d => ((Button)Harness.Get(d, choice)).PerformClick());
            Harness.WhenShown<Form>(f =>
            {
                foreach (string name in names)
                {
                    Choose(savefd, name);
                }
            }, f => f.GetType().Name == "DialogForm");
            Harness.Click(form, "saveasTSB");
        }

        /// <summary>
        /// Types a full path into Mono's file dialog and presses Open/Save. The tests start the
        /// dialogs in the temp folder: Mono otherwise starts in the last folder it remembers
        /// (~/.mono/mwf_config, where it also stores this one), falling back to ~/Desktop, and a
        /// missing one brings up a message box that stops the test.
        /// </summary>
        private static void Choose(FileDialog dialog, string path)
        {
            ((ComboBox)Harness.Get(dialog, "fileNameComboBox")).Text = path;
            ((Button)Harness.Get(dialog, "openSaveButton")).PerformClick();
        }
    }
}
