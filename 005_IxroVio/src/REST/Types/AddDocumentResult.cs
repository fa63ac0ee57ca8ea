/*
 * Result returned after a document is added, with its id, external id, number and type.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	public class AddDocumentResult
	{
		public int id { get; set; }
		public string idExternal { get; set; }
		public string number { get; set; }
		public int type { get; set; }
	}
}
