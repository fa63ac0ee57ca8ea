/*
 * MIME type names and the result of uploading a media file.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	public class Media
	{
		/// <summary>
		/// Names stand for MIME types, with "__" in place of "/", since an identifier cannot
		/// contain a slash.
		/// </summary>
		public enum MimeType
		{
			application__pdf,
			image__jpeg,
			image__png,
			image__gif,
			image__webp
		}

		/// <summary>
		/// For example, image__jpeg gives "image/jpeg". HttpCommand uses this to set the request
		/// Content-Type.
		/// </summary>
		public static string GetMimeTypeAsString(MimeType mimeType)
		{
			return mimeType.ToString("F").Replace("__", "/");
		}

		public class CreateResult
		{
			/// <summary>
			/// Identifier of the stored file, as returned by the server.
			/// </summary>
			public string uuid { get; set; }
			public string name { get; set; }
			public string type { get; set; }
		}
	}
}
