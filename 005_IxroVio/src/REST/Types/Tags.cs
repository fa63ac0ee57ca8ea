/*
 * Tag dictionary entry with id, key, name and description.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	class Tags
	{
		public class GetListResult
		{
			public int id { get; set; }
			public string key { get; set; }
			public string name { get; set; }
			public string description { get; set; }
		}
	}
}
