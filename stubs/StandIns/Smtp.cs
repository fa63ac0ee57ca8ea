// Stand-in for an SMTP server (the e-mail notifications of UserConsole.exe): a TcpListener on 127.0.0.1 speaking
// EHLO/HELO, AUTH LOGIN, MAIL, RCPT, DATA, RSET, NOOP and QUIT, keeping every message it accepts in memory. With
// Login set it takes mail only from a client that has logged in with Login and Password. No TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
    public sealed class SmtpStandIn : IDisposable
    {
        public sealed class Message
        {
            public string From;
            public readonly List<string> To = new List<string>();
            /// <summary>Headers and body as the client sent them.</summary>
            public string Data;
        }

        readonly TcpListener listener;
        public readonly int Port;
        public string Login, Password;
        /// <summary>Accepted messages, oldest first; lock it while reading during a run.</summary>
        public readonly List<Message> Messages = new List<Message>();

        public SmtpStandIn(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Listen) { IsBackground = true }.Start();
        }

        void Listen()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => { try { Serve(client); } catch (IOException) { } });
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.UTF8);
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 127.0.0.1 SMTP stand-in");
                Message message = null;
                bool loggedIn = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var words = line.Split(' ');
                    switch (words[0].ToUpperInvariant())
                    {
                        // EHLO here leaves an open transaction as it is, whereas RFC 5321 has a
                        // server that accepts EHLO in mid-session reset its state exactly as RSET
                        // does.
                        case "EHLO":
                            writer.WriteLine("250-127.0.0.1");
                            writer.WriteLine("250 AUTH LOGIN");
                            break;
                        case "HELO":
                            writer.WriteLine("250 127.0.0.1");
                            break;
                        case "AUTH":
                            if (words.Length < 2 || !words[1].Equals("LOGIN", StringComparison.OrdinalIgnoreCase))
                            {
                                writer.WriteLine("504 Unrecognized authentication type");
                                break;
                            }
                            // A "*" line, which RFC 4954 lets a client send to cancel, is read
                            // here as the username, and the password is still asked for; the RFC
                            // has the server answer 501 at once. A second AUTH after a successful
                            // one is run again here, where the RFC requires 503, and if it fails
                            // it logs the session out.
                            string user = words.Length > 2 ? words[2] : Ask(reader, writer, "VXNlcm5hbWU6");
                            string password = Ask(reader, writer, "UGFzc3dvcmQ6");
                            loggedIn = Decode(user) == Login && Decode(password) == Password;
                            writer.WriteLine(loggedIn ? "235 Authentication successful" : "535 Authentication failed");
                            break;
                        case "MAIL":
                            if (Login != null && !loggedIn)
                            {
                                writer.WriteLine("530 Authentication required");
                                break;
                            }
                            message = new Message { From = Address(line) };
                            writer.WriteLine("250 OK");
                            break;
                        case "RCPT":
                            if (message == null)
                            {
                                writer.WriteLine("503 MAIL first");
                                break;
                            }
                            message.To.Add(Address(line));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            if (message == null || message.To.Count == 0)
                            {
                                writer.WriteLine("503 RCPT first");
                                break;
                            }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            message.Data = data.ToString();
                            lock (Messages)
                                Messages.Add(message);
                            Console.WriteLine("SMTP stand-in: message from {0} to {1}\r\n{2}", message.From, string.Join(", ", message.To), message.Data);
                            message = null;
                            writer.WriteLine("250 OK: queued");
                            break;
                        case "RSET":
                            message = null;
                            writer.WriteLine("250 OK");
                            break;
                        case "NOOP":
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        default:
                            writer.WriteLine("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        static string Ask(StreamReader reader, StreamWriter writer, string prompt)
        {
            writer.WriteLine("334 " + prompt);
            return reader.ReadLine();
        }

        static string Decode(string base64)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? "")); }
            catch (FormatException) { return null; }
        }

        /// <summary>The address of "MAIL FROM:&lt;a@b&gt;" or "RCPT TO:&lt;a@b&gt;".</summary>
        static string Address(string line)
        {
            var text = line.Substring(line.IndexOf(':') + 1).Trim();
            return text.Trim('<', '>');
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
