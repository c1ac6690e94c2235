/*
 * Checks each insert dialog end to end: a test queues its answer with Harness.WhenShown before
 * clicking the button or calling the handler, because the dialog's ShowDialog blocks until the
 * timer-driven answer presses a button. RunAt resets the editor to "ab" with the caret between the
 * letters, so each expected string shows the inserted code between a and b, and an unchanged "ab"
 * means nothing was inserted. Ctl and Ok reach the dialog's controls by field name through Harness
 * reflection.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BBCeditor.Tests
{
    /// <summary>
    /// The insert dialogs answered through Form1's own handlers: the code they build lands at the
    /// caret, and Cancel or an empty required field inserts nothing.
    /// </summary>
    public class InsertDialogTests
    {
        [Fact]
        public void SizeMoreWrapsTheSelectionInTheChosenSize()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                // Select(2, 3) covers "big", and the expected text shows the selection replaced by
                // the same word wrapped in the chosen size.
                form.codeTB.Text = "a big b";
                form.codeTB.Select(2, 3);
                // The answer runs inside the dialog's own message loop: it sets sizeNUD to 24 and
                // presses OK, which lets the handler below continue.
                Harness.WhenShown<SizeForm>(d => { Ctl<NumericUpDown>(d, "sizeNUD").Value = 24; Ok(d); });
                // The handler is invoked directly with a null sender and empty args, so no menu
                // has to be opened.
                Harness.Call(form, "moreSizeTSMI_Click", null, EventArgs.Empty);
                Assert.Equal("a [size=24]big[/size] b", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void ListButtonInsertsTheItemsAtTheCaretAndNothingWithoutItems()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                RunAt(form, "listTSB", (ListForm d) =>
                {
                    // numberRB gives [list=1], and the empty middle line of "x", "", "y" is
                    // dropped, leaving two [*] items.
                    Ctl<RadioButton>(d, "numberRB").Checked = true;
                    Ctl<TextBox>(d, "itemsTB").Lines = new[] { "x", "", "y" };
                    Ok(d);
                });
                Assert.Equal("a[list=1]\n[*]x\n[*]y\n[/list]b", form.codeTB.Text);

                // Only the items are set here, and a single item "z" comes out as a plain [list]
                // with one [*] entry.
                RunAt(form, "listTSB", (ListForm d) => { Ctl<TextBox>(d, "itemsTB").Text = "z"; Ok(d); });
                Assert.Equal("a[list]\n[*]z\n[/list]b", form.codeTB.Text);

                // OK with no items inserts nothing, so the text stays "ab".
                RunAt(form, "listTSB", (ListForm d) => Ok(d));
                Assert.Equal("ab", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void AutoTableBuildsRowsAndColumnsWithOrWithoutHeaderRow()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                // With the dialog left as it opens, the table has two rows of two cells, and its
                // first row uses [th] header cells.
                RunAt(form, "autotableTSB", (TableForm d) => Ok(d));
                Assert.Equal("a[table]\n[tr]\n[th][/th]\n[th][/th]\n[/tr]\n[tr]\n[td][/td]\n[td][/td]\n[/tr]\n[/table]b", form.codeTB.Text);

                RunAt(form, "autotableTSB", (TableForm d) =>
                {
                    // One row, three columns and no header row give a single [tr] of three [td]
                    // cells.
                    Ctl<NumericUpDown>(d, "rowsNUD").Value = 1;
                    Ctl<NumericUpDown>(d, "colsNUD").Value = 3;
                    Ctl<CheckBox>(d, "headerCB").Checked = false;
                    Ok(d);
                });
                Assert.Equal("a[table]\n[tr]\n[td][/td]\n[td][/td]\n[td][/td]\n[/tr]\n[/table]b", form.codeTB.Text);

                // Cancel inserts nothing.
                RunAt(form, "autotableTSB", (TableForm d) => Ctl<Button>(d, "cancelBtn").PerformClick());
                Assert.Equal("ab", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void UrlButtonUsesTheTextWhenGivenAndNeedsAnAddress()
        {
            Form1 form = Harness.OpenEditor();
            try
            {
                // With address and text, the address goes into the opening tag and the text
                // between the tags.
                RunAt(form, "urlTSB", (UrlForm d) => Url(d, "http://a.b/", "A B"));
                Assert.Equal("a[url=http://a.b/]A B[/url]b", form.codeTB.Text);

                // With empty text, the address itself goes between plain [url] tags.
                RunAt(form, "urlTSB", (UrlForm d) => Url(d, "http://a.b/", ""));
                Assert.Equal("a[url]http://a.b/[/url]b", form.codeTB.Text);

                // An empty address inserts nothing even though the text is filled.
                RunAt(form, "urlTSB", (UrlForm d) => Url(d, "", "A B"));
                Assert.Equal("ab", form.codeTB.Text);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        [Fact]
        public void ImageButtonMakesPathsRelativeToTheDocumentAndNumbersAttachments()
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            // The folder ends with the separator, and the image path below is built under it.
            string folder = Path.Combine(Path.GetTempPath(), "bbcdoc") + sep;
            Form1 form = Harness.OpenEditor();
            try
            {
                // _path, set through reflection, is the folder the image path is made relative to;
                // finally resets it to "" before closing.
                Harness.Set(form, "_path", folder);
                // A file at folder/img/p.png is inserted as img/p.png with the platform separator.
                RunAt(form, "imgTSB", (ImageForm d) => Image(d, folder + "img" + sep + "p.png"));
                Assert.Equal("a[img]img" + sep + "p.png[/img]b", form.codeTB.Text);

                string outside = Path.Combine(Path.GetTempPath(), "other", "p.png");
                // A file outside the document folder keeps its full path.
                RunAt(form, "imgTSB", (ImageForm d) => Image(d, outside));
                Assert.Equal("a[img]" + outside + "[/img]b", form.codeTB.Text);

                // An empty path inserts nothing.
                RunAt(form, "imgTSB", (ImageForm d) => Image(d, ""));
                Assert.Equal("ab", form.codeTB.Text);

                // The selection presets the image field and is replaced by the code.
                string preset = null;
                form.codeTB.Text = "a pic.png b";
                // Select(2, 7) covers "pic.png".
                form.codeTB.Select(2, 7);
                // The preset is read inside the answer, before OK closes the dialog.
                Harness.WhenShown<ImageForm>(d => { preset = Ctl<TextBox>(d, "pathTB").Text; Ok(d); });
                Harness.Click(form, "imgTSB");
                Assert.Equal("pic.png", preset);
                Assert.Equal("a [img]pic.png[/img] b", form.codeTB.Text);

                // The next attachment number follows the highest one in the text.
                form.codeTB.Text = "[attachimg=2][attach=5][attachurl=x]";
                // An empty selection at 0 puts the new code before the existing text.
                form.codeTB.Select(0, 0);
                Harness.WhenShown<ImageForm>(d =>
                {
                    // The existing numbers are 2 and 5 (attachurl=x has none), so the highest is 5
                    // and the new attachthumb gets 6.
                    Ctl<RadioButton>(d, "attachRB").Checked = true;
                    Ctl<ComboBox>(d, "kindCB").SelectedItem = "attachthumb";
                    Ok(d);
                });
                Harness.Click(form, "imgTSB");
                Assert.Equal("[attachthumb=6][attachimg=2][attach=5][attachurl=x]", form.codeTB.Text);
            }
            finally
            {
                Harness.Set(form, "_path", "");
                Harness.Close(form);
            }
        }

        /// <summary>
        /// Sets the editor to "ab" with the caret between, answers the dialog and clicks the button.
        /// </summary>
        private static void RunAt<T>(Form1 form, string button, Action<T> answer) where T : Form
        {
            // Each call starts from the same text and caret, so the assertions after RunAt can
            // compare against fixed strings.
            form.codeTB.Text = "ab";
            form.codeTB.Select(1, 0);
            // The answer is queued before the click because the click runs synchronously and opens
            // a modal dialog.
            Harness.WhenShown(answer);
            Harness.Click(form, button);
        }

        private static void Url(UrlForm d, string address, string text)
        {
            Ctl<TextBox>(d, "addressTB").Text = address;
            Ctl<TextBox>(d, "textTB").Text = text;
            Ok(d);
        }

        private static void Image(ImageForm d, string path)
        {
            Ctl<TextBox>(d, "pathTB").Text = path;
            Ok(d);
        }

        private static T Ctl<T>(Form dialog, string name)
        {
            // Harness.Get searches the dialog's type and its base types for the field; the cast
            // fails if the field holds another type.
            return (T)Harness.Get(dialog, name);
        }

        private static void Ok(Form dialog)
        {
            // Pressing okBtn is how every answer here accepts the dialog.
            Ctl<Button>(dialog, "okBtn").PerformClick();
        }
    }
}
