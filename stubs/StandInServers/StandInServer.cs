// Stand-in for outside servers that can't be had here: the HTTP loop (HttpListener on this machine)
// shared by the stand-ins of the download platform, its crypto gateway and the cloud services.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace StandInServers
{
    /// <summary>
    /// Error that ends a request with the given HTTP status and a JSON body { "Message": ... }.
    /// </summary>
    public sealed class HttpError : Exception
    {
        public int Status { get; }

        public HttpError(int status, string message) : base(message)
        {
            Status = status;
        }
    }

    /// <summary>
    /// Answer of a route: status, content type and body.
    /// </summary>
    public sealed class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body;

        public static Reply Json(object value, int status = 200)
            => new Reply { Status = status, Body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)) };
    }

    public abstract class StandInServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// Called by each server at the end of its constructor, once its own state is set.
        /// </summary>
        protected void Listen(params string[] baseUrls)
        {
            foreach (var url in baseUrls)
                _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            _listener.Start();
            Task.Run(async () =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    var _ = Task.Run(() => Serve(context));
                }
            });
        }

        /// <summary>
        /// Path without slashes at the ends and with repeated slashes joined, e.g. "api/Auth/LoginUser".
        /// </summary>
        protected abstract Reply Route(HttpListenerRequest request, string path);

        void Serve(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                var path = Regex.Replace(context.Request.Url.AbsolutePath, "/+", "/").Trim('/');
                reply = Route(context.Request, path) ?? Reply.Json(new { Message = "No existe la ruta" }, 404);
            }
            catch (HttpError e)
            {
                reply = Reply.Json(new { e.Message }, e.Status);
            }
            catch (Exception e)
            {
                reply = Reply.Json(new { e.Message }, 500);
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away; nothing to answer.
            }
        }

        protected static T ReadJson<T>(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                try
                {
                    var value = JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                    if (value == null)
                        throw new HttpError(400, "Falta el cuerpo de la petición");
                    return value;
                }
                catch (JsonException e)
                {
                    throw new HttpError(400, "JSON no válido: " + e.Message);
                }
            }
        }

        protected static bool Is(HttpListenerRequest request, string method, string path, string route)
            => request.HttpMethod == method && string.Equals(path, route, StringComparison.OrdinalIgnoreCase);

        public virtual void Dispose()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }
    }
}
