using System;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

// The settings and the meters are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroFen.Tests
{
    /// <summary>
    /// Serves files from a folder on 127.0.0.1 for as long as it lives; the update server is never called.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener m_Listener = new HttpListener();
        public string Root { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zf-srv-" + Guid.NewGuid().ToString("N"))).FullName;
        public string Url { get; }

        public LocalServer()
        {
            int port = new Random().Next(20000, 60000);
            Url = "http://127.0.0.1:" + port + "/";
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); }
                catch { return; }
                string file = Path.Combine(Root, context.Request.Url.AbsolutePath.TrimStart('/'));
                if (File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
