// Stand-in for SQL Server: the T-SQL -> PostgreSQL rewrite rules, in one place.
// Each rule is a pass over the token list of one statement (Rules below, run in order). A part that sends
// T-SQL not served yet adds a small pass here (or a function in tsql_compat.sql) and rebuilds.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

enum K { Ws, Comment, Str, Ident, QIdent, Num, Var, Sys, Op }

sealed class Tok(K kind, string text)
{
    public readonly K Kind = kind;
    public readonly string Text = text;
    public bool Is(string word) => Kind == K.Ident && Text.Equals(word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == K.Op && Text == op;
    public string Upper => Text.ToUpperInvariant();
    public override string ToString() => Text;
}

static class Rewrite
{
    /// <summary>The passes, in order; each rewrites the statement's tokens in place.</summary>
    static readonly Action<List<Tok>, Dictionary<string, int>>[] Rules =
    {
        (t, p) => Parameters(t, p),
        (t, _) => SystemVariables(t),
        (t, _) => TableHints(t),
        (t, _) => DropDbo(t),
        (t, _) => FunctionRenames(t),
        (t, _) => Converts(t),
        (t, _) => Casts(t),
        (t, _) => StringAliases(t),
        (t, _) => Top(t),
    };

    /// <summary>Values a session gives to @@ variables; set by the session before each statement.</summary>
    [ThreadStatic] public static Func<string, string> SysVar;

    public static string ToPg(List<Tok> stmt, Dictionary<string, int> parameters)
    {
        var t = new List<Tok>(stmt);
        foreach (var rule in Rules) rule(t, parameters);
        return Text(t);
    }

    public static string Text(IEnumerable<Tok> t) => string.Concat(t.Select(x => x.Text));

    // ---------------------------------------------------------------- tokens

    static readonly Regex Lexer = new(
        @"\G(?:(?<ws>\s+)|(?<c>--[^\n]*|/\*.*?\*/)|N?(?<s>'(?:[^']|'')*')|(?<q>""[^""]*"")|(?<b>\[[^\]]*\])" +
        @"|(?<sys>@@\w+)|(?<var>@\w+)|(?<num>\d+(?:\.\d*)?(?:[eE][+-]?\d+)?|\.\d+)|(?<id>[A-Za-z_#][\w#$]*)" +
        @"|(?<op><=|>=|<>|!=|::|\|\||.))", RegexOptions.Singleline | RegexOptions.Compiled);

    /// <summary>Splits T-SQL into tokens; [bracketed] names become plain (or, when they must, quoted lower-case) names and N'..' plain strings.</summary>
    public static List<Tok> Tokenize(string sql)
    {
        var list = new List<Tok>();
        for (var m = Lexer.Match(sql); m.Success && m.Length > 0; m = m.NextMatch())
        {
            if (m.Groups["ws"].Success) list.Add(new(K.Ws, m.Value));
            else if (m.Groups["c"].Success) list.Add(new(K.Comment, " "));
            else if (m.Groups["s"].Success) list.Add(new(K.Str, m.Groups["s"].Value));
            else if (m.Groups["q"].Success) list.Add(new(K.QIdent, m.Value));
            else if (m.Groups["b"].Success)
            {
                string name = m.Value[1..^1];
                list.Add(Regex.IsMatch(name, @"^[A-Za-z_][\w$]*$") ? new(K.Ident, name) : new(K.QIdent, "\"" + name.ToLowerInvariant() + "\""));
            }
            else if (m.Groups["sys"].Success) list.Add(new(K.Sys, m.Value));
            else if (m.Groups["var"].Success) list.Add(new(K.Var, m.Value));
            else if (m.Groups["num"].Success) list.Add(new(K.Num, m.Value));
            else if (m.Groups["id"].Success) list.Add(new(K.Ident, m.Value));
            else list.Add(new(K.Op, m.Value));
        }
        return list;
    }

    public static bool Sig(Tok t) => t.Kind != K.Ws && t.Kind != K.Comment;
    public static int Next(List<Tok> t, int i) { i++; while (i < t.Count && !Sig(t[i])) i++; return i; }
    public static int Prev(List<Tok> t, int i) { i--; while (i >= 0 && !Sig(t[i])) i--; return i; }
    static Tok At(List<Tok> t, int i) => i >= 0 && i < t.Count ? t[i] : new Tok(K.Ws, "");

