/*
 * Serves localized texts by key from a CSV TextAsset loaded from Resources on the first Get. Load
 * reads the header row and uses the column named after the current language, or the English column
 * if that language is absent. Setting language drops the loaded table, so the next Get reloads it
 * in the new language. SplitCsv splits one row on commas, keeping commas inside quotes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EldaTec
{
    /// <summary>
    /// Texts by key from Resources/Localization (CSV: KEY, then one column per language).
    /// A key missing from the table, or with no text in the current language, is returned as it is.
    /// </summary>
    public static class Localization
    {
        static string _language = "English";
        static Dictionary<string, string> _texts;

        public static string language
        {
            get { return _language; }
            set
            {
                _language = value;
                // Clearing the cache is what makes the next Get call Load again.
                _texts = null;
                Debug.Log("[Localization] language " + value);
            }
        }

        public static string Get(string key)
        {
            if (_texts == null)
            {
                Load();
            }
            string text;
            // A null key returns null, and a key with no loaded text returns the key itself.
            return key != null && _texts.TryGetValue(key, out text) ? text : key;
        }

        static void Load()
        {
            // The empty dictionary is set before the asset check, so a missing asset leaves an
            // empty table and is not searched again on every Get.
            _texts = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Localization") as TextAsset;
            if (asset == null)
            {
                return;
            }
            // Carriage returns are removed so rows with Windows line endings split cleanly on the
            // newline.
            string[] lines = asset.text.Replace("\r", "").Split('\n');
            List<string> header = SplitCsv(lines[0]);
            int column = header.IndexOf(_language);
            if (column < 0)
            {
                column = header.IndexOf("English");
            }
            for (int i = 1; i < lines.Length; i++)
            {
                List<string> cells = SplitCsv(lines[i]);
                // Rows too short for the column, or with an empty cell there, are skipped, so Get
                // falls back to the key.
                if (cells.Count > column && !string.IsNullOrEmpty(cells[column]))
                {
                    // A later row with the same key overwrites an earlier one, and the two
                    // characters backslash and n become a real newline.
                    _texts[cells[0]] = cells[column].Replace("\\n", "\n");
                }
            }
        }

        static List<string> SplitCsv(string line)
        {
            List<string> cells = new List<string>();
            System.Text.StringBuilder cell = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // A doubled quote inside quotes is a literal quote: the cells "a,""b""" read as
                // a,"b".
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Length = 0;
                }
                else
                {
                    cell.Append(c);
                }
            }
            cells.Add(cell.ToString());
            return cells;
        }
    }
}
