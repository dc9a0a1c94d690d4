using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Net;

namespace GalroZa {
	/// <summary>
	/// Holds the status, headers and body of one HTTP response.
	/// </summary>
	public class HttpFetchResponse {
		private int statusCode;
		private string statusDesc;
		private string content;

		/// <summary>
		/// Headers stays null unless it is assigned.
		/// </summary>
		public System.Net.WebHeaderCollection Headers;

		public int StatusCode {
			get => statusCode;
			set=>statusCode=value;
		}
		public string StatusDesc {
			get => statusDesc;
			set => statusDesc = value;
		}

		public string Content {
			get => content;
			set => content = value;
		}

		public HttpFetchResponse(int statusCode, WebHeaderCollection headers, string content) {
			this.statusCode = statusCode;
			this.Headers = headers;
			this.content = content;
		}

		/// <summary>
		/// A failed request: errorMsg is kept as the status description when none is given.
		/// </summary>
		public HttpFetchResponse(int statusCode, WebHeaderCollection headers, string content, string statusDesc, string errorMsg) : this(statusCode, headers, content) {
			this.statusDesc = statusDesc ?? errorMsg;
		}

		/// <summary>
		/// JSON of the status, description, content and headers, for the script side.
		/// </summary>
		public override string ToString() {
			var headers = new JObject();
			if (Headers != null) {
				foreach (string key in Headers.AllKeys) {
					headers[key] = Headers[key];
				}
			}
			return new JObject {
				["StatusCode"] = StatusCode,
				["StatusDesc"] = StatusDesc,
				["Content"] = Content,
				["Headers"] = headers,
			}.ToString(Formatting.None);
		}
	}
}
