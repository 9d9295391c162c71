// Stand-in for the maker's EvroLio FCJson helper: JSON text to and from Hashtable/ArrayList.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace EvroLio.Utils
{
    public static class FCJson
    {
        /// <summary>
        /// Objects become Hashtable, arrays ArrayList, whole numbers int (long when too big),
        /// other numbers double. Null on empty or malformed text.
        /// </summary>
        public static object jsonDecode(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                int pos = 0;
                object value = ParseValue(json, ref pos);
                SkipSpace(json, ref pos);
                return pos == json.Length ? value : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static string jsonEncode(object value)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, value);
            return sb.ToString();
        }

        static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                pos++;
            }
        }

        static char Next(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            if (pos >= s.Length)
            {
                throw new FormatException("unexpected end");
            }
            return s[pos];
        }

        static void Expect(string s, ref int pos, char c)
        {
            if (Next(s, ref pos) != c)
            {
                throw new FormatException("expected " + c);
            }
            pos++;
        }

        static object ParseValue(string s, ref int pos)
        {
            char c = Next(s, ref pos);
            if (c == '{')
            {
                Hashtable ht = new Hashtable();
                pos++;
                if (Next(s, ref pos) == '}')
                {
                    pos++;
                    return ht;
                }
                while (true)
                {
                    if (Next(s, ref pos) != '"')
                    {
                        throw new FormatException("expected key");
                    }
                    string key = ParseString(s, ref pos);
                    Expect(s, ref pos, ':');
                    ht[key] = ParseValue(s, ref pos);
                    if (Next(s, ref pos) == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, '}');
                    return ht;
                }
            }
            if (c == '[')
            {
                ArrayList list = new ArrayList();
                pos++;
                if (Next(s, ref pos) == ']')
                {
                    pos++;
                    return list;
                }
                while (true)
                {
                    list.Add(ParseValue(s, ref pos));
                    if (Next(s, ref pos) == ',')
                    {
                        pos++;
                        continue;
                    }
                    Expect(s, ref pos, ']');
                    return list;
                }
            }
            if (c == '"')
            {
                return ParseString(s, ref pos);
            }
            if (Word(s, ref pos, "true"))
            {
                return true;
            }
            if (Word(s, ref pos, "false"))
            {
                return false;
            }
            if (Word(s, ref pos, "null"))
            {
                return null;
            }
            return ParseNumber(s, ref pos);
        }

        static bool Word(string s, ref int pos, string word)
        {
            if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
            {
                return false;
            }
            pos += word.Length;
            return true;
        }

        static string ParseString(string s, ref int pos)
        {
            StringBuilder sb = new StringBuilder();
            pos++;
            while (pos < s.Length)
            {
                char c = s[pos++];
                if (c == '"')
                {
                    return sb.ToString();
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (pos >= s.Length)
                {
                    break;
                }
                c = s[pos++];
                switch (c)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        int code;
                        if (pos + 4 > s.Length || !int.TryParse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                        {
                            throw new FormatException("bad \\u escape");
                        }
                        sb.Append((char)code);
                        pos += 4;
                        break;
                    default: sb.Append(c); break;
                }
            }
            throw new FormatException("unterminated string");
        }

        static object ParseNumber(string s, ref int pos)
        {
            int start = pos;
            while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0)
            {
                pos++;
            }
            string text = s.Substring(start, pos - start);
            long whole;
            if (text.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out whole))
            {
                return whole >= int.MinValue && whole <= int.MaxValue ? (object)(int)whole : whole;
            }
            double d;
            if (text.Length == 0 || !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                throw new FormatException("bad value at " + start);
            }
            return d;
        }

        static void Write(StringBuilder sb, object value)
        {
            if (value == null)
            {
                sb.Append("null");
            }
            else if (value is string || value is char || value is Enum)
            {
                WriteString(sb, value.ToString());
            }
            else if (value is bool)
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (value is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    WriteString(sb, Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    Write(sb, entry.Value);
                }
                sb.Append('}');
            }
            else if (value is IList)
            {
                sb.Append('[');
                for (int i = 0; i < ((IList)value).Count; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(',');
                    }
                    Write(sb, ((IList)value)[i]);
                }
                sb.Append(']');
            }
            else if (value is IConvertible && !(value is DateTime))
            {
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else
            {
                WriteString(sb, value.ToString());
            }
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
