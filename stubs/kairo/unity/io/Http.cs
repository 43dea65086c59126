// Stand-in for the maker's HTTP client (kairo.unity.io.Http): a GET, or a POST of the given
// bytes, answered with the reply's bytes. A reply other than success keeps its status as the
// error code and its body as the error text, and is thrown as an IOException "<code> <reason>"
// (e.g. "404 Not Found"); a failed connection leaves the code 0.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace kairo.unity.io
{
	public static partial class Http
	{
		private static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private static int errorCode_;
		private static string errorText_ = "";

		public static byte[] Connect(string url, byte[] body, bool post)
		{
			errorCode_ = 0;
			errorText_ = "";
			using HttpRequestMessage request = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, url);
			if (post) request.Content = new ByteArrayContent(body ?? new byte[0]);
			try
			{
				using HttpResponseMessage response = client_.Send(request);
				byte[] data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (response.IsSuccessStatusCode) return data;
				errorCode_ = (int)response.StatusCode;
				errorText_ = Encoding.UTF8.GetString(data);
				throw new IOException(errorCode_ + " " + response.ReasonPhrase);
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
			{
				errorText_ = "通信に失敗しました";
				throw new IOException(e.Message, e);
			}
		}

		public static int GetErrorCode() { return errorCode_; }
		public static string GetErrorText() { return errorText_; }
	}
}
