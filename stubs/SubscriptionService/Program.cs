// Stand-in for the vendor's subscription web service. The explorer's Submit button and the e-mail
// console post a form to /subscriptions on the vendor's host; both reach this service as their
// default proxy (http_proxy=http://127.0.0.1:PORT). It listens on 127.0.0.1 only, records every
// accepted subscription as one line in a file and on the console, and answers "OK" for a
// well-formed e-mail address, an error text otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ComponentOwl.SubscriptionService
{
    public static class Program
    {
        private const string PathSubscriptions = "/subscriptions";

        private static readonly Regex RegexEMail = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$", RegexOptions.CultureInvariant);

        private static readonly object SyncLog = new object();

        /// <summary>
        /// Usage: SubscriptionService.exe [port] [log file]. Defaults: 8765 and subscriptions.txt.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? Int32.Parse(args[0]) : 8765;
            string pathLog = Path.GetFullPath(args.Length > 1 ? args[1] : "subscriptions.txt");

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Subscription service on http://127.0.0.1:{0}/, recording to {1}", port, pathLog);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, pathLog)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client, string pathLog)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    client.ReceiveTimeout = 10000;

                    string requestLine = ReadLine(stream);
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    string line;
                    while (!String.IsNullOrEmpty(line = ReadLine(stream)))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0)
                            headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }

                    string[] parts = (requestLine ?? "").Split(' ');
                    if (parts.Length != 3)
                    {
                        Respond(stream, 400, "Bad Request", "Malformed request.");
                        return;
                    }

                    // Through a proxy the target is an absolute URI; only its path matters here.
                    string target = parts[1];
                    Uri uri;
                    string path = Uri.TryCreate(target, UriKind.Absolute, out uri) ? uri.AbsolutePath : target.Split('?')[0];

                    if (path != PathSubscriptions)
                    {
                        Respond(stream, 404, "Not Found", "Not found.");
                        return;
                    }

                    if (parts[0] != "POST")
                    {
                        Respond(stream, 405, "Method Not Allowed", "Only POST is accepted.");
                        return;
                    }

                    string contentLength;
                    int length = headers.TryGetValue("Content-Length", out contentLength) ? Int32.Parse(contentLength) : 0;
                    byte[] body = new byte[length];
                    int read = 0;
                    while (read < length)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n == 0)
                            break;
                        read += n;
                    }

                    Dictionary<string, string> form = ParseForm(Encoding.ASCII.GetString(body, 0, read));
                    Respond(stream, 200, "OK", Subscribe(form, pathLog));
                }
                catch (IOException)
                {
                    // The client went away; nothing to answer.
                }
            }
        }

        /// <summary>
        /// Decides on one posted form and records it when the address is well-formed.
        /// </summary>
        private static string Subscribe(Dictionary<string, string> form, string pathLog)
        {
            string email = Field(form, "subscription[email]");
            if (!RegexEMail.IsMatch(email))
                return String.Format("Error: '{0}' is not a valid e-mail address.", email);

            string record = String.Format("{0:u}\temail={1}\tfirst_name={2}\tlocation={3}\tproduct={4}",
                DateTime.UtcNow, email, Field(form, "subscription[first_name]"),
                Field(form, "subscription[subscription_location_code]"), Field(form, "subscription[product_code]"));

            lock (SyncLog)
            {
                File.AppendAllText(pathLog, record + Environment.NewLine);
                Console.WriteLine(record);
            }

            return "OK";
        }

        private static string Field(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        private static Dictionary<string, string> ParseForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0)
                    continue;

                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? "" : pair.Substring(equals + 1);
                form[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }

            return form;
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r')
                    sb.Append((char)b);
            }

            return b < 0 && sb.Length == 0 ? null : sb.ToString();
        }

        private static void Respond(Stream stream, int status, string reason, string text)
        {
            byte[] body = Encoding.ASCII.GetBytes(text);
            byte[] head = Encoding.ASCII.GetBytes(String.Format(
                "HTTP/1.1 {0} {1}\r\nContent-Type: text/plain\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n", status, reason, body.Length));
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
