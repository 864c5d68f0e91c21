// Part of the SQL Server stand-in (see Program.cs): one client connection, spoken to in TDS 7.4 as far as
// Mono's System.Data.SqlClient needs it (MS-TDS has the layouts used here).
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

sealed class TdsConnection(TcpClient client, Database database)
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    readonly NetworkStream _stream = client.GetStream();
    int _packetSize = 4096;

    public void Serve()
    {
        using (client)
        {
            try
            {
                while (true)
                {
                    byte type = ReadMessage(out byte[] message);
                    var output = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                    switch (type)
                    {
                        case 0x12: PreLogin(output); break;
                        case 0x10: Login(message, output); break;
                        case 0x01: Batch(message, output); break;
                        case 0x03: Rpc(message, output); break;
                        // Attention (cancel), transaction-manager and other message types end the
                        // connection here through the catch below, whereas SQL Server answers
                        // them.
                        default: throw new InvalidDataException($"TDS message type {type}");
                    }
                    Send(((MemoryStream)output.BaseStream).ToArray());
                }
            }
            catch (Exception e) when (e is IOException or EndOfStreamException) { }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
    }

    byte ReadMessage(out byte[] message)
    {
        var data = new MemoryStream();
        byte[] header = new byte[8];
        do
        {
            _stream.ReadExactly(header);
            byte[] packet = new byte[(header[2] << 8 | header[3]) - 8];
            _stream.ReadExactly(packet);
            data.Write(packet);
        } while ((header[1] & 0x01) == 0); // end of message
        message = data.ToArray();
        return header[0];
    }

    void Send(byte[] data)
    {
        int room = _packetSize - 8, offset = 0;
        for (byte id = 1; ; id++)
        {
            int length = Math.Min(room, data.Length - offset);
            bool last = offset + length == data.Length;
            _stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id, 0]);
            _stream.Write(data, offset, length);
            offset += length;
            if (last) return;
        }
    }

    static void PreLogin(BinaryWriter output)
    {
        // VERSION, ENCRYPTION (2: not supported), INSTOPT, MARS: token, offset and length (big-endian), then data
        byte[][] options = [[16, 0, 0x07, 0xD0, 0, 0], [2], [0], [0]];
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            output.Write([(byte)(i == 3 ? 4 : i), (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length]);
            offset += options[i].Length;
        }
        output.Write((byte)0xFF);
        foreach (byte[] option in options) output.Write(option);
    }

    void Login(byte[] message, BinaryWriter output)
    {
        // Only the packet size is read from LOGIN7; user name, password and database are ignored
        // and never checked, whereas SQL Server refuses a login it cannot verify.
        _packetSize = BitConverter.ToInt32(message, 8);
        output.Write([0xE3, 8, 0, 7, 5, .. Collation, 0]); // ENVCHANGE: SQL collation
        string size = _packetSize.ToString(CultureInfo.InvariantCulture);
        output.Write((byte)0xE3);
        output.Write((ushort)(3 + 4 * size.Length));
        output.Write((byte)4); // ENVCHANGE: packet size, new then old
        WriteBVarChar(output, size);
        WriteBVarChar(output, size);
        const string name = "SQL Server stand-in";
        output.Write((byte)0xAD); // LOGINACK
        output.Write((ushort)(10 + 2 * name.Length));
        output.Write([1, 0x74, 0x00, 0x00, 0x04]); // TSQL, TDS 7.4
        WriteBVarChar(output, name);
        output.Write([16, 0, 0x07, 0xD0]);
        WriteDone(output, Done, 0, 0);
    }

    void Batch(byte[] message, BinaryWriter output)
    {
        int headers = BitConverter.ToInt32(message, 0);
        string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);
        Answer(output, Done, null, () => database.Execute(sql, new Dictionary<string, object>()));
    }

    void Rpc(byte[] message, BinaryWriter output)
    {
        var reader = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
        reader.ReadBytes(reader.ReadInt32() - 4); // ALL_HEADERS
        ushort nameLength = reader.ReadUInt16();
        string name = nameLength == 0xFFFF ? "#" + reader.ReadUInt16() : new string(reader.ReadChars(nameLength));
        reader.ReadUInt16(); // option flags
        var arguments = new List<(string Name, bool Output, object Value)>();
        while (reader.BaseStream.Position < message.Length)
        {
            string parameterName = new string(reader.ReadChars(reader.ReadByte()));
            bool isOutput = (reader.ReadByte() & 0x01) != 0;
            arguments.Add((parameterName, isOutput, ReadValue(reader)));
        }
        // Of the procedure IDs a client may send in place of a name, only 10 (sp_executesql) is
        // handled; any other reaches Database.Call as "#n" and fails with error 2812, where SQL
        // Server would run it. The declaration string is skipped, so the parameters take the types
        // of their values.
        bool executeSql = name == "#10"; // sp_executesql: the statement, its declarations, then its parameters
        var values = arguments.Skip(executeSql ? 2 : 0).ToDictionary(a => a.Name, a => a.Value, StringComparer.OrdinalIgnoreCase);
        Procedure procedure = null;
        int returnStatus = 0;
        Answer(output, DoneProc, () =>
        {
            output.Write((byte)0x79); // RETURNSTATUS
            output.Write(returnStatus);
            for (ushort i = 0; i < arguments.Count; i++)
            {
                if (!arguments[i].Output) continue;
                string type = procedure.Parameters.First(p => p.Name.Equals(arguments[i].Name, StringComparison.OrdinalIgnoreCase)).Type;
                output.Write((byte)0xAC); // RETURNVALUE
                output.Write(i);
                WriteBVarChar(output, arguments[i].Name);
                output.Write((byte)0x01);
                output.Write(0);
                output.Write((ushort)0x0001);
                WriteTypeInfo(output, type);
                WriteValue(output, type, values[arguments[i].Name]);
            }
        }, () => executeSql ? database.Execute((string)arguments[0].Value, values) : database.Call(name, values, out procedure, out returnStatus));
    }

    /// <summary>Writes the results of a batch or a call, each statement closed by a DONE token with its
    /// count, then what follows the statements, then the final DONE; or an ERROR token.</summary>
    static void Answer(BinaryWriter output, byte doneToken, Action epilogue, Func<List<StatementResult>> run)
    {
        List<StatementResult> results;
        try
        {
            results = run();
        }
        catch (SqlError e)
        {
            WriteError(output, e);
            WriteDone(output, doneToken, DoneError, 0);
            return;
        }
        foreach (StatementResult result in results)
        {
            if (result.Columns != null)
            {
                output.Write((byte)0x81); // COLMETADATA
                output.Write((ushort)result.Columns.Count);
                foreach (var (name, type) in result.Columns)
                {
                    output.Write(0);
                    output.Write((ushort)0x0001); // nullable
                    WriteTypeInfo(output, type);
                    WriteBVarChar(output, name);
                }
                foreach (object[] row in result.Rows)
                {
                    output.Write((byte)0xD1); // ROW
                    for (int i = 0; i < row.Length; i++) WriteValue(output, result.Columns[i].Type, row[i]);
                }
            }
            WriteDone(output, doneToken == DoneProc ? DoneInProc : Done, DoneMore | DoneCount,
                result.Columns != null ? result.Rows.Count : result.RowsAffected);
        }
        epilogue?.Invoke();
        WriteDone(output, doneToken, 0, 0);
    }

    static object ReadValue(BinaryReader reader)
    {
        byte type = reader.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: // INTN, BITN
            {
                reader.ReadByte();
                byte[] bytes = reader.ReadBytes(reader.ReadByte());
                if (bytes.Length == 0) return null;
                if (type == 0x68) return bytes[0] != 0;
                return bytes.Length switch
                {
                    2 => BitConverter.ToInt16(bytes),
                    4 => BitConverter.ToInt32(bytes),
                    _ => (object)BitConverter.ToInt64(bytes),
                };
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                reader.ReadBytes(2);
                byte scale = reader.ReadByte();
                int length = reader.ReadByte();
                if (length == 0) return null;
                bool positive = reader.ReadByte() == 1;
                byte[] magnitude = new byte[16];
                reader.ReadBytes(length - 1).CopyTo(magnitude, 0);
                return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4),
                    BitConverter.ToInt32(magnitude, 8), !positive, scale);
            }
            case 0x6F: // DATETIMN: days since 1900-01-01, then three-hundredths of a second
            {
                reader.ReadByte();
                if (reader.ReadByte() == 0) return null;
                return new DateTime(1900, 1, 1).AddDays(reader.ReadInt32())
                    .AddTicks((long)Math.Round(reader.ReadUInt32() * (double)TimeSpan.TicksPerSecond / 300));
            }
            case 0xA5: case 0xE7: // BIGVARBINARY, NVARCHAR: PLP when the maximum length is 0xFFFF
            {
                ushort maximum = reader.ReadUInt16();
                if (type == 0xE7) reader.ReadBytes(Collation.Length);
                byte[] bytes;
                if (maximum != 0xFFFF)
                {
                    ushort length = reader.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    bytes = reader.ReadBytes(length);
                }
                else
                {
                    if (reader.ReadUInt64() == ulong.MaxValue) return null;
                    var data = new MemoryStream();
                    for (uint chunk; (chunk = reader.ReadUInt32()) != 0;) data.Write(reader.ReadBytes((int)chunk));
                    bytes = data.ToArray();
                }
                return type == 0xA5 ? bytes : Encoding.Unicode.GetString(bytes);
            }
            default:
                // Parameters of any other TDS type, such as float, money or uniqueidentifier, are
                // refused here, while SQL Server accepts them.
                throw new InvalidDataException($"The stand-in does not read TDS type 0x{type:X2}");
        }
    }

    // A declared type such as "nvarchar(200)" or "decimal(18,2)": its name and its numbers.
    static (string Name, string[] Numbers) Parse(string type)
    {
        string[] parts = type.Split('(', ',', ')');
        return (parts[0], parts.Skip(1).Where(p => p.Length > 0).ToArray());
    }

    static int IntegerSize(string name) => name switch { "bigint" => 8, "int" => 4, "smallint" => 2, _ => 0 };

    static void WriteTypeInfo(BinaryWriter output, string type)
    {
        var (name, numbers) = Parse(type);
        if (IntegerSize(name) > 0) output.Write([0x26, (byte)IntegerSize(name)]);
        else if (name == "bit") output.Write([0x68, 1]);
        else if (name == "datetime") output.Write([0x6F, 8]);
        else if (name == "decimal")
            output.Write([0x6A, 17, byte.Parse(numbers[0]), numbers.Length > 1 ? byte.Parse(numbers[1]) : (byte)0]);
        else if (name == "varbinary")
        {
            output.Write((byte)0xA5);
            output.Write(numbers[0] == "max" ? (ushort)0xFFFF : ushort.Parse(numbers[0]));
        }
        else
        {
            // Every type not matched above, varchar and char included, goes out as nvarchar with
            // the fixed collation; SQL Server sends non-Unicode columns as varchar types in their
            // own collation.
            output.Write((byte)0xE7);
            output.Write(numbers.Length == 0 || numbers[0] == "max" ? (ushort)0xFFFF : (ushort)(2 * int.Parse(numbers[0])));
            output.Write(Collation);
        }
    }

    static void WriteValue(BinaryWriter output, string type, object value)
    {
        var (name, numbers) = Parse(type);
        bool plp = (name is "nvarchar" or "varbinary") && (numbers.Length == 0 || numbers[0] == "max");
        if (value is null or DBNull)
        {
            if (plp) output.Write(ulong.MaxValue);
            else if (name is "nvarchar" or "varbinary") output.Write((ushort)0xFFFF);
            else output.Write((byte)0);
            return;
        }
        CultureInfo invariant = CultureInfo.InvariantCulture;
        if (IntegerSize(name) > 0)
        {
            output.Write((byte)IntegerSize(name));
            output.Write(BitConverter.GetBytes(Convert.ToInt64(value, invariant)), 0, IntegerSize(name));
        }
        else if (name == "bit")
            output.Write([1, (byte)(Convert.ToBoolean(value, invariant) ? 1 : 0)]);
        else if (name == "datetime")
        {
            DateTime date = value as DateTime? ?? DateTime.Parse((string)value, invariant);
            output.Write((byte)8);
            output.Write((date.Date - new DateTime(1900, 1, 1)).Days);
            output.Write((uint)Math.Round(date.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
        }
        else if (name == "decimal")
        {
            decimal number = Convert.ToDecimal(value, invariant);
            int scale = numbers.Length > 1 ? int.Parse(numbers[1]) : 0;
            int[] bits = decimal.GetBits(Math.Round(Math.Abs(number) * (decimal)Math.Pow(10, scale)));
            output.Write([17, (byte)(number < 0 ? 0 : 1)]);
            output.Write(bits[0]);
            output.Write(bits[1]);
            output.Write(bits[2]);
            output.Write(0);
        }
        else
        {
            byte[] text = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, invariant));
            if (!plp)
            {
                output.Write((ushort)text.Length);
                output.Write(text);
                return;
            }
            output.Write((ulong)text.Length);
            if (text.Length > 0)
            {
                output.Write(text.Length);
                output.Write(text);
            }
            output.Write(0);
        }
    }

    static void WriteError(BinaryWriter output, SqlError error)
    {
        output.Write((byte)0xAA);
        // State 1 and class 16 are fixed for every error, and the server name, procedure name and
        // line number go out empty or zero; SQL Server fills these in from the failing statement.
        output.Write((ushort)(4 + 1 + 1 + 2 + 2 * error.Message.Length + 1 + 1 + 4));
        output.Write(error.Number);
        output.Write((byte)1); // state
        output.Write((byte)16); // class
        output.Write((ushort)error.Message.Length);
        output.Write(Encoding.Unicode.GetBytes(error.Message));
        output.Write((byte)0); // server name
        output.Write((byte)0); // procedure name
        output.Write(0); // line number
    }

    static void WriteDone(BinaryWriter output, byte token, ushort status, long count)
    {
        output.Write(token);
        output.Write(status);
        output.Write((ushort)0);
        output.Write(count);
    }

    static void WriteBVarChar(BinaryWriter output, string text)
    {
        output.Write((byte)text.Length);
        output.Write(Encoding.Unicode.GetBytes(text));
    }
}
