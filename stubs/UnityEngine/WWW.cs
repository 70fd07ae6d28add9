// Stand-in for the Unity engine (not rebuilt here): WWW, a download. http(s) URLs are fetched for real in the
// background; file URLs are read at once. A coroutine that yields it waits until isDone.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			if (url.StartsWith("http://") || url.StartsWith("https://")) download = Task.Run(() => http.GetByteArrayAsync(url));
			else
				try { download = Task.FromResult(File.ReadAllBytes(new Uri(url).LocalPath)); }
				catch (Exception e) { download = Task.FromException<byte[]>(e); }
		}

		public bool isDone => download.IsCompleted;
		/// <summary>The downloaded bytes; empty until done or on an error.</summary>
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		public string error => download.IsFaulted ? download.Exception.GetBaseException().Message : null;
	}
}
