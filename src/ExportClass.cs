/*
 * Renders BBCode through ParserStarter with the stored folder, settings and custom buttons, and
 * wraps the result in a minimal HTML page that links the stylesheet by file URI. It then packs the
 * page, the stylesheet and each existing local image into one multipart/related text. AppendPart
 * writes one base64 part under a shared random boundary, tagged with the Content-Location the page
 * refers to. ImageType picks each image's MIME type from its extension, and the finished text is
 * written as ASCII.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BBCeditor
{
    /// <summary>
    /// Writes the preview as one MHT file (MIME multipart/related): the HTML page, the stylesheet
    /// and every local image the page shows, each part base64-encoded, so the file opens on its
    /// own.
    /// </summary>
    public class ExportClass
    {
        private readonly string _documentfolder;
        private readonly Settings _sett;
        private readonly List<CustomButton> _custombtnslist;

        public ExportClass(string documentFolder, Settings settings, List<CustomButton> customButtons)
        {
            _documentfolder = documentFolder;
            _sett = settings;
            _custombtnslist = customButtons;
        }

        public void ExportToMht(string code, string stylesheetPath, string mhtPath)
        {
            ParserStarter ps = new ParserStarter();
            ps.StartProcedure(code, _sett, _documentfolder, _custombtnslist);
            // The stylesheet's absolute file URI is both the link's href and its part's
            // Content-Location, which is how the viewer matches the link to the embedded copy.
            string cssUri = new Uri(stylesheetPath).AbsoluteUri;
            // The same header and footer as the preview's SetHeaderFooter.
            string html = "<html>\r\n<head>\r\n"
                + @"<link rel=""stylesheet"" href=""" + cssUri + @""" type=""text/css"" media=""screen"" />" + "\r\n"
                + "</head>\r\n<body>\r\n" + ps.txthtml + "\r\n</body>\r\n</html>\r\n";

            // A fresh GUID makes the boundary different for every export.
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            StringBuilder mht = new StringBuilder();
            mht.Append("MIME-Version: 1.0\r\n");
            mht.Append("Content-Type: multipart/related; type=\"text/html\"; boundary=\"" + boundary + "\"\r\n\r\n");
            AppendPart(mht, boundary, "text/html; charset=\"utf-8\"", new Uri(Path.ChangeExtension(mhtPath, ".htm")).AbsoluteUri, Encoding.UTF8.GetBytes(html));
            // A missing stylesheet gets no part, but the page still links to it.
            if (File.Exists(stylesheetPath))
            {
                AppendPart(mht, boundary, "text/css", cssUri, File.ReadAllBytes(stylesheetPath));
            }
            // Holds the image URIs already embedded, so an image shown several times is stored
            // once.
            List<string> done = new List<string>();
            foreach (Match m in Regex.Matches(ps.txthtml, "<img src=\"(file:[^\"]+)\""))
            {
                // The src comes from the HTML with &amp; still escaped; unescaping gives the URI
                // that Uri and the file system expect.
                string uri = m.Groups[1].Value.Replace("&amp;", "&");
                string file = new Uri(uri).LocalPath;
                // Files that do not exist on disk are skipped and stay plain links.
                if (!done.Contains(uri) && File.Exists(file))
                {
                    done.Add(uri);
                    AppendPart(mht, boundary, ImageType(file), uri, File.ReadAllBytes(file));
                }
            }
            // The boundary followed by two dashes ends the multipart body.
            mht.Append("--" + boundary + "--\r\n");
            File.WriteAllText(mhtPath, mht.ToString(), Encoding.ASCII);
        }

        private static void AppendPart(StringBuilder mht, string boundary, string type, string location, byte[] content)
        {
            mht.Append("--" + boundary + "\r\n");
            mht.Append("Content-Type: " + type + "\r\n");
            mht.Append("Content-Transfer-Encoding: base64\r\n");
            mht.Append("Content-Location: " + location + "\r\n\r\n");
            // InsertLineBreaks wraps the base64 text every 76 characters, as MIME bodies expect.
            mht.Append(Convert.ToBase64String(content, Base64FormattingOptions.InsertLineBreaks) + "\r\n");
        }

        private static string ImageType(string file)
        {
            // Compared in lower case, so photo.JPG gives image/jpeg; an unlisted extension gets
            // the generic octet-stream type.
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png":
                    return "image/png";
                case ".gif":
                    return "image/gif";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".bmp":
                    return "image/bmp";
                default:
                    return "application/octet-stream";
            }
        }
    }
}
