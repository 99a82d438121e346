using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ServerStandIn;
using Xunit;

/// <summary>Starts the server stand-in on a free port with a fresh data folder and routes all web requests to it as a proxy.</summary>
public class ServerFixture : IDisposable
{
    public const string Url = "http://203.0.113.10:19300/appinit.php";
    public string DataDir { get; } = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
    readonly StandIn standIn;

    public ServerFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        standIn = new StandIn(DataDir, port);
        standIn.Start();
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    public void AddCard(string card, string pin, int days) =>
        File.AppendAllText(Path.Combine(DataDir, "cards.txt"), card + " " + pin + " " + days + "\n");

    public void SetSetting(string key, string value)
    {
        string file = Path.Combine(DataDir, "settings.txt");
        File.WriteAllLines(file, File.ReadAllLines(file).Where(l => !l.StartsWith(key + "=")).Concat(new[] { key + "=" + value }));
    }

    public void Dispose()
    {
        standIn.Dispose();
        Directory.Delete(DataDir, true);
    }
}

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<ServerFixture> { }
