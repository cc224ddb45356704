// Plain stand-in of the game's servers on 127.0.0.1 (ports chosen at start), with no game rules of its
// own: HTTP answered from http.rules, and the table, task and chat sockets answered from table.rules,
// task.rules and chat.rules in this folder (the formats are described at the top of each file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public sealed class ServerStandIn : IDisposable
{
    public static readonly string[] Sockets = { "table", "task", "chat" };
    static readonly Regex Placeholder = new Regex(@"\{(@?\w+(?:[+-]@?\w+)?(?::\d+-\d*)?)\}");

    readonly string folder;
    readonly TcpListener http = new TcpListener(IPAddress.Loopback, 0);
    readonly Dictionary<string, TcpListener> listeners = new Dictionary<string, TcpListener>();
    readonly List<KeyValuePair<string, TcpClient>> clients = new List<KeyValuePair<string, TcpClient>>();

    ServerStandIn(string folder)
    {
        this.folder = folder;
        http.Start();
        Accept(http, ServeHttp);
        foreach (string name in Sockets)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            listeners[name] = listener;
            Accept(listener, c => ServeSocket(name, c));
        }
    }

    /// <summary>Starts the stand-in with the rules files of a folder (by default stubs/Server, found above the program).</summary>
    public static ServerStandIn Start(string rulesFolder = null)
    {
        for (string dir = AppContext.BaseDirectory; rulesFolder == null && dir != null; dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "stubs", "Server", "http.rules"))) rulesFolder = Path.Combine(dir, "stubs", "Server");
        return new ServerStandIn(rulesFolder ?? throw new DirectoryNotFoundException("stubs/Server with its rules files"));
    }

    /// <summary>Each command a socket client sends (socket name, command without its '\0').</summary>
    public event Action<string, string> Received;

    public string HttpUrl { get { return "http://127.0.0.1:" + ((IPEndPoint)http.LocalEndpoint).Port; } }

    public int Port(string socket) { return ((IPEndPoint)listeners[socket].LocalEndpoint).Port; }

    /// <summary>Sends one frame (head + JSON) to every client of a socket; answers how many got it.</summary>
    public int Push(string socket, string head, string json)
    {
        KeyValuePair<string, TcpClient>[] all;
        lock (clients) all = clients.ToArray();
        int sent = 0;
        foreach (var c in all)
            if (c.Key == socket && Send(c.Value, head.PadLeft(9, '0') + json)) sent++;
        return sent;
    }

    public void Dispose()
    {
        http.Stop();
        foreach (TcpListener l in listeners.Values) l.Stop();
        lock (clients) foreach (var c in clients) c.Value.Close();
    }

    static void Run(ThreadStart work) { new Thread(work) { IsBackground = true }.Start(); }

    static void Accept(TcpListener listener, Action<TcpClient> serve)
    {
        Run(() =>
        {
            // A client may hang up before its answer is written (a request it cancelled); whatever ends one
            // connection is logged and ends only that connection.
            try { while (true) { TcpClient c = listener.AcceptTcpClient(); Run(() => { try { serve(c); } catch (IOException) { } catch (Exception e) { Log(e.Message); } }); } }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            // Stopped (Dispose) between two accepts.
            catch (InvalidOperationException) { }
        });
    }

    static void Log(string line) { Console.Error.WriteLine("server: " + line); }

    // ---- HTTP

    void ServeHttp(TcpClient c)
    {
        using (c)
        using (NetworkStream s = c.GetStream())
        {
            var head = new StringBuilder();
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n") && (b = s.ReadByte()) >= 0) head.Append((char)b);
            string[] lines = head.ToString().Split("\r\n");
            string[] request = lines[0].Split(' ');
            if (request.Length < 2) return;
            int length = 0, from = 0;
            foreach (string line in lines)
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                if (line.StartsWith("Range: bytes=", StringComparison.OrdinalIgnoreCase)) from = int.Parse(line.Substring(13).TrimEnd('-'));
            }
            var body = new byte[length];
            for (int got = 0, n; got < length && (n = s.Read(body, got, length - got)) > 0; got += n) { }
            string target = request[1];
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q);
            var fields = Fields(q < 0 ? "" : target.Substring(q + 1));
            foreach (var f in Fields(Encoding.UTF8.GetString(body))) fields[f.Key] = f.Value;
            byte[] reply = Reply(path, fields, out int status);
            // A Range request ("bytes=N-", a resumed download) gets the rest of the reply from byte N.
            if (status == 200 && from > 0 && from < reply.Length)
            {
                reply = reply[from..];
                status = 206;
            }
            Log(request[0] + " " + target + " -> " + status);
            byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 404 ? " Not Found" : status == 206 ? " Partial Content" : " OK") +
                "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
            s.Write(header, 0, header.Length);
            s.Write(reply, 0, reply.Length);
        }
    }

    static Dictionary<string, string> Fields(string text)
    {
        var fields = new Dictionary<string, string>();
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            fields[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        return fields;
    }

    /// <summary>The body of the first rule of http.rules whose path and field conditions fit the request.</summary>
    byte[] Reply(string path, Dictionary<string, string> fields, out int status)
    {
        string[] lines = File.ReadAllLines(Path.Combine(folder, "http.rules"));
        for (int i = 0; i < lines.Length; i++)
        {
            string[] rule = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (!lines[i].StartsWith("/") || rule[0] != path) continue;
            bool fits = true;
            for (int k = 1; k < rule.Length; k++)
            {
                // "field=value", or "field>N": a number above N.
                string[] cond = rule[k].Split('=', 2), above = rule[k].Split('>', 2);
                if (above.Length == 2) fits &= fields.TryGetValue(above[0], out string n) && long.TryParse(n, out long number) && number > long.Parse(above[1]);
                else fits &= fields.TryGetValue(cond[0], out string v) && v == (cond.Length > 1 ? cond[1] : "");
            }
            if (!fits) continue;
            var reply = new List<string>();
            for (int j = i + 1; j < lines.Length && !lines[j].StartsWith("/"); j++)
                if (!lines[j].StartsWith("#")) reply.Add(lines[j]);
            status = 200;
            string text = string.Join("\n", reply).Trim();
            if (text.StartsWith("@")) return File.ReadAllBytes(Path.Combine(folder, text.Substring(1)));
            return Encoding.UTF8.GetBytes(Placeholder.Replace(text, m => Value(m.Groups[1].Value, fields)));
        }
        status = 404;
        return Encoding.UTF8.GetBytes("no rule for " + path);
    }

    /// <summary>
    /// A request field, a number, or with '@' the stand-in's own values: @host, @http, @table, @task, @chat,
    /// @time; "a+b" and "a-b" add or subtract two of them (@time+5: 5 s later).
    /// </summary>
    string Value(string name, Dictionary<string, string> fields)
    {
        int op = name.IndexOfAny(new[] { '+', '-' });
        if (op > 0)
        {
            long.TryParse(Value(name.Substring(0, op), fields), out long a);
            long.TryParse(Value(name.Substring(op + 1), fields), out long b);
            return (name[op] == '+' ? a + b : a - b).ToString();
        }
        if (char.IsDigit(name[0])) return name;
        if (name == "@host") return "127.0.0.1";
        if (name.StartsWith("@time")) return Time(name);
        if (name == "@http") return HttpUrl;
        if (name.StartsWith("@")) return Port(name.Substring(1)).ToString();
        return fields.TryGetValue(name, out string v) ? v : "";
    }

    /// <summary>@time: the time in Unix seconds; @time+N, @time-N: N seconds later or earlier.</summary>
    static string Time(string name)
    {
        return (DateTimeOffset.UtcNow.ToUnixTimeSeconds() + (name.Length > 5 ? long.Parse(name.Substring(5)) : 0)).ToString();
    }

    // ---- sockets

    void ServeSocket(string name, TcpClient c)
    {
        lock (clients) clients.Add(new KeyValuePair<string, TcpClient>(name, c));
        Log(name + " socket: client connected");
        var command = new List<byte>();
        var buffer = new byte[4096];
        var said = new Dictionary<string, string>();
        try
        {
            NetworkStream s = c.GetStream();
            for (int n; (n = s.Read(buffer, 0, buffer.Length)) > 0;)
                for (int i = 0; i < n; i++)
                {
                    if (buffer[i] != 0) { command.Add(buffer[i]); continue; }
                    string text = Encoding.UTF8.GetString(command.ToArray());
                    // The task server shares the table server's address: a client logging in there with 01TONN is a task client.
                    if (name == "table" && text.StartsWith("01TONN"))
                        lock (clients) clients[clients.FindIndex(p => p.Value == c)] = new KeyValuePair<string, TcpClient>(name = "task", c);
                    Answer(name, c, text, said);
                    command.Clear();
                }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (clients) clients.RemoveAll(p => p.Value == c);
        c.Close();
        Log(name + " socket: client gone");
    }

    /// <summary>
    /// A ping gets "_pong"; any other command gets the frames of the rules with the longest prefix it
    /// starts with ("*" in a prefix: any text without '|'), {0} being its arguments (the text after the
    /// 6-character command) and {1}, {2}... their '|'-separated parts, {@XXXXXX} and {@XXXXXX1}... those
    /// of the client's last command XXXXXX (said).
    /// A "wait" rule holds the frames after it back for its seconds.
    /// </summary>
    void Answer(string name, TcpClient c, string command, Dictionary<string, string> said)
    {
        Log(name + " <- " + command);
        Received?.Invoke(name, command);
        if (command.Length >= 6 && command.Substring(2, 4) == "PING") { Send(c, "_pong"); return; }
        string args = command.Length > 6 ? command.Substring(6) : "";
        if (command.Length >= 6) lock (said) said[command.Substring(0, 6)] = args;
        var rules = new List<string[]>();
        foreach (string line in File.ReadAllLines(Path.Combine(folder, name + ".rules")))
        {
            string[] rule = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
            if (rule.Length < 3 || line.StartsWith("#") || !Regex.IsMatch(command, "^" + Regex.Escape(rule[0]).Replace(@"\*", "[^|]*"))) continue;
            if (rules.Count > 0 && rule[0].Length > rules[0][0].Length) rules.Clear();
            if (rules.Count == 0 || rule[0].Length == rules[0][0].Length) rules.Add(rule);
        }
        if (rules.Exists(r => r[1] == "wait")) Run(() => Send(c, rules, args, said));
        else Send(c, rules, args, said);
    }

    static void Send(TcpClient c, List<string[]> rules, string args, Dictionary<string, string> said)
    {
        foreach (string[] rule in rules)
        {
            if (rule[1] == "wait") { Thread.Sleep(TimeSpan.FromSeconds(double.Parse(rule[2], System.Globalization.CultureInfo.InvariantCulture))); continue; }
            Send(c, rule[1].PadLeft(9, '0') + Placeholder.Replace(rule[2], m => Part(m.Groups[1].Value, args, said) ?? (m.Value.StartsWith("{@time") ? Time(m.Groups[1].Value) : m.Value)));
        }
    }

    /// <summary>
    /// {k}: part k of args (0 = all of them); {@XXXXXXk}: part k of the client's last command XXXXXX;
    /// either with ":a-b" is its characters a to b-1 (":a-" to its end).
    /// </summary>
    static string Part(string name, string args, Dictionary<string, string> said)
    {
        string[] range = name.Split(':', '-');
        if (range.Length == 3)
        {
            string whole = Part(range[0], args, said);
            int a = int.Parse(range[1]), b = range[2] == "" ? whole?.Length ?? 0 : int.Parse(range[2]);
            return whole == null || b > whole.Length || a > b ? null : whole.Substring(a, b - a);
        }
        if (name.StartsWith("@") && name.Length >= 7)
        {
            lock (said) if (!said.TryGetValue(name.Substring(1, 6), out args)) return null;
            name = name.Length > 7 ? name.Substring(7) : "0";
        }
        if (!int.TryParse(name, out int k)) return null;
        string[] parts = args.Split('|');
        return k == 0 ? args : k <= parts.Length ? parts[k - 1] : null;
    }

    /// <summary>One frame: [int32 little-endian length][UTF-8 body].</summary>
    static bool Send(TcpClient c, string body)
    {
        byte[] data = Encoding.UTF8.GetBytes(body);
        byte[] frame = new byte[4 + data.Length];
        BitConverter.TryWriteBytes(frame, data.Length);
        if (!BitConverter.IsLittleEndian) Array.Reverse(frame, 0, 4);
        data.CopyTo(frame, 4);
        try
        {
            lock (c) c.GetStream().Write(frame, 0, frame.Length);
            Log((body.Length > 80 ? body.Substring(0, 80) + "..." : body) + " sent");
            return true;
        }
        catch (Exception e) when (e is IOException || e is InvalidOperationException || e is ObjectDisposedException) { return false; }
    }
}
