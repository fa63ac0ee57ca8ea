using BrariVio;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace Broker.HttpDebugger
{
    /// <summary>
    /// Logs HTTP requests and their responses when the setting HttpDebug is "1", to HttpDebug.log.txt
    /// beside the program. A request gets a new id, which its response is logged under. Reads only the
    /// method, address, headers and status, never a stream, and never throws.
    /// </summary>
    public static class HttpDebugger
    {
        static long lastId;
        static readonly object fileLock = new object();

        public static string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HttpDebug.log.txt");

        public static long DebugRequest(object sender, HttpWebRequest request, string body)
        {
            return Log(sender, Interlocked.Increment(ref lastId), "request", () => $"{request.Method} {request.RequestUri}\r\n{request.Headers}", body);
        }

        public static long DebugRequest(object sender, string url, HttpRequestMessage request, string body)
        {
            return Log(sender, Interlocked.Increment(ref lastId), "request", () => $"{request?.Method} {url}\r\n{request?.Headers}", body);
        }

        public static void DebugResponse(object sender, long id, object response, string body)
        {
            Log(sender, id, "response", () =>
            {
                if (response is HttpWebResponse web)
                    return $"{(int)web.StatusCode} {web.StatusDescription}\r\n{web.Headers}";
                if (response is HttpResponseMessage message)
                    return $"{(int)message.StatusCode} {message.ReasonPhrase}\r\n{message.Headers}";
                return "(no response)";
            }, body);
        }

        static long Log(object sender, long id, string kind, Func<string> describe, string body)
        {
            try
            {
                if (Settings.GetBool("HttpDebug"))
                {
                    var text = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] #{id} {kind} ({sender?.GetType().Name})\r\n{describe()}\r\n{body}\r\n";
                    lock (fileLock)
                    {
                        File.AppendAllText(LogFile, text);
                    }
                }
            }
            catch
            {
            }
            return id;
        }
    }
}
