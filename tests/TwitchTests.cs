// Twitch chat play (TwitchChat + Juego) through the chat server's stand-in on irc.twitch.tv:6697,
// which needs what .ci/run sets up: the hosts entry and SSL_CERT_FILE trusting its certificate.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Servidores;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TwitchTests : Prueba
{
    /// <summary>
    /// Climbs four directories from the test output folder to stubs/Servidores.
    /// </summary>
    static readonly string certificado = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "Servidores", "certificado.pem");
    /// <summary>
    /// Every test instance gets its own server on port 6697 that accepts only the token
    /// "oauth:bueno".
    /// </summary>
    Servidor servidor = Servidor.Iniciar(0, 6697, certificado, new[] { "oauth:bueno" });

    public override void Dispose()
    {
        // Stopped before base cleanup so that the next test can start its own server on the same
        // port.
        servidor.Detener();
        base.Dispose();
    }

    /// <summary>
    /// Starts the game, optionally lets segundosAntes of engine time pass, then fills in the
    /// channel and token and presses connect.
    /// </summary>
    static void Conectar(string canal, string oauth, float segundosAntes = 0f)
    {
        IniciarVerificado(1);
        Motor.Esperar(segundosAntes);
        Programa.Comando("type inputChannel " + canal);
        Programa.Comando("type inputOauth " + oauth);
        Programa.Comando("click TwitchChat.BotonConnectTwitch");
    }

    [Fact]
    public void LosEspectadoresRevelanLetrasYAciertanElJuegoPorElChat()
    {
        // The test acts as a viewer in #canal, using TLS with server name irc.twitch.tv.
        // ReadTimeout makes a missing line fail after 5 s instead of hanging.
        using var tcp = new TcpClient("irc.twitch.tv", 6697);
        using var tls = new SslStream(tcp.GetStream()) { ReadTimeout = 5000 };
        tls.AuthenticateAsClient("irc.twitch.tv");
        var lector = new StreamReader(tls);
        // IRC lines end in CRLF, and AutoFlush sends each command at once.
        var escritor = new StreamWriter(tls) { AutoFlush = true, NewLine = "\r\n" };
        escritor.WriteLine("PASS oauth:bueno");
        escritor.WriteLine("NICK viewer");
        escritor.WriteLine("JOIN #canal");
        // A first reply without NOTICE shows the login was accepted.
        Assert.DoesNotContain("NOTICE", lector.ReadLine());

        // The channel is given in URL form with a capital letter, yet the game's messages reach
        // the lowercase #canal the viewer joined.
        Conectar("twitch.tv/Canal", "oauth:bueno");
        Assert.True(Motor.EsperarHasta(() => SceneManager.GetActiveScene().buildIndex == 2));
        Programa.Comando("click PoliticaPrivacidad.AceptarPolitica");
        Assert.True(Motor.EsperarHasta(() => SceneManager.GetActiveScene().buildIndex == 3 && Buscar<Canvas>("CanvasTwitch").enabled));
        // In Twitch play the game view is scaled to 0.9, checked to 3 decimals.
        Assert.Equal(0.9f, Buscar<Juego>("Controlador").vistaJuego.localScale.x, 3);

        var chat = GameObject.Find("TwitchChat").GetComponent<TwitchChat>();
        // Waits until the chat box changes, then checks that it ends with the message lowercased
        // and prefixed by the sender.
        void Decir(string texto)
        {
            string antes = chat.chatBox.text;
            escritor.WriteLine("PRIVMSG #canal :" + texto);
            Assert.True(Motor.EsperarHasta(() => chat.chatBox.text != antes));
            Assert.EndsWith(": " + texto.ToLower() + "\n", chat.chatBox.text);
        }

        // La barra empieza llena; tras revelar se vacía y !X no hace nada hasta que se llena (20 s).
        Decir("!E");
        Assert.Equal("___ _e___e", Texto("textoTitulo"));
        // "2x" appears because two letters were revealed; a single letter shows no count (see the
        // K reveal below).
        Assert.Equal("VIEWER: Revealed 2x [E]", chat.textoRespuestaUser.text);
        Assert.InRange(chat.barraTemporizadora.fillAmount, 0f, 0.05f);
        // The score is padded to three digits.
        Assert.Equal("002 - VIEWER\n", chat.viewersScoreText.text);
        Decir("!K");
        Assert.Equal("___ _e___e", Texto("textoTitulo"));
        Motor.Esperar(20f);
        Decir("!K");
        Assert.Equal("_k_ _e___e", Texto("textoTitulo"));
        Assert.Equal("VIEWER: Revealed  [K]", chat.textoRespuestaUser.text);

        // The wrong title changes nothing. The right one is accepted despite extra spaces and
        // different case, and the score goes from 002 to 006.
        Decir("!Castle of Doom");
        Decir("!  SKY temple");
        Assert.Equal("Sky Temple", Texto("textoTitulo"));
        Assert.Equal("006 - VIEWER\n", chat.viewersScoreText.text);
        // 3.5 s later the next title is shown masked.
        Motor.Esperar(3.5f);
        Assert.Equal("______ __ ______", Texto("textoTitulo"));

        Decir("hola");
        // Six lines were sent but only five are kept: the oldest, "!e", is dropped, so the list
        // now starts with the two "!k" lines.
        Assert.Equal(5, chat.chatBox.text.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.StartsWith("- VIEWER: !k\n- VIEWER: !k\n", chat.chatBox.text);

        // Dos líneas que llegan juntas se leen las dos, aunque el socket ya no tenga más bytes.
        escritor.Write("PRIVMSG #canal :uno\r\nPRIVMSG #canal :dos\r\n");
        // The real-time sleep lets both lines arrive over the socket before engine frames run.
        Thread.Sleep(500);
        Motor.Esperar(1f);
        Assert.EndsWith("- VIEWER: uno\n- VIEWER: dos\n", chat.chatBox.text);

        // El juego escribe en el canal: su color, la conexión y, a los 30 s del inicio, cómo se juega.
        Motor.Esperar(10f);
        // Three lines from the game, including the connection notice and the how-to-play text once
        // 30 s have passed since start.
        string recibido = lector.ReadLine() + lector.ReadLine() + lector.ReadLine();
        Assert.Contains(":canal!canal@canal.tmi.twitch.tv PRIVMSG #canal :WOW: Mega Quiz Gaming has being connected to this chat!", recibido);
        Assert.Contains("PRIVMSG #canal :How to play:", recibido);
        // A further 300 s brings another how-to-play message.
        Motor.Esperar(300f);
        Assert.Contains("PRIVMSG #canal :How to play:", lector.ReadLine());

        // Showing the score panel also plays the click sound exactly once.
        chat.MostrarOcultarPanelScores();
        Assert.True(chat.panelViewersScore.gameObject.activeSelf);
        Assert.Equal(1, Registrado("AudioSource.Play: sonidoClick"));
    }

    [Fact]
    public void TrasMasDe30sEnLosDatosSeExplicaComoJugarYElJuegoRespondeAlPing()
    {
        // El servidor manda PING cada segundo y cierra a quien no ha respondido al anterior.
        servidor.Detener();
        // This server pings every second and drops a client that has not answered the previous
        // ping.
        servidor = Servidor.Iniciar(0, 6697, certificado, new[] { "oauth:bueno" }, 1);
        using var tcp = new TcpClient("irc.twitch.tv", 6697);
        using var tls = new SslStream(tcp.GetStream());
        tls.AuthenticateAsClient("irc.twitch.tv");
        var lector = new StreamReader(tls);
        var escritor = new StreamWriter(tls) { AutoFlush = true, NewLine = "\r\n" };
        var recibido = new BlockingCollection<string>();
        // The background reader answers each PING so the viewer stays connected, and queues all
        // other lines for Recibir.
        Task.Run(() =>
        {
            for (string linea; (linea = lector.ReadLine()) != null;)
                lock (escritor)
                    if (linea.StartsWith("PING")) escritor.WriteLine("PONG :tmi.twitch.tv"); else recibido.Add(linea);
        });
        lock (escritor)
            escritor.Write("PASS oauth:bueno\r\nNICK viewer\r\nJOIN #canal\r\n");
        // Returns "" after 5 s, so an assertion fails instead of blocking.
        string Recibir() => recibido.TryTake(out string linea, 5000) ? linea : "";
        Assert.DoesNotContain("NOTICE", Recibir());

        // More than 30 s pass before connecting, so the how-to-play message comes right after the
        // connection notice.
        Conectar("canal", "oauth:bueno", 31f);
        Assert.True(Motor.EsperarHasta(() => SceneManager.GetActiveScene().buildIndex == 2));
        Motor.Esperar(0.5f, true);
        Assert.Contains("PRIVMSG #canal :How to play:", Recibir() + Recibir());
        Assert.Equal(0, Registrado("EXCEPTION"));

        // Three seconds of one-second pings: "hola" only arrives if the game kept answering PING.
        Motor.Esperar(3f, true);
        var chat = GameObject.Find("TwitchChat").GetComponent<TwitchChat>();
        lock (escritor)
            escritor.WriteLine("PRIVMSG #canal :hola");
        Assert.True(Motor.EsperarHasta(() => chat.chatBox.text.EndsWith("- VIEWER: hola\n")));
    }

    [Fact]
    public void ConDatosMalosSaleElAvisoSinReintentarYSePuedeSeguirSinTwitch()
    {
        // An empty token shows the warning without any connection attempt.
        Conectar("canal", "");
        Assert.True(Activo("MensajeWrongDatos"));
        Programa.Comando("type inputOauth oauth:malo");
        Programa.Comando("click TwitchChat.BotonConnectTwitch");
        // The server rejects "oauth:malo", and the same warning appears.
        Assert.True(Motor.EsperarHasta(() => Activo("MensajeWrongDatos")));
        Motor.Esperar(1f);
        // A single DESCONECTADO after a further second shows there was no retry, and scene 1 stays
        // active.
        Assert.Equal(1, Registrado("DESCONECTADO"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        // Skipping Twitch moves on to scene 2 with the TwitchChat object inactive.
        Programa.Comando("click TwitchChat.PasarNivelSinTwitch");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Activo("TwitchChat"));
    }
}
