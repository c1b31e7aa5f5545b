// Stand-in for Unity's web requests (UnityEngine.Networking, WWW, WWWForm) and Analytics: real HTTP.
// The UNITY_SERVIDOR_WEB setting (for example http://127.0.0.1:8080) sends every request to that
// server, keeping the path and query, so the scripts' addresses stay as they are.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => campos.Add(new KeyValuePair<string, string>(fieldName, value));

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : CustomYieldInstruction
    {
        readonly UnityWebRequest peticion;

        public WWW(string url)
        {
            peticion = UnityWebRequest.Get(url);
            peticion.SendWebRequest();
        }

        public bool isDone => peticion.isDone;

        public string text => peticion.downloadHandler.text;

        public override bool keepWaiting => !isDone;
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest peticion;

        public override bool isDone => peticion.isDone;

        /// <summary>
        /// Progress jumps from 0 to 1 here, unlike Unity, which reports fractions while the
        /// download runs.
        /// </summary>
        public override float progress => isDone ? 1f : 0f;
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Redirects are not followed and a request fails after 10 seconds in this stub, unlike
        /// Unity, which follows redirects and sets no timeout by default; a timeout ends as a
        /// TaskCanceledException and so as a network error.
        /// </summary>
        static readonly HttpClient cliente = new HttpClient(new HttpClientHandler { UseProxy = false, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(10) };

        readonly HttpRequestMessage mensaje;
        Task tarea;
        HttpResponseMessage respuesta;

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isNetworkError { get; private set; }
        public bool isHttpError => respuesta != null && (int)respuesta.StatusCode >= 400;
        public string error { get; private set; }
        internal bool isDone => tarea != null && tarea.IsCompleted;

        UnityWebRequest(HttpMethod metodo, string url, HttpContent contenido)
        {
            string servidor = Environment.GetEnvironmentVariable("UNITY_SERVIDOR_WEB");
            var uri = new Uri(url);
            if (!string.IsNullOrEmpty(servidor))
                uri = new Uri(servidor.TrimEnd('/') + uri.PathAndQuery);
            mensaje = new HttpRequestMessage(metodo, uri) { Content = contenido };
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(HttpMethod.Get, uri, null);

        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(HttpMethod.Post, uri, new FormUrlEncodedContent(formData.campos));

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            tarea = Enviar();
            Motor.pendientes.Add(tarea);
            return new UnityWebRequestAsyncOperation { peticion = this };
        }

        async Task Enviar()
        {
            try
            {
                respuesta = await cliente.SendAsync(mensaje);
                downloadHandler.text = await respuesta.Content.ReadAsStringAsync();
                if (isHttpError)
                    error = "HTTP/1.1 " + (int)respuesta.StatusCode + " " + respuesta.ReasonPhrase;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }

        public void Dispose() => respuesta?.Dispose();

        public string GetResponseHeader(string name)
        {
            if (respuesta == null)
                return null;
            if (respuesta.Headers.TryGetValues(name, out var valores) || respuesta.Content.Headers.TryGetValues(name, out valores))
                return string.Join(", ", valores);
            return null;
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        /// <summary>Every event sent in this run, in order (the host's view of the analytics service).</summary>
        public static readonly List<(string nombre, IDictionary<string, object> datos)> eventos = new List<(string, IDictionary<string, object>)>();

        static Analytics() => Motor.Reiniciado += eventos.Clear;

        /// <summary>
        /// The event is only recorded and logged here, and Ok is given every time, unlike Unity,
        /// which sends it to the analytics service.
        /// </summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            eventos.Add((customEventName, eventData));
            Debug.Log("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}");
            return AnalyticsResult.Ok;
        }
    }
}
