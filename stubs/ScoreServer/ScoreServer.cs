// Stand-in for the game's high-score server: a small HTTP program on the port given on its
// command line. It keeps posted scores in memory, the best one for each unique id, and answers
// the two calls that HighScoreManager makes. Its prefix http://*:PORT/ also takes requests in
// proxy form, so the game reaches it through the setting http_proxy=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public static class ScoreServer
{
    static void Main(string[] args)
    {
        Start(int.Parse(args[0]));
        Console.WriteLine("Score server listening on port " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        Dictionary<string, (string name, int score)> scores = new Dictionary<string, (string, int)>();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer(context.Request, scores)));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        return listener;
    }

    static object answer(HttpListenerRequest request, Dictionary<string, (string name, int score)> scores)
    {
        string id = request.QueryString["UniqID"] ?? "";
        lock (scores)
        {
            if (request.Url.AbsolutePath == "/Walk/postScore.php")
            {
                int score;
                (string name, int score) old;
                if (!int.TryParse(request.QueryString["score"], out score))
                {
                    return new { status = "Error" };
                }
                if (!scores.TryGetValue(id, out old) || score > old.score)
                {
                    scores[id] = (request.QueryString["name"], score);
                }
                return new { status = "Success" };
            }
            if (request.Url.AbsolutePath == "/Walk/getAllScore.php")
            {
                var best = scores.Values.OrderByDescending(s => s.score).Select(s => new { name = s.name, score = s.score });
                (string name, int score) me;
                bool known = scores.TryGetValue(id, out me);
                int rank = known ? scores.Values.Count(s => s.score > me.score) + 1 : 0;
                return new { status = "Success", result = new { globalScore = best }, me = new { name = me.name ?? "", rank = rank } };
            }
            return new { status = "Error" };
        }
    }
}
