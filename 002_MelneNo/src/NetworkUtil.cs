using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace MelneNo
{
	/// <summary>
	/// Sends HTTP requests off the update loop and hands the reply's body, or null when the
	/// request fails, to the caller's HttpInterface.
	/// </summary>
	public class NetworkUtil
	{
		// Where set, each URL's scheme, host and port are swapped for this server's.
		const string SERVER_SETTING = "MELNENO_SERVER";
		private static NetworkUtil _instance;
		private readonly HttpClient client = new HttpClient();

		private NetworkUtil()
		{
		}

		public static NetworkUtil getInstance()
		{
			if (null == _instance) {
				_instance = new NetworkUtil();
			}
			return _instance;
		}

		public void httpGet(string url, int key, string accessToken, HttpInterface callback)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, serverUrl(url));
			request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + accessToken);
			send(request, key, callback);
		}

		/// <summary>
		/// Posts the form as key=value pairs joined by "&amp;"; the caller encodes what needs it.
		/// </summary>
		public void httpPost(string url, int key, Dictionary<string, object> form, HttpInterface callback)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> pair in form) {
				pairs.Add(pair.Key + "=" + pair.Value);
			}
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, serverUrl(url));
			request.Content = new StringContent(string.Join("&", pairs), Encoding.UTF8, "application/x-www-form-urlencoded");
			send(request, key, callback);
		}

		private string serverUrl(string url)
		{
			string server = Environment.GetEnvironmentVariable(SERVER_SETTING);
			if (string.IsNullOrEmpty(server)) {
				return url;
			}
			return new Uri(server).GetLeftPart(UriPartial.Authority) + new Uri(url).PathAndQuery;
		}

		private void send(HttpRequestMessage request, int key, HttpInterface callback)
		{
			Task.Run(async () => {
				string body = null;
				try {
					HttpResponseMessage response = await client.SendAsync(request);
					if (response.IsSuccessStatusCode) {
						body = await response.Content.ReadAsStringAsync();
					}
				} catch (Exception e) {
					Console.WriteLine("http request failed: " + e.Message);
				}
				callback.httpCallBack(key, body, null);
			});
		}
	}
}
