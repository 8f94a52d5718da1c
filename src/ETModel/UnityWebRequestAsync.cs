/*
 * Wraps a UnityWebRequest GET as a Task. DownloadAsync creates tcs and sends the request, and the
 * per-frame Update then polls the request and completes tcs with a WebRequestResponse on cancel,
 * error or success. DownloadAsync must run before Update, because Update reads Request and tcs
 * without null checks.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace ETModel
{
	public class UnityWebRequestAsync : Component
	{
		public UnityWebRequest Request;
		public bool isCancel;
		public TaskCompletionSource<WebRequestResponse> tcs;

		public override void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}

			base.Dispose();

			this.Request?.Dispose();
			this.Request = null;
			this.isCancel = false;
		}

		public float Progress
		{
			get
			{
				if (this.Request == null)
				{
					return 0f;
				}

				return this.Request.downloadProgress;
			}
		}

		public ulong ByteDownloaded
		{
			get
			{
				if (this.Request == null)
				{
					return 0;
				}

				return this.Request.downloadedBytes;
			}
		}

		public void Update()
		{
			// A cancel is reported as a failure with the current response code and an empty error.
			if (this.isCancel)
			{
				this.tcs.SetResult(new WebRequestResponse(false, Request.responseCode, ""));
				return;
			}

			if (!this.Request.isDone)
			{
				return;
			}

			if (!string.IsNullOrEmpty(this.Request.error))
			{
				Log.Error(this.Request.error + "  " + this.Request.responseCode + "  " + this.Request.url);
				this.tcs.SetResult(new WebRequestResponse(false, Request.responseCode, Request.error));
				return;
			}

			this.tcs.SetResult(new WebRequestResponse(true, Request.responseCode, ""));
		}

		public Task<WebRequestResponse> DownloadAsync(string url)
		{
			this.tcs = new TaskCompletionSource<WebRequestResponse>();
			// Only spaces are escaped here; for example, "a b.txt" becomes "a%20b.txt".
			url = url.Replace (" ", "%20");
			Log.Info ("DownloadAsync: " + url);
			this.Request = UnityWebRequest.Get(url);
			this.Request.SendWebRequest();
			return this.tcs.Task;
		}
	}
}
