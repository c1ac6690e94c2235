using System;
using System.Collections.Generic;

namespace BBCeditor
{
    /// <summary>
    /// Splits one "[tr]...[/tr]" row into the texts of its [td] or [th] cells; a row holding a
    /// [th] cell is a header row.
    /// </summary>
    internal class RowClass
    {
        private readonly string _rowtxt;
        public List<string> _cols;
        public int colcount;
        public bool ishead;

        public RowClass(string row)
        {
            _rowtxt = row;
            _cols = new List<string>();
        }

        public void ParseRow()
        {
            _cols = new List<string>();
            ishead = _rowtxt.Contains("[th]");
            int pos = 0;
            while (true)
            {
                int td = _rowtxt.IndexOf("[td]", pos, StringComparison.Ordinal);
                int th = _rowtxt.IndexOf("[th]", pos, StringComparison.Ordinal);
                if (td < 0 && th < 0) break;
                string tag = (td >= 0 && (th < 0 || td < th)) ? "td" : "th";
                int b = (tag == "td" ? td : th) + 4;
                int e = _rowtxt.IndexOf("[/" + tag + "]", b, StringComparison.Ordinal);
                if (e < 0) break;
                _cols.Add(_rowtxt.Substring(b, e - b));
                pos = e + 5;
            }
            colcount = _cols.Count;
        }
    }
}
