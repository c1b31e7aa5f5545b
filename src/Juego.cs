using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game controller on "Controlador": keeps the hints and the rewards in PlayerPrefs and shows the
/// current game's title with its letters hidden, which the Twitch chat reveals.
/// </summary>
public class Juego : MonoBehaviour
{
    [Header("Packs")]
    public List<Text> textoPack = new List<Text>();
    public int cantidadDePacks;
    public GameObject[] botonesAnunciosCandado;
    public bool modoUnSoloPack;

    [Header("Interfaz")]
    public Button[] botonesCompra;
    public AudioSource sonidoClick;
    public Text textoPistas;
    public Text textoTitulo;
    public RectTransform vistaJuego;

    public int cantidadPistasRestantes;

    private GameData gameData;
    private GameContainer gameContainer;

    // Juego actual: claves ordenadas, su índice, el título y qué caracteres se ven
    private List<string> clavesJuegos = new List<string>();
    private int indiceJuego;
    private string tituloActual = "";
    private bool[] caracteresVisibles = new bool[0];
    private float segundosAntesDelSiguiente = 3f;

    void Awake()
    {
        gameData = GetComponent<GameData>();
        gameContainer = GetComponent<GameContainer>();
        // Se carga en Awake porque otros scripts lo leen en su Start
        cantidadPistasRestantes = PlayerPrefs.GetInt("pistasRestantes", 20);
    }

    void Start()
    {
        MostrarPistas();
        AplicarDesbloqueoPacks();

        // La lista ya está creada: GameData la pide en su Awake
        clavesJuegos = new List<string>(gameContainer.gameList.Keys);
        clavesJuegos.Sort(StringComparer.Ordinal);
        MostrarJuego(0);
    }

    public void RegalarPistas(int cantidad)
    {
        cantidadPistasRestantes += cantidad;
        PlayerPrefs.SetInt("pistasRestantes", cantidadPistasRestantes);
        PlayerPrefs.Save();
        MostrarPistas();
    }

    void MostrarPistas()
    {
        textoPistas.text = cantidadPistasRestantes + " " + gameData.pistasString;
    }

    /// <summary>
    /// Extends the mega hints by that many days: from the saved end while it lasts, else from now.
    /// </summary>
    public void RegalarMegaPista(int dias)
    {
        DateTime inicio = DateTime.Now;
        DateTime fin;
        if (DateTime.TryParseExact(PlayerPrefs.GetString("finMegaPista", ""), "o", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out fin) && fin > inicio)
        {
            inicio = fin;
        }

        PlayerPrefs.SetString("finMegaPista", inicio.AddDays(dias).ToString("o", CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
    }

    public void RegalarDesbloqueoPacks(int pack)
    {
        // Packs 0 a pack; nunca se quita lo ya desbloqueado
        if (pack > PlayerPrefs.GetInt("packsDesbloqueados", -1))
        {
            PlayerPrefs.SetInt("packsDesbloqueados", pack);
            PlayerPrefs.Save();
        }

        AplicarDesbloqueoPacks();
    }

    void AplicarDesbloqueoPacks()
    {
        int ultimoPack = PlayerPrefs.GetInt("packsDesbloqueados", -1);
        for (int i = 0; i <= ultimoPack && i < botonesAnunciosCandado.Length; i++)
        {
            botonesAnunciosCandado[i].SetActive(false);
        }
    }

    public void RegalarDescripcionesPacks(int pack)
    {
        if (pack > PlayerPrefs.GetInt("descripcionesDesbloqueadas", -1))
        {
            PlayerPrefs.SetInt("descripcionesDesbloqueadas", pack);
            PlayerPrefs.Save();
        }
    }

    public void ActivarBotonesCompra()
    {
        for (int i = 0; i < botonesCompra.Length; i++)
        {
            botonesCompra[i].interactable = true;
        }
    }

    public void SonidoClick()
    {
        sonidoClick.Play();
    }

    public void PonerSizePantallaAlGusto(float margen)
    {
        // Deja sitio al chat de Twitch
        vistaJuego.localScale = Vector3.one * (1 - margen);
    }

    /// <summary>
    /// Reveals every hidden place of that letter, case ignored; returns how many were revealed.
    /// </summary>
    public int BotonPistaTwitch(string nombre, string letra)
    {
        letra = letra.Trim();
        if (letra.Length != 1) return 0;

        char buscada = char.ToUpperInvariant(letra[0]);
        int reveladas = 0;
        for (int i = 0; i < tituloActual.Length; i++)
        {
            if (!caracteresVisibles[i] && char.ToUpperInvariant(tituloActual[i]) == buscada)
            {
                caracteresVisibles[i] = true;
                reveladas++;
            }
        }

        if (reveladas > 0) ActualizarTitulo();
        return reveladas;
    }

    /// <summary>
    /// A right answer (case and outer spaces ignored) shows the whole title and is worth half the
    /// letters that were still hidden, rounded up; a wrong one is worth 0.
    /// </summary>
    public int BotonSolucionTwitch(string nombre, string respuesta)
    {
        if (!string.Equals(respuesta.Trim(), tituloActual.Trim(), StringComparison.OrdinalIgnoreCase)) return 0;

        int ocultas = 0;
        for (int i = 0; i < caracteresVisibles.Length; i++)
        {
            if (!caracteresVisibles[i]) ocultas++;
            caracteresVisibles[i] = true;
        }

        if (ocultas > 0) ActualizarTitulo();
        return (ocultas + 1) / 2;
    }

    void MostrarJuego(int indice)
    {
        indiceJuego = indice;
        tituloActual = clavesJuegos.Count > 0 ? gameContainer.gameList[clavesJuegos[indice]].GetTitle() : "";

        // Solo se ocultan letras y números; espacios y signos se ven
        caracteresVisibles = new bool[tituloActual.Length];
        for (int i = 0; i < tituloActual.Length; i++)
        {
            caracteresVisibles[i] = !char.IsLetterOrDigit(tituloActual[i]);
        }

        ActualizarTitulo();
    }

    void ActualizarTitulo()
    {
        char[] caracteres = tituloActual.ToCharArray();
        bool completo = true;
        for (int i = 0; i < caracteres.Length; i++)
        {
            if (!caracteresVisibles[i])
            {
                caracteres[i] = '_';
                completo = false;
            }
        }

        textoTitulo.text = new string(caracteres);

        // Título resuelto: se deja ver un momento y sigue el próximo juego
        if (completo && tituloActual.Length > 0) Invoke("SiguienteJuego", segundosAntesDelSiguiente);
    }

    void SiguienteJuego()
    {
        // Tras el último vuelve al primero
        MostrarJuego((indiceJuego + 1) % clavesJuegos.Count);
    }

    void OnApplicationPause(bool pausa)
    {
        if (pausa)
        {
            GetComponent<NotificationController>().ProgramarNotificaciones(this);
        }
    }
}
