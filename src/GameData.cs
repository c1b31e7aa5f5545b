/*
 * Localizes the game's interface into one of five languages and records the player's first day of
 * play. On Awake it takes the pack count, the pack title labels and the padlock buttons from the
 * Juego component on the same GameObject, and collects one "Unlock" label for each pack. It then
 * applies the saved language, or the device language if none is saved, and asks GameContainer to
 * build the game list. AplicarIdioma is the only path that changes the language: it saves the
 * choice, highlights the matching flag button and runs one of five loaders. Each loader writes
 * translated text straight into the referenced Text components and stores the rest in public
 * string fields. Start then writes the first-launch day and time to PlayerPrefs, once only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must share its GameObject with Juego and GameContainer, because Awake finds both with
/// GetComponent on this object and uses them right away.
/// </summary>
public class GameData : MonoBehaviour
{

    /// <summary>
    /// Supplies the pack count, the pack title labels, the padlock buttons and the modoUnSoloPack
    /// flag. Awake and every language loader read from it.
    /// </summary>
    Juego gameController;
    /// <summary>
    /// Used only once, to call CreateGameList after the first language load.
    /// </summary>
    GameContainer gameContainer;

    /// <summary>
    /// Whatever is assigned here in the Inspector is replaced in Awake by gameController.textoPack,
    /// so the labels that get translated are the ones Juego holds.
    /// </summary>
    [Header("Textos generales")]
    public List<Text> titulosPack = new();

    /// <summary>
    /// Copied from Juego in Awake. It fixes the length of unlockTextCandado, which every loader
    /// then walks in full.
    /// </summary>
    [HideInInspector]
    int cantidadDePacks;

    /// <summary>
    /// Holds a Unity SystemLanguage name such as "Spanish" or "English", the same value saved under
    /// the "idioma" key. A name other than the four matched ones still gets English text, but the
    /// raw name is what gets stored. An empty value means no language has been applied yet.
    /// </summary>
    public string idioma;

    /// <summary>
    /// The hidden strings below are not written to any label here. The loaders fill them, and they
    /// stay public for other components to read.
    /// </summary>
    [HideInInspector]
    public string stringAQueJuegoPertenece;
    [HideInInspector]
    public string[] stringTitulosPack;
    [HideInInspector]
    public string cabeceraAdivinarSegun;
    [HideInInspector]
    public string mensajeParaCompartir;
    [HideInInspector]
    public string stringYourTime;
    /// <summary>
    /// Like didIMisspellYouName, the value holds the marker "- *1 -". Nothing in this class
    /// replaces that marker.
    /// </summary>
    [HideInInspector]
    public string youHaveChoosenX;

    [HideInInspector]
    public string didIMisspellYouName;

    [HideInInspector]
    public string descripcionTituloBase;
    [HideInInspector]
    public string descripcionTextoBase;
    [HideInInspector]
    public string pistasString;

    /// <summary>
    /// Short words for day counters. Every loader overwrites them together with the other strings.
    /// </summary>
    [HideInInspector]
    public string laPalabraDia;
    [HideInInspector]
    public string diasDe;
    [HideInInspector]
    public string cabeceraDailyRewards;
    [HideInInspector]
    public string descripDailyRewards;
    [HideInInspector]
    public string botonClaimPrize;
    [HideInInspector]
    public string botonDobleClaimPrize;

    /// <summary>
    /// Each notification string holds two parts separated by '|': a short first line, then a longer
    /// second line.
    /// </summary>
    [HideInInspector]
    public string notificacionUnDiaSinJugar;
    [HideInInspector]
    public string notificacionTresDiasSinJugar;
    [HideInInspector]
    public string notificacionUnaSemanaSinJugar;
    [HideInInspector]
    public string notificacionPistasListas;

    /// <summary>
    /// These redemption messages hold the "*1" marker for a number, which nothing here substitutes.
    /// Unlike the fields above they are not hidden, so they show in the Inspector, but any value
    /// typed there is overwritten as soon as a language loads.
    /// </summary>
    public string pistasRecibidasPorCodigo;
    public string megaPistasRecibidasPorCodigo;
    public string nivelesRecibidosPorCodigo;
    public string descripcionesRecibidasPorCodigo;
    public string pistasYaCanjeadasPorCodigo;

    /// <summary>
    /// Set by each loader together with the redemption messages above.
    /// </summary>
    public string codigoDenegado;

    /// <summary>
    /// The per-language message ends right after the word for "in", with no language name after it.
    /// </summary>
    public string sorryDescripcionIdioma;
    public string sorryDescripcionTodosLosIdiomas;

    /// <summary>
    /// Scene labels that the loaders write directly. They must be assigned in the Inspector, or the
    /// first language load stops with a null reference partway through.
    /// </summary>
    public Text botonStartInicial;
    public Text miniBotonTeclado;
    public Text enterNickNamePlaceHolder;
    public Text weFoundABraveGamer;
    public Text weHighlyRecomendTwitterName;
    public Text completeWholeQuizToJoin;
    public Text cabeceraShop;
    public Text text50Hints;
    public Text text100Hints;
    public Text text250Hints;
    public Text text500Hints;

    public Text textComprarMegaPistas;
    public Text textComprarVip;
    public Text textComprarMegaVip;
    public Text textCerrarTienda;

    public Text completedPackRewardHeader;
    public Text completedPackReward;
    public Text completedPackRewardButton;

    public Text confirmation;
    public Text giveMethoseHints;
    public Text hallOfFameTitle;
    public Text heyThere;
    public Text letsDoIt;
    public Text needHelp;
    public Text oops;

    public Text sure;
    public Text clickToDescriptionText;

    public Text textBigHint;
    public Text textBigHintDesc;
    public Text textDescriptionHint;
    /// <summary>
    /// A loader leaves this label alone when its current text begins with "1". Otherwise it gets
    /// the translated "connecting" message.
    /// </summary>
    public Text tryingToConnect;
    public Text watchAdReduce5;
    public Text youHaveNoMoreHint;
    public Text youRecieved5Hint;

    /// <summary>
    /// Rating-prompt body. The loaders assign it next to heyThere and sure.
    /// </summary>
    public Text areYouEnjoying;

    public Text cabeceraLanguage;
    public Text aceptarLanguage;

    public Text botonDescripcionMal;
    public Text sendEmailTitulo;
    public Text sendEmailCuerpo;

    /// <summary>
    /// Shows the active language by name, for example "ENGLISH SELECTED".
    /// </summary>
    public Text idiomaSeleccionado;

    public Text cabeceraCodigo;
    public Text tienesUnCodigo;

    public Text cabeceraRatePack;
    public Text textoRatePack;
    public Text textoWaitingRatePack;
    public Text textoAceptarRatePack;
    /// <summary>
    /// A plain string rather than a Text, holding two lines separated by "\n". Each loader stores
    /// it here for other code to place.
    /// </summary>
    public string textoUnlockRatePack;

    /// <summary>
    /// Filled in Awake with one Text per pack, taken from the "Unlock" child of each padlock
    /// button. It must exist before any loader runs, because every loader relabels all of its
    /// entries.
    /// </summary>
    [HideInInspector]
    public Text[] unlockTextCandado;

    /// <summary>
    /// Flag buttons, indexed by ColorearBandera: 0 English, 1 Spanish, 2 French, 3 Italian, 4
    /// Portuguese. At least five entries are needed.
    /// </summary>
    [Header("Otros")]
    public Image[] botonesIdiomas;

    // Use this for initialization
    void Awake()
    {
        // The three lines after the Juego lookup all read from gameController, so the lookup has
        // to come first.
        gameController = GetComponent<Juego>();
        gameContainer = GetComponent<GameContainer>();
        // From here on, the loaders index their title arrays by this list's count. textoPack must
        // therefore hold no more labels than the active loader supplies titles: one in single-pack
        // mode, 24 otherwise.
        titulosPack = gameController.textoPack;
        cantidadDePacks = gameController.cantidadDePacks;
        // Must run before CargarIdiomaAlInicio, because every language loader writes into
        // unlockTextCandado and would fail on a null array. It reads cantidadDePacks, assigned
        // just above, so the array holds one Text per pack.
        CargarUnlockTextoCandado();

        // Runs in Awake, so translated strings and labels are already in place when other
        // components run their Start.
        CargarIdiomaAlInicio();

    }

    void Start() {
        // Records the first-launch keys. This does not depend on anything done in Awake.
        GuardarDiaDeInicioDeJuego();
    }

    void GuardarDiaDeInicioDeJuego() {
        // Written only when the key is missing, so later launches keep the first value.
        // DateTime.Today.ToString() follows the device's current culture, so the stored text's
        // format can differ between devices.
        if (!PlayerPrefs.HasKey("diaDeInicio")) {
            var fecha = DateTime.Today.ToString();
            PlayerPrefs.SetString("diaDeInicio", fecha);
            PlayerPrefs.Save();
        }

        // Checked separately from diaDeInicio, so an install that already has the text key but not
        // this one still gets the numeric day and hour on its next launch.
        if (!PlayerPrefs.HasKey("diaDeInicioNum")) {
            // "yyyyMMdd" yields an eight-digit number, year*10000 + month*100 + day. For example,
            // the seventh of March in year Y gives Y*10000 + 307. Such numbers compare in calendar
            // order, and they fit easily in an int.
            var num = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
            PlayerPrefs.SetInt("diaDeInicioNum", num);
            // The 24-hour "HH:mm" time is stored only together with the first numeric day and is
            // never refreshed after that.
            string hora = DateTime.Now.ToString("HH:mm");
            PlayerPrefs.SetString("horaDeInicioNum", hora);
            PlayerPrefs.Save();
        }
    }

    void CargarUnlockTextoCandado() {
        // The length comes from cantidadDePacks, not from botonesAnunciosCandado. The button list
        // needs at least that many entries, each with a direct child named "Unlock" that carries a
        // Text. Otherwise Find returns null and the GetComponent call throws.
        unlockTextCandado = new Text[cantidadDePacks];
        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i] = gameController.botonesAnunciosCandado[i].transform.Find("Unlock").GetComponent<Text>();
        }
    }

    void CargarIdiomaAlInicio() {
        // A previously saved choice takes priority over the device language.
        if (PlayerPrefs.HasKey("idioma")) {
            // The key is known to exist in this branch, so the fallback argument is never used.
            idioma = PlayerPrefs.GetString("idioma", Application.systemLanguage.ToString());
        } else {
            // The enum name of the device language. A German device gives "German", which is
            // neither matched nor translated, so AplicarIdioma shows English text but saves
            // "German".
            idioma = Application.systemLanguage.ToString();
        }

        string idiomaCargado = idioma;
        // Clearing idioma makes AplicarIdioma's inequality check pass even when idioma already
        // held the same name, for example from the Inspector. This forces a full text load at
        // startup.
        idioma = "";
        AplicarIdioma(idiomaCargado);

        // Runs after the texts are applied, so GameContainer sees the translated pack titles.
        // Later language changes do not rebuild the list.
        CargamosTitulos();
    }


    /// <summary>
    /// Does nothing when asked for the language already active: no save, no flag recolouring, no
    /// text rewrite. Otherwise the name is saved before the loader runs, so the new choice is kept
    /// in PlayerPrefs even if the loader stops partway through.
    /// </summary>
    public void AplicarIdioma(string idiomaSeleccionado) {
        if (idioma != idiomaSeleccionado) {
            idioma = idiomaSeleccionado;
            PlayerPrefs.SetString("idioma", idioma);
            PlayerPrefs.Save();

            // The cases match SystemLanguage names exactly. For example, "Portuguese" highlights
            // flag 4 and runs the BR loader, while "Chinese" or any other unmatched name falls to
            // flag 0 and English.
            switch (idioma) {
                case "Spanish":
                    ColorearBandera(1);
                    CargamosTextosGenerales_ES();
                    break;
                case "French":
                    ColorearBandera(2);
                    CargamosTextosGenerales_FR();
                    break;
                case "Italian":
                    ColorearBandera(3);
                    CargamosTextosGenerales_IT();
                    break;
                case "Portuguese":
                    ColorearBandera(4);
                    CargamosTextosGenerales_BR();
                    break;
                default:
                    ColorearBandera(0);
                    CargamosTextosGenerales_EN();
                    break;
            }            
        }
    }

    /// <summary>
    /// Greys out every flag and then recolours only the chosen one, so exactly one flag is
    /// highlighted afterwards. numBandera must be a valid index into botonesIdiomas.
    /// </summary>
    void ColorearBandera(int numBandera) {
        // Unity colour channels run from 0 to 1: a mid grey for inactive flags and a green for the
        // active one.
        Color colorDesactivado = new(0.62f, 0.62f, 0.62f);
        Color colorActivo = new(0.4f, 0.76f, 0.37f);
        for (int i = 0; i < botonesIdiomas.Length; i++) {
            botonesIdiomas[i].color = colorDesactivado;
        }

        botonesIdiomas[numBandera].color = colorActivo;
    }

    /// <summary>
    /// Every loader sets the same fields in the same broad order. It builds the title array,
    /// applies titles and padlock labels, and then sets the other labels and strings. The 24 titles
    /// line up by index with the other loaders' arrays.
    /// </summary>
    void CargamosTextosGenerales_ES() {

        // In single-pack mode the array has one entry, so only titulosPack[0] can be filled
        // without going past the array's end.
        if (gameController.modoUnSoloPack) {
            stringTitulosPack = new string[]{"PACK INICIAL"};

        } else {
            stringTitulosPack = new string[]
        {"MEGA QUIZ EMOJI", "PACK INICIAL", "SAGAS POPULARES", "PROTAGONISTAS I", "COMPETITIVO", "OBJETOS", "PERSONAJES SECUNDARIOS", "TAMBIÉN EN TV", "CHICAS",
            "SÍMBOLOS", "MÓVIL", "RETRO", "SOMBREROS", "PROTAGONISTAS II", "CRIATURAS", "LOGOTIPOS", "ARMAS", "JUEGOS PIXEL ART",
            "ICONOS", "ENEMIGOS", "JEFES", "PACK BONUS I", "PACK ESCENARIOS", "PACK TECNOLOGICO"};

        }



        stringAQueJuegoPertenece = "A QUÉ JUEGO PERTENECE?";

        mensajeParaCompartir = "Estoy atascado en este nivel de #MegaQuizGaming. Reconoces el juego solo con esta imagen?\n";
        cabeceraAdivinarSegun = "ELIGE UNA CATEGORIA";

        // The "- *1 -" line is left as the literal marker. Nothing in this class puts a name in
        // its place.
        youHaveChoosenX = "BIENVENIDO A\nMEGAQUIZ GAMING.\n\nMUCHA SUERTE EN TU AVENTURA!\n- *1 -\n\n";

        didIMisspellYouName = "Está bien escrito?\nPor favor, confirma que - *1 - es correcto. Luego no podrás cambiarlo.";

        stringYourTime = "Tu tiempo - ";

        descripcionTituloBase = "NIVEL - ";
        descripcionTextoBase = "Necesitas internet o más pistas para desbloquear esta descripción.";

        // Pairs each label with the title at the same index. With 24 titles and 24 labels, label 5
        // gets "OBJETOS". With one label more than there are titles, the loop throws
        // IndexOutOfRangeException and the rest of this loader never runs.
        for (int i = 0; i < titulosPack.Count; i++) {
            titulosPack[i].text = stringTitulosPack[i];
        }

        // Every pack's padlock label gets the same text, so the pack count only sets how many
        // labels are written.
        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i].text = "DESBLOQUEAR ►";
        }

        idiomaSeleccionado.text = "ESPAÑOL SELECCIONADO";

        botonStartInicial.text = "JUGAR!";
        laPalabraDia = "DÍA";
        diasDe = "DÍAS DE";

        pistasString = "PISTAS";


        cabeceraDailyRewards = "REGALOS DIARIOS!";
        // "*1" stands in for the count of consecutive days. The marker is stored as is.
        descripDailyRewards = "Te has conectado durante *1 días seguidos.\nRecuerda iniciar la app conectado a Internet para recibir las recompensas.";
        botonClaimPrize = "RECIBIR!";
        botonDobleClaimPrize = "DOBLE RECOMPENSA";

        textBigHint.text = "PISTA";
        textBigHintDesc.text = "DESBLOQUEAR DESCRIPCIÓN";
        textDescriptionHint.text = "DESBLOQUEAR DESCRIPCIÓN";
        miniBotonTeclado.text = "TECLADO";

        clickToDescriptionText.text = "CLICK PARA VER SU SINOPSIS";

        weFoundABraveGamer.text = "PARECE QUE HEMOS ENCONTRADO A UN BRAVO JUGADOR.\n\nDECIDAMOS TU NOMBRE DE HEROE... PERO PIÉNSALO BIEN, PODRÍAS HACER HISTORIA.";
        weHighlyRecomendTwitterName.text = "TE RECOMENDAMOS QUE USES TU NOMBRE DE TWITTER PERO SIN \"@\".";
        enterNickNamePlaceHolder.text = "Introduce tu nombre...";

        confirmation.text = "CONFIRMACIÓN";
        hallOfFameTitle.text = "HALL DE LA FAMA";
        completeWholeQuizToJoin.text = "COMPLETA TODO EL JUEGO PARA UNIRTE";

        // Keeps any current text that begins with "1". Otherwise the Spanish connecting message
        // replaces it.
        if (!tryingToConnect.text.StartsWith("1")) {
            tryingToConnect.text = "Intentando conectarse al servidor...";
        }

        completedPackRewardHeader.text = "PACK COMPLETADO";
        completedPackReward.text = "HAS RECIBIDO 10 PISTAS!\nMira un anuncio y\nDUPLICA EL REGALO!";
        completedPackRewardButton.text = "MULTIPLICAR x2";

        heyThere.text = "CÓMO TE VA?";
        areYouEnjoying.text = "Estás disfrutando del juego?\nValóranos en Google Play y ayúdanos a ampliar el contenido del juego!";
        sure.text = "♥ CLARO! ♥";


        cabeceraRatePack.text = "PACK SECRETO";
        textoRatePack.text = "Ya llevas varios días jugando!\nNos gustaría agradecertelo con un pack extra.\nSi quieres, puedes apoyar nuestro trabajo en este juego gratuito votándonos en la store.";
        textoWaitingRatePack.text = "(Buscando review)";
        textoAceptarRatePack.text = "♥ VENGA, DALE! ♥";
        // Stored as a string with a line break between the title and the call to action. No label
        // is set from it here.
        textoUnlockRatePack = "PACK SECRETO\n> Click para desbloquear <";

        needHelp.text = "ESTÁS ATASCADO?";
        watchAdReduce5.text = "Mira un anuncio y reduce en 5★ los requisitos para desbloquear este pack.";
        letsDoIt.text = "Venga, dale!";

        botonDescripcionMal.text = "► ESTÁ MAL LA DESCRIPCIÓN?";
        sendEmailTitulo.text = "ES INCORRECTO?";
        sendEmailCuerpo.text = "Crees que la descripción no transmite la esencia del juego? Por favor, cuéntanoslo cuanto antes por email.";

        sorryDescripcionIdioma = "Desgraciadamente la descripción solo está en";
        sorryDescripcionTodosLosIdiomas = "Desgraciadamente este nivel no dispone de descripción.";


        oops.text = "Vaya!";
        youHaveNoMoreHint.text = "No te quedan más PISTAS.\nQuieres recibir 5 PISTAS GRATIS viendo un único anuncio?";
        giveMethoseHints.text = "♥ DAME ESAS PISTAS! ♥";

        cabeceraCodigo.text = "CÓDIGO SECRETO";
        tienesUnCodigo.text = "Tienes algún código?\nIntrodúcelo aquí!";
        // The four "*1" redemption templates below are kept with the marker unreplaced.
        pistasRecibidasPorCodigo = "Has recibido *1 pistas!";
        megaPistasRecibidasPorCodigo = "Has recibido *1 días de mega-pistas!";
        nivelesRecibidosPorCodigo = "Packs del 0 al *1 desbloqueados!";
        descripcionesRecibidasPorCodigo = "Descripciones hasta el pack *1 desbloqueadas!";
        pistasYaCanjeadasPorCodigo = "Ya canjeado";
        codigoDenegado = "CÓDIGO DENEGADO";

        cabeceraLanguage.text = "IDIOMA";
        aceptarLanguage.text = "CERRAR";

        cabeceraShop.text = "TIENDA";
        text50Hints.text = "50 pistas";
        text100Hints.text = "100 pistas";
        text250Hints.text = "250 pistas";
        text500Hints.text = "500 pistas";
        textComprarMegaPistas.text = "1 mes de Mega-pistas:\nTus pistas siempre revelarán una letra útil para resolverlo.";
        textComprarVip.text = "VIP:\n1 mes de Mega-pistas, 100 pistas y desbloquear todas las descripciones.";
        textComprarMegaVip.text = "Mega-VIP:\n2 meses de Mega-pistas, 500 pistas y desbloquear todas las descripciones.";
        textCerrarTienda.text = "CERRAR";

        // The '|' splits each notification into a short first part and a longer second part, the
        // same layout used in every language.
        notificacionUnDiaSinJugar = "Jugamos otra?|Gasta las pistas para desbloquear un nuevo pack!";
        notificacionTresDiasSinJugar = "Tienes pistas sin gastar.|Hay nuevos niveles, te apuntas?";
        notificacionUnaSemanaSinJugar = "Hace días que no vienes.|Has visto los nuevos niveles?";
        notificacionPistasListas = "Tus pistas están a tope!|Aprovéchalas para avanzar!";
    }

    /// <summary>
    /// Italian loader, with the same order and field set as the Spanish one.
    /// </summary>
    void CargamosTextosGenerales_IT() {

        if (gameController.modoUnSoloPack) {
            // The single-pack title matches entry 1 of the full Italian list.
            stringTitulosPack = new string[]{"PACK INIZIALE"};

        } else {
            stringTitulosPack = new string[]
            {"MEGA QUIZ EMOJI", "PACK INIZIALE", "SAGHE POPOLARI", "PROTAGONISTI I", "COMPETITIVO", "OGGETTI", "PERSONAGGI EXTRA", "ANCHE IN TV", "RAGAZZE",
            "SIMBOLO", "CELLULARE", "RETRÒ", "CAPPELLI", "PROTAGONISTI II", "CREATURE", "LOGHI DEL MARCHIO", "ARMI", "PIXEL ART GIOCHI",
            "ICONA", "NEMICI", "ANTAGONISTI", "PACK BONUS I", "PACK POSTI", "PACK TECNOLOGICO"};

        }



        stringAQueJuegoPertenece = "A CHE GIOCO APPARTIENE?";

        mensajeParaCompartir = "Sono bloccato a questo livello di #MegaQuizGaming. Riconosci il gioco solo guardando questa immagine?\n";
        cabeceraAdivinarSegun = "SCEGLI UNA CATEGORIA";

        youHaveChoosenX = "BENVENUTO A\nMEGAQUIZ GAMING.\n\nBUONA FORTUNA NELLA TUA AVVENTURA!\n- *1 -\n\n";

        didIMisspellYouName = "È scritto bene?\nPer favore conferma che - *1 - è corretto. Dopo non puoi cambiare.";

        stringYourTime = "Il tuo tempo - ";

        descripcionTituloBase = "LIVELLO - ";
        descripcionTextoBase = "Bisogno di internet o di ulteriori indizi per sbloccare questa descrizione.";

        // The same index pairing and label-count rule as the Spanish loader: one label too many
        // throws and the loader stops.
        for (int i = 0; i < titulosPack.Count; i++) {
            titulosPack[i].text = stringTitulosPack[i];
        }

        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i].text = "SBLOCCARE ►";
        }

        idiomaSeleccionado.text = "ITALIANO SELEZIONATO";

        botonStartInicial.text = "GIOCARE!";
        laPalabraDia = "GIORNO";
        diasDe = "GIORNI DI";

        pistasString = "INDIZI";


        cabeceraDailyRewards = "PREMI GIORNALIERI!";
        descripDailyRewards = "Ti sei connesso per *1 giorni di seguito.\nRicorda di avviare il gioco connesso a Internet per ricevere i premi.";
        botonClaimPrize = "RICHIEDI!";
        botonDobleClaimPrize = "DOPPIA RICOMPENSA";

        textBigHint.text = "INDIZIO";
        textBigHintDesc.text = "SBLOCCARE DESCRIZIONE";
        textDescriptionHint.text = "SBLOCCARE DESCRIZIONE";
        miniBotonTeclado.text = "TASTIERA";

        clickToDescriptionText.text = "CLICCA PER VEDERE LA SUA SINOSSI";

        weFoundABraveGamer.text = "SEMBRA CHE ABBIAMO TROVATO UN GIOCATORE CORAGGIOSO..\n\nDECIDIAMO IL TUO NOME EROE... MA PENSACI BENE, POTRESTI FARE LA STORIA.";
        weHighlyRecomendTwitterName.text = "RACCOMANDIAMO DI UTILIZZARE IL TUO NOME TWITTER MA SENZA \"@\".";
        enterNickNamePlaceHolder.text = "Inserisci il tuo nome...";

        confirmation.text = "CONFERMA";
        hallOfFameTitle.text = "HALL DI FAMOSI";
        completeWholeQuizToJoin.text = "COMPLETA TUTTO IL GIOCO PER UNISCITI";

        // The same "1" prefix check as the other loaders. A label beginning with "1" keeps its
        // text.
        if (!tryingToConnect.text.StartsWith("1")) {
            tryingToConnect.text = "Cercando di connettersi al server...";
        }

        completedPackRewardHeader.text = "PACK COMPLETO";
        completedPackReward.text = "HAI RICEVUTO 10 INDIZI!\nGuarda un annuncio e\nRADDOPPIA IL REGALO!";
        completedPackRewardButton.text = "MOLTIPLICARE x2";

        heyThere.text = "COME STAI?";
        areYouEnjoying.text = "Ti stai divertendo?\nValutaci su Google Play e ci aiutano a espandere il contenuto del gioco!";
        sure.text = "♥ CERTO! ♥";

        cabeceraRatePack.text = "PACK SEGRETO";
        textoRatePack.text = "Hai giocato per diversi giorni!\nSe lo desideri, puoi supportare il nostro lavoro in questo gioco gratuito valutandoci nella store.";
        textoWaitingRatePack.text = "(Cercando review)";
        textoAceptarRatePack.text = "♥ CERTO, DAI! ♥";
        textoUnlockRatePack = "PACK SEGRETO\n> Clicca per sbloccare <";

        needHelp.text = "SEI BLOCCATO?";
        watchAdReduce5.text = "Visualizza un annuncio e riduci 5★ ai requisiti per sbloccare questo pack.";
        letsDoIt.text = "Certo, dai!";

        botonDescripcionMal.text = "► LA DESCRIZIONE È CATTIVA?";
        sendEmailTitulo.text = "È INCORRETTO?";
        sendEmailCuerpo.text = "Pensi che la descrizione non trasmetta l'essenza del gioco? Per favore, dicci il prima possibile via email.";

        sorryDescripcionIdioma = "Purtroppo la descrizione è solo in";
        sorryDescripcionTodosLosIdiomas = "Sfortunatamente, questo livello non ha una descrizione.";

        oops.text = "Ups!";
        youHaveNoMoreHint.text = "Non hai più INDIZI.\nVuoi ricevere 5 INDIZI GRATUITE guardando un singolo annuncio?";
        giveMethoseHints.text = "♥ Dammi quegli INDIZI! ♥";

        cabeceraCodigo.text = "CODICE SEGRETO";
        tienesUnCodigo.text = "Hai un codice?\nInseriscilo qui!";
        pistasRecibidasPorCodigo = "Hai ricevuto *1 indizi!";
        megaPistasRecibidasPorCodigo = "Hai ricevuto *1 giorni di mega-indizi!";
        // Pack-range message with a "*1" marker, kept unreplaced like the others.
        nivelesRecibidosPorCodigo = "Packs da 0 a *1 scbloccati!";
        descripcionesRecibidasPorCodigo = "Descrizioni fino al pack *1 sbloccate!";
        pistasYaCanjeadasPorCodigo = "Già riscattato";
        codigoDenegado = "CODICE NEGATO";

        cabeceraLanguage.text = "LINGUA";
        aceptarLanguage.text = "CHIUDERE";

        cabeceraShop.text = "NEGOZIO";
        text50Hints.text = "50 indizi";
        text100Hints.text = "100 indizi";
        text250Hints.text = "250 indizi";
        text500Hints.text = "500 indizi";
        textComprarMegaPistas.text = "1 mese di Mega-indizi:\nTuoi indizi riveleranno sempre una lettera utile per risolvere il livello.";
        textComprarVip.text = "VIP:\n1 mese di Mega-indizi, 100 indizi e sblocca tutte le descrizioni.";
        textComprarMegaVip.text = "Mega-VIP:\n2 mesi di Mega-indizi, 500 indizi e sblocca tutte le descrizioni.";
        textCerrarTienda.text = "CHIUDERE";

        // Each Italian notification keeps the '|' between its two parts.
        notificacionUnDiaSinJugar = "Giochiamo oggi?|Forse sblocchi un nuovo pacchetto, hai tutti gli indizi da spendere!";
        notificacionTresDiasSinJugar = "Pochi giorni fa non giochi.|Ricorda che hai ricaricato le tue indici gratuite e ci sono nuovi livelli, ti iscrivi?";
        notificacionUnaSemanaSinJugar = "Hey! Una settimana fa non sei entrato.|Vieni a passare le indici, che vengono ricaricate da solo!";
        notificacionPistasListas = "Le tue tracce sono state appena ricaricate.|Approfitta di loro per andare avanti, che sono gratis!";
    }

    /// <summary>
    /// French loader, with the same structure and title order as the others.
    /// </summary>
    void CargamosTextosGenerales_FR() {

        if (gameController.modoUnSoloPack) {
            stringTitulosPack = new string[]{"PACK DE DÉPART"};

        } else {
            stringTitulosPack = new string[]
            {"MEGA QUIZ EMOJI", "PACK DE DÉPART", "SAGAS POPULAIRES", "PROTAGONISTES I", "COMPÉTITIF", "OBJETS", "PERSONNAGES SECONDAIRES", "AUSSI À LA TÉLÉ", "FEMMES",
            "SYMBOLE", "PORTABLE", "RÉTRO", "CHAPEAUX", "PROTAGONISTES II", "CRÉATURES", "LOGOS DE MARQUE", "ARMES", "PIXEL ART JEUX",
            "ICÔNES", "ENNEMIS", "ARCHENNEMIS", "PACK BONUS I", "PACK PAYSAGE", "PACK TECHNOLOGIQUE"};

        }

        stringAQueJuegoPertenece = "À QUEL JEU APPARTIENT?";

        mensajeParaCompartir = "Je suis bloqué à ce niveau du #MegaQuizGaming. Reconnaissez-vous le jeu uniquement en voyant cette image?\n";
        cabeceraAdivinarSegun = "CHOISISSEZ UNE CATÉGORIE";

        youHaveChoosenX = "BIENVENUE À\nMEGAQUIZ GAMING.\n\nBONNE CHANCE DANS VOTRE AVENTURE!\n- *1 -\n\n";

        didIMisspellYouName = "C'est bien ecrit?\nS'il vous plaît, confirmez que - *1 - c'est correct. Vous ne serez pas en mesure de le changer.";

        stringYourTime = "Votre temps - ";

        descripcionTituloBase = "NIVEAU - ";
        descripcionTextoBase = "Besoin d'Internet ou plus d'indices pour débloquer cette description.";

        // Each label takes the French title at its own index, and the count rule stays the same.
        for (int i = 0; i < titulosPack.Count; i++) {
            titulosPack[i].text = stringTitulosPack[i];
        }

        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i].text = "DÉVERROUILLER ►";
        }

        idiomaSeleccionado.text = "FRANÇAIS SÉLECTIONNÉ";

        botonStartInicial.text = "JOUER!";
        laPalabraDia = "JOUR";
        diasDe = "JOURS DE";

        pistasString = "INDICES";


        cabeceraDailyRewards = "RÉCOMPENSES QUOTIDIENNES!";
        descripDailyRewards = "Vous vous êtes connecté pendant *1 jours d'affilée.\nN'oubliez pas de démarrer le jeu connecté à Internet pour recevoir les récompenses.";
        botonClaimPrize = "RÉCLAMER!";
        botonDobleClaimPrize = "DOUBLE PRIX";


        textBigHint.text = "INDICE";
        textBigHintDesc.text = "DÉBLOQUER DESCRIPTION";
        textDescriptionHint.text = "DÉBLOQUER DESCRIPTION";
        miniBotonTeclado.text = "CLAVIER";

        clickToDescriptionText.text = "CLIQUEZ POUR VOIR SON SYNOPSIS";

        weFoundABraveGamer.text = "IL SEMBLE QUE NOUS AVONS TROUVÉ UN JOUEUR BRAVE.\n\nQUEL SERA VOTRE NOM DE HÉROS...? MAIS PENSEZ-Y BIEN, VOUS POUVEZ FAIRE DE L'HISTOIRE.";
        weHighlyRecomendTwitterName.text = "NOUS VOUS RECOMMANDONS D'UTILISER VOTRE NOM DE TWITTER MAIS SANS \"@\".";
        enterNickNamePlaceHolder.text = "Entrez votre nom...";

        confirmation.text = "CONFIRMATION";
        hallOfFameTitle.text = "TEMPLE DE LA RENOMMÉE";
        completeWholeQuizToJoin.text = "REMPLISSEZ TOUT LE JEU POUR VOUS REJOINDRE";

        // A label whose text begins with "1" is not replaced. Any other text becomes the French
        // connecting message.
        if (!tryingToConnect.text.StartsWith("1")) {
            tryingToConnect.text = "Essayer de se connecter au serveur...";
        }

        completedPackRewardHeader.text = "PACK COMPLET";
        completedPackReward.text = "VOUS AVEZ REÇU 10 INDICES!\n Regardez une annonce et\nDOUBLER LE CADEAU!";
        completedPackRewardButton.text = "MULTIPLIER x2";

        heyThere.text = "ÇA VA?";
        areYouEnjoying.text = "Appréciez-vous le jeu?\nÉvaluez-nous sur Google Play et aidez-nous à développer le contenu du jeu!";
        sure.text = "♥ BIEN SÛR! ♥";

        
        cabeceraRatePack.text = "PACK SECRET";
        textoRatePack.text = "Vous jouez depuis plusieurs jours!\nSi vous le souhaitez, vous pouvez soutenir notre travail avec ce jeu gratuit en nous évaluant dans la boutique.";
        textoWaitingRatePack.text = "(En cherchant le review)";
        textoAceptarRatePack.text = "♥ ON Y VA! ♥";
        textoUnlockRatePack = "PACK SECRET\n> Cliquez pour déverrouiller <";



        needHelp.text = "ÊTES-VOUS COINCÉ?";
        watchAdReduce5.text = "Voir une annonce et réduire 5★ aux exigences pour débloquer ce pack.";
        letsDoIt.text = "On y va!";

        botonDescripcionMal.text = "► LA DESCRIPTION EST-ELLE MAUVAISE?";
        sendEmailTitulo.text = "C'EST MAL?";
        sendEmailCuerpo.text = "Pensez-vous que nous n'avons pas saisi l'essence de ce jeu? S'il vous plaît nous aviser dès que possible par e-mail.";

        sorryDescripcionIdioma = "Malheureusement, la description est seulement en";
        sorryDescripcionTodosLosIdiomas = "Malheureusement, ce niveau n'a pas de description.";

        oops.text = "Oups!";
        youHaveNoMoreHint.text = "Vous n'avez plus de INDICES.\nVoulez-vous recevoir 5 INDICES GRATUITES en regardant une seule annonce?";
        giveMethoseHints.text = "♥ DONNE MOI CES INDICES! ♥";

        cabeceraCodigo.text = "CODE SECRET";
        tienesUnCodigo.text = "Avez-vous un code?\nEcrivez-le ici!";
        // Redemption messages with "*1" markers. Nothing here substitutes them.
        pistasRecibidasPorCodigo = "Vous avez reçu *1 indices!";
        megaPistasRecibidasPorCodigo = "Vous avez reçu *1 jours de mega-indices!";
        nivelesRecibidosPorCodigo = "Packs de 0 à *1 déverrouillés!";
        descripcionesRecibidasPorCodigo = "Descriptions jusqu'au pack *1 déverrouillées!";
        pistasYaCanjeadasPorCodigo = "Déjà racheté";
        codigoDenegado = "CODE REFUSÉ";

        cabeceraLanguage.text = "LANGAGE";
        aceptarLanguage.text = "FERMER";

        cabeceraShop.text = "BOUTIQUE";
        text50Hints.text = "50 indices";
        text100Hints.text = "100 indices";
        text250Hints.text = "250 indices";
        text500Hints.text = "500 indices";
        textComprarMegaPistas.text = "1 mois de Mega-indices:\nVos indices révéleront toujours un lettre utile pour résoudre le niveau.";
        textComprarVip.text = "VIP:\n1 mois de Mega-indices, 100 indices et débloquer toutes les descriptions.";
        textComprarMegaVip.text = "Mega-VIP:\n2 mois de Mega-indices, 500 indices et débloquer toutes les descriptions.";
        textCerrarTienda.text = "FERMER";

        // French notifications, with the two parts split by '|'.
        notificacionUnDiaSinJugar = "Nous jouons aujourd'hui?|Peut-être que vous déverrouillez un nouveau pack, vous avez tous les indices à dépenser!";
        notificacionTresDiasSinJugar = "Il y a quelques jours, vous ne jouez pas.|N'oubliez pas que vos pistes gratuites sont rechargées, vous venez?";
        notificacionUnaSemanaSinJugar = "Hé! Il y a une semaine, vous n'êtes pas entré.|Allez dépenser les indices, qui sont rechargées seules!";
        notificacionPistasListas = "Vos indices viennent d'être rechargées.|Profitez d’eux pour avancer, qui sont gratuits!";
    }

    /// <summary>
    /// Portuguese loader, selected for the "Portuguese" language name and shown with flag 4.
    /// </summary>
    void CargamosTextosGenerales_BR() {

        if (gameController.modoUnSoloPack) {
            // Single-pack mode supplies one title, so at most one label can be filled.
            stringTitulosPack = new string[]{"PACK INICIAL"};

        } else {
            stringTitulosPack = new string[]
        {"MEGA QUIZ EMOJI", "PACOTE INICIAL", "SAGAS POPULARES", "PERSONAGENS PRINCIPAIS I", "COMPETITIVO", "ITENS", "PERSONAGENS SECUNDÁRIOS", "TAMBÉM NA TV", "MULHERES",
            "SÍMBOLOS", "CELULAR", "RETRÔ", "CHAPÉUS", "PERSONAGENS PRINCIPAIS II", "CRIATURAS", "LOGOTIPOS", "ARMAS", "JOGOS PIXEL ART",
            "ÍCONES", "INIMIGOS", "CHEFES", "PACOTE BÔNUS I", "PACK DE CENÁRIOS", "PACK TECNOLÓGICO"};

        }

        stringAQueJuegoPertenece = "A QUE JOGO PERTENCE?";

        mensajeParaCompartir = "Empaquei neste nível do #MegaQuizGaming. Você é capaz de reconher o jogo com essa imagem?\n";
        cabeceraAdivinarSegun = "ESCOLHA UMA CATEGORIA";

        youHaveChoosenX = "BEM-VINDO AO\nMEGAQUIZ GAMING.\n\nBOA SORTE EM SUA JORNADA!\n- *1 -\n\n";

        didIMisspellYouName = "Eu soletrei errado?\nPor favor, confirme - *1 - está correto. Você não poderá fazer modificações depois desse ponto.";

        stringYourTime = "Seu tempo - ";

        descripcionTituloBase = "NÍVEL - ";
        descripcionTextoBase = "Precisa de internet ou mais dicas para desbloquear esta descrição.";

        // The same pairing of labels to titles by index as the other loaders.
        for (int i = 0; i < titulosPack.Count; i++) {
            titulosPack[i].text = stringTitulosPack[i];
        }

        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i].text = "DESBLOQUEAR ►";
        }

        idiomaSeleccionado.text = "PORTUGUÊS SELECIONADO";

        botonStartInicial.text = "COMEÇAR!";
        laPalabraDia = "DIA";
        diasDe = "DIAS DE";

        pistasString = "DICAS";

        cabeceraDailyRewards = "PRÊMIOS DIÁRIOS!";
        descripDailyRewards = "Você se conectou por *1 dias seguidos.\nLembre-se de iniciar o jogo conectado à Internet para receber as recompensas.";
        botonClaimPrize = "RECEBER!";
        botonDobleClaimPrize = "RECOMPENSA DUPLA";

        textBigHint.text = "DICA";
        textBigHintDesc.text = "DESBLOQUEAR DESCRIÇÃO";
        textDescriptionHint.text = "DESBLOQUEAR DESCRIÇÃO";
        miniBotonTeclado.text = "TECLADO";

        clickToDescriptionText.text = "CLIQUE PARA VER SUA SINOPSE";

        weFoundABraveGamer.text = "PROVAVELMENTE ENCONTRAMOS UM JOGADOR VALENTE.\n\nESTÁ NA HORA DE ESCOLHER UM NOME MANEIRO PARA O HERÓI.\nESCOLHA DE FORMA SÁBIA, VOCÊ PODE ENTRAR PARA A HISTÓRIA.";
        weHighlyRecomendTwitterName.text = "RECOMENDAMOS SERIAMENTE QUE VOCÊ USE SEU TWITTER SEM \"@\".";
        enterNickNamePlaceHolder.text = "Insira seu nickname...";

        confirmation.text = "CONFIRMAÇÃO";
        hallOfFameTitle.text = "HALL DA FAMA";
        completeWholeQuizToJoin.text = "COMPLETE O QUIZ INTEIRO PARA ENTRAR";

        // Keeps a label that begins with "1". Otherwise it sets the Portuguese connecting message.
        if (!tryingToConnect.text.StartsWith("1")) {
            tryingToConnect.text = "Tentando conectar ao servidor...";
        }

        completedPackRewardHeader.text = "PACOTE CONCLUÍDO";
        completedPackReward.text = "VOCÊ RECEBEU 10 DICAS!\nAssista a um vídeo e receba uma RECOMPENSA DUPLA!";
        completedPackRewardButton.text = "RECOMPENSA x2";

        heyThere.text = "OLÁ!";
        areYouEnjoying.text = "Você está gostando do jogo?\nAvalie-nos na Google Play e nos ajude a adicionar novos jogos a esse maravilhoso quiz!";
        sure.text = "♥ CLARO! ♥";


        cabeceraRatePack.text = "PACK SEGREDO";
        textoRatePack.text = "Você joga há vários dias!\nSe você quiser, pode apoiar o nosso trabalho neste jogo grátis nos avaliando na store.";
        textoWaitingRatePack.text = "(Procurando review)";
        textoAceptarRatePack.text = "♥ VAMOS NESSA! ♥";
        textoUnlockRatePack = "PACK SEGREDO\n> Clique para desbloquear <";


        needHelp.text = "PRECISA DE AJUDA?";
        watchAdReduce5.text = "Assista a um vídeo e reduza em 5★ o nível necessário para esse pacote.";
        letsDoIt.text = "VAMOS NESSA!";

        botonDescripcionMal.text = "► A DESCRIÇÃO ESTÁ ERRADA?";
        sendEmailTitulo.text = "ESTÁ ERRADA?";
        sendEmailCuerpo.text = "Você acha que não capturamos a essência desse jogo? Por favor, nos comunique por email o mais rápido possível.";

        sorryDescripcionIdioma = "Infelizmente a descrição é apenas em";
        sorryDescripcionTodosLosIdiomas = "Infelizmente, este nível não tem uma descrição.";

        oops.text = "Ops!";
        youHaveNoMoreHint.text = "Você está sem DICAS.\nVocê pode conseguir 5 dicas GRÁTIS assistindo a um vídeo agora.";
        giveMethoseHints.text = "♥ ME DÊ ESSAS DICAS! ♥";

        cabeceraCodigo.text = "CODIGO SECRETO";
        tienesUnCodigo.text = "Tem um código?\nColoque aqui!";
        pistasRecibidasPorCodigo = "Recebeu *1 dicas!";
        megaPistasRecibidasPorCodigo = "Recebeu *1 dias de mega-dicas!";
        // The "*1" marker in this template and the next stays unreplaced here.
        nivelesRecibidosPorCodigo = "Packs de 0 a *1 desbloqueados!";
        descripcionesRecibidasPorCodigo = "Descrições até o pack *1 desbloqueadas!";
        pistasYaCanjeadasPorCodigo = "Já resgatado";
        codigoDenegado = "CÓDIGO NEGADO";

        cabeceraLanguage.text = "IDIOMA";
        aceptarLanguage.text = "FECHAR";

        cabeceraShop.text = "LOJA";
        text50Hints.text = "50 dicas";
        text100Hints.text = "100 dicas";
        text250Hints.text = "250 dicas";
        text500Hints.text = "500 dicas";
        textComprarMegaPistas.text = "1 mes de Mega-dicas:\nSuas pistas sempre revelarão uma letra útil para resolver o nível.";
        textComprarVip.text = "VIP:\n1 mes de Mega-dicas, 100 dicas e desbloqueia todas as descrições.";
        textComprarMegaVip.text = "Mega-VIP:\n2 meses de Mega-dicas, 500 dicas e desbloqueia todas as descrições.";
        textCerrarTienda.text = "FECHAR";

        // Portuguese notifications, with the two parts split by '|'.
        notificacionUnDiaSinJugar = "Jogamos hoje?|Talvez você desbloqueie um novo pacote, você tem todas as dicas para gastar!";
        notificacionTresDiasSinJugar = "Há alguns dias você não joga.|Lembre-se que você tem suas dicas gratuitas recarregadas e há novos níveis, você entra?";
        notificacionUnaSemanaSinJugar = "Ei! Há uma semana você não entrou.|Venha passar as dias, eles se recarregam!";
        notificacionPistasListas = "Suas dicas acabaram de ser recarregadas.|Aproveite-os para desbloquear níveis, que são grátis!";

        

    }

    /// <summary>
    /// English loader. It runs for "English" and for any language name the switch does not match,
    /// such as "German".
    /// </summary>
    void CargamosTextosGenerales_EN() {

        if (gameController.modoUnSoloPack) {
            // In single-pack mode this one title is the only one, so titulosPack must hold at most
            // one label.
            stringTitulosPack = new string[]{"STARTER PACK"};

        } else {
            stringTitulosPack = new string[]
        {"MEGA QUIZ PACK", "STARTER PACK", "POPULAR SAGAS", "MAIN CHARACTERS I", "COMPETITIVE", "ITEMS", "SECONDARY CHARACTERS", "ALSO ON TV", "GIRLS",
            "SYMBOLS", "MOBILE", "RETRO", "HATS", "MAIN CHARACTERS II", "CREATURES", "BRAND LOGOS", "WEAPONS", "PIXEL ART GAMES",
            "ICONS", "ENEMIES", "BOSSES", "BONUS PACK I", "SCENERIES PACK", "TECHNOLOGICAL PACK"};

        }


        stringAQueJuegoPertenece = "WHICH GAME IT BELONGS TO?";

        mensajeParaCompartir = "I'm stucked at this level of #MegaQuizGaming. Can you recognize the game with this image?\n";
        cabeceraAdivinarSegun = "CHOOSE A CATEGORY";

        youHaveChoosenX = "WELCOME TO\nMEGAQUIZ GAMING.\n\nGOOD LUCK IN YOUR JOURNEY!\n- *1 -\n\n";

        didIMisspellYouName = "Did I misspell it?\nPlease, confirm that - *1 - is correct. You won't be able to change it later.";

        stringYourTime = "Your time - ";

        descripcionTituloBase = "LEVEL - ";
        descripcionTextoBase = "You need Internet or more hints to unlock this description.";

        // With 24 titles, label 0 gets "MEGA QUIZ PACK" and label 23 gets "TECHNOLOGICAL PACK". A
        // 25th label would throw.
        for (int i = 0; i < titulosPack.Count; i++) {
            titulosPack[i].text = stringTitulosPack[i];
        }

        for (int i = 0; i < unlockTextCandado.Length; i++) {
            unlockTextCandado[i].text = "UNLOCK ►";
        }

        idiomaSeleccionado.text = "ENGLISH SELECTED";

        botonStartInicial.text = "START!";
        laPalabraDia = "DAY";
        diasDe = "DAYS OF";

        pistasString = "HINTS";

        cabeceraDailyRewards = "DAILY REWARDS!";
        descripDailyRewards = "You've been connecting for *1 consecutive days.\nRemember to start the game with an Internet connection to receive the rewards.";
        botonClaimPrize = "CLAIM!";
        botonDobleClaimPrize = "DOUBLE REWARD";

        textBigHint.text = "HINT";
        textBigHintDesc.text = "UNLOCK DESCRIPTION";
        textDescriptionHint.text = "UNLOCK DESCRIPTION";
        miniBotonTeclado.text = "KEYPAD";

        clickToDescriptionText.text = "CLICK TO SEE ITS SYNOPSIS";

        weFoundABraveGamer.text = "PROBABLY WE HAVE FOUND A BRAVE GAMER.\n\nIT'S TIME FOR YOU TO SELECT A COOL HERO NAME.\nCHOOSE IT WISELY, YOU COULD MAKE HISTORY.";
        weHighlyRecomendTwitterName.text = "WE HIGHLY RECOMEND YOU TO USE YOUR TWITTER NICKNAME WITHOUT \"@\".";
        enterNickNamePlaceHolder.text = "Enter your nickname...";

        confirmation.text = "CONFIRMATION";
        hallOfFameTitle.text = "HALL OF FAME";
        completeWholeQuizToJoin.text = "COMPLETE THE WHOLE QUIZ TO JOIN";

        // The same "1" prefix rule as the other loaders.
        if (!tryingToConnect.text.StartsWith("1")) {
            tryingToConnect.text = "Trying to connect to the server...";
        }

        completedPackRewardHeader.text = "PACK COMPLETED";
        completedPackReward.text = "YOU RECIEVED 10 HINTS!\nWatch an ad and get a DOUBLE REWARD!";
        completedPackRewardButton.text = "x2 REWARD";
 
        heyThere.text = "HEY THERE!";
        areYouEnjoying.text = "Are you enjoying the game?\nRate us at Google Play and help us to add new games to this awesome quiz!";
        sure.text = "♥ SURE! ♥";


        cabeceraRatePack.text = "SECRET PACK";
        textoRatePack.text = "You have been playing for several days!\nIf you want, you can support our work in this free game by rating us in the store.";
        textoWaitingRatePack.text = "(Waiting for review)";
        textoAceptarRatePack.text = "♥ LET'S DO IT! ♥";
        textoUnlockRatePack = "SECRET PACK\n> Click to unlock <";


        needHelp.text = "NEED HELP?";
        watchAdReduce5.text = "Watch an advertisement to reduce in 5★ the level requirement for this pack.";
        letsDoIt.text = "LET'S DO IT!";

        botonDescripcionMal.text = "► IS THIS DESCRIPTION WRONG?";
        sendEmailTitulo.text = "IS IT WRONG?";
        sendEmailCuerpo.text = "Do you think that we didn't caught the essence of this game? Please notice us as soon as possible by email.";

        sorryDescripcionIdioma = "Unfortunately the description is only in";
        sorryDescripcionTodosLosIdiomas = "Unfortunately, this level does not have a description.";


        oops.text = "Oops!";
        youHaveNoMoreHint.text = "You have no more HINT POINTS.\nYou can get 5 FREE hint points just watching an ad here.";
        giveMethoseHints.text = "♥ GIVE ME THOSE HINTS! ♥";

        cabeceraCodigo.text = "SECRET CODE";
        tienesUnCodigo.text = "Did you find any secret code?\nInsert it here!";
        pistasRecibidasPorCodigo = "You've received *1 hints!";
        megaPistasRecibidasPorCodigo = "You've received *1 days of mega-hints!";
        // "*1" is the last pack number in the unlocked range. It is stored unreplaced.
        nivelesRecibidosPorCodigo = "Packs from 0 to *1 unlocked!";
        descripcionesRecibidasPorCodigo = "Descriptions until pack *1 unlocked!";
        pistasYaCanjeadasPorCodigo = "Already redeemed";
        codigoDenegado = "CODE DENIED";

        cabeceraLanguage.text = "LANGUAGE";
        aceptarLanguage.text = "DONE";

        cabeceraShop.text = "SHOP";
        text50Hints.text = "50 hints";
        text100Hints.text = "100 hints";
        text250Hints.text = "250 hints";
        text500Hints.text = "500 hints";
        textComprarMegaPistas.text = "1 month of Mega-hints:\nYour hints will always reveal a useful letter to solve the level.";
        textComprarVip.text = "VIP:\n1 month of Mega-hints, 100 hints & unlock all game descriptions.";
        textComprarMegaVip.text = "Mega-VIP:\n2 months of Mega-hints, 500 hints & unlock all game descriptions.";
        textCerrarTienda.text = "CLOSE";

        // English notifications, with the two parts split by '|'.
        notificacionUnDiaSinJugar = "Come and play!|New levels are waiting!";
        notificacionTresDiasSinJugar = "Waste your hints!|We haven't seen you for a while!";
        notificacionUnaSemanaSinJugar = "A week without playing.|Did you see the new levels!";
        notificacionPistasListas = "Your hints are filled.|Take advantage of them to move forward!";
    }

    /// <summary>
    /// Hands list building to GameContainer. It is called only from CargarIdiomaAlInicio, so it
    /// runs once at startup and not on later language changes.
    /// </summary>
    void CargamosTitulos() {
        gameContainer.CreateGameList();
    }
}
