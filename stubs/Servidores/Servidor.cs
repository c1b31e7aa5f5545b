// Stand-in for the game's web servers: licence check, score board, reward codes list and the
// time source (any other GET answers with a Date header). Also starts the chat server stand-in.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Servidores
{
    public class Servidor
    {
        private readonly HttpListener oyente = new HttpListener();
        private readonly List<KeyValuePair<string, int>> puntuaciones = new List<KeyValuePair<string, int>>();
        private ChatIrc chat;

        public int PuertoWeb { get; private set; }

        public static Servidor Iniciar(int puertoWeb, int puertoIrc, string certificadoPfxOPem, IEnumerable<string> tokensValidos, int segundosPing = 300)
        {
            Servidor servidor = new Servidor();
            if (puertoWeb == 0)
            {
                TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
                libre.Start();
                puertoWeb = ((IPEndPoint)libre.LocalEndpoint).Port;
                libre.Stop();
            }
            servidor.PuertoWeb = puertoWeb;
            servidor.oyente.Prefixes.Add("http://127.0.0.1:" + puertoWeb + "/");
            servidor.oyente.Start();
            Task.Run(servidor.Escuchar);
            if (puertoIrc != 0)
            {
                servidor.chat = ChatIrc.Iniciar(puertoIrc, certificadoPfxOPem, tokensValidos, segundosPing);
            }
            return servidor;
        }

        public void Detener()
        {
            oyente.Close();
            if (chat != null)
            {
                chat.Detener();
            }
        }

        private async Task Escuchar()
        {
            while (oyente.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = await oyente.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Atender(contexto));
            }
        }

        private void Atender(HttpListenerContext contexto)
        {
            HttpListenerRequest peticion = contexto.Request;
            HttpListenerResponse respuesta = contexto.Response;
            string ruta = peticion.Url.AbsolutePath;
            string texto = "";
            try
            {
                if (ruta == "/databases/patreon/BuscarPatreon.php")
                {
                    texto = "usuario no encontrado";
                }
                else if (ruta == "/databases/MQG/UploadScore.php" && peticion.HttpMethod == "POST")
                {
                    NameValueCollection campos;
                    using (StreamReader lector = new StreamReader(peticion.InputStream, Encoding.UTF8))
                    {
                        campos = HttpUtility.ParseQueryString(lector.ReadToEnd());
                    }
                    string nombre = campos["usernamePost"];
                    int minutos;
                    if (nombre == null || !int.TryParse(campos["minutesPost"], out minutos))
                    {
                        respuesta.StatusCode = 400;
                        texto = "Bad minutesPost";
                    }
                    else
                    {
                        // The game escapes the name itself before the form encoding: decode twice.
                        nombre = WebUtility.UrlDecode(nombre);
                        lock (puntuaciones)
                        {
                            puntuaciones.Add(new KeyValuePair<string, int>(nombre, minutos));
                        }
                        texto = "Score uploaded";
                    }
                }
                else if (ruta == "/databases/MQG/DownloadScores.php")
                {
                    lock (puntuaciones)
                    {
                        texto = string.Concat(puntuaciones.OrderBy(p => p.Value).Select(p => p.Key + "|" + p.Value + ";"));
                    }
                }
                else if (ruta == "/quiz/Premios")
                {
                    texto = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Premios.txt"));
                }
                else if (peticion.HttpMethod == "POST")
                {
                    respuesta.StatusCode = 404;
                }
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                respuesta.ContentType = "text/plain; charset=utf-8";
                respuesta.ContentLength64 = datos.Length;
                respuesta.OutputStream.Write(datos, 0, datos.Length);
                respuesta.Close();
            }
            catch (Exception error)
            {
                Console.Error.WriteLine("HTTP " + ruta + ": " + error.Message);
                respuesta.Abort();
            }
        }
    }
}
