using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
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

/// <summary>Test-only AWebVisit (the app's is AndroidUILib.WebViews): HttpWebRequest, keeping the first reply's Set-Cookie.</summary>
public class TestWebVisit : LotteryBase.AWebVisit
{
    public override string Get(string URL, string type) =>
        Read((HttpWebResponse)WebRequest.Create(URL).GetResponse(), type);

    public override string Post(string URL, byte[] Postdata, string type, ref string CookieStr)
    {
        var request = (HttpWebRequest)WebRequest.Create(URL);
        request.Method = "post";
        request.ContentType = "application/x-www-form-urlencoded";
        if (!string.IsNullOrEmpty(CookieStr)) request.Headers[HttpRequestHeader.Cookie] = CookieStr;
        using (var stream = request.GetRequestStream()) stream.Write(Postdata, 0, Postdata.Length);
        var response = (HttpWebResponse)request.GetResponse();
        if (string.IsNullOrEmpty(CookieStr)) CookieStr = response.Headers["Set-Cookie"].Split(';')[0];
        return Read(response, type);
    }

    static string Read(HttpWebResponse response, string type)
    {
        using (response)
        using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(type)))
            return reader.ReadToEnd();
    }
}
