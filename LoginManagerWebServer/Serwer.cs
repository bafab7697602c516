using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace LoginManagerWebServer
{
    /// <summary>
    /// Serwer WWW kontrolerów Web API (LoginManagerWebServer.Controllers): HttpListener na podanym adresie
    /// przekazuje żądania do HttpServer Web API z trasą api/{controller}/{action}
    /// </summary>
    public class Serwer : MarshalByRefObject, IDisposable
    {
        HttpListener listener;
        HttpMessageInvoker invoker;

        /// <summary>Uruchamia serwer pod http://adres:port/</summary>
        public void Start(string adres, int port)
        {
            // kontrolery Web API szuka w załadowanych złożeniach
            typeof(Controllers.RSAquaIntegrationController).Assembly.GetTypes();
            var config = new HttpConfiguration();
            config.Routes.MapHttpRoute("api", "api/{controller}/{action}");
            invoker = new HttpMessageInvoker(new HttpServer(config));
            listener = new HttpListener();
            listener.Prefixes.Add("http://" + adres + ":" + port + "/");
            listener.Start();
            new Thread(Nasluchuj) { IsBackground = true }.Start();
        }

        void Nasluchuj()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                Task.Run(() => Obsluz(ctx));
            }
        }

        void Obsluz(HttpListenerContext ctx)
        {
            try
            {
                var zadanie = new HttpRequestMessage(new HttpMethod(ctx.Request.HttpMethod), ctx.Request.Url);
                if (ctx.Request.HasEntityBody)
                {
                    zadanie.Content = new StreamContent(ctx.Request.InputStream);
                    if (ctx.Request.ContentType != null)
                        zadanie.Content.Headers.TryAddWithoutValidation("Content-Type", ctx.Request.ContentType);
                }
                foreach (string n in ctx.Request.Headers)
                    zadanie.Headers.TryAddWithoutValidation(n, ctx.Request.Headers.GetValues(n));
                using (HttpResponseMessage odp = invoker.SendAsync(zadanie, CancellationToken.None).Result)
                {
                    ctx.Response.StatusCode = (int)odp.StatusCode;
                    byte[] tresc = odp.Content == null ? new byte[0] : odp.Content.ReadAsByteArrayAsync().Result;
                    if (odp.Content?.Headers.ContentType != null) ctx.Response.ContentType = odp.Content.Headers.ContentType.ToString();
                    ctx.Response.ContentLength64 = tresc.Length;
                    ctx.Response.OutputStream.Write(tresc, 0, tresc.Length);
                }
            }
            catch (Exception)
            {
                ctx.Response.StatusCode = 500;
            }
            finally
            {
                ctx.Response.Close();
            }
        }

        public void Dispose()
        {
            if (listener != null && listener.IsListening) listener.Stop();
            listener?.Close();
            invoker?.Dispose();
        }

        public override object InitializeLifetimeService() => null;
    }
}
