// Stand-in for the live-stream chat server: IRC over TLS with token login, JOIN, PRIVMSG relay
// to the other clients of the channel, and PING/PONG both ways: every segundosPing seconds the server
// sends a PING and drops a client that has not answered the previous one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Servidores
{
    internal class ChatIrc
    {
        private class Cliente
        {
            public TcpClient conexion;
            public StreamWriter escritor;
            public string nick;
            public bool pingSinRespuesta;
            public readonly HashSet<string> canales = new HashSet<string>();
        }

        private TcpListener oyente;
        private X509Certificate2 certificado;
        private HashSet<string> tokens;
        private int segundosPing;
        private readonly List<Cliente> clientes = new List<Cliente>();

        public static ChatIrc Iniciar(int puerto, string rutaCertificado, IEnumerable<string> tokensValidos, int segundosPing)
        {
            ChatIrc chat = new ChatIrc();
            chat.segundosPing = segundosPing;
            chat.certificado = CargarCertificado(rutaCertificado);
            chat.tokens = new HashSet<string>(tokensValidos);
            chat.oyente = new TcpListener(IPAddress.Loopback, puerto);
            chat.oyente.Start();
            Task.Run(chat.Escuchar);
            return chat;
        }

        public void Detener()
        {
            oyente.Stop();
            lock (clientes)
            {
                foreach (Cliente cliente in clientes)
                {
                    cliente.conexion.Close();
                }
                clientes.Clear();
            }
        }

        // .pfx: PKCS#12 without password. .pem: certificate, key in the same file or in the
        // file with the same name and extension .key.
        private static X509Certificate2 CargarCertificado(string ruta)
        {
            if (ruta.EndsWith(".pfx", StringComparison.OrdinalIgnoreCase))
            {
                return X509CertificateLoader.LoadPkcs12FromFile(ruta, null);
            }
            string rutaClave = Path.ChangeExtension(ruta, ".key");
            using (X509Certificate2 pem = X509Certificate2.CreateFromPemFile(ruta, File.Exists(rutaClave) ? rutaClave : null))
            {
                return X509CertificateLoader.LoadPkcs12(pem.Export(X509ContentType.Pkcs12), null);
            }
        }

        private async Task Escuchar()
        {
            while (true)
            {
                TcpClient conexion;
                try
                {
                    conexion = await oyente.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Atender(conexion));
            }
        }

        private async Task Atender(TcpClient conexion)
        {
            Cliente cliente = new Cliente { conexion = conexion };
            SslStream ssl = new SslStream(conexion.GetStream());
            try
            {
                await ssl.AuthenticateAsServerAsync(certificado);
                StreamReader lector = new StreamReader(ssl, new UTF8Encoding(false));
                cliente.escritor = new StreamWriter(ssl, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                string token = null;
                string linea;
                while ((linea = await lector.ReadLineAsync()) != null)
                {
                    int espacio = linea.IndexOf(' ');
                    string orden = (espacio < 0 ? linea : linea.Substring(0, espacio)).ToUpperInvariant();
                    string resto = espacio < 0 ? "" : linea.Substring(espacio + 1).Trim();
                    if (orden == "PASS")
                    {
                        token = resto;
                    }
                    else if (orden == "NICK")
                    {
                        if (token == null || !tokens.Contains(token))
                        {
                            Enviar(cliente, ":tmi.twitch.tv NOTICE * :Login authentication failed");
                            break;
                        }
                        cliente.nick = resto.ToLowerInvariant();
                        lock (clientes)
                        {
                            clientes.Add(cliente);
                        }
                        Enviar(cliente, ":tmi.twitch.tv 001 " + cliente.nick + " :Welcome, GLHF!");
                        _ = Task.Run(() => Sondear(cliente));
                    }
                    else if (orden == "PING")
                    {
                        Enviar(cliente, "PONG " + resto);
                    }
                    else if (orden == "PONG")
                    {
                        cliente.pingSinRespuesta = false;
                    }
                    else if (cliente.nick == null)
                    {
                        continue;
                    }
                    else if (orden == "JOIN")
                    {
                        lock (clientes)
                        {
                            // Joining sends nothing back in this stub, while Twitch answers with a
                            // JOIN echo and the channel's name list.
                            cliente.canales.UnionWith(resto.ToLowerInvariant().Split(',', StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                    else if (orden == "PRIVMSG")
                    {
                        // Relayed lines never carry IRCv3 tags here: CAP requests get no answer
                        // and are ignored, whereas Twitch acknowledges CAP REQ and then prefixes
                        // messages with the requested tags.
                        Difundir(cliente, resto);
                    }
                    else if (orden == "QUIT")
                    {
                        break;
                    }
                }
            }
            catch (Exception error)
            {
                Console.Error.WriteLine("IRC: " + error.Message);
            }
            lock (clientes)
            {
                clientes.Remove(cliente);
            }
            try
            {
                await ssl.ShutdownAsync();
            }
            catch (Exception)
            {
            }
            conexion.Close();
        }

        private async Task Sondear(Cliente cliente)
        {
            try
            {
                while (true)
                {
                    await Task.Delay(TimeSpan.FromSeconds(segundosPing));
                    if (cliente.pingSinRespuesta)
                    {
                        cliente.conexion.Close();
                        return;
                    }
                    cliente.pingSinRespuesta = true;
                    Enviar(cliente, "PING :tmi.twitch.tv");
                }
            }
            catch (Exception)
            {
                // The connection is already closed.
            }
        }

        // resto: "#canal :texto"
        private void Difundir(Cliente emisor, string resto)
        {
            int espacio = resto.IndexOf(' ');
            if (espacio < 0)
            {
                return;
            }
            string canal = resto.Substring(0, espacio).ToLowerInvariant();
            string texto = resto.Substring(espacio + 1);
            texto = texto.StartsWith(':') ? texto.Substring(1) : texto;
            string linea = ":" + emisor.nick + "!" + emisor.nick + "@" + emisor.nick + ".tmi.twitch.tv PRIVMSG " + canal + " :" + texto;
            List<Cliente> destinos;
            lock (clientes)
            {
                destinos = clientes.Where(c => c != emisor && c.canales.Contains(canal)).ToList();
            }
            foreach (Cliente destino in destinos)
            {
                try
                {
                    Enviar(destino, linea);
                }
                catch (Exception)
                {
                    destino.conexion.Close();
                }
            }
        }

        private static void Enviar(Cliente cliente, string linea)
        {
            lock (cliente.escritor)
            {
                cliente.escritor.WriteLine(linea);
            }
        }
    }
}
