/*
 * GetAsync, PostAsync and PatchAsync all pass into SendAsync. SendAsync first awaits a slot from
 * WaitForTurn, then builds and sends one HttpRequestMessage and returns the reply text. The
 * throttle keeps a queue of recent start times guarded by a one-slot semaphore, so waiting callers
 * pass through it one at a time. The static SendAndDeserialize helpers wrap any send delegate and
 * parse its JSON text into T.
 */
using Broker.BrokerTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Broker.Infrastructure
{
    /// <summary>
    /// One HttpClient over HttpGatewayOptions: paths are relative to BaseAddress, every request carries the
    /// authorization and default headers, at most MaxRequestPerMinute requests start in any 60 seconds (0 = no
    /// limit), and a reply with a non-success status throws an HttpRequestException whose message holds the
    /// status and the body. Safe for concurrent calls.
    /// </summary>
    public class HttpGateway : IDisposable
    {
        static readonly HttpMethod Patch = new HttpMethod("PATCH");

        readonly HttpClient client;
        readonly int maxRequestPerMinute;
        /// <summary>Start times of the requests of the last minute, oldest first.</summary>
        readonly Queue<DateTime> started = new Queue<DateTime>();
        /// <summary>
        /// Lets only one caller at a time read and change started, since Queue is not thread-safe
        /// by itself.
        /// </summary>
        readonly SemaphoreSlim throttle = new SemaphoreSlim(1, 1);

        public HttpGateway(HttpGatewayOptions options)
        {
            var handler = new HttpClientHandler();
            // Some platforms throw PlatformNotSupportedException from this setter; the handler
            // then keeps its default connection limit.
            try
            {
                handler.MaxConnectionsPerServer = options.MaxConnectionsPerServer;
            }
            catch (PlatformNotSupportedException)
            {
            }
            client = new HttpClient(handler) { Timeout = options.Timeout };
            // The trailing slash matters for relative paths: base …/api with "orders" resolves to
            // …/orders, while base …/api/ gives …/api/orders.
            if (!string.IsNullOrEmpty(options.BaseAddress))
                client.BaseAddress = new Uri(options.BaseAddress.EndsWith("/") ? options.BaseAddress : options.BaseAddress + "/");
            client.DefaultRequestHeaders.Authorization = options.AuthorizationHeader;
            // A null DefaultHeaders means no extra headers. TryAddWithoutValidation skips format
            // checks, and a header it cannot add is dropped without an error.
            foreach (var header in options.DefaultHeaders ?? new Dictionary<string, string>())
                client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
            maxRequestPerMinute = options.MaxRequestPerMinute;
        }

        public Task<string> GetAsync(string relativeUrl, CancellationToken ct)
        {
            return SendAsync(HttpMethod.Get, relativeUrl, null, ct, null);
        }

        public Task<string> PostAsync(string relativeUrl, object body, CancellationToken ct, string contentType)
        {
            return SendAsync(HttpMethod.Post, relativeUrl, body, ct, contentType);
        }

        public Task<string> PatchAsync(string relativeUrl, object body, CancellationToken ct, string contentType)
        {
            return SendAsync(Patch, relativeUrl, body, ct, contentType);
        }

        public static async Task<T> SendAndDeserialize<T>(Func<Task<string>> send)
        {
            return JsonConvert.DeserializeObject<T>(await send().ConfigureAwait(false));
        }

        /// <summary>
        /// Adapts a send method that takes the body by capturing body in a closure and passing it
        /// through on the call.
        /// </summary>
        public static Task<T> SendAndDeserialize<T>(Func<object, Task<string>> send, object body)
        {
            return SendAndDeserialize<T>(() => send(body));
        }

        /// <summary>A string body is sent as it is, any other as JSON.</summary>
        async Task<string> SendAsync(HttpMethod method, string relativeUrl, object body, CancellationToken ct, string contentType)
        {
            // The wait comes before the request is sent, so time spent throttled does not count
            // against the HttpClient Timeout.
            await WaitForTurn(ct).ConfigureAwait(false);
            using (var request = new HttpRequestMessage(method, relativeUrl))
            {
                if (body != null)
                    request.Content = new StringContent(body as string ?? JsonConvert.SerializeObject(body), Encoding.UTF8, contentType ?? "application/json");
                using (var response = await client.SendAsync(request, ct).ConfigureAwait(false))
                {
                    // The body is read before the status check so that the exception message can
                    // include it.
                    var text = response.Content == null ? "" : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {text}");
                    return text ?? "";
                }
            }
        }

        /// <summary>Waits until fewer than MaxRequestPerMinute requests have started in the last minute.</summary>
        async Task WaitForTurn(CancellationToken ct)
        {
            // A limit of 0 or below turns throttling off entirely.
            if (maxRequestPerMinute <= 0)
                return;
            await throttle.WaitAsync(ct).ConfigureAwait(false);
            try
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    // Drops start times at least a minute old. With a limit of 2 and starts at 0s
                    // and 20s, a call at 61s removes the 0s entry and proceeds at once.
                    while (started.Count > 0 && now - started.Peek() >= TimeSpan.FromMinutes(1))
                        started.Dequeue();
                    if (started.Count < maxRequestPerMinute)
                    {
                        started.Enqueue(now);
                        return;
                    }
                    // Sleeps until the oldest start is a minute old, then checks again. With a
                    // limit of 2 and starts at 0s and 20s, a call at 30s waits 30s. The semaphore
                    // stays held during the sleep, so later callers queue behind this one.
                    await Task.Delay(started.Peek().AddMinutes(1) - now, ct).ConfigureAwait(false);
                }
            }
            finally
            {
                // Released in finally so that a cancelled delay does not block every later caller;
                // a cancelled WaitAsync never took the slot and never reaches this release.
                throttle.Release();
            }
        }

        public void Dispose()
        {
            client.Dispose();
            throttle.Dispose();
        }
    }
}
