// Part of the SQL Server stand-in: one client connection, its TDS messages in and out.
using System.Buffers.Binary;
using System.Globalization;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

sealed class TdsSession
{
    const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20, SelectCommand = 0xC1;
    const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, GuidType = 0x24, DateTime2N = 0x2A, NVarChar = 0xE7;

    /// <summary>Latin1_General_CI_AS: LCID 1033, case and accents as SQL Server's default.</summary>
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    readonly TdsServer _server;
    readonly TcpClient _client;
    readonly NetworkStream _stream;
    int _packetSize = 4096;
    SqliteConnection? _db;
    long _transaction;

    public TdsSession(TdsServer server, TcpClient client)
    {
        _server = server;
        _client = client;
        _stream = client.GetStream();
    }

    public async Task RunAsync()
    {
        try
        {
            while (await ReadMessageAsync() is var (type, data))
            {
                var reply = new MemoryStream();
                var w = new BinaryWriter(reply);
                switch (type)
                {
                    case PreLogin: WritePreLogin(w); break;
                    case Login7: Login(data, w); break;
                    case SqlBatch: Execute(Encoding.Unicode.GetString(data, HeadersLength(data), data.Length - HeadersLength(data)), [], w, false); break;
                    case Rpc: ExecuteRpc(data, w); break;
                    case Attention: WriteDone(w, Done, DoneAttention, 0, 0); break;
                    case TransactionManager: Transact(data, w); break;
                    default:
                        WriteError(w, $"Request type {type} is not supported by the stand-in.");
                        WriteDone(w, Done, DoneError, 0, 0);
                        break;
                }
                await SendAsync(reply.ToArray());
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            _db?.Dispose();
            _client.Dispose();
        }
    }

    async Task<(byte, byte[])?> ReadMessageAsync()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        do
        {
            if (!await ReadExactlyAsync(header))
                return null;
            var payload = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - header.Length];
            if (!await ReadExactlyAsync(payload))
                return null;
            body.Write(payload);
        } while ((header[1] & 0x01) == 0);
        return (header[0], body.ToArray());
    }

    async Task<bool> ReadExactlyAsync(byte[] buffer)
    {
        try
        {
            await _stream.ReadExactlyAsync(buffer);
            return true;
        }
        catch (EndOfStreamException)
        {
            return false;
        }
    }

    /// <summary>Sends a reply as tabular-result packets no longer than the negotiated size.</summary>
    async Task SendAsync(byte[] data)
    {
        int offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(_packetSize - 8, data.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = 4;
            packet[1] = (byte)(offset + length == data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            data.AsSpan(offset, length).CopyTo(packet.AsSpan(8));
            await _stream.WriteAsync(packet);
            offset += length;
        } while (offset < data.Length);
    }

    /// <summary>Answers with the server version and that encryption is not supported.</summary>
    static void WritePreLogin(BinaryWriter w)
    {
        (byte Token, byte[] Data)[] options = [(0, [16, 0, 0x07, 0xD0, 0, 0]), (1, [2]), (2, [0]), (4, [0])];
        int offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.Write(token);
            WriteBigEndian(w, offset);
            WriteBigEndian(w, data.Length);
            offset += data.Length;
        }
        w.Write((byte)0xFF);
        foreach (var (_, data) in options)
            w.Write(data);
    }

    static void WriteBigEndian(BinaryWriter w, int value)
    {
        w.Write((byte)(value >> 8));
        w.Write((byte)value);
    }

    /// <summary>Accepts any login; the database it names picks the SQLite file.</summary>
    void Login(byte[] d, BinaryWriter w)
    {
        int packetSize = BitConverter.ToInt32(d, 8);
        int databaseOffset = BitConverter.ToUInt16(d, 68), databaseLength = BitConverter.ToUInt16(d, 70);
        string database = Encoding.Unicode.GetString(d, databaseOffset, databaseLength * 2);
        // An empty name opens master here, where SQL Server uses the login's default database; and
        // since Open makes a file for any name, logging in to a database that does not exist
        // succeeds, which SQL Server refuses.
        if (database.Length == 0)
            database = "master";
        _db = _server.Open(database);

        WriteToken(w, 0xE3, t => { t.Write((byte)1); WriteBVarChar(t, database); WriteBVarChar(t, ""); });
        WriteToken(w, 0xE3, t => { t.Write((byte)7); t.Write((byte)Collation.Length); t.Write(Collation); t.Write((byte)0); });
        if (packetSize >= 512)
        {
            WriteToken(w, 0xE3, t => { t.Write((byte)4); WriteBVarChar(t, packetSize.ToString(Invariant)); WriteBVarChar(t, _packetSize.ToString(Invariant)); });
            _packetSize = packetSize;
        }
        WriteToken(w, 0xAD, t => { t.Write((byte)1); t.Write(new byte[] { 0x74, 0, 0, 4 }); WriteBVarChar(t, "SQL Server stand-in"); t.Write(new byte[] { 16, 0, 0, 0 }); });
        WriteDone(w, Done, 0, 0, 0);
    }

    static int HeadersLength(byte[] d) => BitConverter.ToInt32(d, 0);

    /// <summary>
    /// Begins, commits or rolls back the session's transaction. BEGIN IMMEDIATE takes the SQLite
    /// file's write lock at once, so a second transaction waits for the first to end, as one
    /// behind SQL Server's UPDLOCK, HOLDLOCK does.
    /// </summary>
    void Transact(byte[] d, BinaryWriter w)
    {
        // Only the request type is read; the isolation level a begin request carries is ignored,
        // where SQL Server applies it, and requests such as save points get the error below.
        ushort request = BitConverter.ToUInt16(d, HeadersLength(d));
        try
        {
            (string sql, byte change) = request switch
            {
                5 => ("BEGIN IMMEDIATE", (byte)8),
                7 => ("COMMIT", (byte)9),
                8 => ("ROLLBACK", (byte)10),
                _ => throw new NotSupportedException($"Transaction request {request} is not supported by the stand-in.")
            };
            using var command = _db!.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
            byte[] descriptor = BitConverter.GetBytes(change == 8 ? ++_transaction : _transaction);
            WriteToken(w, 0xE3, t =>
            {
                t.Write(change);
                if (change != 8)
                    t.Write((byte)0);
                t.Write((byte)descriptor.Length);
                t.Write(descriptor);
                if (change == 8)
                    t.Write((byte)0);
            });
            WriteDone(w, Done, 0, 0, 0);
        }
        catch (Exception ex)
        {
            WriteError(w, ex.Message);
            WriteDone(w, Done, DoneError, 0, 0);
        }
    }

    /// <summary>Runs sp_executesql: its first parameter is the statement, the second declares the rest.</summary>
    void ExecuteRpc(byte[] d, BinaryWriter w)
    {
        List<(string Name, object? Value)> parameters = [];
        try
        {
            int p = HeadersLength(d);
            int nameLength = BitConverter.ToUInt16(d, p);
            p += 2;
            string procedure = nameLength == 0xFFFF ? (BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "") : Encoding.Unicode.GetString(d, p, nameLength * 2);
            p += (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2;
            while (p < d.Length && d[p] != 0xFF && d[p] != 0xFE)
            {
                string name = Encoding.Unicode.GetString(d, p + 1, d[p] * 2);
                // The parameter's status flags are skipped, so an output parameter is treated as
                // input and no RETURNVALUE token comes back, where SQL Server returns its final
                // value.
                p += 1 + d[p] * 2 + 1;
                parameters.Add((name, ReadValue(d, ref p)));
            }
            if (!procedure.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0 || parameters[0].Value is not string)
                throw new NotSupportedException($"Procedure '{procedure}' is not supported by the stand-in.");
        }
        catch (Exception ex)
        {
            WriteError(w, ex.Message);
            WriteDone(w, DoneProc, DoneError, 0, 0);
            return;
        }
        Execute((string)parameters[0].Value!, parameters.Skip(2).ToList(), w, true);
    }

    void Execute(string sql, List<(string Name, object? Value)> parameters, BinaryWriter w, bool rpc)
    {
        byte statementDone = rpc ? DoneInProc : Done;
        var body = new MemoryStream();
        var b = new BinaryWriter(body);
        ushort status = 0;
        int changed = -1;
        try
        {
            using var command = _db!.CreateCommand();
            command.CommandText = SqlTranslator.Translate(sql);
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name, ToStored(value));
            using var reader = command.ExecuteReader();
            do
            {
                if (reader.FieldCount > 0)
                    WriteDone(b, statementDone, DoneMore | DoneCount, SelectCommand, WriteResultSet(reader, b));
            } while (reader.NextResult());
            reader.Close();
            changed = reader.RecordsAffected;
        }
        catch (Exception ex)
        {
            // An error discards the result sets already written for this batch and stops the
            // statements after it; SQL Server has sent the earlier results by then and, for many
            // errors, goes on to the next statement.
            body.SetLength(0);
            WriteError(b, ex.Message);
            status = DoneError;
        }
        w.Write(body.ToArray());
        if (rpc)
        {
            // RecordsAffected sums the changes of all statements, so several writes report one
            // total, where SQL Server sends a count for each statement.
            if (changed >= 0)
                WriteDone(w, DoneInProc, DoneMore | DoneCount, 0, changed);
            w.Write((byte)0x79);
            w.Write(0);
            WriteDone(w, DoneProc, status, 0, 0);
        }
        else
            WriteDone(w, Done, (ushort)(status | (changed >= 0 ? DoneCount : 0)), 0, Math.Max(changed, 0));
    }

    /// <summary>Guids and dates are stored in one text form each, flags as 0 or 1.</summary>
    static object ToStored(object? value) => value switch
    {
        null => DBNull.Value,
        Guid g => g.ToString("D").ToUpperInvariant(),
        DateTime t => t.ToString(SqlTranslator.DateFormat, Invariant),
        bool f => f ? 1L : 0L,
        _ => value
    };

    /// <summary>Reads one parameter's TYPE_INFO and value.</summary>
    static object? ReadValue(byte[] d, ref int p)
    {
        byte type = d[p++];
        switch (type)
        {
            case IntN or BitN or FloatN or GuidType or 0x6E or 0x6F:
            {
                int length = d[++p];
                var v = d.AsSpan(++p, length);
                p += length;
                if (length == 0)
                    return null;
                return type switch
                {
                    IntN => length switch { 1 => v[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(v), 4 => BinaryPrimitives.ReadInt32LittleEndian(v), _ => (object)BinaryPrimitives.ReadInt64LittleEndian(v) },
                    BitN => v[0] != 0,
                    FloatN => length == 4 ? BinaryPrimitives.ReadSingleLittleEndian(v) : BinaryPrimitives.ReadDoubleLittleEndian(v),
                    GuidType => new Guid(v),
                    0x6E => (length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(v) : (long)BinaryPrimitives.ReadInt32LittleEndian(v) << 32 | BinaryPrimitives.ReadUInt32LittleEndian(v[4..])) / 10000m,
                    _ => length == 4
                        ? new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(v)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(v[2..]))
                        : new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(v)).AddTicks(BinaryPrimitives.ReadUInt32LittleEndian(v[4..]) * 100000L / 3),
                };
            }
            case 0x6A or 0x6C:
            {
                int scale = d[p + 2], length = d[p + 3];
                p += 4 + length;
                if (length == 0)
                    return null;
                var magnitude = new BigInteger(d.AsSpan(p - length + 1, length - 1), isUnsigned: true);
                return (decimal)magnitude / (decimal)Math.Pow(10, scale) * (d[p - length] == 1 ? 1 : -1);
            }
            case 0x28 or DateTime2N:
            {
                int scale = type == DateTime2N ? d[p++] : 7, length = d[p++];
                p += length;
                if (length == 0)
                    return null;
                var v = d.AsSpan(p - length, length);
                long time = 0;
                for (int i = length - 4; i >= 0 && type == DateTime2N; i--)
                    time = time << 8 | v[i];
                int days = v[^3] | v[^2] << 8 | v[^1] << 16;
                return DateTime.MinValue.AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
            }
            case NVarChar or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD:
            {
                bool text = type is not (0xA5 or 0xAD);
                int maxLength = BitConverter.ToUInt16(d, p);
                p += text ? 7 : 2;
                byte[]? bytes = maxLength == 0xFFFF ? ReadPartiallyLengthPrefixed(d, ref p) : ReadShortLengthPrefixed(d, ref p);
                if (bytes == null || !text)
                    return bytes;
                // Non-Unicode text is decoded as Latin-1 whatever collation the parameter carries;
                // SQL Server uses the collation's code page, which for the default one, 1252, maps
                // bytes 0x80 to 0x9F differently.
                return type is NVarChar or 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            case 0x63 or 0x23:
            {
                p += 4 + 5;
                int length = BitConverter.ToInt32(d, p);
                p += 4;
                if (length < 0)
                    return null;
                p += length;
                return type == 0x63 ? Encoding.Unicode.GetString(d, p - length, length) : Encoding.Latin1.GetString(d, p - length, length);
            }
            default:
                throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by the stand-in.");
        }
    }

    static byte[]? ReadShortLengthPrefixed(byte[] d, ref int p)
    {
        int length = BitConverter.ToUInt16(d, p);
        p += 2;
        if (length == 0xFFFF)
            return null;
        p += length;
        return d[(p - length)..p];
    }

    static byte[]? ReadPartiallyLengthPrefixed(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p);
        p += 8;
        if (total == ulong.MaxValue)
            return null;
        var bytes = new MemoryStream();
        for (int chunk; (chunk = BitConverter.ToInt32(d, p)) > 0; p += chunk)
            bytes.Write(d, p += 4, chunk);
        p += 4;
        return bytes.ToArray();
    }

    /// <summary>
    /// Writes COLMETADATA and ROW tokens. A column's type is the one its table declares; an
    /// expression's is read off its value in the first row (whole numbers as int, as COUNT's are).
    /// </summary>
    static long WriteResultSet(SqliteDataReader reader, BinaryWriter w)
    {
        string[]? declared = null;
        var rows = new List<object?[]>();
        while (reader.Read())
        {
            declared ??= TypeNames(reader);
            rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : reader.GetValue(i)).ToArray());
        }
        declared ??= TypeNames(reader);

        var columns = new (byte Type, byte Length)[reader.FieldCount];
        w.Write((byte)0x81);
        w.Write((ushort)columns.Length);
        for (int i = 0; i < columns.Length; i++)
        {
            // Columns go out in few types: decimal, numeric and money as float, every date type as
            // datetime2, and all else, varchar and binary included, as nvarchar(max), where SQL
            // Server sends each column as declared.
            columns[i] = declared[i] switch
            {
                "int" or "integer" or "" => (IntN, 4),
                "smallint" => (IntN, 2),
                "tinyint" => (IntN, 1),
                "bigint" => (IntN, 8),
                "bit" => (BitN, 1),
                "float" or "real" or "decimal" or "numeric" or "money" => (FloatN, 8),
                "uniqueidentifier" => (GuidType, 16),
                "datetime" or "datetime2" or "date" or "smalldatetime" => (DateTime2N, 7),
                _ => (NVarChar, 0)
            };
            w.Write(0u);
            w.Write((ushort)1);
            w.Write(columns[i].Type);
            if (columns[i].Type == NVarChar)
            {
                w.Write(ushort.MaxValue);
                w.Write(Collation);
            }
            else
                w.Write(columns[i].Length);
            WriteBVarChar(w, reader.GetName(i));
        }

        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Length; i++)
                WriteValue(w, columns[i].Type, columns[i].Length, row[i]);
        }
        return rows.Count;
    }

    /// <summary>Declared types of a row's columns; an expression gives its value's storage class, or "" where there is no row.</summary>
    static string[] TypeNames(SqliteDataReader reader) => Enumerable.Range(0, reader.FieldCount).Select(i =>
    {
        try
        {
            return reader.GetDataTypeName(i).ToLowerInvariant();
        }
        catch (Exception)
        {
            return "";
        }
    }).ToArray();

    static void WriteValue(BinaryWriter w, byte type, byte length, object? value)
    {
        if (type == NVarChar)
        {
            if (value == null)
            {
                w.Write(ulong.MaxValue);
                return;
            }
            var bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, Invariant)!);
            w.Write((ulong)bytes.Length);
            if (bytes.Length > 0)
            {
                w.Write(bytes.Length);
                w.Write(bytes);
            }
            w.Write(0);
            return;
        }
        DateTime date = default;
        if (value == null
            || type == GuidType && !Guid.TryParse(Convert.ToString(value, Invariant), out _)
            || type == DateTime2N && !DateTime.TryParse(Convert.ToString(value, Invariant), Invariant, DateTimeStyles.None, out date))
        {
            w.Write((byte)0);
            return;
        }
        switch (type)
        {
            case IntN:
                w.Write(length);
                w.Write(BitConverter.GetBytes(Convert.ToInt64(value, Invariant)), 0, length);
                break;
            case BitN:
                w.Write(length);
                w.Write((byte)(Convert.ToInt64(value, Invariant) != 0 ? 1 : 0));
                break;
            case FloatN:
                w.Write(length);
                w.Write(Convert.ToDouble(value, Invariant));
                break;
            case GuidType:
                w.Write(length);
                w.Write(Guid.Parse(Convert.ToString(value, Invariant)!).ToByteArray());
                break;
            default:
                w.Write((byte)8);
                w.Write(BitConverter.GetBytes(date.TimeOfDay.Ticks), 0, 5);
                w.Write(BitConverter.GetBytes(date.Date.Subtract(DateTime.MinValue).Days), 0, 3);
                break;
        }
    }

    static void WriteToken(BinaryWriter w, byte token, Action<BinaryWriter> write)
    {
        var body = new MemoryStream();
        write(new BinaryWriter(body));
        w.Write(token);
        w.Write((ushort)body.Length);
        w.Write(body.ToArray());
    }

    static void WriteError(BinaryWriter w, string message) => WriteToken(w, 0xAA, t =>
    {
        // Every error carries number 50000, state 1 and class 16; SQL Server numbers each error by
        // its cause, so code that branches on SqlException.Number sees only 50000 here.
        t.Write(50000);
        t.Write((byte)1);
        t.Write((byte)16);
        t.Write((ushort)message.Length);
        t.Write(Encoding.Unicode.GetBytes(message));
        WriteBVarChar(t, "SQL Server stand-in");
        WriteBVarChar(t, "");
        t.Write(1);
    });

    static void WriteDone(BinaryWriter w, byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    static void WriteBVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }
}
