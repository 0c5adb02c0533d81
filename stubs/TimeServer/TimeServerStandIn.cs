// Stand-in of the game's time server: a tiny HTTP server on 127.0.0.1 that answers every request
// with the current Unix time in whole seconds, as plain text. The start program starts it and sets
// TimeManager's address to Url.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TimeServer
{
    public sealed class TimeServerStandIn
    {
        private TcpListener listener;
        private Task acceptLoop;

        /// <summary>
        /// The address to ask, e.g. "http://127.0.0.1:5123/"; null while stopped.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// Starts answering on 127.0.0.1 at the given port; port 0 takes any free port (see Url).
        /// </summary>
        public void Start(int port)
        {
            if (listener != null)
            {
                throw new InvalidOperationException("The time server is already running.");
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            int boundPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            Url = "http://127.0.0.1:" + boundPort.ToString(CultureInfo.InvariantCulture) + "/";
            TcpListener running = listener;
            acceptLoop = Task.Run(() => AcceptLoop(running));
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Stop();
            try
            {
                acceptLoop.Wait(TimeSpan.FromSeconds(2));
            }
            catch (AggregateException)
            {
            }
            listener = null;
            acceptLoop = null;
            Url = null;
        }

        private static async Task AcceptLoop(TcpListener running)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await running.AcceptTcpClientAsync().ConfigureAwait(false);
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Answer(client));
            }
        }

        private static async Task Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    await ReadRequestHead(stream).ConfigureAwait(false);

                    string body = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(CultureInfo.InvariantCulture);
                    string response = "HTTP/1.1 200 OK\r\n"
                        + "Content-Type: text/plain; charset=utf-8\r\n"
                        + "Content-Length: " + Encoding.UTF8.GetByteCount(body).ToString(CultureInfo.InvariantCulture) + "\r\n"
                        + "Connection: close\r\n"
                        + "\r\n"
                        + body;
                    byte[] bytes = Encoding.UTF8.GetBytes(response);
                    await stream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                }
                catch (Exception e) when (e is SocketException || e is System.IO.IOException || e is ObjectDisposedException
                    || e is OperationCanceledException)
                {
                    // The asker went away; nothing to answer.
                }
            }
        }

        /// <summary>
        /// Reads until the blank line that ends the request head (a GET has no body).
        /// </summary>
        private static async Task ReadRequestHead(NetworkStream stream)
        {
            byte[] buffer = new byte[1024];
            StringBuilder head = new StringBuilder();
            using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            {
                while (head.Length < 16384)
                {
                    int read = await stream.ReadAsync(buffer, 0, buffer.Length, timeout.Token).ConfigureAwait(false);
                    if (read == 0)
                    {
                        return;
                    }
                    head.Append(Encoding.ASCII.GetString(buffer, 0, read));
                    if (head.ToString().Contains("\r\n\r\n"))
                    {
                        return;
                    }
                }
            }
        }
    }
}