    /// <summary>Index of the ')' that closes the '(' at open.</summary>
    public static int Close(List<Tok> t, int open)
    {
        int depth = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")") && --depth == 0) return i;
        }
        throw new FormatException("unbalanced parentheses");
    }

    /// <summary>The comma-separated arguments between '(' at open and its ')' at close, as token ranges.</summary>
    static List<List<Tok>> Args(List<Tok> t, int open, int close)
    {
        var args = new List<List<Tok>> { new() };
        int depth = 0;
        for (int i = open + 1; i < close; i++)
        {
            if (t[i].IsOp("(")) depth++;
            if (t[i].IsOp(")")) depth--;
            if (depth == 0 && t[i].IsOp(",")) args.Add(new());
            else args[^1].Add(t[i]);
        }
        return args;
    }

    static void Replace(List<Tok> t, int from, int to, string text)
    {
        t.RemoveRange(from, to - from + 1);
        t.InsertRange(from, Tokenize(text));
    }

    // ---------------------------------------------------------------- statements

    static readonly HashSet<string> StatementStarts = new(StringComparer.OrdinalIgnoreCase)
    {
        "INSERT", "UPDATE", "DELETE", "SELECT", "SET", "IF", "EXEC", "EXECUTE", "DECLARE", "TRUNCATE", "DROP", "CREATE",
        "ALTER", "BACKUP", "USE", "PRINT", "BEGIN", "COMMIT", "ROLLBACK", "WHILE", "RETURN", "MERGE", "WITH", "RAISERROR"
    };

    /// <summary>Splits a batch into statements: at ';' and where a keyword starts a new statement (T-SQL needs no ';').</summary>
    public static List<List<Tok>> Split(List<Tok> t)
    {
        var list = new List<List<Tok>>();
        int i = 0;
        while (true)
        {
            while (i < t.Count && (!Sig(t[i]) || t[i].IsOp(";"))) i++;
            if (i >= t.Count) return list;
            int end = Statement(t, i);
            list.Add(t.GetRange(i, end - i));
            i = end;
        }
    }

    /// <summary>The end (exclusive) of the statement starting at i.</summary>
    public static int Statement(List<Tok> t, int i)
    {
        string first = t[i].Upper;
        if (first == "IF")
        {
            int j = Next(t, i);
            while (j < t.Count && !(t[j].Kind == K.Ident && StatementStarts.Contains(t[j].Text)))
                j = t[j].IsOp("(") ? Next(t, Close(t, j)) : Next(t, j);
            if (j >= t.Count) return t.Count;
            j = Statement(t, j);
            int e = SkipWs(t, j);
            return e < t.Count && t[e].Is("ELSE") ? Statement(t, Next(t, e)) : j;
        }
        if (first == "BEGIN" && !IsTran(At(t, Next(t, i))))
        {
            int depth = 0;
            for (int j = i; j < t.Count; j++)
            {
                if (t[j].Is("BEGIN") && !IsTran(At(t, Next(t, j))) || t[j].Is("CASE")) depth++;
                else if (t[j].Is("END") && --depth == 0) return j + 1;
            }
            return t.Count;
        }
        if (first is "BEGIN" or "COMMIT" or "ROLLBACK")
        {
            int j = Next(t, i);
            if (IsTran(At(t, j))) j = Next(t, j);
            if (j < t.Count && t[j].Kind == K.Ident && !StatementStarts.Contains(t[j].Text) && !t[j].Is("END") && !t[j].Is("ELSE")) j = Next(t, j);
            return Math.Min(j, t.Count);
        }
        bool sawSelect = first == "SELECT", sawSet = first == "SET";
        int cases = 0;
        for (int j = Next(t, i); j < t.Count; j = Next(t, j))
        {
            var k = t[j];
            if (k.IsOp("(")) { j = Close(t, j); continue; }
            if (k.IsOp(";")) return j;
            if (k.Is("CASE")) cases++;
            if (k.Is("END")) { if (cases == 0) return j; cases--; }
            if (k.Is("ELSE") && cases == 0) return j;
            if (k.Kind != K.Ident || !StatementStarts.Contains(k.Text)) continue;
            var prev = At(t, Prev(t, j));
            bool starts = k.Upper switch
            {
                "SELECT" => !(prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))
                            && !((first == "INSERT" || first == "WITH") && !sawSelect),
                "SET" => !(first == "UPDATE" && !sawSet),
                "WITH" => !At(t, Next(t, j)).IsOp("(") && !At(t, Next(t, j)).Is("TIES"),
                _ => true,
            };
            if (starts) return j;
            if (k.Is("SELECT")) sawSelect = true;
            if (k.Is("SET")) sawSet = true;
        }
        return t.Count;
    }

    static bool IsTran(Tok t) => t.Is("TRAN") || t.Is("TRANSACTION");
    static int SkipWs(List<Tok> t, int i) { while (i < t.Count && !Sig(t[i])) i++; return i; }

    /// <summary>The first keyword of a statement, upper case.</summary>
    public static string First(List<Tok> t) => t.FirstOrDefault(Sig)?.Upper ?? "";

    // ---------------------------------------------------------------- the rules

    /// <summary>@name parameters of sp_executesql become $n.</summary>
    static void Parameters(List<Tok> t, Dictionary<string, int> p)
    {
        for (int i = 0; i < t.Count; i++)
            if (t[i].Kind == K.Var && p.TryGetValue(t[i].Text[1..].ToLowerInvariant(), out int n)) t[i] = new(K.Num, "$" + n);
    }

    /// <summary>@@TRANCOUNT, @@ROWCOUNT, @@IDENTITY, ... take the values the session knows or PostgreSQL gives.</summary>
    static void SystemVariables(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
            if (t[i].Kind == K.Sys) Replace(t, i, i, SysVar?.Invoke(t[i].Upper) ?? "NULL");
    }

    /// <summary>WITH (NOLOCK) and other table hints go.</summary>
    static void TableHints(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].IsOp("(")) continue;
            int n = Next(t, i);
            if (!(At(t, n).Is("NOLOCK") || At(t, n).Is("READPAST") || At(t, n).Is("ROWLOCK") || At(t, n).Is("UPDLOCK") || At(t, n).Is("HOLDLOCK"))) continue;
            int close = Close(t, i), p = Prev(t, i);
            int from = At(t, p).Is("WITH") ? p : i;
            t.RemoveRange(from, close - from + 1);
            t.Insert(from, new(K.Ws, " "));
        }
    }

    /// <summary>Db.dbo.T and Db..T become db.t (the database is a schema); dbo.T becomes t.</summary>
    static void DropDbo(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].Is("dbo") && At(t, i + 1).IsOp(".")) t.RemoveRange(i, 2);
            else if (t[i].IsOp(".") && At(t, i + 1).IsOp(".")) t.RemoveAt(i + 1);
        }
    }

    /// <summary>Functions whose PostgreSQL spelling differs.</summary>
    static void FunctionRenames(List<Tok> t)
    {
        var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ISNULL"] = "COALESCE", ["YEAR"] = "public.year", ["MONTH"] = "public.month", ["DAY"] = "public.day",
        };
        for (int i = 0; i < t.Count; i++)
            if (t[i].Kind == K.Ident && names.TryGetValue(t[i].Text, out var pg) && At(t, Next(t, i)).IsOp("(") && !At(t, i - 1).IsOp("."))
                t[i] = new(K.Ident, pg);
    }

    /// <summary>T-SQL type names as PostgreSQL types.</summary>
    public static string PgType(string type)
    {
        var m = Regex.Match(type.Trim(), @"^(\w+)\s*(\(.*\))?$");
        string name = m.Groups[1].Value.ToLowerInvariant(), args = m.Groups[2].Value.Replace(" ", "");
        if (args.Equals("(max)", StringComparison.OrdinalIgnoreCase)) args = "";
        return name switch
        {
            "datetime" or "smalldatetime" or "datetime2" => "timestamp",
            "datetimeoffset" => "timestamptz",
            "nvarchar" or "varchar" or "sysname" => args == "" ? "text" : "varchar" + args,
            "nchar" or "char" => "char" + args,
            "ntext" or "text" => "text",
            "tinyint" => "smallint",
            "bit" => "int",
            "float" => "float8",
            "money" or "smallmoney" => "numeric(19,4)",
            "decimal" or "numeric" => "numeric" + args,
            "uniqueidentifier" => "uuid",
            "image" or "varbinary" or "binary" => "bytea",
            _ => name + args,
        };
    }

    static bool IsStringType(string pg) => pg.StartsWith("varchar") || pg.StartsWith("char") || pg == "text";

    /// <summary>CONVERT(type, expr[, style]): to a string type with a style, dates are formatted as that style
    /// (tsql_str); to a date type with a style, strings are read in that style (tsql_date); otherwise a cast.</summary>
    static void Converts(List<Tok> t)
    {
        for (int i = t.Count - 1; i >= 0; i--)
        {
            if (!t[i].Is("CONVERT") || !At(t, Next(t, i)).IsOp("(")) continue;
            int open = Next(t, i), close = Close(t, open);
            var a = Args(t, open, close);
            string type = PgType(Text(a[0])), expr = Text(a[1]).Trim(), style = a.Count > 2 ? Text(a[2]).Trim() : null;
            string pg;
            // A string literal made a string stays untyped, so it reads as the type it meets (date BETWEEN '..' AND '..').
            if (IsStringType(type) && a[1].Count(Sig) == 1 && a[1].First(Sig).Kind == K.Str) pg = expr;
            else if (IsStringType(type)) pg = style != null ? $"(public.tsql_str(({expr}), {style}))::{type}" : $"(({expr})::text)::{type}";
            else if (type is "timestamp" or "date") pg = style != null ? $"(public.tsql_date(({expr}), {style}))::{type}" : $"(({expr})::{type})";
            else pg = $"(({expr})::{type})";
            Replace(t, i, close, pg);
        }
    }

    /// <summary>CAST(expr AS type) with T-SQL type names.</summary>
    static void Casts(List<Tok> t)
    {
        for (int i = t.Count - 1; i >= 0; i--)
        {
            if (!t[i].Is("CAST") || !At(t, Next(t, i)).IsOp("(")) continue;
            int open = Next(t, i), close = Close(t, open);
            int depth = 0, asAt = -1;
            for (int j = open + 1; j < close; j++)
            {
                if (t[j].IsOp("(")) depth++; else if (t[j].IsOp(")")) depth--;
                else if (depth == 0 && t[j].Is("AS")) asAt = j;
            }
            if (asAt < 0) continue;
            string type = PgType(Text(t.GetRange(asAt + 1, close - asAt - 1)));
            Replace(t, asAt + 1, close - 1, " " + type);
        }
    }

    /// <summary>AS 'Alias' (a string as a column alias) becomes AS "Alias".</summary>
    static void StringAliases(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
            if (t[i].Kind == K.Str && At(t, Prev(t, i)).Is("AS"))
                t[i] = new(K.QIdent, "\"" + t[i].Text[1..^1].Replace("''", "'").Replace("\"", "") + "\"");
    }

    /// <summary>SELECT [DISTINCT] TOP n / TOP (n) ... becomes SELECT ... LIMIT n (at the end of that SELECT's level).</summary>
    static void Top(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("TOP")) continue;
            int p = Prev(t, i);
            if (!(At(t, p).Is("SELECT") || At(t, p).Is("DISTINCT"))) continue;
            int n = Next(t, i), nEnd = n;
            if (At(t, n).IsOp("(")) nEnd = Close(t, n);
            string count = Text(t.GetRange(n, nEnd - n + 1));
            int after = Next(t, nEnd);
            if (At(t, after).Is("PERCENT")) continue;
            int depth = 0, end = t.Count;
            for (int j = after; j < t.Count; j++)
            {
                if (t[j].IsOp("(")) depth++;
                else if (t[j].IsOp(")") && --depth < 0) { end = j; break; }
            }
            t.Insert(end, new(K.Ws, " LIMIT " + count + " "));
            t.RemoveRange(i, nEnd - i + 1);
        }
    }
}
