// Stand-in for Microsoft SQL Server, for running and testing PassVolt here. It speaks the part of
// TDS that System.Data.SqlClient uses (PRELOGIN without encryption, LOGIN7, SQL batches,
// sp_executesql calls, INT and NVARCHAR results, errors) and runs the statements on SQLite, one
// file per database in the data folder, giving DBManager's T-SQL its meaning. Any login is accepted.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

sealed class TdsServer
{
    private const string Name = @"\s+(?:\[((?:[^\]]|\]\])*)\]|(\w+))";
    private static readonly object Gate = new object();
    private readonly string dataFolder;

    public TdsServer(string dataFolder)
    {
        this.dataFolder = dataFolder;
        Directory.CreateDirectory(dataFolder);
        CreateFile("master");
    }

    //runs a script of batches separated by GO lines, as sqlcmd does, leaving out comment lines
    public void RunScript(string path)
    {
        string database = "master";
        foreach (string batch in Regex.Split(Regex.Replace(File.ReadAllText(path), @"^\s*--.*$", "", RegexOptions.Multiline), @"^\s*GO\s*$", RegexOptions.Multiline))
        {
            if (batch.Trim() == "")
                continue;
            string error = Execute(ref database, batch, new List<(string, object)>(), new MemoryStream());
            if (error != null)
                throw new InvalidOperationException(error);
        }
    }

