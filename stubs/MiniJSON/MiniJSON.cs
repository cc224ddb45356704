// Stand-in for the MiniJSON plug-in (Hashtable / ArrayList variant): JSON text to and from Hashtable,
// ArrayList, string, double, bool and null. jsonDecode answers null for text that is not JSON.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public static class MiniJSON
{
    public static object jsonDecode(string json)
    {
        if (json == null) return null;
        int i = 0;
        try
        {
            object value = Parse(json, ref i);
            SkipSpace(json, ref i);
            return i == json.Length ? value : null;
        }
        catch (FormatException) { return null; }
        catch (IndexOutOfRangeException) { return null; }
    }

    public static string jsonEncode(object value)
    {
        var sb = new StringBuilder();
        Encode(value, sb);
        return sb.ToString();
    }

    static void SkipSpace(string s, ref int i)
    {
        while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
    }

    static object Parse(string s, ref int i)
    {
        SkipSpace(s, ref i);
        char c = s[i];
        if (c == '{')
        {
            var table = new Hashtable();
            i++;
            SkipSpace(s, ref i);
            if (s[i] == '}') { i++; return table; }
            while (true)
            {
                SkipSpace(s, ref i);
                if (s[i] != '"') throw new FormatException();
                string key = ParseString(s, ref i);
                SkipSpace(s, ref i);
                if (s[i++] != ':') throw new FormatException();
                table[key] = Parse(s, ref i);
                SkipSpace(s, ref i);
                if (s[i] == ',') { i++; continue; }
                if (s[i++] == '}') return table;
                throw new FormatException();
            }
        }
        if (c == '[')
        {
            var list = new ArrayList();
            i++;
            SkipSpace(s, ref i);
            if (s[i] == ']') { i++; return list; }
            while (true)
            {
                list.Add(Parse(s, ref i));
                SkipSpace(s, ref i);
                if (s[i] == ',') { i++; continue; }
                if (s[i++] == ']') return list;
                throw new FormatException();
            }
        }
        if (c == '"') return ParseString(s, ref i);
        foreach (var word in new[] { "true", "false", "null" })
            if (string.CompareOrdinal(s, i, word, 0, word.Length) == 0)
            {
                i += word.Length;
                return word == "null" ? null : (object)(word == "true");
            }
        int start = i;
        while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
        return double.Parse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    static string ParseString(string s, ref int i)
    {
        var sb = new StringBuilder();
        i++;
        while (s[i] != '"')
        {
            char c = s[i++];
            if (c != '\\') { sb.Append(c); continue; }
            c = s[i++];
            switch (c)
            {
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'u': sb.Append((char)Convert.ToInt32(s.Substring(i, 4), 16)); i += 4; break;
                default: sb.Append(c); break;
            }
        }
        i++;
        return sb.ToString();
    }

    static void Encode(object value, StringBuilder sb)
    {
        // A value of no JSON type, an enum among them, ends up as the string of its ToString();
        // the plug-in's jsonEncode instead fails on such a value and answers null.
        if (value == null) sb.Append("null");
        else if (value is string str) EncodeString(str, sb);
        else if (value is bool b) sb.Append(b ? "true" : "false");
        else if (value is IDictionary dict)
        {
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry e in dict)
            {
                if (!first) sb.Append(',');
                first = false;
                EncodeString(e.Key.ToString(), sb);
                sb.Append(':');
                Encode(e.Value, sb);
            }
            sb.Append('}');
        }
        else if (value is IEnumerable list)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in list)
            {
                if (!first) sb.Append(',');
                first = false;
                Encode(item, sb);
            }
            sb.Append(']');
        }
        else if (value is IConvertible n && !(value is char) && !(value is Enum))
            sb.Append(Convert.ToDouble(n, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
        else EncodeString(value.ToString(), sb);
    }

    static void EncodeString(string s, StringBuilder sb)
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
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }
}
