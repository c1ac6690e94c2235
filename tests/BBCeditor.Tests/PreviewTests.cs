/*
 * Renders BBCode to HTML through the editor's own paths and compares the result. Render opens a
 * form with an optional config, sets the text, calls Harness.Preview, which runs RefreshPreviewWB
 * and waits for the static worker before reading ps.txthtml, and closes the form so config.ini is
 * deleted before the next render. Two tests skip the form: one calls ParserStarter.StartProcedure
 * with a document folder, the other runs ExportClass.ExportToMht and splits the MHT back into
 * decoded parts. One test leaves out the refresh call and relies on RefreshType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BBCeditor.Tests
{
    public class PreviewTests
    {
        /// <summary>
        /// Each call opens a fresh form, so settings written by configure apply only to that one
        /// render.
        /// </summary>
        private static string Render(string code, Action<IniFile> configure = null)
        {
            Form1 form = Harness.OpenEditor(configure);
            try
            {
                form.codeTB.Text = code;
                return Harness.Preview(form);
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// F5's path (RefreshPreviewWB, its worker, ParserStarter) for every tag the editor inserts.
        /// </summary>
        [Fact]
        public void RefreshTurnsEveryInsertedTagIntoHtml()
        {
            string html = Render("[b]b[/b][i]i[/i][u]u[/u][s]s[/s][sup]p[/sup][sub]d[/sub][tt]t[/tt]"
                + "[left]l[/left][center]c[/center][right]r[/right][hr][move]m[/move]"
                + "[size=14]z[/size][color=red]n[/color][color=#FF0080]h[/color]"
                + "[list]\n[*]a\n[*]b\n[/list][list=1]\n[*]one\n[/list]"
                + "[table]\n[tr]\n[th]H1[/th]\n[th]H2[/th]\n[/tr]\n[tr]\n[td]c1[/td]\n[td]c2[/td]\n[/tr]\n[/table]"
                + "[url]http://a.example/[/url][url=http://b.example/]B[/url][email]x@example.org[/email]"
                + "[img]http://c.example/p.png[/img][spoiler]sp[/spoiler][quote]q[/quote][quote=Ann]q2[/quote]"
                + "[attach=1][attachimg=2][attachthumb=3][attachurl=4][attachmini=5]");
            // Fragments are checked with Contains because class names and wrapping around them are
            // not fixed here.
            foreach (string expected in new[] {
                "<b>b</b>", "<i>i</i>", "<u>u</u>", "<s>s</s>", "<sup>p</sup>", "<sub>d</sub>", "<tt>t</tt>",
                "<div class=\"left\">l</div>", "<div class=\"center\">c</div>", "<div class=\"right\">r</div>", "<hr />",
                "<marquee class=\"move\">m</marquee>", "style=\"font-size: 14pt\">z</span>", "style=\"color: red\">n</span>",
                "style=\"color: #FF0080\">h</span>", "<ul class=\"list\"><li>a</li><li>b</li></ul>",
                "<ol class=\"list\" type=\"1\"><li>one</li></ol>", "<th class=\"th1\">H1</th>", "<td class=\"td2\">c2</td>",
                "<a href=\"http://a.example/\">http://a.example/</a>", "<a href=\"http://b.example/\">B</a>",
                "<a href=\"mailto:x@example.org\">x@example.org</a>", "<img src=\"http://c.example/p.png\" alt=\"\" />",
                "<div class=\"spoiler\">sp</div>", "<div class=\"quote\">q</div>", "<div class=\"quote\"><cite>Ann</cite>q2</div>",
                "<span class=\"attach\">", "<span class=\"attachimg\">", "<span class=\"attachthumb\">",
                "<span class=\"attachurl\">", "<span class=\"attachmini\">[attachment 5]</span>" })
            {
                Assert.Contains(expected, html);
            }
            // Apart from attachmini's "[attachment 5]" text, no bracket may remain, so every tag
            // in the input was converted.
            Assert.DoesNotContain("[", html.Replace("[attachment", ""));
        }

        [Fact]
        public void TextIsEscapedLineBreaksBecomeBreaksAndCodeIsKeptAsTyped()
        {
            // Plain text is HTML-escaped, \n becomes <br />, and [code] keeps its content as
            // typed, escaping only characters such as < and keeping the newline and spaces.
            string html = Render("a < b & \"c\"\nnext[code][b]x[/b] <i>\n  y[/code][b][i]n[/i][/b]");
            Assert.StartsWith("a &lt; b &amp; &quot;c&quot;<br />next<pre class=\"code\">[b]x[/b] &lt;i&gt;\n  y</pre>", html);
            // Nested tags after the code block are still converted.
            Assert.EndsWith("<b><i>n</i></b>", html);
        }

        [Fact]
        public void UpperCaseTagsAndSimpleUrlsFollowTheirSettings()
        {
            // With default settings upper-case tags and bare addresses are left as typed, so the
            // output equals the input.
            Assert.Equal("[B]x[/B] see http://a.example/", Render("[B]x[/B] see http://a.example/"));
            string html = Render("[B]x[/B] see http://a.example/ and www.b.example [url]http://c.example/[/url] \"http://q.example/x\" <www.r.example>", ini =>
            {
                ini.WriteValue("General", "UseUpperTags", 1);
                ini.WriteValue("General", "MatchSimpleUrl", 1);
            });
            Assert.Equal("<b>x</b> see <a href=\"http://a.example/\">http://a.example/</a> and "
                + "<a href=\"http://www.b.example\">www.b.example</a> <a href=\"http://c.example/\">http://c.example/</a> "
                + "&quot;<a href=\"http://q.example/x\">http://q.example/x</a>&quot; &lt;<a href=\"http://www.r.example\">www.r.example</a>&gt;", html);
        }

        [Fact]
        public void CustomButtonsOfEachKindRenderTheirHtml()
        {
            string html = Render("[smile] hi! [red]R[/red] [red2]Q[/red2] <3>", ini =>
            {
                // Columns are IsSingle, IsSimpleTxt, IsRegexp, CodeBB and CodeHtml: a single tag,
                // a plain-text match, a paired tag with $1 for its content, and a regular
                // expression whose group 1 fills $1.
                string[][] buttons = {
                    new[] { "1", "0", "0", "smile", "<img src=\"s.png\" />" },
                    new[] { "1", "1", "0", "hi!", "<em>hello</em>" },
                    new[] { "0", "0", "0", "red", "<span class=\"red\">$1</span>" },
                    new[] { "0", "0", "1", @"\[red2\](.*?)\[/red2\]", "<q>$1</q>" } };
                // Button keys are numbered from 1 up to BtnCount.
                ini.WriteValue("Buttons", "BtnCount", buttons.Length);
                for (int i = 0; i < buttons.Length; i++)
                {
                    string n = (i + 1).ToString();
                    ini.WriteValue("Buttons", n + "_IsSingle", buttons[i][0]);
                    ini.WriteValue("Buttons", n + "_IsSimpleTxt", buttons[i][1]);
                    ini.WriteValue("Buttons", n + "_IsRegexp", buttons[i][2]);
                    ini.WriteValue("Buttons", n + "_CodeBB", buttons[i][3]);
                    ini.WriteValue("Buttons", n + "_CodeHtml", buttons[i][4]);
                }
            });
            // Custom HTML is inserted as written, while the plain "<3>" is escaped.
            Assert.Equal("<img src=\"s.png\" /> <em>hello</em> <span class=\"red\">R</span> <q>Q</q> &lt;3&gt;", html);
        }

        [Fact]
        public void RelativeImageResolvesAgainstTheDocumentFolder()
        {
            Settings sett = new Settings();
            ParserStarter ps = new ParserStarter();
            // With "/docs/" as the document folder, a relative path becomes a file URI under that
            // folder and an absolute one only gets the file scheme.
            ps.StartProcedure("[img]pics/a.png[/img][img]/abs/b.png[/img]", sett, "/docs/", null);
            Assert.Equal("<img src=\"file:///docs/pics/a.png\" alt=\"\" /><img src=\"file:///abs/b.png\" alt=\"\" />", ps.txthtml);
            // With an empty folder a relative path is left as written.
            ps.StartProcedure("[img]pics/a.png[/img]", sett, "", null);
            Assert.Equal("<img src=\"pics/a.png\" alt=\"\" />", ps.txthtml);
        }

        [Fact]
        public void ChangeAndTimerRefreshFollowRefreshType()
        {
            // RefreshType 1 refreshes on text change, so setting Text alone starts the worker that
            // WaitPreview waits for.
            Form1 form = Harness.OpenEditor(ini => ini.WriteValue("Appearance", "RefreshType", 1));
            try
            {
                form.codeTB.Text = "[b]typed[/b]";
                Assert.Equal("<b>typed</b>", Harness.WaitPreview(form));
            }
            finally
            {
                Harness.Close(form);
            }
            // RefreshType 2 with RefreshSeconds 1 leaves refreshing to a timer.
            form = Harness.OpenEditor(ini =>
            {
                ini.WriteValue("Appearance", "RefreshType", 2);
                ini.WriteValue("Appearance", "RefreshSeconds", 1);
            });
            try
            {
                form.codeTB.Text = "[i]timed[/i]";
                // 1600 ms of pumping lets the one-second timer tick at least once before
                // WaitPreview.
                Harness.Pump(1600);
                Assert.Equal("<i>timed</i>", Harness.WaitPreview(form));
            }
            finally
            {
                Harness.Close(form);
            }
        }

        /// <summary>
        /// Export to MHT as exportMHTTSMI_Click calls it: the parts decode back to the page, the
        /// stylesheet and the document's image.
        /// </summary>
        [Fact]
        public void ExportWritesPageStylesheetAndImageParts()
        {
            // The trailing separator lets the file paths below be built by concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "bbcmht" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                // These bytes only have to come back unchanged from the image part.
                byte[] png = { 137, 80, 78, 71, 1, 2, 3 };
                File.WriteAllBytes(dir + "pic.png", png);
                File.WriteAllText(dir + "style.css", "b { color: red; }");
                Settings sett = new Settings();
                sett.ReadSettings();
                // dir is the document folder, so pic.png resolves to the file written above; no
                // custom buttons are used.
                new ExportClass(dir, sett, new List<CustomButton>()).ExportToMht("[b]x[/b][img]pic.png[/img]", dir + "style.css", dir + "out.mht");

                string mht = File.ReadAllText(dir + "out.mht");
                string boundary = Regex.Match(mht, "boundary=\"([^\"]+)\"").Groups[1].Value;
                Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
                // Splitting on "--" plus the boundary yields the parts; a base64 part is stored
                // under its Content-Type, and its body after the blank line is decoded.
                foreach (string part in mht.Split(new[] { "--" + boundary }, StringSplitOptions.None))
                {
                    Match m = Regex.Match(part, "Content-Type: ([^;\r]+).*?\r\n\r\n(.*)$", RegexOptions.Singleline);
                    if (m.Success && part.Contains("base64")) parts[m.Groups[1].Value] = Convert.FromBase64String(m.Groups[2].Value.Trim());
                }
                string page = Encoding.UTF8.GetString(parts["text/html"]);
                // The stylesheet is linked by its absolute file URI.
                Assert.Contains("href=\"" + new Uri(dir + "style.css").AbsoluteUri + "\"", page);
                // The page body holds the rendered HTML between \r\n line ends, with the image
                // source as an absolute file URI.
                Assert.Contains("<body>\r\n<b>x</b><img src=\"" + new Uri(dir + "pic.png").AbsoluteUri + "\" alt=\"\" />\r\n</body>", page);
                Assert.Equal("b { color: red; }", Encoding.UTF8.GetString(parts["text/css"]));
                Assert.Equal(png, parts["image/png"]);
                // The image part's Content-Location equals the URI used in the img src.
                Assert.Contains("Content-Location: " + new Uri(dir + "pic.png").AbsoluteUri, mht);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
