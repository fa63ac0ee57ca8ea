/*
 * Error body that GetCommand reads when a response starts with a message key.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace IxroVio.REST.Types
{
	class ServerError
	{
		/// <summary>
		/// Text appended to the exception message thrown by GetCommand.
		/// </summary>
		public string message { get; set; }
	}
}
