// Stand-in for SQL Server: a PostgreSQL result set as a TDS result (COLMETADATA, ROW tokens), with the
// PostgreSQL column types mapped to the nearest SQL Server types.
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>
/// Turns an Npgsql result into TDS tokens: one COLMETADATA with each column's mapped SQL Server
/// type, then one ROW token (0xD1) per row.
/// </summary>
static class Results
{
    /// <summary>Writes the reader's rows; returns how many.</summary>
    public static long Write(Writer w, NpgsqlDataReader rd)
    {
        int n = rd.FieldCount;
        var types = Enumerable.Range(0, n).Select(rd.GetDataTypeName).ToArray();
        // Unlike SQL Server, which takes column types from their declarations alone, all rows are
        // held in memory before anything is sent, because an unscaled numeric column's scale
        // depends on its values.
        var rows = new List<object[]>();
        while (rd.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? DBNull.Value : Read(rd, i, Base(types[i]));
            rows.Add(row);
        }
        var cols = new ColType[n];
        for (int i = 0; i < n; i++)
        {
            cols[i] = TdsTypeOf(types[i], rows.Select(r => r[i]));
            cols[i].Name = rd.GetName(i) == "?column?" ? "" : rd.GetName(i);
        }
        w.ColMetadata(cols);
        foreach (var row in rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < n; i++) w.Value(cols[i], row[i]);
        }
        return rows.Count;
    }

    static string Base(string type) => Regex.Replace(type, @"\(.*\)", "").Trim();

    static object Read(NpgsqlDataReader rd, int i, string type) => type switch
    {
        "date" => rd.GetFieldValue<DateTime>(i),
        "timestamp with time zone" => rd.GetFieldValue<DateTime>(i).ToLocalTime(),
        "time without time zone" => rd.GetFieldValue<TimeSpan>(i),
        "smallint" or "integer" or "bigint" or "boolean" or "real" or "double precision" or "numeric" or "bytea" or "uuid"
            or "timestamp without time zone" => rd.GetValue(i),
        _ => rd.GetFieldValue<string>(i),
    };

    /// <summary>The SQL Server type a PostgreSQL column is sent as. A numeric without a declared scale takes
    /// the largest scale among its values (10 when there are none, so bulk copies keep decimals).</summary>
    static ColType TdsTypeOf(string pgType, IEnumerable<object> values)
    {
        switch (Base(pgType))
        {
            case "smallint": return new ColType { Type = T.IntN, Len = 2 };
            case "integer": return new ColType { Type = T.IntN, Len = 4 };
            case "bigint": return new ColType { Type = T.IntN, Len = 8 };
            case "boolean": return new ColType { Type = T.BitN, Len = 1 };
            case "real": return new ColType { Type = T.FltN, Len = 4 };
            case "double precision": return new ColType { Type = T.FltN, Len = 8 };
            case "numeric":
            {
                var m = Regex.Match(pgType, @"\((\d+),(\d+)\)");
                if (m.Success) return new ColType { Type = T.DecimalN, Len = 17, Prec = (byte)Math.Min(38, int.Parse(m.Groups[1].Value)), Scale = byte.Parse(m.Groups[2].Value) };
                var scales = values.OfType<decimal>().Select(d => (decimal.GetBits(d)[3] >> 16) & 0xFF).ToList();
                return new ColType { Type = T.DecimalN, Len = 17, Prec = 38, Scale = (byte)(scales.Count > 0 ? scales.Max() : 10) };
            }
            case "date": return new ColType { Type = T.Date };
            case "timestamp without time zone" or "timestamp with time zone": return new ColType { Type = T.DateTimN, Len = 8 };
            case "time without time zone": return new ColType { Type = T.Time, Scale = 7 };
            case "bytea": return new ColType { Type = T.BigVarBinary, Len = 0xFFFF };
            case "uuid": return new ColType { Type = T.Guid, Len = 16 };
            default: return new ColType { Type = T.NVarChar, Len = 0xFFFF };
        }
    }
}
