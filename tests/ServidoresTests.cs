// Jobs that talk to the web servers, through the servers' stand-in started in-process: the access
// check, secret codes, the free-hint timer and the hall of fame.
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Servidores;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Xunit;

public abstract class ConServidor : Prueba
{
    protected readonly Servidor servidor = Servidor.Iniciar(0, 0, null, new string[0]);

    /// <summary>
    /// Red.cs sends every UnityWebRequest to this address, keeping the path, so the game's own
    /// addresses reach the local server.
    /// </summary>
    protected ConServidor() => Environment.SetEnvironmentVariable("UNITY_SERVIDOR_WEB", "http://127.0.0.1:" + servidor.PuertoWeb);

    /// <summary>
    /// The variable is cleared after the stop so that later tests without a server do not send
    /// requests to a dead port.
    /// </summary>
    public override void Dispose()
    {
        servidor.Detener();
        Environment.SetEnvironmentVariable("UNITY_SERVIDOR_WEB", null);
        base.Dispose();
    }
}

public class AccesoTests : ConServidor
{
    [Fact]
    public void ElServidorDeAccesoSiempreRechazaYNadaPasaDelLogin()
    {
        PlayerPrefs.SetString("usuario", "ana");
        PlayerPrefs.Save();
        // The commands are read one per line; a user of spaces alone counts as empty.
        Programa.Ejecutar(new System.IO.StringReader("type InputUsuario   \nclick Check.PonerCodigo"), 0);
        Assert.Equal("CODE ERROR.\nThis cannot be empty.", Texto("Aviso"));

        // The user saved before the start fills the field.
        Programa.Iniciar(0);
        Assert.Equal("ana", Buscar<UnityEngine.UI.InputField>("InputUsuario").text);
        Programa.Comando("click Check.PonerCodigo");
        Assert.Equal("CODE ERROR.\nOnly patreons and subscribers can play.", Texto("Aviso"));
        // The accept button works again once the refusal arrives.
        Assert.True(Buscar<UnityEngine.UI.Button>("BotonAceptar").interactable);

        // With the server stopped, the same click gives the connection error instead.
        servidor.Detener();
        Programa.Comando("click Check.PonerCodigo");
        Assert.Equal("CODE ERROR.\nCannot connect to database.", Texto("Aviso"));
        // Even after 5 seconds the game stays in scene 0 with no verified login.
        Motor.Esperar(5f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.False(StaticKeyVerified.ComprobarVerificacion());
    }
}

public class CodigoTests : ConServidor
{
    /// <summary>
    /// Opens the code panel, types into inputText and asks for verification.
    /// </summary>
    static void Canjear(string codigo)
    {
        Programa.Comando("click SecretCode.AbrirPanelCodigo");
        Programa.Comando("type inputText " + codigo);
        Programa.Comando("click SecretCode.VerificarCodigo");
    }

    [Fact]
    public void UnCodigoBuenoSeConcedeAlCerrarUnaVezPorDispositivo()
    {
        IniciarVerificado(3);
        // Spaces are trimmed and letters raised to upper case, as the recorded code
        // 20_PISTAS_HOLAMUNDO shows.
        Canjear(" holaMundo ");
        Assert.True(Activo("conclusionVerified"));
        Assert.Equal("You've received 20 hints!", Texto("conclusionVerifiedTexto"));
        // Hints arrive only when the panel closes: 20 becomes 40.
        Assert.Equal("20 HINTS", Texto("textoPistas"));
        Programa.Comando("click SecretCode.CerrarVerificacion");
        Assert.Equal("40 HINTS", Texto("textoPistas"));
        Assert.False(Activo("panelCodigo"));
        Assert.Equal("20_PISTAS_HOLAMUNDO", Analytics.eventos.Last().datos["RedeemedCode"]);

        // A code already used on this device gives "Already redeemed".
        Canjear("HOLAMUNDO");
        Assert.True(Activo("conclusionRedeemed"));
        Assert.Equal("Already redeemed", Texto("conclusionRedeemedTexto"));

        foreach (var malo in new[] { "NOEXISTE", "DESCONOCIDO" })
        {
            Canjear(malo);
            Assert.True(Activo("conclusionDenied"));
            Assert.False(Activo("conclusionVerified"));
            Assert.Equal("CODE DENIED", Texto("conclusionDeniedTexto"));
        }

        // Escape con un código verificado cierra el panel y aun así lo concede.
        Canjear("semana");
        Programa.Comando("key Escape");
        Assert.False(Activo("panelCodigo"));
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("finMegaPista")), DateTime.Now.AddDays(7).AddMinutes(-1), DateTime.Now.AddDays(7));

