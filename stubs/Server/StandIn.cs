// Stands in for the app's server (http://203.0.113.10:19300): HTTP on 127.0.0.1, answering plain and HTTP-proxy requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStandIn
{
    public partial class StandIn : IDisposable
    {
        readonly string dataDir;
        readonly int port;
        readonly object gate = new object();
        TcpListener listener;

        public StandIn(string dataDir, int port)
        {
            this.dataDir = dataDir;
            this.port = port;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 19300;
            string dir = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            new StandIn(dir, port).Start();
            Console.WriteLine("ServerStandIn listening on http://127.0.0.1:" + port + "/ (data: " + Path.GetFullPath(dir) + ")");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            Directory.CreateDirectory(dataDir);
            string settings = DataFile("settings.txt");
            if (!File.Exists(settings))
                using (var from = typeof(StandIn).Assembly.GetManifestResourceStream("settings.txt"))
                using (var to = File.Create(settings))
                    from.CopyTo(to);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener?.Stop();
        }

        string DataFile(string name)
        {
            return Path.Combine(dataDir, name);
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            using (client)
            try
            {
                client.ReceiveTimeout = 10000;
                var stream = client.GetStream();
                string[] request = ReadLine(stream).Split(' ');
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (string h; (h = ReadLine(stream)) != "";)
                    if (h.IndexOf(':') > 0) headers[h.Remove(h.IndexOf(':')).Trim()] = h.Substring(h.IndexOf(':') + 1).Trim();
                if (Header(headers, "Expect").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                    Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                var body = new byte[int.Parse(Header(headers, "Content-Length", "0"))];
                for (int n = 0, r; n < body.Length; n += r)
                    if ((r = stream.Read(body, n, body.Length - n)) == 0) throw new IOException("body cut short");

                // a proxy request names the whole URL; a plain one only the path
                string target = request[1];
                string path = target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? new Uri(target).AbsolutePath : target.Split('?')[0];
                string host = Header(headers, "Host", "127.0.0.1:" + port);
                string sid = Header(headers, "Cookie").Split(';').Select(c => c.Trim()).Where(c => c.StartsWith("SID=")).Select(c => c.Substring(4)).FirstOrDefault();
                bool newSid = string.IsNullOrEmpty(sid);
                if (newSid) sid = Guid.NewGuid().ToString("N");

                string type;
                byte[] reply;
                lock (gate)
                    reply = Handle(request[0].ToUpperInvariant(), path, host, sid, Encoding.UTF8.GetString(body), out type);
                Write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + reply.Length
                    + (newSid ? "\r\nSet-Cookie: SID=" + sid + "; path=/" : "") + "\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n"));
                Write(stream, reply);
            }
            catch (Exception) { } // a broken request only drops its connection
        }

        static string Header(Dictionary<string, string> headers, string name, string missing = "")
        {
            return headers.TryGetValue(name, out var value) ? value : missing;
        }

        static string ReadLine(Stream stream)
        {
            var line = new List<byte>();
            for (int b; (b = stream.ReadByte()) != '\n'; line.Add((byte)b))
                if (b < 0) throw new IOException("connection closed");
            return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
        }

        static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        byte[] Handle(string method, string path, string host, string sid, string body, out string type)
        {
            type = "text/plain; charset=utf-8";
            if (method == "POST")
            {
                type = "application/json; charset=utf-8";
                return Encoding.UTF8.GetBytes(Post(Form(body), host, sid));
            }
            if (path == "/newphase")
                return Encoding.UTF8.GetBytes(((NewestIndex(Now(Settings())) % PerDay) + 1).ToString("000"));
            if (path == "/upgrade.apk")
            {
                type = "application/vnd.android.package-archive";
                return Encoding.UTF8.GetBytes("stand-in upgrade package\n");
            }
            type = "text/html; charset=utf-8";
            return Encoding.UTF8.GetBytes("<html><body>stand-in page " + WebUtility.HtmlEncode(path) + "</body></html>");
        }

        static List<KeyValuePair<string, string>> Form(string text)
        {
            return text.Split('&').Where(p => p != "").Select(p => p.Split(new[] { '=' }, 2))
                .Select(p => new KeyValuePair<string, string>(Unescape(p[0]), p.Length > 1 ? Unescape(p[1]) : "")).ToList();
        }

        static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }
    }
}
