// Jobs of the game scene that need no server: licence, languages, first-run date, game list,
// rewards, loading screen and privacy policy, title letters, sharing and analytics.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the licence gate that runs before any verified login.
/// </summary>
public class LicenciaTests : Prueba
{
    [Fact]
    public void SinLoginVerificadoMuestraElAvisoYCierraALosTresSegundos()
    {
        // Prueba's constructor clears the verified key, so this start has no login behind it.
        Programa.Iniciar(3);
        Assert.True(Activo("MensajeLicencia"));
        // At 2.8 seconds the game is still open, and 0.4 seconds later, at 3.2, it has closed,
        // which brackets the three-second limit.
        Motor.Esperar(2.8f);
        Assert.False(Motor.terminado);
        Motor.Esperar(0.4f);
        Assert.True(Motor.terminado);
    }

    [Fact]
    public void TrasElLoginElObjetoDeLicenciaSeVaYElJuegoSigue()
    {
        IniciarVerificado(3);
        Motor.Esperar(5f);
        Assert.False(Motor.terminado);
        Assert.False(Activo("AH"));
        // Each test starts with a new, empty PlayerPrefs file, so 20 is the count a first run
        // shows.
        Assert.Equal("20 HINTS", Texto("textoPistas"));
        // The title starts hidden, shown as blanks in groups of three and six characters.
        Assert.Equal("___ ______", Texto("textoTitulo"));
    }
}

public class IdiomaTests : Prueba
{
    /// <summary>
    /// Reads the label of the "Unlock" child under each lock button that Juego holds on the
    /// Controlador object.
    /// </summary>
    static string[] Candados() => Buscar<Juego>("Controlador").botonesAnunciosCandado.Select(b => b.transform.Find("Unlock").GetComponent<Text>().text).ToArray();

    [Fact]
    public void ArrancaEnElIdiomaDelSistema()
    {
        // The stub's Application.systemLanguage reads this culture: "es" maps to Spanish.
        Idioma("es-ES");
        IniciarVerificado(3);
        Assert.Equal("JUGAR!", Texto("botonStartInicial"));
        Assert.Equal("20 PISTAS", Texto("textoPistas"));
        // The language is saved under the name of its SystemLanguage value.
        Assert.Equal("Spanish", PlayerPrefs.GetString("idioma"));
    }

    [Fact]
    public void AplicarIdiomaCambiaTextosTitulosCandadosYBanderaYLoGuarda()
    {
        IniciarVerificado(3);
        // The invariant culture set by Prueba has the two-letter name "iv", which maps to Unknown,
        // and the game then shows English.
        Assert.All(Candados(), t => Assert.Equal("UNLOCK ►", t));

        Programa.Comando("click GameData.AplicarIdioma Spanish");
        Assert.Equal("JUGAR!", Texto("botonStartInicial"));
        Assert.Equal("PACK INICIAL", Texto("TituloPack1"));
        // Every one of the 24 lock labels must switch.
        Assert.Equal(24, Candados().Count(t => t == "DESBLOQUEAR ►"));
        var banderas = Buscar<GameData>("Controlador").botonesIdiomas;
        // The chosen flag, index 1 for Spanish, turns green, and the others turn grey.
        Assert.Equal(new Color(0.4f, 0.76f, 0.37f), banderas[1].color);
        Assert.Equal(new Color(0.62f, 0.62f, 0.62f), banderas[0].color);
        // The line in the file is in PlayerPrefs.Save's tab-separated format, so applying a
        // language must also save to disk.
        Assert.Contains("s\tidioma\tSpanish", File.ReadAllLines(archivoPrefs));

        // El mismo idioma otra vez no recarga nada.
        Buscar<Text>("botonStartInicial").text = "tocado";
        // The label was changed by hand, so if it survives, the call reloaded nothing.
        Programa.Comando("click GameData.AplicarIdioma Spanish");
        Assert.Equal("tocado", Texto("botonStartInicial"));

        // Un nombre desconocido da los textos en inglés y se guarda tal cual.
        Programa.Comando("click GameData.AplicarIdioma Klingon");
        Assert.Equal("START!", Texto("botonStartInicial"));
        Assert.Equal("Klingon", PlayerPrefs.GetString("idioma"));
    }

