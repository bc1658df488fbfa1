// Stand-in for the game's servers, not the servers themselves: one small HTTP server on 127.0.0.1.
// sdk/game.php is the ranking: it keeps each token's best score and gives a new player a new token.
// sdk/service.php is the mediation: it answers from mediation-panel.json, which plays the panel.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

public class StandInServer : IDisposable
{
	public readonly string url;
	private readonly HttpListener listener = new HttpListener();
	private readonly JsonElement panel;
	private readonly Dictionary<string, (string name, long points)> players = new Dictionary<string, (string, long)>();

	public StandInServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		panel = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "mediation-panel.json"))).RootElement;
		listener.Prefixes.Add(url + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			using (HttpListenerResponse response = context.Response)
			{
				try
				{
					Dictionary<string, string> form = new StreamReader(context.Request.InputStream).ReadToEnd()
						.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split('=', 2))
						.ToDictionary(pair => Unescape(pair[0]), pair => pair.Length > 1 ? Unescape(pair[1]) : string.Empty);
					string path = context.Request.Url.AbsolutePath;
					object reply = path == "/sdk/game.php" ? Ranking(form) : path == "/sdk/service.php" ? Mediation(form) : null;
					if (reply == null)
						response.StatusCode = 404;
					else
						response.OutputStream.Write(JsonSerializer.SerializeToUtf8Bytes(reply));
				}
				catch (Exception)
				{
					response.StatusCode = 400;
				}
			}
		}
	}

	private static string Unescape(string value)
	{
		return Uri.UnescapeDataString(value.Replace('+', ' '));
	}

	private object Ranking(Dictionary<string, string> form)
	{
		long points = long.Parse(form["tot"]);
		string token = form.GetValueOrDefault("token");
		if (string.IsNullOrEmpty(token))
			token = Guid.NewGuid().ToString("N");
		if (players.TryGetValue(token, out var known))
			points = Math.Max(points, known.points);
		players[token] = (form["name"], points);
		var ranking = players.OrderByDescending(p => p.Value.points).ToList();
		return new
		{
			status = "ok",
			token,
			pos = (ranking.FindIndex(p => p.Key == token) + 1).ToString(),
			ranking = ranking.Select(p => new { nombre = p.Value.name, p.Value.points })
		};
	}

	// An unknown zone has an empty table.
	private object Mediation(Dictionary<string, string> form)
	{
		if (form.ContainsKey("getConfig"))
			return new { status = "ok", data = panel.GetProperty("sdks") };
		bool known = panel.GetProperty("zones").TryGetProperty(form.GetValueOrDefault("id_zone", string.Empty), out JsonElement ads);
		return new { status = "ok", ads = known ? (object)ads : new object[0] };
	}
}
