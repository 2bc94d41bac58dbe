// Part of the back-office stand-in: the SQL Server (TDS) side, running the payment-gateway procedures.
using System.Net;
using System.Net.Sockets;

namespace RaldeviaApi;

public static class Tds
{
    public static void Listen(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        while (true) listener.AcceptTcpClient().Close();
    }
}