        Canjear("packs");
        Programa.Comando("click SecretCode.CerrarVerificacion");
        Canjear("leer");
        Programa.Comando("click SecretCode.CerrarVerificacion");
        // The first code used stays stored after later codes.
        Assert.Equal(5, PlayerPrefs.GetInt("packsDesbloqueados"));
        Assert.Equal(10, PlayerPrefs.GetInt("descripcionesDesbloqueadas"));
        Assert.Equal("20_PISTAS_HOLAMUNDO", PlayerPrefs.GetString("primerCodigoUsado"));
    }
}

public class TemporizadorTests : ConServidor
{
    [Fact]
    public void LasPistasGratisLleganConLaHoraDelServidor()
    {
        // Start with 17 hints and the last award 800 seconds ago in UTC.
        PlayerPrefs.SetInt("pistasRestantes", 17);
        PlayerPrefs.SetString("horaUltimoPremio", DateTime.UtcNow.AddSeconds(-800).ToString());
        PlayerPrefs.Save();
        IniciarVerificado(3);
        Motor.Esperar(1.5f);
        // 800 seconds = 2 * 360 + 80, so two hints arrive: 17 becomes 19.
        Assert.Equal("19 HINTS", Texto("textoPistas"));
        // Quedan 360 - 80 segundos del intervalo, con un segundo de margen por la cabecera Date.
        var resto = TimeSpan.ParseExact(Texto("timerUI"), @"mm\:ss", CultureInfo.InvariantCulture).TotalSeconds;
        Assert.InRange(resto, 277, 281);

        // A twentieth hint makes the timer show MAX.
        Buscar<Juego>("Controlador").RegalarPistas(1);
        Motor.Esperar(1f);
        Assert.Equal("MAX", Texto("timerUI"));

        // Without a server and below the limit, the timer shows OFFLINE.
        servidor.Detener();
        PlayerPrefs.SetInt("pistasRestantes", 5);
        PlayerPrefs.Save();
        IniciarVerificado(3);
        Motor.Esperar(1f);
        Assert.Equal("OFFLINE", Texto("timerUI"));
    }
}

public class SalonDeLaFamaTests : ConServidor
{
    [Fact]
    public void UnaPuntuacionSeSubeYLaListaSeMuestraOrdenada()
    {
        // A score for BEA, 90 minutes, is uploaded straight over HTTP before the game starts.
        using (var cliente = new HttpClient())
            cliente.PostAsync("http://127.0.0.1:" + servidor.PuertoWeb + "/databases/MQG/UploadScore.php",
                new FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { ["usernamePost"] = "BEA", ["minutesPost"] = "90" })).Wait();
        IniciarVerificado(3);
        // A score of 0 minutes does not appear on the list, which leaves the third place empty.
        HighScores.AddNewHighscore("ANA", 0);
        HighScores.AddNewHighscore("ANA MARIA", 125);
        Motor.Esperar(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("HighscorePublicada"));
        Assert.Equal("1. BEA", Texto("Puesto0"));
        // Minutes are shown as hours: 90 gives 1:30h and 125 gives 2:05h.
        Assert.Equal("1:30h", Texto("Tiempo0"));
        Assert.Equal("2. ANA MARIA", Texto("Puesto1"));
        Assert.Equal("2:05h", Texto("Tiempo1"));
        Assert.Equal("", Texto("Puesto2"));

        // El botón descarga la lista una sola vez.
        IniciarVerificado(3);
        // Two clicks log only one download.
        Programa.Comando("click DisplayHighscores.ActivamosPuntuacionesPorBoton");
        Programa.Comando("click DisplayHighscores.ActivamosPuntuacionesPorBoton");
        Assert.Equal(1, Registrado("Descargamos scores"));
        Assert.Equal("1. BEA", Texto("Puesto0"));
    }
}
