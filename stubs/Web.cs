// Stand-in for Unity's WWW and WWWForm, not Unity itself: a real form POST over HTTP, sent when the
// WWW is made. The setting WWW_SERVER (for example http://127.0.0.1:8765) takes the place of the
// URL's scheme and host, so that requests reach the stand-in server on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); }
		}
	}

	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public readonly string text = string.Empty;
		// Null on success.
		public readonly string error;

		public WWW(string url, WWWForm form) : this(url, form.data, new Dictionary<string, string>())
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			string server = Environment.GetEnvironmentVariable("WWW_SERVER");
			if (!string.IsNullOrEmpty(server))
				url = server.TrimEnd('/') + new Uri(url).PathAndQuery;
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
			request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
			// Each request on a connection of its own, as a stand-in server may have gone since.
			request.Headers.ConnectionClose = true;
			foreach (KeyValuePair<string, string> header in headers)
				request.Headers.TryAddWithoutValidation(header.Key, header.Value);
			try
			{
				using (HttpResponseMessage response = client.Send(request))
				{
					text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
