/*
 * Converts cell text to and from quoted spreadsheet clipboard form, and splits clipboard text into
 * lines and cells. All splitting uses one quote-aware scanner that keeps the quotes in each piece,
 * so callers pass every cell to Unescape afterwards to get its plain text.
 */
using System.Collections.Generic;
using System.Text;

namespace GarreNia
{
    /// <summary>
    /// Clipboard text in the spreadsheet form: a cell holding a tab, a line break, a quote or the
    /// copy/paste delimiter is quoted, with inner quotes doubled.
    /// </summary>
    public static class CopyPasteParser
    {
        public static string Escape(string text)
        {
            if (text == null)
                return string.Empty;
            // Only text holding a tab, line break, quote or the delimiter is quoted, e.g. a"b
            // becomes "a""b".
            if (text.IndexOfAny(new char[] { '\t', '\n', '\r', '"', GlobalVariable.CopyPasteDelimiter }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        public static string Unescape(string text)
        {
            if (text == null)
                return string.Empty;
            // A lone quote character has length 1 and comes back as is; only a value that opens
            // and closes with a quote is unwrapped, with its doubled quotes halved.
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            return text;
        }

        /// <summary>
        /// Splits at line breaks outside quotes; the cells stay escaped.
        /// </summary>
        public static string[] NewLineSplit(string text)
        {
            List<string> lines = Split(text, '\n');
            for (int i = 0; i < lines.Count; i++)
                lines[i] = lines[i].TrimEnd('\r');
            return lines.ToArray();
        }

        public static string[] TabSplit(string line)
        {
            return Split(line, '\t').ToArray();
        }

        public static string[] CsvSplit(string line)
        {
            return Split(line, ',').ToArray();
        }

        /// <summary>
        /// Lines split into cells at the copy/paste delimiter.
        /// </summary>
        public static string[][] SplitToLines2(string text)
        {
            string[] lines = NewLineSplit(text);
            string[][] cells = new string[lines.Length][];
            for (int i = 0; i < lines.Length; i++)
                cells[i] = Split(lines[i], GlobalVariable.CopyPasteDelimiter).ToArray();
            return cells;
        }

        private static List<string> Split(string text, char separator)
        {
            List<string> parts = new List<string>();
            if (text == null)
                return parts;
            StringBuilder part = new StringBuilder();
            bool inQuotes = false;
            foreach (char c in text)
            {
                // A doubled quote flips the flag twice and leaves it unchanged, so "a""b" stays
                // one cell.
                if (c == '"')
                    inQuotes = !inQuotes;
                if (c == separator && !inQuotes)
                {
                    parts.Add(part.ToString());
                    part.Length = 0;
                }
                else
                    part.Append(c);
            }
            // The last piece is always added: empty text gives one empty cell, a trailing
            // separator an empty last cell, and null none.
            parts.Add(part.ToString());
            return parts;
        }
    }
}
