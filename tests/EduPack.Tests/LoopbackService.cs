/*
 * Finds a free port by briefly binding a TcpListener to port 0, then serves that address with an
 * HttpListener. A background task loops over incoming requests until Dispose closes the listener.
 * The blocked GetContext call then throws, and the empty catch ends the task.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace EduPack.Tests
{
    /// <summary>
    /// Plays a web service on 127.0.0.1 for one test: every request gets the same status and
    /// body, and the last request body is kept. It stops when disposed.
    /// </summary>
    internal sealed class LoopbackService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LoopbackService(int status, string body)
        {
            // Port 0 lets the operating system pick any free port, which is read back from the
            // bound endpoint.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();

            // An HttpListener prefix must end with a slash, which the Address format supplies.
            listener.Prefixes.Add(Address);
            listener.Start();
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        // GetContext blocks until a request arrives, so requests are served one at
                        // a time.
                        var context = listener.GetContext();
                        using (var reader = new StreamReader(context.Request.InputStream))
                        {
                            // Each request overwrites the stored body, so only the most recent one
                            // survives.
                            LastRequestBody = reader.ReadToEnd();
                        }
                        var bytes = Encoding.UTF8.GetBytes(body);
                        context.Response.StatusCode = status;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Closing the response sends the status and body and ends the exchange
                        // with the client.
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was closed.
                }
            });
        }

        public string Address { get; }

        public string LastRequestBody { get; private set; }

        public void Dispose()
        {
            // Closing the listener makes the waiting GetContext throw, which stops the serving
            // loop.
            listener.Close();
        }
    }
}
