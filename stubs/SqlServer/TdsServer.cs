// Stand-in for SQL Server: a small TDS server on 127.0.0.1 that answers what System.Data.SqlClient
// sends for the ACORD workflow (pre-login without encryption, login, RPC calls of stored procedures
// with typed parameters, and the transaction requests begin, save, commit and rollback) and hands
// each on to PostgreSQL: the login's user, password and database open the PostgreSQL connection, a
// procedure call becomes CALL with its values as parameters, and the transaction requests become
// BEGIN, SAVEPOINT, COMMIT and ROLLBACK [TO SAVEPOINT]. Anything else gets a TDS error.
// Usage: SqlServerStandIn [port] [PostgreSQL host] [PostgreSQL port]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string pgHost = args.Length > 1 ? args[1] : "127.0.0.1";
            string pgPort = args.Length > 2 ? args[2] : "5432";
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", handing on to PostgreSQL at " + pgHost + ":" + pgPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, pgHost, pgPort);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    internal class TdsSession
    {
        private const byte PreLogin = 0x12, Login7 = 0x10, Rpc = 0x03, TransactionManager = 0x0E, Attention = 0x06, TabularResult = 0x04;
        private const ushort DoneError = 0x02, DoneAttention = 0x20;

        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly string pgHost, pgPort;
        private NpgsqlConnection pg;
        private long transaction;
        private long nextTransaction = 1;

        public TdsSession(TcpClient client, string pgHost, string pgPort)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.pgHost = pgHost;
            this.pgPort = pgPort;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (ReadMessage(out type, out message))
                {
                    MemoryStream reply = new MemoryStream();
                    try
                    {
                        Handle(type, new BinaryReader(new MemoryStream(message), Encoding.Unicode), reply);
                    }
                    catch (Exception e)
                    {
                        reply.SetLength(0);
                        WriteError(reply, e.Message);
                        WriteDone(reply, 0xFD, DoneError);
                    }
                    WriteMessage(reply.ToArray());
                }
            }
            catch (IOException) { }
            finally
            {
                if (pg != null)
                    pg.Dispose();
                client.Close();
            }
        }

        private void Handle(byte type, BinaryReader request, MemoryStream reply)
        {
            switch (type)
            {
                case PreLogin:
                    // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS, terminator.
                    reply.Write(new byte[] {
                        0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
                        15, 0, 0, 0, 0, 0, 2, 0, 0 }, 0, 35);
                    break;
                case Login7:
                    HandleLogin(request, reply);
                    break;
                case TransactionManager:
                    SkipAllHeaders(request);
                    HandleTransaction(request, reply);
                    break;
                case Rpc:
                    SkipAllHeaders(request);
                    HandleRpc(request, reply);
                    break;
                case Attention:
                    WriteDone(reply, 0xFD, DoneAttention);
                    break;
                default:
                    throw new NotSupportedException("The SQL Server stand-in takes no TDS message of type " + type);
            }
        }

        private void HandleLogin(BinaryReader request, MemoryStream reply)
        {
            byte[] login = ((MemoryStream)request.BaseStream).ToArray();
            string user = LoginString(login, 40, false), password = LoginString(login, 44, true), database = LoginString(login, 68, false);
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder();
            builder.Host = pgHost;
            builder.Port = int.Parse(pgPort);
            builder.Username = user;
            builder.Password = password;
            builder.Database = database;
            builder.Pooling = false;
            pg = new NpgsqlConnection(builder.ConnectionString);
            pg.Open();

            WriteEnvChange(reply, 1, Utf16(database), Utf16(""), true);
            WriteEnvChange(reply, 7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0], false);
            WriteEnvChange(reply, 4, Utf16("4096"), Utf16("4096"), true);
            byte[] program = Utf16("SqlServerStandIn");
            reply.WriteByte(0xAD);
            WriteUInt16(reply, (ushort)(1 + 4 + 1 + program.Length + 4));
            reply.WriteByte(1);
            reply.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            reply.WriteByte((byte)(program.Length / 2));
            reply.Write(program, 0, program.Length);
            reply.Write(new byte[] { 15, 0, 0, 0 }, 0, 4);
            WriteDone(reply, 0xFD, 0);
        }

        // A string of the LOGIN7 record from its offset and length (in characters); the password is
        // sent with each byte's nibbles swapped and XORed with 0xA5.
        private static string LoginString(byte[] login, int at, bool password)
        {
            int offset = BitConverter.ToUInt16(login, at), length = BitConverter.ToUInt16(login, at + 2) * 2;
            byte[] text = new byte[length];
            Array.Copy(login, offset, text, 0, length);
            if (password)
                for (int i = 0; i < text.Length; i++)
                {
                    byte b = (byte)(text[i] ^ 0xA5);
                    text[i] = (byte)((b << 4) | (b >> 4));
                }
            return Encoding.Unicode.GetString(text);
        }

        private void HandleTransaction(BinaryReader request, MemoryStream reply)
        {
            ushort kind = request.ReadUInt16();
            switch (kind)
            {
                case 5: // begin
                    request.ReadByte();
                    Execute("BEGIN");
                    transaction = nextTransaction++;
                    WriteEnvChange(reply, 8, BitConverter.GetBytes(transaction), new byte[0], false);
                    break;
                case 7: // commit
                    Execute("COMMIT");
                    WriteEnvChange(reply, 9, new byte[0], BitConverter.GetBytes(transaction), false);
                    transaction = 0;
                    break;
                case 8: // rollback, to a save point when one is named
                    string savePoint = ReadBVarChar(request);
                    if (savePoint.Length > 0)
                        Execute("ROLLBACK TO SAVEPOINT " + Identifier(savePoint));
                    else
                    {
                        Execute("ROLLBACK");
                        WriteEnvChange(reply, 10, new byte[0], BitConverter.GetBytes(transaction), false);
                        transaction = 0;
                    }
                    break;
                case 9: // save
                    Execute("SAVEPOINT " + Identifier(ReadBVarChar(request)));
                    break;
                default:
                    throw new NotSupportedException("The SQL Server stand-in takes no transaction request " + kind);
            }
            WriteDone(reply, 0xFD, 0);
        }

        private void HandleRpc(BinaryReader request, MemoryStream reply)
        {
            ushort nameLength = request.ReadUInt16();
            if (nameLength == 0xFFFF)
                throw new NotSupportedException("The SQL Server stand-in takes only calls of named procedures");
            string procedure = new string(request.ReadChars(nameLength));
            request.ReadUInt16();
            StringBuilder call = new StringBuilder("CALL " + Identifier(procedure.ToLowerInvariant()) + "(");
            using (NpgsqlCommand command = new NpgsqlCommand())
            {
                while (request.BaseStream.Position < request.BaseStream.Length)
                {
                    string name = ReadBVarChar(request).TrimStart('@');
                    request.ReadByte();
                    object value = ReadValue(request);
                    string placeholder = "p" + command.Parameters.Count;
                    call.Append(command.Parameters.Count == 0 ? "" : ", ").Append(Identifier(name.ToLowerInvariant())).Append(" => @").Append(placeholder);
                    command.Parameters.AddWithValue(placeholder, value ?? DBNull.Value);
                }
                command.CommandText = call.Append(")").ToString();
                command.Connection = pg;
                command.ExecuteNonQuery();
            }
            reply.WriteByte(0x79);
            reply.Write(BitConverter.GetBytes(0), 0, 4);
            WriteDone(reply, 0xFE, 0);
        }

        // A parameter's TYPE_INFO and value, for the types SqlClient sends for String, Int32,
        // Double and DateTime.
        private static object ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0xE7: // NVARCHAR
                    ushort max = r.ReadUInt16();
                    r.ReadBytes(5);
                    if (max == 0xFFFF)
                    {
                        if (r.ReadUInt64() == ulong.MaxValue)
                            return null;
                        MemoryStream text = new MemoryStream();
                        for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32())
                            text.Write(r.ReadBytes((int)chunk), 0, (int)chunk);
                        return Encoding.Unicode.GetString(text.ToArray());
                    }
                    ushort length = r.ReadUInt16();
                    return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
                case 0x26: // INTN
                case 0x6D: // FLTN
                case 0x6F: // DATETIMN
                    r.ReadByte();
                    byte size = r.ReadByte();
                    if (size == 0)
                        return null;
                    if (type == 0x26)
                        return size == 8 ? r.ReadInt64() : size == 4 ? r.ReadInt32() : size == 2 ? r.ReadInt16() : (object)(int)r.ReadByte();
                    if (type == 0x6D)
                        return size == 8 ? r.ReadDouble() : r.ReadSingle();
                    if (size == 4)
                        return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(r.ReadUInt32() * 10 / 3.0);
                default:
                    throw new NotSupportedException("The SQL Server stand-in takes no parameter of TDS type 0x" + type.ToString("X2"));
            }
        }

        private void Execute(string sql)
        {
            using (NpgsqlCommand command = new NpgsqlCommand(sql, pg))
                command.ExecuteNonQuery();
        }

        private static string Identifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static string ReadBVarChar(BinaryReader r)
        {
            return new string(r.ReadChars(r.ReadByte()));
        }

        private static void SkipAllHeaders(BinaryReader r)
        {
            uint total = r.ReadUInt32();
            r.BaseStream.Position += total - 4;
        }

        private static byte[] Utf16(string text)
        {
            return Encoding.Unicode.GetBytes(text);
        }

        private static void WriteUInt16(Stream s, ushort value)
        {
            s.WriteByte((byte)value);
            s.WriteByte((byte)(value >> 8));
        }

        // ENVCHANGE: the new and old values, as B_VARCHAR (text) or B_VARBYTE.
        private static void WriteEnvChange(MemoryStream s, byte kind, byte[] now, byte[] before, bool text)
        {
            int divisor = text ? 2 : 1;
            s.WriteByte(0xE3);
            WriteUInt16(s, (ushort)(1 + 1 + now.Length + 1 + before.Length));
            s.WriteByte(kind);
            s.WriteByte((byte)(now.Length / divisor));
            s.Write(now, 0, now.Length);
            s.WriteByte((byte)(before.Length / divisor));
            s.Write(before, 0, before.Length);
        }

        private static void WriteError(MemoryStream s, string message)
        {
            byte[] text = Utf16(message.Length > 4000 ? message.Substring(0, 4000) : message), server = Utf16("SqlServerStandIn");
            s.WriteByte(0xAA);
            WriteUInt16(s, (ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            s.Write(BitConverter.GetBytes(50000), 0, 4);
            s.WriteByte(1);
            s.WriteByte(16);
            WriteUInt16(s, (ushort)(text.Length / 2));
            s.Write(text, 0, text.Length);
            s.WriteByte((byte)(server.Length / 2));
            s.Write(server, 0, server.Length);
            s.WriteByte(0);
            s.Write(BitConverter.GetBytes(1), 0, 4);
        }

        private static void WriteDone(MemoryStream s, byte token, ushort status)
        {
            s.WriteByte(token);
            WriteUInt16(s, status);
            WriteUInt16(s, 0);
            s.Write(BitConverter.GetBytes(0L), 0, 8);
        }

        // A TDS message: packets of an 8-byte header (type, status with 1 on the last, length
        // big-endian, spid, packet id, window) and their data.
        private bool ReadMessage(out byte type, out byte[] message)
        {
            MemoryStream data = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(8);
                if (header == null)
                {
                    message = null;
                    return false;
                }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(length - 8);
                if (body == null)
                    throw new IOException("connection closed");
                data.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    break;
            }
            message = data.ToArray();
            return true;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        private void WriteMessage(byte[] data)
        {
            const int size = 4096 - 8;
            byte packet = 1;
            for (int at = 0; at < data.Length || at == 0; at += size)
            {
                int length = Math.Min(size, data.Length - at);
                bool last = at + length >= data.Length;
                byte[] header = { TabularResult, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packet++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, at, length);
                if (last)
                    break;
            }
            stream.Flush();
        }
    }
}
