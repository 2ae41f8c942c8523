using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace GarneVex.AiCoordsAssistant.Services
{
    /// <summary>
    /// Reads the cells of a coordinate table: splits a line by its delimiter and turns a cell into a number,
    /// accepting degree-minute-second text (116°23'45.6", 116度23分45.6秒, 116:23:45.6, 116d23m45.6s) and
    /// hemisphere marks (E/W/N/S, 东经/西经/北纬/南纬) for longitude and latitude.
    /// </summary>
    internal static class CoordsTextValueParser
    {
        /// <summary>Delimiters tried in this order when none is given; a run of spaces is tried last.</summary>
        internal static readonly string[] CandidateDelimiters = { "\t", ",", "，", ";", "|", " " };

        private static readonly Regex NumberRun = new Regex(@"\d+(?:\.\d*)?|\.\d+", RegexOptions.Compiled);

        /// <summary>Splits one line; a space delimiter splits on any run of blanks, a comma keeps quoted cells whole.</summary>
        public static List<string> Split(string line, string delimiter)
        {
            var cells = new List<string>();
            if (line == null)
                return cells;
            if (string.IsNullOrEmpty(delimiter))
            {
                cells.Add(line.Trim());
                return cells;
            }

            if (delimiter == " ")
            {
                foreach (var c in line.Split(new[] { ' ', '\t', '\u3000' }, StringSplitOptions.RemoveEmptyEntries))
                    cells.Add(Unquote(c.Trim()));
                return cells;
            }

            var sb = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '"' && inQuotes)
                {
                    // A doubled quote inside a quoted cell stands for one quote character.
                    if (i + 1 < line.Length && line[i + 1] == '"')
                    {
                        sb.Append('"');
                        i++;
                        continue;
                    }
                    inQuotes = false;
                    continue;
                }

                // A quote opens a quoted cell only at the cell's start; elsewhere it is text (a seconds mark).
                if (ch == '"' && sb.ToString().Trim().Length == 0)
                {
                    inQuotes = true;
                    continue;
                }

                if (!inQuotes && string.CompareOrdinal(line, i, delimiter, 0, delimiter.Length) == 0)
                {
                    cells.Add(sb.ToString().Trim());
                    sb.Clear();
                    i += delimiter.Length - 1;
                    continue;
                }

                sb.Append(ch);
            }

            cells.Add(sb.ToString().Trim());
            return cells;
        }

        private static string Unquote(string s)
        {
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                return s.Substring(1, s.Length - 2);
            return s;
        }

        /// <summary>
        /// Picks the delimiter that splits the most sampled lines into the same number (at least 2) of cells;
        /// ties keep the earlier candidate. Null when no candidate gives two cells.
        /// </summary>
        public static string DetectDelimiter(IList<string> lines)
        {
            string best = null;
            double bestScore = 0;
            int sample = Math.Min(lines?.Count ?? 0, 200);
            foreach (var d in CandidateDelimiters)
            {
                var counts = new Dictionary<int, int>();
                for (int i = 0; i < sample; i++)
                {
                    int n = Split(lines[i], d).Count;
                    counts[n] = counts.TryGetValue(n, out var c) ? c + 1 : 1;
                }

                int modal = 0, modalHits = 0;
                foreach (var kv in counts)
                {
                    if (kv.Value > modalHits || (kv.Value == modalHits && kv.Key > modal))
                    {
                        modal = kv.Key;
                        modalHits = kv.Value;
                    }
                }

                if (modal < 2)
                    continue;
                double score = (double)modalHits / Math.Max(1, sample);
                if (score > bestScore + 1e-9)
                {
                    bestScore = score;
                    best = d;
                }
            }

            return best;
        }

        /// <summary>Plain number in the invariant culture (a full-width minus or plus is accepted).</summary>
        public static bool TryParseNumber(string cell, out double value)
        {
            value = double.NaN;
            if (string.IsNullOrWhiteSpace(cell))
                return false;
            var t = cell.Trim().Replace('－', '-').Replace('＋', '+').Replace('．', '.');
            return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                   && !double.IsNaN(value) && !double.IsInfinity(value);
        }

        /// <summary>
        /// An angle in degrees: a plain number, or degrees with minutes and seconds marked by symbols or colons.
        /// W, S, 西经 and 南纬 make it negative. isDms tells whether minute/second marks were present.
        /// Minutes and seconds must be below 60.
        /// </summary>
        public static bool TryParseAngle(string cell, out double degrees, out bool isDms)
        {
            degrees = double.NaN;
            isDms = false;
            if (string.IsNullOrWhiteSpace(cell))
                return false;
            var t = cell.Trim().Replace('－', '-').Replace('＋', '+').Replace('．', '.');

            int sign = 1;
            if (t.StartsWith("东经") || t.StartsWith("北纬")) t = t.Substring(2);
            else if (t.StartsWith("西经") || t.StartsWith("南纬")) { t = t.Substring(2); sign = -1; }

            if (t.Length > 0)
            {
                char first = char.ToUpperInvariant(t[0]);
                char last = char.ToUpperInvariant(t[t.Length - 1]);
                if (first == 'E' || first == 'N') t = t.Substring(1);
                else if (first == 'W' || first == 'S') { t = t.Substring(1); sign = -sign; }
                else if (last == 'E' || last == 'N') t = t.Substring(0, t.Length - 1);
                else if (last == 'W' || last == 'S') { t = t.Substring(0, t.Length - 1); sign = -sign; }
            }

            t = t.Trim();
            if (t.StartsWith("-")) { sign = -sign; t = t.Substring(1); }
            else if (t.StartsWith("+")) t = t.Substring(1);

            if (TryParseNumber(t, out var plain))
            {
                degrees = sign * plain;
                return plain >= 0;
            }

            // Degree-minute-second text: every other character must be a mark.
            var marks = Regex.Replace(t, @"[\d.\s]", string.Empty);
            if (marks.Length == 0)
                return false;
            foreach (char ch in marks)
            {
                if ("°º˚度d:′'’分m″\"”秒s".IndexOf(char.ToLowerInvariant(ch)) < 0)
                    return false;
            }

            var parts = NumberRun.Matches(t);
            if (parts.Count == 0 || parts.Count > 3)
                return false;
            double d = double.Parse(parts[0].Value, CultureInfo.InvariantCulture);
            double m = parts.Count > 1 ? double.Parse(parts[1].Value, CultureInfo.InvariantCulture) : 0;
            double s = parts.Count > 2 ? double.Parse(parts[2].Value, CultureInfo.InvariantCulture) : 0;
            if (m >= 60 || s >= 60)
                return false;
            degrees = sign * (d + m / 60.0 + s / 3600.0);
            isDms = true;
            return true;
        }
    }
}