    [Fact]
    public void LaFechaDelPrimerDiaSeEscribeUnaSolaVez()
    {
        IniciarVerificado(3);
        // The first day is stored as a number with year, month and day digits.
        Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), PlayerPrefs.GetInt("diaDeInicioNum"));
        // The values are overwritten and saved so that the next start finds them on disk.
        PlayerPrefs.SetInt("diaDeInicioNum", 20200101);
        PlayerPrefs.SetString("diaDeInicio", "antes");
        PlayerPrefs.Save();

        IniciarVerificado(3);
        // The second start keeps the older values, so the first day is written only once.
        Assert.Equal(20200101, PlayerPrefs.GetInt("diaDeInicioNum"));
        Assert.Equal("antes", PlayerPrefs.GetString("diaDeInicio"));
    }

    [Fact]
    public void LaListaDeJuegosDaCadaIdiomaYElInglesDondeFalta()
    {
        IniciarVerificado(3);
        var juegos = Buscar<GameContainer>("Controlador").gameList;
        Assert.Equal(5, juegos.Count);
        Assert.Equal("Sky Temple", juegos["001"].GetTitle());
        // Game 001 lists every language it has, while game 003 has only English.
        Assert.Equal(" ENGLISH, SPANISH, PORTUGUESE, ITALIAN, FRENCH.", juegos["001"].idiomaDescripcion);
        Assert.Equal(" ENGLISH.", juegos["003"].idiomaDescripcion);

        Programa.Comando("click GameData.AplicarIdioma French");
        Assert.Equal("Temple du Ciel", juegos["001"].GetTitle());
        Assert.StartsWith("Escaladez", juegos["001"].GetDescription());
        // Game 003 has no French text, so it falls back to English.
        Assert.Equal("Rusty Lantern", juegos["003"].GetTitle());
        Assert.StartsWith("A lonely", juegos["003"].GetDescription());
    }
}

public class RecompensaTests : Prueba
{
    [Fact]
    public void LasRecompensasSeGuardanYNuncaBajan()
    {
        IniciarVerificado(3);
        var juego = Buscar<Juego>("Controlador");
        juego.RegalarPistas(5);
        // 20 starting hints plus the 5 given make 25.
        Assert.Equal("25 HINTS", Texto("textoPistas"));

        juego.RegalarMegaPista(7);
        var fin = DateTime.Parse(PlayerPrefs.GetString("finMegaPista"));
        Assert.InRange(fin, DateTime.Now.AddDays(7).AddMinutes(-1), DateTime.Now.AddDays(7));
        // A mega hint still running is extended from its current end, 7 then 3 more days, and not
        // from now.
        juego.RegalarMegaPista(3);
        Assert.Equal(fin.AddDays(3), DateTime.Parse(PlayerPrefs.GetString("finMegaPista")));
        // Once the end lies in the past, a new gift counts from now, which gives 2 days ahead.
        PlayerPrefs.SetString("finMegaPista", DateTime.Now.AddDays(-30).ToString("o"));
        juego.RegalarMegaPista(2);
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("finMegaPista")), DateTime.Now.AddDays(2).AddMinutes(-1), DateTime.Now.AddDays(2));

        juego.RegalarDesbloqueoPacks(3);
        // The highest count is kept: 3 then 1 leaves 3, and 50 then 10 leaves 50.
        juego.RegalarDesbloqueoPacks(1);
        Assert.Equal(3, PlayerPrefs.GetInt("packsDesbloqueados"));
        // With 3 packs unlocked, the fourth lock button hides and the fifth stays.
        Assert.False(juego.botonesAnunciosCandado[3].activeSelf);
        Assert.True(juego.botonesAnunciosCandado[4].activeSelf);
        juego.RegalarDescripcionesPacks(50);
        juego.RegalarDescripcionesPacks(10);
        Assert.Equal(50, PlayerPrefs.GetInt("descripcionesDesbloqueadas"));

        // Lo guardado sigue en la próxima partida.
        IniciarVerificado(3);
        Assert.Equal("25 HINTS", Texto("textoPistas"));
        Assert.False(Buscar<Juego>("Controlador").botonesAnunciosCandado[3].activeSelf);
    }
}

public class CargaTests : Prueba
{
    [Fact]
    public void LaPrimeraVezMuestraLaPoliticaYAlAceptarCargaElJuego()
    {
        Idioma("es-ES");
        // Scene 2 loads the game, and on a first run it shows the policy before anything else.
        IniciarVerificado(2);
        Motor.Esperar(1f);
        Assert.True(Activo("panelES"));
        Assert.False(Activo("Logo"));
        Assert.Equal("EscenaCargarImagen", SceneManager.GetActiveScene().name);

        Programa.Comando("click PoliticaPrivacidad.IrAPoliticaWeb");
        Assert.Equal(1, Registrado("Application.OpenURL: https://games.example/privacypolicy"));
        // The method is called directly on the loader's component, not through a click command.
        Buscar<PoliticaPrivacidad>("CargadorDeJuego").AceptarPolitica();
        Assert.False(Activo("panelES"));
        Assert.True(Activo("Logo"));
        Assert.Equal(1, PlayerPrefs.GetInt("PrivacyPolicy"));
        // Scene Juego is active 0.2 seconds after the policy is accepted.
        Motor.Esperar(0.2f);
        Assert.Equal("Juego", SceneManager.GetActiveScene().name);
        // After 1.5 seconds more, the intro logo has played and the Intro object has gone.
        Motor.Esperar(1.5f);
        Assert.Equal(1, Registrado("Animator.Play: Intro AnimIntroLogo"));
        Assert.False(Activo("Intro"));

        // La próxima vez no hay panel.
        IniciarVerificado(2);
        Assert.False(Activo("panelES"));
        Assert.True(Activo("Logo"));
    }
}

