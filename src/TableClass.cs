/*
 * Converts bracket-tag table markup into HTML table rows. ToString first runs ParseTableString,
 * which cuts each [tr]...[/tr] span out of the input, lets a RowClass parse its cells and collects
 * the rows. ToString then writes one tr per row, using th or td according to the row's ishead
 * flag. Rows narrower than the widest row get a colspan on their last cell so that every row spans
 * the same width. Input lacking either [table] or [/table] comes back unchanged, and the output
 * contains no table element itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BBCeditor
{
    internal class TableClass
    {
        /// <summary>
        /// The original text as passed in; it is never altered, so every reparse starts from it.
        /// </summary>
        private string _inptxt;
        /// <summary>
        /// Holds the working copy during parsing and then the generated HTML; it is empty after
        /// parsing when there is no table content.
        /// </summary>
        private string _outtxt;
        List<RowClass> _rows;
        public int rowcount;
        /// <summary>
        /// Cell count of the last row parsed, not of the widest row; colmax holds the widest.
        /// </summary>
        public int colcount;
        public int colmax;

        public TableClass(string inp)
        {
            _inptxt = inp;
            _outtxt = "";
        }

        /// <summary>
        /// Reparses from the stored input on every call, so repeated calls give the same result.
        /// </summary>
        public override string ToString()
        {
            ParseTableString();

            if (!String.IsNullOrEmpty(_outtxt))
            {
                if (_rows != null)
                {
                    // Any text between or around the rows is dropped here; only the parsed cells
                    // reach the output.
                    _outtxt = "";

                    for (int i = 0; i < _rows.Count; i++)
                    {
                        _outtxt += "<tr class=\"tr" + (i+1).ToString(CultureInfo.InvariantCulture) + "\">\r\n";
                        for (int j = 0; j < _rows[i].colcount; j++)
                        {
                            colmax = GetColMax();
                            if (_rows[i].colcount < colmax)
                            {
                                // Example: the widest row has 3 cells and this row has 2; at j =
                                // 1, f = 3 - 2 + 1 = 2, which gives colspan="2" and class tdspan2,
                                // so the row fills all 3 columns.
                                if (j == _rows[i].colcount-1)
                                {
                                    if (_rows[i].ishead)
                                    {
                                        int f = colmax - _rows[i].colcount + 1;
                                        _outtxt += "<th colspan=\"" + f.ToString(CultureInfo.InvariantCulture) + "\" class=\"thspan" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</th>\r\n";
                                    }
                                    else
                                    {
                                        int f = colmax - _rows[i].colcount + 1;
                                        _outtxt += "<td colspan=\"" + f.ToString(CultureInfo.InvariantCulture) + "\" class=\"tdspan" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</td>\r\n";
                                    }
                                }
                                else
                                {
                                    // Cells before the last one keep plain th/td classes, numbered
                                    // from 1 by position.
                                    if (_rows[i].ishead)
                                        _outtxt += "<th class=\"th" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</th>\r\n";
                                    else
                                    {
                                        _outtxt += "<td class=\"td" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</td>\r\n";
                                    }
                                }
                            }
                            else
                            {
                                if (_rows[i].ishead)
                                {
                                    _outtxt += "<th class=\"th" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</th>\r\n";
                                }
                                else
                                {
                                    _outtxt += "<td class=\"td" + (j + 1).ToString(CultureInfo.InvariantCulture) + "\">" + _rows[i]._cols[j] + "</td>\r\n";
                                }
                            }
                        }
                        _outtxt += "</tr>\r\n";
                    }
                }
                else
                    return _inptxt;
                return _outtxt;
            }
            // Reached when no table tags were found or when the table body was empty after the
            // tags were removed.
            return _inptxt;
        }

        public void ParseTableString()
        {
            int b = -1;
            int e = -1;

            const string rstarttag = @"[tr]";
            const string rendtag = @"[/tr]";
            _rows = new List<RowClass>();
            string rowstr = "";
            // Line breaks are removed so a row split across lines still matches between its tags.
            // The stored input keeps them, as it is returned unchanged when no table is found.
            string inptxt = _inptxt.Replace("\r\n", "");
            if (inptxt.Contains("[table]") && inptxt.Contains("[/table]"))
            {
                _outtxt = inptxt;
                // Every [table] and [/table] tag is stripped, so multiple tables merge into one
                // row list.
                _outtxt = _outtxt.Replace("[table]", "");
                _outtxt = _outtxt.Replace("[/table]", "");
                while (_outtxt.Contains(rstarttag) && _outtxt.Contains(rendtag))
                {
                    b = _outtxt.IndexOf(rstarttag, StringComparison.Ordinal);
                    if (b >= 0)
                    {
                        // The end tag is searched for only after the start tag, so e always lies
                        // past b; an unmatched [tr] ends the loop.
                        e = _outtxt.IndexOf(rendtag, b + rstarttag.Length, StringComparison.Ordinal);
                        if (e > 0)
                        {
                            // rowstr keeps both of its tags, so RowClass receives the whole
                            // segment.
                            rowstr = _outtxt.Substring(b, (e + rendtag.Length) - b);
                            RowClass row = new RowClass(rowstr);
                            row.ParseRow();
                            _rows.Add(row);
                            colcount = row.colcount;
                            // Replacing the row text with "$" stops the loop from finding the same
                            // row again; only this occurrence is replaced, so identical rows each count.
                            _outtxt = _outtxt.Remove(b, rowstr.Length).Insert(b, "$");
                        }
                        else break;
                    }
                    else break;
                    b = -1;
                    e = -1;
                }
            }
            else _outtxt = "";
            // When no table was found, the row list is still new and empty, so rowcount becomes 0.
            rowcount = _rows.Count;
        }

        /// <summary>
        /// Returns the widest row's cell count; it would return -1 with no rows, but it is only
        /// called while rows exist.
        /// </summary>
        private int GetColMax()
        {
            int f = -1;
            for (int i = 0; i < _rows.Count; i++)
                if (_rows[i].colcount > f)
                    f = _rows[i].colcount;
            return f;
        }
    }
}
