// Stand-in for the Unity engine's WWW download: a real HTTP GET. The setting WWW_BASE_URL (an
// environment variable such as http://127.0.0.1:8080) replaces the scheme and host of every request,
// so downloads come from this machine.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> download;
		string failure;

		public WWW(string url)
		{
			string root = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(root) && Uri.TryCreate(url, UriKind.Absolute, out Uri u))
				url = root.TrimEnd('/') + u.PathAndQuery;
			Debug.Log("WWW GET " + url);
			download = Get(url);
		}

		async Task<byte[]> Get(string url)
		{
			try
			{
				HttpResponseMessage response = await http.GetAsync(url);
				if (response.IsSuccessStatusCode) return await response.Content.ReadAsByteArrayAsync();
				failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			return new byte[0];
		}

		internal void Wait() { download.Wait(); }

		public string error { get { Wait(); return failure; } }
		public byte[] bytes { get { return download.Result; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>A PNG gives the texture its width and height; anything else leaves it as it is.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			byte[] b = bytes;
			if (b.Length < 24 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return;
			texture.width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
			texture.height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
		}
	}
}