public class LetrasTests : Prueba
{
    // La cámara ortográfica de tamaño 5 en 1080x1920: Q está en (252, 1536), U en (444, 1536) y la papelera en (540, 192).
    [Fact]
    public void ArrastrarUnaLetraALaPapeleraLaBorraConSonidoYBalanceo()
    {
        IniciarVerificado(3);
        // Press on Q and drag it: while the drag lasts, the bin replaces the options button.
        Programa.Comando("mouse down 252 1536");
        Programa.Comando("mouse move 300 1400");
        Assert.True(Activo("BotonBasura"));
        Assert.False(Activo("botonOpciones"));
        Programa.Comando("mouse move 540 192");
        Programa.Comando("mouse up 540 192");
        // Dropping on the bin removes the letter and plays the letters' sound; after a second the
        // buttons swap back.
        Assert.False(Activo("LetraQ"));
        Assert.Equal(1, Registrado("AudioSource.Play: SubTitleMinigame"));
        Assert.True(Activo("BotonBasura"));
        Motor.Esperar(1f);
        Assert.True(Activo("botonOpciones"));
        Assert.False(Activo("BotonBasura"));
    }

    [Fact]
    public void UnDobleToqueRapidoDuplicaLaLetraYConUnPanelAbiertoNoSeMueve()
    {
        IniciarVerificado(3);
        var letras = GameObject.Find("SubTitleMinigame").transform;
        // Two quick taps on U form a double tap.
        foreach (var paso in new[] { "down", "up", "down", "up" })
            Programa.Comando("mouse " + paso + " 444 1536");
        // The copy is added as a fifth, last child with a single character.
        Assert.Equal(5, letras.childCount);
        Assert.Equal(1, letras.GetChild(4).GetComponent<Text>().text.Length);
        Assert.Equal(1, Registrado("AudioSource.Play: pistaPopUpSFX"));
        Programa.Comando("wait 1.5");
        // No exception may be logged while the effect runs, and every letter must end at scale
        // one.
        Assert.Equal(0, Registrado("EXCEPTION"));
        Assert.Equal(5, letras.childCount);
        Assert.All(letras.Cast<Transform>(), letra => Assert.Equal(Vector3.one, letra.localScale));

        // With the code panel open, a drag neither moves Q nor shows the bin.
        Programa.Comando("click SecretCode.AbrirPanelCodigo");
        var q = GameObject.Find("LetraQ").transform.position;
        Programa.Comando("mouse down 252 1536");
        Programa.Comando("mouse move 300 1400");
        Assert.Equal(q, GameObject.Find("LetraQ").transform.position);
        Assert.False(Activo("BotonBasura"));
    }
}

public class CompartirTests : Prueba
{
    [Fact]
    public void CompartirGuardaUnaCapturaEnBlancoYUnSegundoToqueNoHaceNada()
    {
        IniciarVerificado(3);
        // The second click comes straight after the first and must be ignored, so only one share
        // is logged, with the first text in quotes.
        Programa.Comando("click ShareImageCanvas.ButtonShare Adivina este juego");
        Programa.Comando("click ShareImageCanvas.ButtonShare Otra vez");
        Assert.Equal(1, Registrado("Sharing.ShareImage:"));
        Assert.Equal(1, Registrado("\"Adivina este juego\""));
        byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "MegaQuizScreenshot.png"));
        // In a PNG, bytes 16 to 23 hold the big-endian width and height: 4 * 256 + 56 = 1080 and 7
        // * 256 + 128 = 1920, the stub's screen size.
        Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 7, 128 }, png.Skip(16).Take(8).ToArray());
        // After 2.6 seconds a new share goes through.
        Motor.Esperar(2.6f);
        Programa.Comando("click ShareImageCanvas.ButtonShare Otra vez");
        Assert.Equal(2, Registrado("Sharing.ShareImage:"));
    }
}

public class AnaliticaTests : Prueba
{
    [Fact]
    public void CadaLlamadaEnviaSuEventoYLaRetencionEsperaAlPrimerCodigo()
    {
        IniciarVerificado(3);
        var analiticas = Buscar<Analiticas>("Controlador");
        // No retention event is sent while no first code is stored.
        analiticas.RetentionCode(12);
        Assert.Empty(Analytics.eventos);

        analiticas.RateClickeado(false);
        Assert.Equal("MQG", Analytics.eventos.Last().nombre);
        Assert.Equal("Ignorado", Analytics.eventos.Last().datos["Rate"]);
        // The log line follows CustomEvent's "name {key: value}" format.
        Assert.Equal(1, Registrado("Analytics: MQG {Rate: Ignorado}"));

        PlayerPrefs.SetString("primerCodigoUsado", "20_PISTAS_HOLA");
        analiticas.RetentionCode(12);
        Assert.Equal("Retencion", Analytics.eventos.Last().nombre);
        // The key joins "Code: " with the stored first code, and the value is the number passed.
        Assert.Equal(12, Analytics.eventos.Last().datos["Code: 20_PISTAS_HOLA"]);
    }
}
