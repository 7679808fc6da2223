// Runs a PPTcomcs.PPTcomserver.PPTServer on the stand-in of PPTServer.dll: prints each
// accepted client, closed client, error and received packet, and sends each packet back to its client.
// Usage: PPTServerExample PORT; Enter closes the server.
using System;
using PPTcomcs.PPTcomserver;

class Program
{
    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        PPTServer server = new PPTServer();
        server.AcceptClientCallbackEvent = (s, key) => Console.WriteLine($"client {key} accepted");
        server.ClientClosedCallbackEvent = (s, key) => Console.WriteLine($"client {key} closed");
        server.ErrorCallbackEvent = (s, id, wparam, lparam) => Console.WriteLine($"error {id} ({wparam}, {lparam})");
        server.ClientRevCallbackEvent = (PPTServer s, uint key, int cmd, int version, ref string cls, ref string json) =>
        {
            Console.WriteLine($"client {key}: cmd {cmd} {cls} {json}");
            s.SendPackto(key, cmd, 0, version, ref cls, ref json);
        };
        if (server.OpenSrv(port) == 0) return;
        Console.WriteLine($"listening on port {port}; Enter closes");
        Console.ReadLine();
        server.Dispose();
    }
}
