/*
 * Collects per-id command outcomes; HasErrors reports whether any result has success false, and
 * Append merges another collection's results into this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Broker.BrokerTypes
{
	public class CommandResults
	{
		public List<CommandResult> Results { get; set; }

		public CommandResults()
		{
			Results = new List<CommandResult>();
		}

		public bool HasErrors()
		{
			// An empty list counts as having no errors.
			return Results.Where(r => r.success == false).Any();
		}

		public void Append(CommandResults results)
		{
			Results.AddRange(results.Results);
		}
	}

    public class CommandResult
    {
        public long id { get; set; }

        public bool success { get; set; }

        public string message { get; set; }

        public override string ToString()
        {
            if (success)
            {
                return String.Format("#{0}: {1}", id, message);
            }

            // Failed results are prefixed with the error label; successful ones show only id and
            // message.
            return String.Format("Błąd: #{0}: {1}", id, message);
        }
    }
}
