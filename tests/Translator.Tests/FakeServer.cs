/*
 * An HTTP server for tests that handles one connection at a time. A background thread accepts on a
 * random loopback port and parses each request by hand. It records the request and sends back a
 * single 200 reply built by the test's function, then closes the connection. Dispose puts back the
 * default proxy that UseAsProxy changed and stops the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// The tests share WebRequest.DefaultWebProxy, the clipboard and Setting.Instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Translator.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 that answers each request with what the test's function gives
    /// for its path and body, and keeps the requests it saw. Also serves as an HTTP proxy.
    /// </summary>
    class FakeServer : IDisposable
    {
        public class Request
        {
            public string Method, Path, Body;
        }

        public readonly List<Request> Requests = new List<Request>();
        /// <summary>
        /// Port 0 lets the system pick a free port, and Url reads the chosen port back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Func<Request, string> answer;
        /// <summary>
        /// Captured at construction so that Dispose can undo UseAsProxy and the shared default
        /// proxy does not leak into later tests.
        /// </summary>
        private readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;

        public FakeServer(Func<Request, string> answer)
        {
            this.answer = answer;
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/"; }
        }

        /// <summary>Sends every request, whatever its host, here.</summary>
        public void UseAsProxy()
        {
            WebRequest.DefaultWebProxy = new WebProxy(Url);
        }

        private void Serve()
        {
            // The loop has no exit of its own. Stop in Dispose makes the blocked AcceptTcpClient
            // throw SocketException or ObjectDisposedException, which ends the thread quietly.
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        Answer(client.GetStream());
                    }
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Answer(NetworkStream stream)
        {
            var head = new StringBuilder();
            // Reads one byte at a time up to the blank line, so no body byte is taken into the
            // header. Each byte becomes one char, which holds for ASCII headers.
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    return;
                head.Append((char)b);
            }
            string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] start = lines[0].Split(' ');
            int length = 0;
            foreach (string line in lines)
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim());
                // A client that sends Expect: 100-continue waits for this interim reply before it
                // sends the body, so without it the body read below would stall.
                if (line.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase))
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            }
            byte[] body = new byte[length];
            for (int read = 0; read < length; )
                read += stream.Read(body, read, length - read);

            // A proxied request names the whole URL; only its path is kept.
            string path = start[1].StartsWith("http://") ? "/" + start[1].Split(new[] { '/' }, 4)[3] : start[1];
            var request = new Request { Method = start[0], Path = path, Body = Encoding.ASCII.GetString(body) };
            // Locked because this runs on the server thread while the test thread reads Requests.
            lock (Requests) Requests.Add(request);
            byte[] reply = Encoding.UTF8.GetBytes(answer(request));
            Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(reply, 0, reply.Length);
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = oldProxy;
            listener.Stop();
        }

        /// <summary>Runs action on an STA thread, as the clipboard needs, and rethrows what it threw.</summary>
        public static void RunSta(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception(error.Message, error);
        }
    }
}
