/*
 * Each public call reads the whole file again into a list of lines, then uses FindSection,
 * SectionEnd and FindKey to locate the lines it needs. It edits the list and writes it all back as
 * UTF-8 without a byte order mark. Nothing is cached beyond the path, so changes made to the file
 * between calls are seen. A missing file reads as empty and is created on the first write. Lines
 * that are neither section headers nor key lines stay where they are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BBCeditor
{
    /// <summary>
    /// Reads and writes one ini file ("[Section]" lines and "Key=Value" lines) in managed code.
    /// Sections and keys are matched without regard to case; every write rewrites the file, so
    /// each change reaches the disk at once.
    /// </summary>
    public class IniFile
    {
        private readonly string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
        }

        public string GetString(string section, string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0) return defaultValue;
            string line = lines[index];
            // The value is everything after the first '=', untrimmed; e.g. "Width = 640" gives "
            // 640".
            return line.Substring(line.IndexOf('=') + 1);
        }

        public Int32 GetInt32(string section, string key, Int32 defaultValue)
        {
            Int32 value;
            // Trim copes with spaces around '='; an empty or unparsable value falls back to
            // defaultValue.
            if (Int32.TryParse(GetString(section, key, "").Trim(), out value)) return value;
            return defaultValue;
        }

        public void WriteValue(string section, string key, Int32 value)
        {
            WriteValue(section, key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            // A null value is stored as an empty value after '='.
            string entry = key + "=" + (value ?? "");
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    // A section that does not exist yet is appended at the end of the file.
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    // A new key goes just before the next section header; e.g. with [A] at index
                    // 0, one key at 1 and [B] at 2, the entry is inserted at index 2.
                    lines.Insert(SectionEnd(lines, start), entry);
                }
            }
            WriteLines(lines);
        }

        public void DeleteSection(string section)
        {
            List<string> lines = ReadLines();
            int start = FindSection(lines, section);
            if (start < 0) return;
            // Removes the header and every line up to the next header or the end of the file.
            lines.RemoveRange(start, SectionEnd(lines, start) - start);
            WriteLines(lines);
        }

        public void DeleteKey(string section, string key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index < 0) return;
            // Only the first matching key is removed; a duplicate later in the same section then
            // becomes the one that is read.
            lines.RemoveAt(index);
            WriteLines(lines);
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(_path)) return new List<string>();
            return new List<string>(File.ReadAllLines(_path, Encoding.UTF8));
        }

        private void WriteLines(List<string> lines)
        {
            File.WriteAllLines(_path, lines.ToArray(), new UTF8Encoding(false));
        }

        private static bool IsSection(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[", StringComparison.Ordinal) && t.EndsWith("]", StringComparison.Ordinal);
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Brackets and spaces are stripped before comparing, so "[ Main ]" matches "main".
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The index just past the section's last key line (the next section header or the end).
        /// </summary>
        private static int SectionEnd(List<string> lines, int start)
        {
            // Scanning starts after the header; a section that is last in the file ends at
            // lines.Count.
            int end = start + 1;
            while (end < lines.Count && !IsSection(lines[end])) end++;
            return end;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            if (start < 0) return -1;
            int end = SectionEnd(lines, start);
            for (int i = start + 1; i < end; i++)
            {
                int eq = lines[i].IndexOf('=');
                // eq > 0 skips lines with no '=' and lines that start with one; keys are compared
                // trimmed and ignoring case, and the first match wins.
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
