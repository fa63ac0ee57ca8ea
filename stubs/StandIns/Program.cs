// Stand-in for the remote shop, marketplace and update servers that can't be reached here: one HttpListener on
// 127.0.0.1 serving every API under a path prefix of its own (one file per API, each a subclass of Api). Each API
// keeps its data in memory, starting from its section of the seed file (a JSON object keyed by the API's Name).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace StandIns
{
    public abstract class Api
    {
        /// <summary>The seed section's key; the path prefix is "/" + Name + "/".</summary>
        public abstract string Name { get; }

        public abstract void Seed(JObject seed);

        /// <summary>Answers one request; path is what follows the prefix, without the query.</summary>
        public abstract void Handle(HttpListenerContext context, string path);

        protected static string ReadBody(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
                return reader.ReadToEnd();
        }

        protected static void Reply(HttpListenerContext context, int status, string body, string contentType = "application/json")
        {
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        protected static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>A refusal of a SOAP API, answered as a SOAP fault.</summary>
        protected class Fault : Exception
        {
            public Fault(string message) : base(message) { }
        }

        /// <summary>The operation element of a SOAP request: the first child of its Body.</summary>
        protected static XElement SoapCall(HttpListenerContext context)
        {
            return XDocument.Parse(ReadBody(context)).Root.Element(Soap + "Body").Elements().First();
        }

        /// <summary>Answers with a SOAP envelope (its namespace under the API's prefix) around the body, or with a fault.</summary>
        protected static void ReplySoap(HttpListenerContext context, string prefix, XElement body, Fault fault = null, string faultCode = null)
        {
            if (fault != null)
                body = new XElement(Soap + "Fault", new XElement("faultcode", faultCode), new XElement("faultstring", fault.Message));
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + prefix, Soap), new XElement(Soap + "Body", body));
            Reply(context, fault == null ? 200 : 500, envelope.ToString(SaveOptions.DisableFormatting), "text/xml");
        }

        protected static void ReplyJson(HttpListenerContext context, int status, object value)
        {
            Reply(context, status, value is JToken token ? token.ToString(Formatting.None) : JsonConvert.SerializeObject(value));
        }
    }

    public sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Api[] apis;
        public readonly int Port;
        public string BaseUrl => $"http://127.0.0.1:{Port}";

        public Server(int port, JObject seed)
        {
            Port = port == 0 ? FreePort() : port;
            apis = typeof(Api).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Api)) && !t.IsAbstract)
                .Select(t => (Api)Activator.CreateInstance(t)).ToArray();
            foreach (var api in apis)
                api.Seed(seed?[api.Name] as JObject ?? new JObject());
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            listener.BeginGetContext(Accept, null);
        }

        public static Server Start(int port, string seedFile)
        {
            return new Server(port, seedFile == null ? null : JObject.Parse(File.ReadAllText(seedFile)));
        }

        public T Get<T>() where T : Api => apis.OfType<T>().First();

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // BeginGetContext rather than a blocking GetContext loop: under Mono GetContext doesn't return when the
        // listener is closed.
        void Accept(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(Accept, null);
            }
            catch
            {
                return;
            }
            Dispatch(context);
        }

        void Dispatch(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var api = apis.FirstOrDefault(a => path.StartsWith("/" + a.Name + "/", StringComparison.OrdinalIgnoreCase));
            try
            {
                if (api == null)
                    throw new InvalidOperationException("no stand-in for " + path);
                lock (api)
                    api.Handle(context, path.Substring(api.Name.Length + 2));
            }
            catch (Exception e)
            {
                try
                {
                    context.Response.StatusCode = 500;
                    var bytes = Encoding.UTF8.GetBytes(e.Message);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch { }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    static class Program
    {
        /// <summary>StandIns.exe &lt;port&gt; [seed.json]: serves until the process is ended; the SMTP stand-in listens on port + 1.</summary>
        static void Main(string[] args)
        {
            using (var server = Server.Start(int.Parse(args[0]), args.Length > 1 ? args[1] : null))
            using (var smtp = new SmtpStandIn(server.Port + 1))
            {
                Console.WriteLine("Stand-ins listening on " + server.BaseUrl);
                Console.WriteLine("SMTP stand-in listening on 127.0.0.1:" + smtp.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
