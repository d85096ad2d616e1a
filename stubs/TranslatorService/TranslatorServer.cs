// Stand-in for the online translation service: issues access tokens for a client's credentials
// and translates word by word through glossary.tsv, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace TranslatorService
{
	public class TranslatorServer
	{
		const int TOKEN_SECONDS = 600;
		// The language codes the app lists.
		static readonly HashSet<string> languages = new HashSet<string> {
			"ar", "bg", "ca", "zh-CHS", "zh-CHT", "cs", "da", "nl", "en", "et", "fi", "fr", "de", "el", "ht",
			"he", "hi", "mww", "hu", "id", "it", "ja", "tlh", "tlh-Qaak", "ko", "lv", "lt", "ms", "mt", "no",
			"fa", "pl", "pt", "ro", "ru", "sk", "sl", "es", "sv", "th", "tr", "uk", "ur", "vi", "cy",
		};

		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>();
		private readonly string[] glossaryLanguages;
		private readonly List<string[]> glossary = new List<string[]>();

		public TranslatorServer(int port)
		{
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			string file = Path.Combine(AppContext.BaseDirectory, "glossary.tsv");
			string[] lines = File.ReadAllLines(file);
			glossaryLanguages = lines[0].Split('\t');
			for (int i = 1; i < lines.Length; i++) {
				if (lines[i].Length > 0)
					glossary.Add(lines[i].Split('\t'));
			}
		}

		public void Start()
		{
			listener.Start();
			Task.Run(async () => {
				while (listener.IsListening) {
					HttpListenerContext context;
					try {
						context = await listener.GetContextAsync();
					} catch (Exception) {
						return;
					}
					Handle(context);
				}
			});
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			string body = null;
			if (request.HttpMethod == "POST" && path == "/v2/OAuth2-13/") {
				string form;
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) {
					form = reader.ReadToEnd();
				}
				body = IssueToken(HttpUtility.ParseQueryString(form));
			} else if (request.HttpMethod == "GET" && path == "/V2/Http.svc/Translate") {
				body = Translate(request.Headers["Authorization"], HttpUtility.ParseQueryString(request.Url.Query));
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Bad request");
			context.Response.StatusCode = body == null ? 400 : 200;
			context.Response.ContentType = body != null && body.StartsWith("{") ? "application/json" : "text/xml";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		// The JSON reply with a new token, or null for a bad request.
		private string IssueToken(NameValueCollection form)
		{
			// Any non-empty client id and secret get a token here, while the real service checks
			// them against registered credentials.
			if (form["grant_type"] != "client_credentials" || string.IsNullOrEmpty(form["client_id"]) || string.IsNullOrEmpty(form["client_secret"]))
				return null;
			string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
			lock (tokens) {
				tokens[token] = DateTime.UtcNow.AddSeconds(TOKEN_SECONDS);
			}
			return JsonSerializer.Serialize(new Dictionary<string, string> {
				{ "token_type", "http://schemas.xmlsoap.org/ws/2009/11/swt-token-profile-1.0#SWT" },
				{ "access_token", token },
				{ "expires_in", TOKEN_SECONDS.ToString() },
				{ "scope", form["scope"] ?? "" },
			});
		}

		// The translation as XML, or null for an unknown or expired token or an unlisted language.
		private string Translate(string authorization, NameValueCollection query)
		{
			const string BEARER = "Bearer ";
			DateTime expires;
			bool known;
			lock (tokens) {
				known = authorization != null && authorization.StartsWith(BEARER)
					&& tokens.TryGetValue(authorization.Substring(BEARER.Length), out expires) && expires > DateTime.UtcNow;
			}
			string from = query["from"], to = query["to"];
			if (!known || from == null || to == null || !languages.Contains(from) || !languages.Contains(to))
				return null;
			int fromColumn = Array.IndexOf(glossaryLanguages, from);
			int toColumn = Array.IndexOf(glossaryLanguages, to);
			List<string> words = new List<string>();
			// Each space-separated word is looked up alone and the results are rejoined with
			// single spaces, unlike the real service, which translates the whole text.
			foreach (string word in (query["text"] ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
				words.Add(TranslateWord(word, fromColumn, toColumn));
			return "<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">" + SecurityElement.Escape(string.Join(" ", words)) + "</string>";
		}

		private string TranslateWord(string word, int fromColumn, int toColumn)
		{
			// A listed language with no glossary column leaves each word as given, where the real
			// service would translate it.
			if (fromColumn < 0 || toColumn < 0)
				return word;
			foreach (string[] entry in glossary) {
				if (string.Equals(entry[fromColumn], word, StringComparison.OrdinalIgnoreCase))
					return entry[toColumn];
			}
			return word;
		}
	}
}
