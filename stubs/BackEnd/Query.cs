// Stand-in for the back end's query layer: RequestDTO filters (FilterDescriptors and Func lambda text) and paging over the JSON store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SOLVORO.BackEnd
{
    public static class Query
    {
        /// <summary>Filters and pages items by a RequestDTO; returns SearchResultDTO {Results, Total}.</summary>
        public static JsonObject Search(IEnumerable<JsonNode> items, JsonNode request)
        {
            var list = items.OfType<JsonObject>().ToList();
            foreach (var f in (request?["FilterDescriptors"] as JsonArray ?? new JsonArray()).OfType<JsonObject>())
            {
                var func = Text(f["Func"]);
                if (!string.IsNullOrWhiteSpace(func))
                {
                    var pred = new FuncParser(func).Parse();
                    list = list.Where(x => pred(x) is true).ToList();
                }
                else if (!string.IsNullOrWhiteSpace(Text(f["PropertyName"])))
                {
                    var path = Text(f["PropertyName"]);
                    var op = (int?)Number(f["Operator"]) ?? 5;
                    list = list.Where(x => Test(Path(x, path), op, f["Term"])).ToList();
                }
            }
            var size = (int)(Number(request?["PageSize"]) ?? 0);
            var page = Math.Max(0, (int)(Number(request?["PageNumber"]) ?? 0));
            var paged = size > 0 ? list.Skip(page * size).Take(size) : list;
            return new JsonObject { ["Results"] = new JsonArray(paged.Select(x => x.DeepClone()).ToArray()), ["Total"] = list.Count };
        }

        /// <summary>Walks a dotted property path (case-insensitive; a number indexes a list).</summary>
        public static JsonNode Path(JsonNode node, string path)
        {
            foreach (var part in path.Split('.'))
                node = node is JsonObject o ? o.FirstOrDefault(p => string.Equals(p.Key, part, StringComparison.OrdinalIgnoreCase)).Value
                    : node is JsonArray a && int.TryParse(part, out var i) && i < a.Count ? a[i] : null;
            return node;
        }

        public static string Text(JsonNode n) => n is JsonValue v ? (v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString()) : n?.ToJsonString();

        static decimal? Number(JsonNode n)
        {
            if (n is not JsonValue v) return null;
            if (v.GetValueKind() == JsonValueKind.Number) return decimal.Parse(v.ToJsonString(), NumberStyles.Float, CultureInfo.InvariantCulture);
            if (v.GetValueKind() == JsonValueKind.True) return 1;
            if (v.GetValueKind() == JsonValueKind.False) return 0;
            return decimal.TryParse(Text(n), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;
        }

        /// <summary>Compares two scalars: numbers as numbers, dates as dates, else text ignoring case. Null sorts first.</summary>
        public static int Compare(object a, object b)
        {
            JsonNode A(object o) => o switch { null => null, JsonNode n => n, string t => JsonValue.Create(t), bool f => JsonValue.Create(f), _ => JsonValue.Create(Convert.ToDecimal(o, CultureInfo.InvariantCulture)) };
            JsonNode x = A(a), y = A(b);
            if (x == null || y == null || Text(x) == "null" || Text(y) == "null") return (x == null || Text(x) == "null" ? 0 : 1) - (y == null || Text(y) == "null" ? 0 : 1);
            var nx = Number(x); var ny = Number(y);
            if (nx != null && ny != null) return nx.Value.CompareTo(ny.Value);
            if (DateTime.TryParse(Text(x), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dx) && DateTime.TryParse(Text(y), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dy))
                return dx.ToUniversalTime().CompareTo(dy.ToUniversalTime());
            return string.Compare(Text(x), Text(y), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>FilterOperatorDto by value: 1 IsLike, 2 IsNotLike, 3 &lt;, 4 &lt;=, 5 ==, 6 !=, 7 &gt;=, 8 &gt;, 9 StartsWith, 10 EndsWith, 11 Contains, 12 NotContains, 13 IsNull, 14 IsNotNull, 15 IsContainedIn, 16 IsNotContainedIn.</summary>
        static bool Test(JsonNode value, int op, JsonNode term)
        {
            string s = Text(value) ?? "", t = Text(term) ?? "";
            bool isNull = value == null || s == "null";
            switch (op)
            {
                case 1: case 11: return s.Contains(t, StringComparison.OrdinalIgnoreCase);
                case 2: case 12: return !s.Contains(t, StringComparison.OrdinalIgnoreCase);
                case 3: return Compare(value, term) < 0;
                case 4: return Compare(value, term) <= 0;
                case 6: return Compare(value, term) != 0;
                case 7: return Compare(value, term) >= 0;
                case 8: return Compare(value, term) > 0;
                case 9: return s.StartsWith(t, StringComparison.OrdinalIgnoreCase);
                case 10: return s.EndsWith(t, StringComparison.OrdinalIgnoreCase);
                case 13: return isNull;
                case 14: return !isNull;
                case 15: case 16: return (term as JsonArray ?? new JsonArray()).Any(e => Compare(value, e) == 0) == (op == 15);
                default: return Compare(value, term) == 0;
            }
        }

        /// <summary>
        /// Parses the lambda text the services send, e.g. <c>r => r.Guest != null &amp;&amp; r.Guest.ExternalReference == "…"</c>:
        /// member paths, string/number/bool/null literals, == != &lt; &lt;= &gt; &gt;=, !, &amp;&amp;, ||, parentheses and
        /// .Contains/.StartsWith/.EndsWith("…") on text.
        /// </summary>
        sealed class FuncParser
        {
            readonly List<string> _t = new List<string>();
            int _i;
            string _param;

            public FuncParser(string text)
            {
                for (int i = 0; i < text.Length;)
                {
                    char c = text[i];
                    if (char.IsWhiteSpace(c)) { i++; continue; }
                    if (c == '"')
                    {
                        var sb = new System.Text.StringBuilder("\"");
                        for (i++; i < text.Length && text[i] != '"'; i++) sb.Append(text[i] == '\\' ? text[++i] : text[i]);
                        _t.Add(sb.ToString()); i++; continue;
                    }
                    if (char.IsLetter(c) || c == '_')
                    {
                        int s = i;
                        while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                        _t.Add(text.Substring(s, i - s)); continue;
                    }
                    if (char.IsDigit(c) || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                    {
                        int s = i++;
                        while (i < text.Length && (char.IsDigit(text[i]) || (text[i] == '.' && i + 1 < text.Length && char.IsDigit(text[i + 1])))) i++;
                        _t.Add(text.Substring(s, i - s)); continue;
                    }
                    var two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                    if (two is "=>" or "==" or "!=" or "<=" or ">=" or "&&" or "||") { _t.Add(two); i += 2; continue; }
                    _t.Add(c.ToString()); i++;
                }
            }

            string Peek => _i < _t.Count ? _t[_i] : null;
            string Next() => _i < _t.Count ? _t[_i++] : throw new FormatException("Unexpected end of filter");
            void Expect(string s) { if (Next() != s) throw new FormatException($"Expected '{s}' in filter"); }

            public Func<JsonObject, object> Parse()
            {
                _param = Next();
                Expect("=>");
                var e = Or();
                if (Peek != null) throw new FormatException($"Unexpected '{Peek}' in filter");
                return e;
            }

            Func<JsonObject, object> Or()
            {
                var l = And();
                while (Peek == "||") { Next(); var a = l; var b = And(); l = r => a(r) is true || b(r) is true; }
                return l;
            }

            Func<JsonObject, object> And()
            {
                var l = Cmp();
                while (Peek == "&&") { Next(); var a = l; var b = Cmp(); l = r => a(r) is true && b(r) is true; }
                return l;
            }

            Func<JsonObject, object> Cmp()
            {
                var l = Unary();
                if (Peek is "==" or "!=" or "<" or "<=" or ">" or ">=")
                {
                    var op = Next(); var a = l; var b = Unary();
                    return r =>
                    {
                        var c = Compare(a(r), b(r));
                        return op switch { "==" => c == 0, "!=" => c != 0, "<" => c < 0, "<=" => c <= 0, ">" => c > 0, _ => c >= 0 };
                    };
                }
                return l;
            }

            Func<JsonObject, object> Unary()
            {
                var tok = Next();
                if (tok == "!") { var e = Unary(); return r => !(e(r) is true); }
                if (tok == "(") { var e = Or(); Expect(")"); return e; }
                if (tok[0] == '"') { var s = tok.Substring(1); return _ => s; }
                if (tok == "null") return _ => null;
                if (tok is "true" or "false") { var b = tok == "true"; return _ => b; }
                if (decimal.TryParse(tok, NumberStyles.Float, CultureInfo.InvariantCulture, out var num)) return _ => num;
                if (tok != _param) throw new FormatException($"Unknown name '{tok}' in filter");
                var parts = new List<string>();
                while (Peek == ".")
                {
                    Next();
                    var name = Next();
                    if (Peek == "(" && name is "Contains" or "StartsWith" or "EndsWith")
                    {
                        Next(); var arg = Unary(); Expect(")");
                        var path = string.Join(".", parts);
                        return r =>
                        {
                            string v = Text(Path(r, path)), a = arg(r)?.ToString() ?? "";
                            if (v == null) return false;
                            return name == "Contains" ? v.Contains(a, StringComparison.OrdinalIgnoreCase) : name == "StartsWith" ? v.StartsWith(a, StringComparison.OrdinalIgnoreCase) : v.EndsWith(a, StringComparison.OrdinalIgnoreCase);
                        };
                    }
                    parts.Add(name);
                }
                var p = string.Join(".", parts);
                return r => parts.Count == 0 ? r : Path(r, p);
            }
        }
    }
}
