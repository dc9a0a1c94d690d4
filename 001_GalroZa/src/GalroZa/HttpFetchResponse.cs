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

		public override string ToString() {
			return null;
		}
	}
}
