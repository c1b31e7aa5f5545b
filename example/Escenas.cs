// The host's part of the engine: builds the game's four scenes in code, as Unity would load them
// from the scene files, and wires each scene's references. A UI reference that no job needs set
// gets a plain object of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// The order gives the scene numbers that Programa starts from: 0 is Login, 1 SetTwitch, 2
    /// EscenaCargarImagen and 3 Juego.
    /// </summary>
    public static readonly (string nombre, Action construir)[] lista =
    {
        ("Login", Login), ("SetTwitch", SetTwitch), ("EscenaCargarImagen", CargarImagen), ("Juego", Juego)
    };

    static void Login()
    {
        Camara();
        var check = new GameObject("Check").AddComponent<Check>();
        var panel = Hijo("PanelLogin", check.transform);
        // Asignar works through reflection, so it can set Check's private fields. The field name
        // must match exactly; a misspelt one makes GetField return null and the SetValue call
        // throw.
        Asignar(check, "inputField", Hijo("InputUsuario", panel.transform).AddComponent<InputField>());
        Asignar(check, "warningMsg", Texto("Aviso", panel.transform, "", false));
        Asignar(check, "botonAceptar", Hijo("BotonAceptar", panel.transform).AddComponent<Button>());
        Texto("TituloLogin", panel.transform, "Patreon user:");
    }

    static void SetTwitch()
    {
        Camara();
        var chat = new GameObject("TwitchChat").AddComponent<TwitchChat>();
        // These three are set by hand before Rellenar. Rellenar only fills fields that are still
        // null, and its objects are always active, whereas two of these start inactive.
        chat.canvasTwitch = Hijo("CanvasTwitch", chat.transform).AddComponent<Canvas>();
        chat.mensajeWrongDatos = Texto("MensajeWrongDatos", chat.transform, "Wrong channel or OAuth.", false).gameObject;
        chat.panelViewersScore = Hijo("PanelViewersScore", chat.transform, false).transform as RectTransform;
        // The objects that Rellenar makes for the chat's remaining references become children of
        // the chat object.
        Rellenar(chat, chat.transform);
    }

    static void CargarImagen()
    {
        Camara();
        var cargador = new GameObject("CargadorDeJuego");
        cargador.AddComponent<Canvas>();
        var cargar = cargador.AddComponent<CargarJuego>();
        var politica = cargador.AddComponent<PoliticaPrivacidad>();
        // Both components' logo fields point at the same Text object.
        cargar.logo = politica.logo = Texto("Logo", null, "LOGO").gameObject;
        // GetField without binding flags finds only public fields. Substring(5) drops "panel", so
        // "panelES" gets the text "Privacy policy (ES)". Every panel starts inactive.
        foreach (var campo in new[] { "panelES", "panelFR", "panelIT", "panelPO", "panelEN" })
            typeof(PoliticaPrivacidad).GetField(campo).SetValue(politica, Texto(campo, null, "Privacy policy (" + campo.Substring(5) + ")", false).gameObject);
        // Only cargar is passed to Rellenar here, so any reference of politica that is still null
        // stays null.
        Rellenar(cargar, null);
    }

    static void Juego()
    {
        Camara();
        var controlador = new GameObject("Controlador");
        var juego = controlador.AddComponent<Juego>();
        var gameData = controlador.AddComponent<GameData>();
        controlador.AddComponent<GameContainer>();
        controlador.AddComponent<NotificationController>();
        var temporizador = controlador.AddComponent<TemporizadorPistas>();
        controlador.AddComponent<PurchaseScript>();
        var codigo = controlador.AddComponent<SecretCode>();
        controlador.AddComponent<Analiticas>();
        controlador.AddComponent<HighScores>();
        var puntuaciones = controlador.AddComponent<DisplayHighscores>();

        // There are 24 packs, and the loop gives each one a title Text and a lock object with an
        // "Unlock" text child. textoPack is appended to, so it ends with 24 more entries than it
        // started with.
        juego.cantidadDePacks = 24;
        juego.botonesAnunciosCandado = new GameObject[juego.cantidadDePacks];
        for (int i = 0; i < juego.cantidadDePacks; i++)
        {
            juego.textoPack.Add(Texto("TituloPack" + i, null, ""));
            juego.botonesAnunciosCandado[i] = Hijo("Candado" + i, null);
            Texto("Unlock", juego.botonesAnunciosCandado[i].transform, "");
        }
        // The seven purchase buttons start non-interactable until Juego.ActivarBotonesCompra turns
        // them on.
        juego.botonesCompra = Enumerable.Range(0, 7).Select(i => Hijo("BotonCompra" + i, null).AddComponent<Button>()).ToArray();
        foreach (var b in juego.botonesCompra)
            b.interactable = false;
        gameData.botonesIdiomas = Enumerable.Range(0, 5).Select(i => Hijo("Bandera" + i, null).AddComponent<Image>()).ToArray();
        puntuaciones.highscoreText = Enumerable.Range(0, 10).Select(i => Texto("Puesto" + i, null, "")).ToArray();
        puntuaciones.highscoreTimer = Enumerable.Range(0, 10).Select(i => Texto("Tiempo" + i, null, "")).ToArray();
        foreach (var campo in new[] { "panelCodigo", "conclusion", "conclusionVerified", "conclusionDenied", "conclusionRedeemed" })
            typeof(SecretCode).GetField(campo).SetValue(codigo, Hijo(campo, null, false));
        // Rellenar skips arrays, which is why every array above is built by hand. It runs after
        // them, so it only fills the references those lines left null.
        foreach (var c in new Component[] { juego, gameData, temporizador, codigo })
            Rellenar(c, null);

        new GameObject("ShareImageCanvas").AddComponent<ShareImageCanvas>();

        var letras = new GameObject("SubTitleMinigame").AddComponent<SubTitleMinigame>();
        letras.gameObject.AddComponent<AudioSource>();
        string palabra = "QUIZ";
        // The four letters of "QUIZ" get x = -1.5, -0.5, 0.5 and 1.5, so the word is centred on x
        // = 0 at y = 3.
        for (int i = 0; i < palabra.Length; i++)
            Letra(palabra[i].ToString(), letras.transform).transform.position = new Vector3(-1.5f + i, 3f, 0f);
        // The "?" letter is made at the root, and whatever Motor.ComoPrefab returns for it becomes
        // prefabLetra.
        letras.prefabLetra = Motor.ComoPrefab(Letra("?", null));
        letras.listaColores = new[] { new Color(1f, 0.8f, 0.13f), new Color(0.4f, 0.76f, 0.37f) };
        letras.spawnBounceAnimCurve = new AnimationCurve();
        letras.botonBasura = Hijo("BotonBasura", null, false).transform as RectTransform;
        letras.botonBasura.position = new Vector3(0f, -4f, 0f);
        // codigo.panelCodigo was set by the reflection loop above, so this line must come after
        // that loop or it would store null.
        letras.popUpsAbiertos = new[] { codigo.panelCodigo, Hijo("PanelTienda", null, false) };
        Rellenar(letras, null);

        var intro = new GameObject("Intro");
        intro.AddComponent<Canvas>();
        intro.AddComponent<Animator>();
        // This scene gets its own CargarJuego on "Intro", with its references filled by new root
        // objects.
        Rellenar(intro.AddComponent<CargarJuego>(), null);

        var ah = new GameObject("AH");
        // The component type is looked up by name at run time in the assembly that holds
        // Systemdll, so it is added through Agregar, before Systemdll itself.
        Agregar(ah, typeof(Systemdll).Assembly.GetType("AAHSystem"));
        ah.AddComponent<Systemdll>();
        Texto("MensajeLicencia", ah.transform, "This copy is not verified. The game will close.", false);
    }

    static void Camara()
    {
        var camara = new GameObject("Main Camera").AddComponent<Camera>();
        camara.transform.position = new Vector3(0f, 0f, -10f);
    }

    static GameObject Letra(string letra, Transform padre)
    {
        var go = Hijo("Letra" + letra, padre);
        go.AddComponent<Image>();
        go.AddComponent<Text>().text = letra;
        return go;
    }

    static GameObject Hijo(string nombre, Transform padre, bool activo = true)
    {
        var go = new GameObject(nombre);
        // A null padre leaves the object at the root.
        go.transform.SetParent(padre);
        go.SetActive(activo);
        return go;
    }

    static Text Texto(string nombre, Transform padre, string texto, bool activo = true)
    {
        var t = Hijo(nombre, padre, activo).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    static void Asignar(object destino, string campo, object valor) =>
        destino.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(destino, valor);

    /// <summary>Gives each engine reference of the component (public or [SerializeField]) left empty a plain object named after it.</summary>
    static void Rellenar(Component c, Transform padre)
    {
        // A field is filled only if it is serialized (public or [SerializeField]), still null, not
        // an array, and of a type from the assembly that defines GameObject. For example, a null
        // [SerializeField] private GameObject field named panel gets an active object called panel
        // under padre. Fields of List<Text> or int types are skipped.
        foreach (var campo in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type tipo = campo.FieldType;
            bool serializado = campo.IsPublic || campo.IsDefined(typeof(SerializeField));
            // Value types are never null, so structs such as Vector3 are always skipped. Engine
            // types that are neither GameObject nor Component fall through every branch below and
            // stay null.
            if (!serializado || campo.GetValue(c) != null || tipo.Assembly != typeof(GameObject).Assembly || tipo.IsArray)
                continue;
            // Transform is tested before Component because a Transform is a Component and every
            // new GameObject already has one, so its own transform is used instead of adding
            // another.
            if (tipo == typeof(GameObject))
                campo.SetValue(c, Hijo(campo.Name, padre));
            else if (typeof(Transform).IsAssignableFrom(tipo))
                campo.SetValue(c, Hijo(campo.Name, padre).transform);
            else if (typeof(Component).IsAssignableFrom(tipo))
                campo.SetValue(c, Agregar(Hijo(campo.Name, padre), tipo));
        }
    }

    /// <summary>
    /// This is AddComponent&lt;T&gt; called through reflection with T set to a type known only at
    /// run time; the new component is returned as object.
    /// </summary>
    static object Agregar(GameObject go, Type tipo) => typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo).Invoke(go, null);
}
