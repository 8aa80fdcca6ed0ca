/*
 * Finds a free port by opening a TCP listener on port 0 and reading the port the system gave it,
 * then stops that listener and starts an HttpListener on the same port. A background loop answers
 * each request from Pages until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SeldeTra.Tests
{
    /// <summary>
    /// An HTTP server on a free loopback port: it serves the pages that a test puts in Pages, by
    /// path, and answers 404 to any other path.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LoopbackServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The prefix ends in "/", so tests add a bare path such as "feed" after it.
            Prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _listener.Prefixes.Add(Prefix);
            _listener.Start();
            // The loop runs on the thread pool, and the constructor does not wait for it.
            Task.Run(Serve);
        }

        public string Prefix { get; }

        public Dictionary<string, string> Pages { get; } = new Dictionary<string, string>();

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    // Once Dispose closes the listener, this wait fails and the loop ends.
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // "/feed" becomes "feed" after the trim, which matches the keys the tests use.
                if (Pages.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out string page))
                {
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    // Unknown paths get a 404 status and an empty body.
                    context.Response.StatusCode = 404;
                }
                // Closing the response sends it and ends this request.
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
