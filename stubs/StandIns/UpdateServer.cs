// Stand-in for the update server that ObroRia.VelneBex asks (check.php, check-beta.php), under /updates/.
// The server decides on the licence key sent as "key"; this stand-in can't check one, so it refuses every check
// (HTTP 403, which the updater reports as a failed check) and never hands out a download.
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace StandIns
{
    public sealed class UpdateServer : Api
    {
        public override string Name => "updates";

        /// <summary>Nothing to hold: with every check refused there are no packages to offer.</summary>
        public override void Seed(JObject seed) { }

        public override void Handle(HttpListenerContext context, string path)
        {
            if (path != "check.php" && path != "check-beta.php")
            {
                Reply(context, 404, "no such address: " + path, "text/plain");
                return;
            }
            var query = context.Request.QueryString;
            if (string.IsNullOrEmpty(query["product"]) || !Version.TryParse(query["currentVersion"], out _))
            {
                Reply(context, 400, "product and currentVersion are required", "text/plain");
                return;
            }
            Reply(context, 403, "Licence not confirmed for " + query["product"] + ": no update is offered.", "text/plain");
        }
    }
}
