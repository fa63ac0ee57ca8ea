/*
 * Result of the whoami check: the client id, name and validTo date of the current access.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	class Test
	{
		public class WhoamiResult
		{
			public Content content { get; set; }
			public int totalCount { get; set; }

			public class Content
			{
				public int clientId { get; set; }
				public string name { get; set; }
				/// <summary>
				/// Date until which the access is valid.
				/// </summary>
				public DateTime validTo { get; set; }
			}
		}
	}
}
