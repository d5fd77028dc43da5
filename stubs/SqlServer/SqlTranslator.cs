// Part of the SQL Server stand-in: rewrites the T-SQL that the API and EF Core send into SQLite's dialect.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

public static class SqlTranslator
{
    /// <summary>The one text form that dates are stored in, so that text comparison orders them.</summary>
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

    const RegexOptions I = RegexOptions.IgnoreCase;

    /// <summary>SQL Server's CREATE TABLE statements as SQLite takes them, text compared without case as SQL Server's default collation does.</summary>
    public static string Schema(string ddl)
    {
        ddl = Regex.Replace(ddl, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "INTEGER", I);
        return Regex.Replace(ddl, @"\b(n?varchar|n?char|uniqueidentifier)\b(\s*\([^)]*\))?", "$0 COLLATE NOCASE", I);
    }

    public static string Translate(string sql)
    {
        // String literals are set aside first, so that no rewrite touches their text.
        var literals = new List<string>();
        var code = new StringBuilder();
        for (int i = 0; i < sql.Length; i++)
        {
            if (sql[i] != '\'')
            {
                code.Append(sql[i]);
                continue;
            }
            int end = i + 1;
            while (end < sql.Length && !(sql[end] == '\'' && (end + 1 == sql.Length || sql[end + 1] != '\'')))
                end += sql[end] == '\'' ? 2 : 1;
            if (code.Length > 0 && code[^1] is 'N' or 'n' && (code.Length == 1 || !char.IsLetterOrDigit(code[^2]) && code[^2] != '_'))
                code.Length--;
            code.Append('\u0001').Append(literals.Count).Append('\u0002');
            literals.Add(sql.Substring(i, Math.Min(end, sql.Length - 1) - i + 1));
            i = end;
        }

        string s = code.ToString();
        s = Regex.Replace(s, @"\bWITH\s*\(\s*(NOLOCK|UPDLOCK|HOLDLOCK)(\s*,\s*(NOLOCK|UPDLOCK|HOLDLOCK))*\s*\)", "", I);
        s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
        s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "'" + DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture) + "'", I);
        s = ConvertToCast(s);
        var top = Regex.Match(s, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*\(?\s*(@\w+|\d+)\s*\)?", I);
        if (top.Success)
            s = "SELECT " + top.Groups[1].Value + s[top.Length..].TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
        return Regex.Replace(s, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
    }

    /// <summary>CONVERT(type, expr) becomes CAST(expr AS type).</summary>
    static string ConvertToCast(string s)
    {
        Match m;
        while ((m = Regex.Match(s, @"\bCONVERT\s*\(", I)).Success)
        {
            int start = m.Index + m.Length, depth = 0, comma = -1, end = start;
            for (; end < s.Length; end++)
            {
                if (s[end] == '(') depth++;
                else if (s[end] == ')' && depth-- == 0) break;
                else if (s[end] == ',' && depth == 0 && comma < 0) comma = end;
            }
            if (comma < 0 || end == s.Length)
                throw new FormatException("CONVERT needs a type and an expression.");
            s = s[..m.Index] + $"CAST({s[(comma + 1)..end].Trim()} AS {s[start..comma].Trim()})" + s[(end + 1)..];
        }
        return s;
    }
}
