// Stands in for the game's server on 127.0.0.1: POST feedback/ stores the form, POST promo/ redeems
// a code from the codes file, GET timestamp/ answers the Unix time.
// Usage: GameServer [port=8640] [codes file=codes.txt] [feedback file=feedback.txt]
// Codes file lines: code,amount,yyyy-MM-dd (last day valid); a redeemed code gets ",redeemed" added.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

static class Program
{
    static string codesFile;
    static string feedbackFile;

    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8640;
        codesFile = args.Length > 1 ? args[1] : "codes.txt";
        feedbackFile = args.Length > 2 ? args[2] : "feedback.txt";

        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/ (codes: " + codesFile + ", feedback: " + feedbackFile + ")");

        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            int status = 200;
            string body = "";
            try
            {
                string path = context.Request.Url.AbsolutePath.Trim('/');
                string method = context.Request.HttpMethod;
                if (path == "timestamp" && method == "GET")
                    body = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
                else if (path == "feedback" && method == "POST")
                    SaveFeedback(ReadForm(context.Request));
                else if (path == "promo" && method == "POST")
                    body = Redeem(ReadForm(context.Request).GetValueOrDefault("promo", ""));
                else if (path == "timestamp" || path == "feedback" || path == "promo")
                    { status = 405; body = "Method Not Allowed"; }
                else
                    { status = 404; body = "Not Found"; }
            }
            catch (Exception e)
            {
                status = 500;
                body = "Server Error";
                Console.Error.WriteLine(e);
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + status + " " + body);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    static Dictionary<string, string> ReadForm(HttpListenerRequest request)
    {
        var form = new Dictionary<string, string>();
        string text;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            text = reader.ReadToEnd();
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
            form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
        return form;
    }

    // One block per submission: a UTC time line, then one key=value line per field (line breaks
    // inside a value written as \n), then a blank line.
    static void SaveFeedback(Dictionary<string, string> form)
    {
        var block = new StringBuilder();
        block.Append("--- ").Append(DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)).Append('\n');
        foreach (var field in form)
            block.Append(field.Key).Append('=').Append(field.Value.Replace("\r", "").Replace("\n", "\\n")).Append('\n');
        block.Append('\n');
        File.AppendAllText(feedbackFile, block.ToString());
    }

    static string Redeem(string code)
    {
        code = code.Trim();
        string[] lines = File.Exists(codesFile) ? File.ReadAllLines(codesFile) : new string[0];
        for (int i = 0; i < lines.Length; i++)
        {
            string[] parts = lines[i].Split(',');
            if (lines[i].TrimStart().StartsWith("#") || parts.Length < 3 || code.Length == 0
                || !string.Equals(parts[0].Trim(), code, StringComparison.OrdinalIgnoreCase))
                continue;
            if (parts.Length > 3 && parts[3].Trim() == "redeemed")
                return "USED";
            DateTime expiry = DateTime.ParseExact(parts[2].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (DateTime.Today > expiry)
                return "EXPIRED";
            int amount = int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
            lines[i] = lines[i].TrimEnd() + ",redeemed";
            File.WriteAllLines(codesFile, lines);
            return amount.ToString(CultureInfo.InvariantCulture);
        }
        return "INVALID";
    }
}
