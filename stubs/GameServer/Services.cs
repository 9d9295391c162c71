// Stand-in for the game's server: the error-log upload (POST .../log), the hot-update data bundle (GET .../live/<name>) and the translation service (GET .../translate).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace GameServer
{
    public class LogFile
    {
        public string filename;
        public string content;
    }

    public partial class Server
    {
        // The log files the game uploaded.
        public List<LogFile> logFiles = new List<LogFile>();
        // A folder of JSON tables served as the hot-update bundle, each as the asset named after it
        // (GlobalConfig.json → GlobalConfig.asset); none: an empty bundle.
        public string hotDataDir;

        static readonly Regex k_csv_cell = new Regex("(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)");
        Dictionary<string, string> _words;

        void TakeLog(HttpListenerRequest request)
        {
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            System.Collections.Specialized.NameValueCollection form = System.Web.HttpUtility.ParseQueryString(body);
            LogFile file = new LogFile { filename = form["filename"], content = form["content"] };
            lock (sync)
            {
                logFiles.Add(file);
            }
            Log("<- log " + file.filename + " (" + file.content.Length + " chars)");
        }

        byte[] HotBundle(string name)
        {
            Dictionary<string, string> assets = new Dictionary<string, string>();
            if (hotDataDir != null)
            {
                foreach (string path in Directory.GetFiles(hotDataDir, "*.json"))
                {
                    assets[Path.GetFileNameWithoutExtension(path) + ".asset"] = File.ReadAllText(path);
                }
            }
            Log("-> hot data " + name + ": " + string.Join(", ", assets.Keys));
            return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(assets));
        }

        /// <summary>
        /// Baidu Fanyi's reply: the text (from "en" or "zh", "auto" guessed) as a whole, else word by
        /// word, through the English and Chinese columns of the localization table; unknown words
        /// stay as they are.
        /// </summary>
        byte[] Translate(HttpListenerRequest request)
        {
            string q = request.QueryString["q"] ?? string.Empty;
            string from = request.QueryString["from"] ?? "auto";
            string to = request.QueryString["to"] ?? "en";
            if (from == "auto")
            {
                from = Regex.IsMatch(q, "\\p{IsCJKUnifiedIdeographs}") ? "zh" : "en";
            }
            string dst = q;
            if (from != to)
            {
                Dictionary<string, string> words = Words();
                string key = from + ":" + q.Trim();
                if (!words.TryGetValue(key, out dst))
                {
                    List<string> parts = new List<string>();
                    foreach (string word in q.Split(' '))
                    {
                        string part;
                        parts.Add(words.TryGetValue(from + ":" + word, out part) ? part : word);
                    }
                    dst = string.Join(" ", parts);
                }
            }
            Log("<- translate " + from + "→" + to + " \"" + q + "\": \"" + dst + "\"");
            var reply = new { from = from, to = to, trans_result = new[] { new { src = q, dst = dst } } };
            JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply, options));
        }

        /// <summary>
        /// "en:English text" → Chinese and "zh:Chinese text" → English, case as written.
        /// </summary>
        Dictionary<string, string> Words()
        {
            if (_words == null)
            {
                _words = new Dictionary<string, string>();
                string csv = Path.Combine(UnityEngine.Application.dataPath, "Resources", "Localization.csv");
                string[] lines = File.ReadAllLines(csv);
                for (int i = 1; i < lines.Length; i++)
                {
                    string line = lines[i];
                    List<string> cells = new List<string>();
                    foreach (Match m in k_csv_cell.Matches(line))
                    {
                        string cell = m.Value;
                        cells.Add(cell.StartsWith("\"") ? cell.Substring(1, cell.Length - 2).Replace("\"\"", "\"") : cell);
                    }
                    if (cells.Count > 2 && cells[1].Length > 0 && cells[2].Length > 0)
                    {
                        _words["en:" + cells[1]] = cells[2];
                        _words["zh:" + cells[2]] = cells[1];
                    }
                }
            }
            return _words;
        }
    }
}