    public async Task ListenAsync(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        while (true)
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => Serve(client));
        }
    }

    private void Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            string login = "master", database = "master";
            try
            {
                while (ReadMessage(stream, out byte type, out byte status, out byte[] payload))
                {
                    if ((status & 0x08) != 0)
                        database = login;
                    var reply = new MemoryStream();
                    switch (type)
                    {
                        case 0x12:
                            reply.Write(new byte[] { 0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02 });
                            break;
                        case 0x10:
                            int at = BitConverter.ToUInt16(payload, 68), length = BitConverter.ToUInt16(payload, 70);
                            // The database named in LOGIN7 becomes the connection's database
                            // without a check and the password is never read, so a login to a
                            // missing database succeeds here and fails only at its first query
                            // with error 50000, whereas SQL Server refuses such a login.
                            login = database = length == 0 ? "master" : Encoding.Unicode.GetString(payload, at, length * 2);
                            reply.Write(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00 });
                            byte[] program = Encoding.Unicode.GetBytes("stand-in");
                            reply.WriteByte(0xAD);
                            reply.Write(BitConverter.GetBytes((ushort)(10 + program.Length)));
                            reply.Write(new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04, (byte)(program.Length / 2) });
                            reply.Write(program);
                            reply.Write(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
                            Done(reply, 0x00, 0, 0);
                            break;
                        case 0x01:
                            int headers = BitConverter.ToInt32(payload, 0);
                            Execute(ref database, Encoding.Unicode.GetString(payload, headers, payload.Length - headers), new List<(string, object)>(), reply);
                            break;
                        case 0x03:
                            Call(ref database, payload, reply);
                            break;
                        case 0x06:
                            Done(reply, 0x20, 0, 0);
                            break;
                        default:
                            // Any other message type, such as a transaction manager request,
                            // closes the connection without a reply, where SQL Server would answer
                            // it.
                            return;
                    }
                    Send(stream, reply.ToArray());
                }
            }
            catch (IOException)
            {
            }
        }
    }

    //reads one message, joining its packets until the one marked end of message
    private static bool ReadMessage(NetworkStream stream, out byte type, out byte status, out byte[] payload)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        type = status = 0;
        do
        {
            if (!ReadFully(stream, header))
            {
                payload = null;
                return false;
            }
            type = header[0];
            status = (byte)(status | header[1]);
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(stream, body))
            {
                payload = null;
                return false;
            }
            message.Write(body);
        } while ((header[1] & 0x01) == 0);
        payload = message.ToArray();
        return true;
    }

    private static bool ReadFully(NetworkStream stream, byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0)
                return false;
        }
        return true;
    }

    //sends a reply in packets of 4096 bytes, the last one marked end of message
    private static void Send(NetworkStream stream, byte[] reply)
    {
        byte id = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(4088, reply.Length - offset);
            bool last = offset + length == reply.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 });
            stream.Write(reply, offset, length);
            offset += length;
        } while (offset < reply.Length);
    }

    //an sp_executesql call: the statement, its declarations, then the parameters
    private void Call(ref string database, byte[] payload, MemoryStream reply)
    {
        var reader = new BinaryReader(new MemoryStream(payload), Encoding.Unicode);
        reader.BaseStream.Position = reader.ReadInt32();
        // The procedure reference is skipped unread and every RPC is run as sp_executesql, where
        // SQL Server runs whichever procedure the call names.
        reader.ReadBytes(6);
        var values = new List<(string name, byte status, object value)>();
        while (reader.BaseStream.Position < payload.Length)
        {
            string name = new string(reader.ReadChars(reader.ReadByte()));
            byte status = reader.ReadByte();
            values.Add((name, status, ReadValue(reader)));
        }
        string statement = (string)values[0].value, declarations = (string)values[1].value;
        foreach (var value in values.Skip(2).Where(v => (v.status & 0x02) != 0))
        {
            Error(reply, 8178, "The parameterized query '(" + declarations + ")" + statement + "' expects the parameter '" + value.name + "', which was not supplied.");
            return;
        }
        Execute(ref database, statement, values.Skip(2).Select(v => (v.name, v.value)).ToList(), reply);
    }

    private static object ReadValue(BinaryReader reader)
    {
        byte type = reader.ReadByte();
        switch (type)
        {
            case 0xE7:
                ushort max = reader.ReadUInt16();
                reader.ReadBytes(5);
                if (max != 0xFFFF)
                {
                    ushort length = reader.ReadUInt16();
                    return length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
                }
                if (reader.ReadUInt64() == ulong.MaxValue)
                    return null;
                var chunks = new MemoryStream();
                for (uint chunk; (chunk = reader.ReadUInt32()) != 0;)
                    chunks.Write(reader.ReadBytes((int)chunk));
                return Encoding.Unicode.GetString(chunks.ToArray());
            case 0x63:
                reader.ReadBytes(9);
                int size = reader.ReadInt32();
                return size == -1 ? null : Encoding.Unicode.GetString(reader.ReadBytes(size));
            case 0x26:
            case 0x6D:
                reader.ReadByte();
                switch (reader.ReadByte())
                {
                    case 0: return null;
                    case 1: return reader.ReadByte();
                    case 2: return reader.ReadInt16();
                    case 8: return type == 0x26 ? reader.ReadInt64() : reader.ReadDouble();
                    default: return type == 0x26 ? reader.ReadInt32() : reader.ReadSingle();
                }
            default:
                // The IOException ends the connection through the catch in Serve, whereas SQL
                // Server accepts the other TDS parameter types.
                throw new IOException("parameter type 0x" + type.ToString("X2") + " is not supported");
        }
    }

    //runs one statement on the connection's database and writes its results, or its error
    private string Execute(ref string database, string sql, List<(string name, object value)> parameters, MemoryStream reply)
    {
        Match match;
        lock (Gate)
        {
            try
            {
                // A batch that begins with CREATE DATABASE, USE or SET does only that statement
                // (SET does nothing at all) and the rest of the batch is dropped, whereas SQL
                // Server runs every statement in the batch.
                if ((match = Regex.Match(sql, @"^\s*CREATE\s+DATABASE" + Name, RegexOptions.IgnoreCase)).Success)
                {
                    string name = DatabaseName(match);
                    if (File.Exists(FileOf(name)))
                        return Error(reply, 1801, "Database '" + name + "' already exists. Choose a different database name.");
                    CreateFile(name);
                }
                else if ((match = Regex.Match(sql, @"^\s*USE" + Name, RegexOptions.IgnoreCase)).Success)
                {
                    string name = DatabaseName(match);
                    if (!File.Exists(FileOf(name)))
                        return Error(reply, 911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
                    database = name;
                }
                else if (!Regex.IsMatch(sql, @"^\s*SET\s", RegexOptions.IgnoreCase))
                {
                    var results = new MemoryStream();
                    int affected = Query(database, sql, parameters, results);
                    results.WriteTo(reply);
                    Done(reply, 0x10, 0, affected);
                    return null;
                }
                Done(reply, 0x00, 0, 0);
                return null;
            }
            catch (SqliteException x)
            {
                // A SqliteException is reported as error 50000 with SQLite's text, not with the
                // number and message SQL Server gives for the same fault.
                return Error(reply, 50000, x.Message);
            }
        }
    }

    private int Query(string database, string sql, List<(string name, object value)> parameters, MemoryStream results)
    {
        if (!File.Exists(FileOf(database)))
            throw new SqliteException("Cannot open database \"" + database + "\" requested by the login.", 1);
        using var con = new SqliteConnection("Data Source=" + FileOf(database));
        con.Open();
        using var command = con.CreateCommand();
        command.CommandText = Translate(sql);
        foreach (var parameter in parameters)
            command.Parameters.AddWithValue(parameter.name, parameter.value ?? DBNull.Value);
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0)
                continue;
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            var isInt = new bool[reader.FieldCount];
            results.WriteByte(0x81);
            results.Write(BitConverter.GetBytes((ushort)reader.FieldCount));
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string declared = reader.GetDataTypeName(i).Trim('[', ']').ToLowerInvariant();
                isInt[i] = declared == "" ? rows.Count > 0 && rows[0][i] is long : declared.Contains("int");
                results.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
                // Each column is sent as INT or NVARCHAR, chosen from its declared type or, when
                // SQLite gives none, from the first row's value, whereas SQL Server sends each
                // column's own type.
                results.Write(isInt[i] ? new byte[] { 0x26, 0x04 } : new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                WriteName(results, reader.GetName(i));
            }
            foreach (object[] row in rows)
            {
                results.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    if (isInt[i])
                    {
                        results.WriteByte((byte)(row[i] is DBNull ? 0 : 4));
                        if (!(row[i] is DBNull))
                            results.Write(BitConverter.GetBytes(Convert.ToInt32(row[i])));
                    }
                    else if (row[i] is DBNull)
                        results.Write(new byte[] { 0xFF, 0xFF });
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i], CultureInfo.InvariantCulture));
                        results.Write(BitConverter.GetBytes((ushort)text.Length));
                        results.Write(text);
                    }
                }
            }
            Done(results, 0x11, 0xC1, rows.Count);
        } while (reader.NextResult());
        return Math.Max(reader.RecordsAffected, 0);
    }

    //gives SQL Server's table statements and names their SQLite form
    private static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"\)\s*ON\s+\[PRIMARY\](\s*TEXTIMAGE_ON\s+\[PRIMARY\])?", ")", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\[int\]\s+IDENTITY\(1,\s*1\)\s+NOT\s+NULL", "INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"(\[(?:[^\]]|\]\])*\]\.)?\[dbo\]\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\]\(max\)", "]", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"\bN'", "'");
    }

    private static string DatabaseName(Match match)
    {
        return match.Groups[1].Success ? match.Groups[1].Value.Replace("]]", "]") : match.Groups[2].Value;
    }

    private string FileOf(string database)
    {
        return Path.Combine(dataFolder, database + ".db");
    }

    private void CreateFile(string database)
    {
        using var con = new SqliteConnection("Data Source=" + FileOf(database));
        con.Open();
    }

    private static void Done(MemoryStream reply, ushort status, ushort command, long count)
    {
        reply.WriteByte(0xFD);
        reply.Write(BitConverter.GetBytes(status));
        reply.Write(BitConverter.GetBytes(command));
        reply.Write(BitConverter.GetBytes(count));
    }

    //replaces what the reply holds with an error that SqlClient throws as a SqlException
    private static string Error(MemoryStream reply, int number, string message)
    {
        var token = new MemoryStream();
        token.Write(BitConverter.GetBytes(number));
        token.Write(new byte[] { 1, 16 });
        token.Write(BitConverter.GetBytes((ushort)message.Length));
        token.Write(Encoding.Unicode.GetBytes(message));
        WriteName(token, "stand-in");
        WriteName(token, "");
        token.Write(BitConverter.GetBytes(1));
        reply.SetLength(0);
        reply.WriteByte(0xAA);
        reply.Write(BitConverter.GetBytes((ushort)token.Length));
        token.WriteTo(reply);
        Done(reply, 0x02, 0, 0);
        return message;
    }

    private static void WriteName(MemoryStream stream, string name)
    {
        stream.WriteByte((byte)name.Length);
        stream.Write(Encoding.Unicode.GetBytes(name));
    }
}
