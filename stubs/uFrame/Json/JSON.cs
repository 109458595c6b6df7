// Replaces uFrame's part Json (its small SimpleJSON type): objects of plain values, written compact and parsed back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace uFrame.Json
{
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            var at = 0;
            var node = JSONNode.Read(json, ref at);
            JSONNode.SkipSpace(json, ref at);
            if (at != json.Length) throw new FormatException("JSON: unexpected text at " + at);
            return node;
        }
    }

    /// <summary>A value or an object; a missing key reads as null.</summary>
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] => null;

        public virtual string Value => "";

        public int AsInt => int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : (int)AsFloat;

        public float AsFloat => float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0f;

        public bool AsBool => bool.TryParse(Value, out var b) ? b : AsInt != 0;

        internal static void SkipSpace(string s, ref int at)
        {
            while (at < s.Length && char.IsWhiteSpace(s[at])) at++;
        }

        internal static JSONNode Read(string s, ref int at)
        {
            SkipSpace(s, ref at);
            if (at >= s.Length) throw new FormatException("JSON: unexpected end");
            if (s[at] == '"') return new JSONData(ReadString(s, ref at));
            // Anything other than a string or an object is taken as one bare token up to a
            // delimiter, so a '[' does not start an array here. SimpleJSON parses it into a
            // JSONArray.
            if (s[at] != '{')
            {
                var start = at;
                while (at < s.Length && ",}] \t\r\n".IndexOf(s[at]) < 0) at++;
                var token = s.Substring(start, at - start);
                return token == "null" ? null : new JSONData(token, false);
            }
            var node = new JSONClass();
            at++;
            SkipSpace(s, ref at);
            if (at < s.Length && s[at] == '}') { at++; return node; }
            while (true)
            {
                SkipSpace(s, ref at);
                var key = ReadString(s, ref at);
                SkipSpace(s, ref at);
                Expect(s, ref at, ':');
                node.Add(key, Read(s, ref at));
                SkipSpace(s, ref at);
                if (at < s.Length && s[at] == '}') { at++; return node; }
                Expect(s, ref at, ',');
            }
        }

        static void Expect(string s, ref int at, char c)
        {
            if (at >= s.Length || s[at] != c) throw new FormatException("JSON: '" + c + "' expected at " + at);
            at++;
        }

        static string ReadString(string s, ref int at)
        {
            Expect(s, ref at, '"');
            var text = new StringBuilder();
            while (at < s.Length && s[at] != '"')
            {
                var c = s[at++];
                if (c != '\\') { text.Append(c); continue; }
                c = s[at++];
                switch (c)
                {
                    case 'n': text.Append('\n'); break;
                    case 'r': text.Append('\r'); break;
                    case 't': text.Append('\t'); break;
                    case 'b': text.Append('\b'); break;
                    case 'f': text.Append('\f'); break;
                    case 'u': text.Append((char)Convert.ToInt32(s.Substring(at, 4), 16)); at += 4; break;
                    default: text.Append(c); break;
                }
            }
            Expect(s, ref at, '"');
            return text.ToString();
        }

        internal static string Quote(string s)
        {
            var text = new StringBuilder("\"");
            foreach (var c in s)
            {
                if (c == '"' || c == '\\') text.Append('\\').Append(c);
                else if (c < ' ') text.Append("\\u").Append(((int)c).ToString("x4"));
                else text.Append(c);
            }
            return text.Append('"').ToString();
        }
    }

    public class JSONClass : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key] => items.FirstOrDefault(p => p.Key == key).Value;

        public void Add(string key, JSONNode item)
        {
            items.RemoveAll(p => p.Key == key);
            items.Add(new KeyValuePair<string, JSONNode>(key, item));
        }

        public override string ToString()
        {
            return "{" + string.Join(",", items.Select(p => Quote(p.Key) + ":" + (p.Value?.ToString() ?? "null"))) + "}";
        }
    }

    /// <summary>A plain value: numbers and booleans are written bare, text quoted.</summary>
    public class JSONData : JSONNode
    {
        readonly string value;
        readonly bool quoted;

        public JSONData(string value) : this(value ?? "", true) { }
        public JSONData(int value) : this(value.ToString(CultureInfo.InvariantCulture), false) { }
        public JSONData(bool value) : this(value ? "true" : "false", false) { }

        internal JSONData(string value, bool quoted)
        {
            this.value = value;
            this.quoted = quoted;
        }

        public override string Value => value;

        public override string ToString() { return quoted ? Quote(value) : value; }
    }
}
