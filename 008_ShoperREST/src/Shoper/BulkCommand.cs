/*
 * Describes one operation of a bulk request, serialized to JSON with its method as a text verb, a
 * full REST path, a body and a fresh GUID id.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ShoperREST.Shoper
{
    public class BulkCommand
    {
        public enum Method
        {
            PUT,
            POST,
            DELETE
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public Method method { get; private set; }
        public string path { get; private set; }
        public object body { get; private set; }

        // rest client ignores this
        public string id { get; private set; }

        // and this. both are used internally to differentiate objects
        [JsonIgnore]
        public long local_id { get; set; }

        public BulkCommand(Method method, string path, object body)
        {
            this.method = method;
            // Strips leading slashes and prefixes the API root, so products/5 and /products/5 both
            // become /webapi/rest/products/5.
            this.path = "/webapi/rest/" + path.TrimStart('/');
            this.body = body;

            id = Guid.NewGuid().ToString();
        }
    }
}
