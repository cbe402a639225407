using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace Welrinor
{
	/// <summary>
	/// Fetches an image and hands it back on the frame loop, only when the bytes are an image.
	/// </summary>
	public class DownloadImage : WelrinorSingleton<DownloadImage>
	{
		private static readonly HttpClient client = new HttpClient();

		public void DownloadValid(string url, Action<Texture2D> onLoaded, bool logFailure)
		{
			StartCoroutine(Download(url, onLoaded, logFailure));
		}

		private IEnumerator Download(string url, Action<Texture2D> onLoaded, bool logFailure)
		{
			Task<byte[]> fetch = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : client.GetByteArrayAsync(url);
			while (!fetch.IsCompleted)
				yield return null;

			Texture2D texture = new Texture2D(2, 2);
			// Status is tested first, so Result is read only from a task that finished. A faulted
			// or cancelled task, or bytes that LoadImage cannot decode, leave onLoaded uncalled.
			if (fetch.Status == TaskStatus.RanToCompletion && texture.LoadImage(fetch.Result))
			{
				texture.name = url;
				onLoaded(texture);
			}
			else if (logFailure)
			{
				WelrinorLog.Warn("Image not loaded: " + url);
			}
		}
	}
}
