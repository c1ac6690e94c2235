using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace BBCeditor
{
    /// <summary>
    /// Turns BBCode into the HTML body of the preview. [code] blocks are kept as typed; the rest
    /// is HTML-escaped, then the custom buttons and the built-in tags are applied and line breaks
    /// become &lt;br /&gt;. Lists, tables and code blocks are parked as placeholders while the
    /// line breaks are converted, so their own line breaks don't turn into &lt;br /&gt;.
    /// </summary>
    public class ParserStarter
    {
        public string txthtml;

        private const string AllTags = "b|i|u|s|sup|sub|tt|left|center|right|hr|move|size|color|list|table|tr|th|td|url|email|img|spoiler|code|quote|attach|attachimg|attachthumb|attachurl|attachmini";

        private List<string> _blocks;
        private RegexOptions _options;

        public void StartProcedure(string code, Settings settings, string documentFolder, List<CustomButton> customButtons)
        {
            _blocks = new List<string>();
            // Upper-case tags are matched only when upper-case tags are turned on, as in imgTSB_Click.
            _options = RegexOptions.Singleline;
            if (settings.UseUpperTags)
            {
                _options |= RegexOptions.IgnoreCase;
            }
            string text = (code ?? "").Replace("\r\n", "\n");

            #region code blocks
            text = Regex.Replace(text, @"\[code\](.*?)\[/code\]", m => Park("<pre class=\"code\">" + Escape(m.Groups[1].Value) + "</pre>"), _options);
            #endregion

            if (settings.UseUpperTags)
            {
                // Known tag names are lower-cased once, so the rules below match them exactly.
                text = Regex.Replace(text, @"\[(/?)(" + AllTags + @")(?=[\]=])", m => "[" + m.Groups[1].Value + m.Groups[2].Value.ToLower(CultureInfo.InvariantCulture), RegexOptions.IgnoreCase);
            }
            text = Escape(text);

            if (settings.MatchSimpleUrl)
            {
                // A bare address becomes a [url] tag; one right after "]" or "=" already stands
                // in a tag. The text is escaped by now, so the address ends before &quot; &lt; &gt;.
                text = Regex.Replace(text, @"(?<![\]=\w/.])((?:https?|ftp)://|www\.)(?:(?!&(?:quot|lt|gt);)[^\s\[\]])+", "[url]$0[/url]", RegexOptions.IgnoreCase);
            }

            #region custom buttons
            if (customButtons != null)
            {
                foreach (CustomButton button in customButtons)
                {
                    if (string.IsNullOrEmpty(button.CodeBB))
                    {
                        continue;
                    }
                    string html = button.CodeHTML ?? "";
                    // Single takes precedence over regexp, as in GenerateCustomButtons.
                    if (button.IsSingle)
                    {
                        string find = button.IsSimpleTxt ? button.CodeBB : "[" + button.CodeBB + "]";
                        text = Regex.Replace(text, Regex.Escape(Escape(find)), m => html, _options);
                    }
                    else if (button.IsRegexp)
                    {
                        text = Regex.Replace(text, button.CodeBB, html);
                    }
                    else
                    {
                        string tag = Regex.Escape(Escape(button.CodeBB));
                        text = Regex.Replace(text, @"\[" + tag + @"\](.*?)\[/" + tag + @"\]", m => html.Replace("$1", m.Groups[1].Value), _options);
                    }
                }
            }
            #endregion

            #region built-in tags
            text = Pair(text, "b", "", (p, c) => "<b>" + c + "</b>");
            text = Pair(text, "i", "", (p, c) => "<i>" + c + "</i>");
            text = Pair(text, "u", "", (p, c) => "<u>" + c + "</u>");
            text = Pair(text, "s", "", (p, c) => "<s>" + c + "</s>");
            text = Pair(text, "sup", "", (p, c) => "<sup>" + c + "</sup>");
            text = Pair(text, "sub", "", (p, c) => "<sub>" + c + "</sub>");
            text = Pair(text, "tt", "", (p, c) => "<tt>" + c + "</tt>");
            text = Pair(text, "left", "", (p, c) => "<div class=\"left\">" + c + "</div>");
            text = Pair(text, "center", "", (p, c) => "<div class=\"center\">" + c + "</div>");
            text = Pair(text, "right", "", (p, c) => "<div class=\"right\">" + c + "</div>");
            text = Pair(text, "move", "", (p, c) => "<marquee class=\"move\">" + c + "</marquee>");
            text = Pair(text, "size", @"=(?<p>\d+)", (p, c) => "<span class=\"size\" style=\"font-size: " + p + "pt\">" + c + "</span>");
            text = Pair(text, "color", @"=(?<p>[a-zA-Z]+|#[0-9a-fA-F]{3,6})", (p, c) => "<span class=\"color\" style=\"color: " + p + "\">" + c + "</span>");
            text = Pair(text, "spoiler", "", (p, c) => "<div class=\"spoiler\">" + c + "</div>");
            text = Pair(text, "quote", @"(?:=(?<p>[^\]]*))?", (p, c) => "<div class=\"quote\">" + (p.Length > 0 ? "<cite>" + p + "</cite>" : "") + c + "</div>");
            text = Pair(text, "url", @"(?:=(?<p>[^\]]*))?", (p, c) => "<a href=\"" + Link(p.Length > 0 ? p : c) + "\">" + c + "</a>");
            text = Pair(text, "email", "", (p, c) => "<a href=\"mailto:" + c + "\">" + c + "</a>");
            text = Pair(text, "img", "", (p, c) => "<img src=\"" + ImageSource(c, documentFolder) + "\" alt=\"\" />");
            text = Regex.Replace(text, @"\[hr\]", "<hr />");
            text = Regex.Replace(text, @"\[(attach|attachimg|attachthumb|attachurl|attachmini)=([^\]]+)\]", "<span class=\"$1\">[attachment $2]</span>");
            text = Pair(text, "list", @"(?:=(?<p>[^\]]*))?", (p, c) => Park(List(p, c)));
            text = Pair(text, "table", "", (p, c) => Park("<table class=\"table\">\r\n" + new TableClass("[table]" + c + "[/table]") + "</table>"));
            #endregion

            text = text.Replace("\n", "<br />");
            // Later blocks may hold earlier ones, so they are put back from the last.
            for (int i = _blocks.Count - 1; i >= 0; i--)
            {
                text = text.Replace(Token(i), _blocks[i]);
            }
            txthtml = text;
        }

        /// <summary>
        /// Replaces each [tag]...[/tag] pair, innermost first, so nested tags of one kind pair up
        /// correctly; param is the pattern after the tag name, with the group "p" for its value.
        /// </summary>
        private string Pair(string text, string tag, string param, Func<string, string, string> html)
        {
            Regex regex = new Regex(@"\[" + tag + param + @"\](?<c>(?:(?!\[" + tag + @"[\]=]).)*?)\[/" + tag + @"\]", RegexOptions.Singleline);
            string before;
            do
            {
                before = text;
                text = regex.Replace(text, m => html(m.Groups["p"].Value, m.Groups["c"].Value));
            } while (text != before);
            return text;
        }

        private static string List(string type, string content)
        {
            StringBuilder sb = new StringBuilder(type.Length > 0 ? "<ol class=\"list\" type=\"" + type + "\">" : "<ul class=\"list\">");
            string[] items = content.Split(new string[] { "[*]" }, StringSplitOptions.None);
            for (int i = 1; i < items.Length; i++)
            {
                sb.Append("<li>" + items[i].Trim('\n').Replace("\n", "<br />") + "</li>");
            }
            sb.Append(type.Length > 0 ? "</ol>" : "</ul>");
            return sb.ToString();
        }

        private static string Link(string address)
        {
            if (address.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            {
                return "http://" + address;
            }
            return address;
        }

        /// <summary>
        /// A relative local path resolves against the document folder; a local file is given as a
        /// file URI, an address is kept.
        /// </summary>
        private static string ImageSource(string path, string documentFolder)
        {
            string file = WebUtility.HtmlDecode(path);
            if (file.Contains("://"))
            {
                return path;
            }
            if (!Path.IsPathRooted(file))
            {
                if (string.IsNullOrEmpty(documentFolder))
                {
                    return path;
                }
                file = documentFolder + file;
            }
            return Escape(new Uri(file).AbsoluteUri);
        }

        private string Park(string html)
        {
            _blocks.Add(html);
            return Token(_blocks.Count - 1);
        }

        private static string Token(int index)
        {
            return "\u0001" + index.ToString(CultureInfo.InvariantCulture) + "\u0002";
        }

        private static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
