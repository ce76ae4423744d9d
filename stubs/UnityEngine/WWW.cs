// Stand-in for the Unity engine (UnityEngine.WWW): a real HTTP GET in the background. With WWW_REDIRECT=http://host:port every
// request goes to that base with the same path and query. Results land at the start of a frame (EngineHost.step waits for
// outstanding requests, at most 2 s each, then fails them), so the frame a coroutine resumes in does not depend on timing.
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed partial class WWW
	{
		const int budgetMs = 2000;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(budgetMs + 500) };
		readonly Task<HttpResponseMessage> request;
		readonly Stopwatch age = Stopwatch.StartNew();
		bool done;
		byte[] body = new byte[0];
		string failure;

		public WWW(string url)
		{
			string target = url;
			string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
			if (!string.IsNullOrEmpty(redirect) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
				target = redirect.TrimEnd('/') + new Uri(url).PathAndQuery;
			try { request = client.GetAsync(target); }
			catch (Exception e) { finish("Failed: " + e.Message); return; }
			EngineHost.requests.Add(this);
		}

		internal bool isDone { get { return done; } }
		/// Null on success; the failure or the non-2xx status otherwise.
		public string error { get { return done ? failure : null; } }
		public string text { get { return Encoding.UTF8.GetString(body); } }

		/// Waits for every outstanding request (each at most 2 s from its start) and records its result.
		internal static void awaitAll()
		{
			foreach (WWW w in EngineHost.requests.ToArray()) w.settle();
			EngineHost.requests.Clear();
		}

		void settle()
		{
			if (done) return;
			long left = budgetMs - age.ElapsedMilliseconds;
			try
			{
				if (!request.Wait(TimeSpan.FromMilliseconds(Math.Max(0, left)))) { finish("Request timed out"); return; }
				HttpResponseMessage response = request.Result;
				if (!response.IsSuccessStatusCode) { finish((int)response.StatusCode + " " + response.ReasonPhrase); return; }
				Task<byte[]> read = response.Content.ReadAsByteArrayAsync();
				if (!read.Wait(TimeSpan.FromMilliseconds(Math.Max(0, budgetMs - age.ElapsedMilliseconds)))) { finish("Request timed out"); return; }
				body = read.Result;
				finish(null);
			}
			catch (AggregateException e) { finish("Failed: " + (e.InnerException ?? e).Message); }
		}

		void finish(string err) { failure = err; done = true; }
	}
}
