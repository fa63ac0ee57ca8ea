/*
 * Holds where an uploaded image is located and when that location expires.
 */
using System;

namespace AllegroClient.REST_Types
{
	class UploadImageResult
	{
		public DateTime? expiresAt { get; set; }
		public string location { get; set; }
	}
}
