// Stands in for the app server's functions: init, accounts and sessions, recharge cards, and the Jiangsu K3 draws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ServerStandIn
{
    public partial class StandIn
    {
        const int TokenSeconds = 900;
        const int PerDay = 82;
        static readonly TimeSpan FirstDraw = new TimeSpan(8, 40, 0);
        static readonly DateTime Epoch = new DateTime(2000, 1, 1);
        const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        class Session { public string Sid, Token; public DateTime Expires; }
        class Account { public string User, Hash, QQ; public DateTime Due; public int Level, Point; }
        class Refused : Exception { public int Code; public Refused(int code, string msg) : base(msg) { Code = code; } }

        // the latest session of each account; tokens ever handed out tell a stale token from an unknown one
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        readonly HashSet<string> issued = new HashSet<string>();

        string Post(List<KeyValuePair<string, string>> form, string host, string sid)
        {
            try
            {
                string fun = Value(form, "fun") ?? "", e = Value(form, "e");
                if (e != null) form = Form(Decrypt(Value(form, "appid"), e));
                return Call(fun, form.Where(p => p.Key == "a").Select(p => p.Value).ToArray(), host, sid);
            }
            catch (Refused r) { return Json("errcode", r.Code, "msg", r.Message); }
            catch (Exception ex) { return Json("errcode", 9000, "msg", "服务器错误:" + ex.Message); }
        }

        string Call(string fun, string[] a, string host, string sid)
        {
            var set = Settings();
            DateTime now = Now(set);
            var accounts = Accounts();
            Account acc;
            switch (fun)
            {
                case "init":
                    Func<string, string> s = k => (Value(set, k) ?? "").Replace("{host}", host);
                    return Json("userurl", "http://" + host + "/user.php", "drawurl", "http://" + host + "/draw.php",
                        "newphase", "http://" + host + "/newphase", "proupurl", "http://" + host + "/upgrade.apk",
                        "advert1", s("advert1"), "advert2", s("advert2"), "advert3", s("advert3"), "version", s("version"),
                        "qq", s("qq"), "upAppMsg", s("upAppMsg"),
                        "payurl", set.Where(p => p.Key.StartsWith("pay.")).Select(p => new KeyValuePair<string, string>(p.Key.Substring(4), s(p.Key))).ToList());
                case "reg":
                    Need(a, 3);
                    if (a.Take(3).Any(x => x == "")) throw new Refused(9103, "注册信息不完整");
                    if (accounts.ContainsKey(a[0])) throw new Refused(9102, "账号已被注册");
                    accounts[a[0]] = new Account { User = a[0], Hash = Hash(a[0], a[1]), QQ = a[2], Due = now };
                    Save(accounts);
                    return Json();
                case "reinstate_login":
                    Need(a, 2);
                    if (sessions.TryGetValue(a[0], out var latest) && latest.Sid != sid) throw new Refused(9203, "账号已在其他地点登录");
                    return Login(a, accounts, sid, now, set);
                case "login":
                    Need(a, 2);
                    return Login(a, accounts, sid, now, set);
                case "hearlog":
                    acc = Check(a, accounts, now);
                    return Reply(acc, NewToken(acc.User, sessions[acc.User].Sid, now), now, set, false);
                case "change_pawd":
                    Need(a, 3);
                    acc = Check(a, accounts, now);
                    if (acc.Hash != Hash(acc.User, a[1])) throw new Refused(9104, "原密码错误");
                    acc.Hash = Hash(acc.User, a[2]);
                    Save(accounts);
                    return Json();
                case "pay":
                    Need(a, 3);
                    if (!accounts.TryGetValue(a[0], out acc)) throw new Refused(9105, "账号不存在");
                    var card = Lines("cards.txt").Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                        .FirstOrDefault(c => c.Length == 3 && c[0] == a[1] && c[1] == a[2]);
                    if (card == null) throw new Refused(9111, "充值卡号或密码错误");
                    if (Lines("cards_used.txt").Contains(a[1])) throw new Refused(9114, "充值卡已被使用");
                    File.AppendAllText(DataFile("cards_used.txt"), a[1] + "\n");
                    acc.Due = (acc.Due > now ? acc.Due : now).AddDays(int.Parse(card[2]));
                    Save(accounts);
                    return Json("duetime", acc.Due.ToString(TimeFormat), "level", acc.Level, "point", acc.Point);
                case "newestdraw":
                    Check(a, accounts, now);
                    int i = NewestIndex(now);
                    return Json("data", DrawText(i, "| |") + "| |" + DrawBase(i + 1, "| |"));
                case "select_draw":
                    Need(a, 2);
                    Check(a, accounts, now);
                    int newest = NewestIndex(now);
                    return Json("data", string.Join("\r\n", Enumerable.Range(0, Math.Max(0, Math.Min(int.Parse(a[1]), 1000))).Select(j => DrawText(newest - j, "|+|"))));
                default:
                    throw new Refused(9001, "未知的服务器函数");
            }
        }

        static void Need(string[] a, int count)
        {
            if (a.Length < count) throw new Refused(9002, "请求数据错误");
        }

        string Login(string[] a, Dictionary<string, Account> accounts, string sid, DateTime now, List<KeyValuePair<string, string>> set)
        {
            if (!accounts.TryGetValue(a[0], out var acc) || acc.Hash != Hash(a[0], a[1])) throw new Refused(9101, "账号或密码错误");
            return Reply(acc, NewToken(acc.User, sid, now), now, set, true);
        }

        string NewToken(string user, string sid, DateTime now)
        {
            var session = new Session { Sid = sid, Token = Guid.NewGuid().ToString("N"), Expires = now.AddSeconds(TokenSeconds) };
            sessions[user] = session;
            issued.Add(session.Token);
            return session.Token;
        }

        // the account whose live token a[0] is; a token handed out before answers dropped, any other not logged in
        Account Check(string[] a, Dictionary<string, Account> accounts, DateTime now)
        {
            string token = a.Length > 0 ? a[0] : "";
            var live = sessions.FirstOrDefault(p => p.Value.Token == token && p.Value.Expires > now).Key;
            if (live != null && accounts.TryGetValue(live, out var acc)) return acc;
            if (issued.Contains(token)) throw new Refused(9201, "登录已失效");
            throw new Refused(9202, "尚未登录");
        }

        string Reply(Account acc, string token, DateTime now, List<KeyValuePair<string, string>> set, bool withUser)
        {
            // rounded as the client's ProofreadTime rounds its own timestamp
            long time = (long)Math.Round((DateTime.UtcNow.AddSeconds(Shift(set)) - new DateTime(1970, 1, 1)).TotalSeconds);
            var fields = new List<object> { "time", time, "duetime", acc.Due.ToString(TimeFormat), "level", acc.Level, "point", acc.Point, "token", token };
            if (withUser) fields.AddRange(new object[] { "user", acc.User });
            return Json(fields.ToArray());
        }

        static string Hash(string user, string pass)
        {
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(user + "\n" + pass)));
        }

        static string Decrypt(string appid, string e)
        {
            byte[] data = Convert.FromBase64String(e);
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("appid:" + appid));
                aes.IV = data.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        // ---- data files ----

        string[] Lines(string name)
        {
            string file = DataFile(name);
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")).ToArray() : new string[0];
        }

        List<KeyValuePair<string, string>> Settings()
        {
            return Lines("settings.txt").Where(l => l.Contains("=")).Select(l => l.Split(new[] { '=' }, 2))
                .Select(p => new KeyValuePair<string, string>(p[0].Trim(), p[1].Trim())).ToList();
        }

        static string Value(List<KeyValuePair<string, string>> pairs, string key)
        {
            return pairs.Where(p => p.Key == key).Select(p => p.Value).FirstOrDefault();
        }

        static double Shift(List<KeyValuePair<string, string>> set)
        {
            return double.Parse(Value(set, "clockshift") ?? "0");
        }

        static DateTime Now(List<KeyValuePair<string, string>> set)
        {
            return DateTime.Now.AddSeconds(Shift(set));
        }

        // accounts.txt: user hash qq due level point, each escaped, one account a line
        Dictionary<string, Account> Accounts()
        {
            return Lines("accounts.txt").Select(l => l.Split(' ').Select(Uri.UnescapeDataString).ToArray())
                .Select(f => new Account { User = f[0], Hash = f[1], QQ = f[2], Due = DateTime.ParseExact(f[3], "yyyyMMddHHmmss", null), Level = int.Parse(f[4]), Point = int.Parse(f[5]) })
                .ToDictionary(x => x.User);
        }

        void Save(Dictionary<string, Account> accounts)
        {
            File.WriteAllLines(DataFile("accounts.txt"), accounts.Values.Select(x => string.Join(" ",
                new[] { x.User, x.Hash, x.QQ, x.Due.ToString("yyyyMMddHHmmss"), x.Level.ToString(), x.Point.ToString() }.Select(Uri.EscapeDataString))));
        }

        // ---- draws: draw i is number i % 82 + 1 of day Epoch + i / 82, every 10 minutes from 08:40 ----

        static int NewestIndex(DateTime now)
        {
            int due = (int)Math.Floor((now - now.Date - FirstDraw).TotalMinutes / 10) + 1;
            return (now.Date - Epoch).Days * PerDay + Math.Max(0, Math.Min(due, PerDay)) - 1;
        }

        static string DrawBase(int i, string sep)
        {
            DateTime day = Epoch.AddDays(i / PerDay);
            int k = i % PerDay + 1;
            return day.ToString("yyyyMMdd") + sep + day.ToString("yyyyMMdd") + k.ToString("000") + sep
                + (day + FirstDraw).AddMinutes(10 * (k - 1)).ToString(TimeFormat);
        }

        // date, phase, time, three dice and a rand, from a generator seeded by the draw's index (one per phase)
        static string DrawText(int i, string sep)
        {
            var random = new Random(i);
            string dice = random.Next(1, 7) + "," + random.Next(1, 7) + "," + random.Next(1, 7);
            return DrawBase(i, sep) + sep + dice + sep + random.Next(0, 10000000);
        }

        // ---- JSON replies: key, value pairs; a value is text, a number or a list of pairs ----

        static string Json(params object[] kv)
        {
            if (kv.Length == 0 || (string)kv[0] != "errcode") kv = new object[] { "errcode", 0 }.Concat(kv).ToArray();
            var fields = new List<string>();
            for (int i = 0; i < kv.Length; i += 2)
                fields.Add(Quote((string)kv[i]) + ":" + (kv[i + 1] is List<KeyValuePair<string, string>> list
                    ? "{" + string.Join(",", list.Select(p => Quote(p.Key) + ":" + Quote(p.Value))) + "}"
                    : kv[i + 1] is string text ? Quote(text) : kv[i + 1].ToString()));
            return "{" + string.Join(",", fields) + "}";
        }

        static string Quote(string s)
        {
            return "\"" + string.Concat(s.Select(c => c == '"' || c == '\\' ? "\\" + c : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString())) + "\"";
        }
    }
}
