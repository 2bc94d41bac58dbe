// Part of the back-office stand-in: the SQL Server (TDS) side, running the payment-gateway procedures.
// TDS 7.4 over plain TCP: prelogin (encryption not supported), login, transaction manager requests and
// RPC calls of the four stored procedures the website's DAO calls, on the in-memory tables.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace RaldeviaApi;

public static class Tds
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly string[] Decimals = { "Amount" }, Dates = { "transaction_date" }, Ints = { "Id", "MethodId", "GatewayId", "StatusId" };
    static readonly string[] TrackingColumns = { "order_status", "bank_ref_no", "payment_mode", "tracking_id", "card_name", "status_code", "failure_message", "status_message", "transaction_date" };
    static readonly string[] ReferenceColumns = { "Id", "OrderId", "Amount", "Source", "FirstName", "LastName", "EmailID", "Mobile", "Address1", "City", "State", "zipcode", "Country",
        "Parm1", "Parm2", "Parm3", "Parm4", "Parm5", "Parm6", "Parm7", "CustomerID", "InvoiceId", "BookingId", "CorporateId", "CheckInDate", "CheckOutDate", "TransferRoomId", "CouponId",
        "StatusId", "GatewayId", "MethodId", "Status" };
    static readonly string[] StatusNames = { "", "INIT", "SUCCESS", "FAILURE" };
    static long nextTransaction;

    public static void Listen(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        int packetSize = 4096;
        long transaction = 0;
        try
        {
            using var stream = client.GetStream();
            while (Read(stream, out byte type, out byte[] data))
            {
                var answer = new MemoryStream();
                var w = new BinaryWriter(answer);
                switch (type)
                {
                    case 0x12: // PRELOGIN: version 15.0, ENCRYPT_NOT_SUP, instance ok, no MARS
                        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
                        break;
                    // Any user name and password are accepted, so no login is ever refused, unlike
                    // SQL Server, which checks the credentials and answers a failed login with an
                    // error. The database reported back is always master, whatever database the
                    // client asked for.
                    case 0x10: // LOGIN7
                        int requested = BitConverter.ToInt32(data, 8);
                        EnvChange(w, 1, BVarChar("RaldeVia"), BVarChar("master"));
                        EnvChange(w, 7, [5, .. Collation], [0]);
                        EnvChange(w, 4, BVarChar(requested.ToString()), BVarChar(packetSize.ToString()));
                        byte[] program = BVarChar("Microsoft SQL Server");
                        Token(w, 0xAD, [1, 0x74, 0, 0, 4, .. program, 15, 0, 0x07, 0xD0]);
                        Done(w, 0xFD, 0, 0, 0);
                        packetSize = requested;
                        break;
                    // Begin, commit and rollback only hand out and echo a transaction number. Each
                    // procedure changes the in-memory tables at once, so a rollback here reverts
                    // nothing, unlike SQL Server, where a rollback undoes the transaction's
                    // changes.
                    case 0x0E: // transaction manager request: begin (5), commit (7), rollback (8)
                        int request = BitConverter.ToUInt16(data, BitConverter.ToInt32(data, 0));
                        if (request == 5)
                        {
                            transaction = Interlocked.Increment(ref nextTransaction);
                            EnvChange(w, 8, [8, .. BitConverter.GetBytes(transaction)], [0]);
                        }
                        else if (request == 7 || request == 8)
                            EnvChange(w, (byte)(request == 7 ? 9 : 10), [0], [8, .. BitConverter.GetBytes(transaction)]);
                        Done(w, 0xFD, 0, 0, 0);
                        break;
                    case 0x03: // RPC
                        Rpc(w, data);
                        break;
                    case 0x06: // attention
                        Done(w, 0xFD, 0x20, 0, 0);
                        break;
                    // A SQL batch is not run at all and only gets an empty done token. Statements
                    // sent as plain text therefore have no effect and return no rows, unlike SQL
                    // Server, which executes them.
                    default: // SQL batch and anything else: done
                        Done(w, 0xFD, 0, 0, 0);
                        break;
                }
                Write(stream, answer.ToArray(), packetSize);
            }
        }
        catch (Exception ex) { Console.WriteLine("TDS: " + ex.Message); }
        finally { client.Close(); }
    }

    static bool Read(Stream stream, out byte type, out byte[] data)
    {
        var message = new MemoryStream();
        type = 0;
        byte status;
        do
        {
            byte[] header = ReadExactly(stream, 8);
            data = null;
            if (header == null) return false;
            type = header[0];
            status = header[1];
            message.Write(ReadExactly(stream, (header[2] << 8 | header[3]) - 8));
        } while ((status & 1) == 0);
        data = message.ToArray();
        return true;
    }

    static byte[] ReadExactly(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        for (int read = 0, n; read < count; read += n)
            if ((n = stream.Read(buffer, read, count - read)) == 0) return null;
        return buffer;
    }

    static void Write(Stream stream, byte[] payload, int packetSize)
    {
        int chunk = packetSize - 8, offset = 0;
        byte id = 1;
        do
        {
            int length = Math.Min(chunk, payload.Length - offset);
            bool last = offset + length >= payload.Length;
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0x33, id++, 0]);
            stream.Write(payload, offset, length);
            offset += length;
        } while (offset < payload.Length);
    }

    static byte[] BVarChar(string text) => [(byte)text.Length, .. Encoding.Unicode.GetBytes(text)];

    static void Token(BinaryWriter w, byte token, byte[] body)
    {
        w.Write(token);
        w.Write((ushort)body.Length);
        w.Write(body);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue) => Token(w, 0xE3, [type, .. newValue, .. oldValue]);

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(count);
    }

    // RPC: ALL_HEADERS, procedure name, option flags, then parameters (name, status, TYPE_INFO, value).
    static void Rpc(BinaryWriter w, byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data));
        r.ReadBytes(r.ReadInt32() - 4);
        int nameLength = r.ReadUInt16();
        string procedure = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2)).Trim('[', ']');
        r.ReadUInt16();
        var input = new JsonObject(new JsonNodeOptions { PropertyNameCaseInsensitive = true });
        while (r.BaseStream.Position < data.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)).TrimStart('@');
            r.ReadByte();
            input[name] = ReadValue(r);
        }
        string logged = input.ToJsonString();
        Console.WriteLine($"SQL {procedure} {(logged.Length > 400 ? logged[..400] + "..." : logged)}");
        lock (Store.Tables)
        {
            switch (procedure.ToLowerInvariant())
            {
                case "proc_pg_paymentgateway_paymentmethod_getall":
                    var methods = Store.Table("PaymentMethods").Select(m =>
                    {
                        var row = m.DeepClone().AsObject();
                        foreach (var column in Store.Where("PaymentGateways", ("GatewayId", m["GatewayId"])).First()) row[column.Key] = column.Value?.DeepClone();
                        return row;
                    }).ToList();
                    ResultSet(w, ["MethodId", "MethodName", "GatewayId", "GatewayName", "RequestHandlerURL"], methods);
                    break;
                case "proc_pg_paymentgateway_references_getbyorderid":
                    var references = Store.Where("PaymentReferences", ("OrderId", input["OrderId"])).Select(reference =>
                    {
                        var row = reference.DeepClone().AsObject();
                        row["Status"] = StatusNames[int.TryParse(Store.Text(reference["StatusId"]), out int s) && s < 4 ? s : 0];
                        var tracking = Store.Where("PaymentTracking", ("order_id", input["OrderId"])).LastOrDefault();
                        foreach (string column in TrackingColumns) row[column] = tracking?[column]?.DeepClone();
                        return row;
                    }).ToList();
                    ResultSet(w, [.. ReferenceColumns, .. TrackingColumns], references);
                    break;
                case "proc_pg_paymentgateway_references_updatestatusbyorderid":
                    var updated = Store.Where("PaymentReferences", ("OrderId", input["OrderId"])).ToList();
                    foreach (var reference in updated)
                    {
                        reference["StatusId"] = input["StatusId"]?.DeepClone();
                        if (input["GatewayId"] != null) reference["GatewayId"] = input["GatewayId"].DeepClone();
                        if (input["MethodId"] != null) reference["MethodId"] = input["MethodId"].DeepClone();
                    }
                    Done(w, 0xFF, 0x11, 0xC5, updated.Count);
                    break;
                case "proc_pg_paymentgateway_tracking_insert":
                    input["transaction_date"] ??= Endpoints.Now(); // the procedure's default: GETDATE()
                    Store.Insert("PaymentTracking", input);
                    Done(w, 0xFF, 0x11, 0xC3, 1);
                    break;
                default:
                    byte[] message = Encoding.Unicode.GetBytes("Could not find stored procedure '" + procedure + "'.");
                    Token(w, 0xAA, [.. BitConverter.GetBytes(2812), 1, 16, .. BitConverter.GetBytes((ushort)(message.Length / 2)), .. message, 0, 0, .. BitConverter.GetBytes(0)]);
                    Done(w, 0xFD, 0x02, 0, 0);
                    return;
            }
        }
        w.Write((byte)0x79);
        w.Write(0);
        Done(w, 0xFE, 0, 0, 0);
    }

    static JsonNode ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD: // (n)(var)char, (var)binary
                int max = r.ReadUInt16();
                if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
                byte[] bytes;
                if (max == 0xFFFF) // PLP
                {
                    if (r.ReadUInt64() == ulong.MaxValue) return null;
                    var plp = new MemoryStream();
                    for (int chunk; (chunk = r.ReadInt32()) != 0;) plp.Write(r.ReadBytes(chunk));
                    bytes = plp.ToArray();
                }
                else
                {
                    int length = r.ReadUInt16();
                    if (length == 0xFFFF) return null;
                    bytes = r.ReadBytes(length);
                }
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : type == 0xA7 || type == 0xAF ? Encoding.Latin1.GetString(bytes) : Convert.ToBase64String(bytes);
            case 0x6A: case 0x6C: // decimal, numeric
                r.ReadBytes(2);
                byte scale = r.ReadByte();
                byte size = r.ReadByte();
                if (size == 0) return null;
                bool positive = r.ReadByte() == 1;
                byte[] magnitude = [.. r.ReadBytes(size - 1), .. new byte[16]];
                return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), !positive, scale);
            default: // INTN, BITN, DATETIMN, FLTN, ...: length then value
                if (type != 0x28) r.ReadByte(); // TYPE_INFO: length or scale
                byte n = r.ReadByte();
                if (n == 0) return null;
                byte[] v = r.ReadBytes(n);
                return type switch
                {
                    0x26 => n == 8 ? BitConverter.ToInt64(v) : n == 4 ? BitConverter.ToInt32(v) : n == 2 ? BitConverter.ToInt16(v) : v[0],
                    0x68 => v[0] != 0,
                    0x6F when n == 8 => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0).ToString("s"),
                    0x6D => n == 8 ? BitConverter.ToDouble(v) : BitConverter.ToSingle(v),
                    _ => Convert.ToBase64String(v),
                };
        }
    }

    // One result set: COLMETADATA, a ROW per row, DONEINPROC with the count.
    static void ResultSet(BinaryWriter w, string[] columns, List<JsonObject> rows)
    {
        w.Write((byte)0x81);
        w.Write((ushort)columns.Length);
        foreach (string column in columns)
        {
            w.Write(0);
            w.Write((ushort)1);
            w.Write(Decimals.Contains(column) ? [0x6A, 17, 18, 2] : Dates.Contains(column) ? [0x6F, 8] : Ints.Contains(column) ? [0x26, 4] : (byte[])[0xE7, 0x40, 0x1F, .. Collation]);
            w.Write(BVarChar(column));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            foreach (string column in columns)
            {
                string text = row[column] == null ? null : Store.Text(row[column]);
                if (Decimals.Contains(column))
                {
                    if (!decimal.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, out decimal d)) { w.Write((byte)0); continue; }
                    w.Write((byte)17);
                    w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write((long)Math.Round(Math.Abs(d) * 100));
                    w.Write(0L);
                }
                else if (Dates.Contains(column))
                {
                    if (!DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, out DateTime t)) { w.Write((byte)0); continue; }
                    w.Write((byte)8);
                    w.Write((t.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)(t.TimeOfDay.TotalMilliseconds * 0.3));
                }
                else if (Ints.Contains(column))
                {
                    if (!int.TryParse(text, out int i)) { w.Write((byte)0); continue; }
                    w.Write((byte)4);
                    w.Write(i);
                }
                else if (text == null) w.Write((ushort)0xFFFF);
                else
                {
                    byte[] bytes = Encoding.Unicode.GetBytes(text.Length > 4000 ? text[..4000] : text);
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                }
            }
        }
        Done(w, 0xFF, 0x11, 0xC1, rows.Count);
    }
}
