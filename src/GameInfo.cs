/*
 * Turns an array of tagged text lines into a title and description for English, Spanish,
 * Portuguese, Italian and French, records which languages have a real description, and fills any
 * gaps from English. The constructor does all the parsing once. GetTitle and GetDescription read
 * the language from the shared GameData on every call, so a language change takes effect without
 * rebuilding the object.
 */
using UnityEngine;

public class GameInfo {

    private GameData gameData;

    public bool descripcionDesbloqueada;
    /// <summary>
    /// A list of the languages whose description is longer than five characters, in the order their
    /// lines appear, for example " ENGLISH, SPANISH." once the constructor finishes.
    /// </summary>
    public string idiomaDescripcion = "";

    public string ENtitle = "";
    public string ENdescription = "";

    public string EStitulo = "";
    public string ESdescripcion = "";

    public string BRtitulo = "";
    public string BRdescricao = "";

    public string ITtitolo = "";
    public string ITdescrizione = "";

    public string FRtitre = "";
    public string FRdescription = "";

    public GameInfo(string[] stringArray, GameData gD) {
        gameData = gD;
        // Each line is matched by its tag prefix. Replace then removes every occurrence of the
        // tag, not only the leading one, and the rest is trimmed. A later line with the same tag
        // overwrites the earlier value.
        for (int i = 0; i < stringArray.Length; i++) {
            if (stringArray[i].StartsWith("EN-TITLE:")) {
                ENtitle = stringArray[i].Replace("EN-TITLE:", "").Trim();
            } else if (stringArray[i].StartsWith("EN-DESCRIPTION:")) {
                ENdescription = stringArray[i].Replace("EN-DESCRIPTION:", "").Trim();
                // A description of five characters or fewer is still stored but is not added to
                // the language list.
                if (ENdescription.Length > 5) {
                    idiomaDescripcion += ", ENGLISH";
                }
            } else if (stringArray[i].StartsWith("ES-TITULO:")) {
                EStitulo = stringArray[i].Replace("ES-TITULO:", "").Trim();
            } else if (stringArray[i].StartsWith("ES-DESCRIPCION:")) {
                ESdescripcion = stringArray[i].Replace("ES-DESCRIPCION:", "").Trim();
                if (ESdescripcion.Length > 5) {
                    idiomaDescripcion += ", SPANISH";
                }
            } else if (stringArray[i].StartsWith("BR-TITULO:")) {
                BRtitulo = stringArray[i].Replace("BR-TITULO:", "").Trim();
            } else if (stringArray[i].StartsWith("BR-DESCRICAO:")) {
                BRdescricao = stringArray[i].Replace("BR-DESCRICAO:", "").Trim();
                if (BRdescricao.Length > 5) {
                    idiomaDescripcion += ", PORTUGUESE";
                }
            } else if (stringArray[i].StartsWith("IT-TITOLO:")) {
                ITtitolo = stringArray[i].Replace("IT-TITOLO:", "").Trim();
            } else if (stringArray[i].StartsWith("IT-DESCRIZIONE:")) {
                ITdescrizione = stringArray[i].Replace("IT-DESCRIZIONE:", "").Trim();
                if (ITdescrizione.Length > 5) {
                    idiomaDescripcion += ", ITALIAN";
                }
            } else if (stringArray[i].StartsWith("FR-TITRE:")) {
                FRtitre = stringArray[i].Replace("FR-TITRE:", "").Trim();
            } else if (stringArray[i].StartsWith("FR-DESCRIPTION:")) {
                FRdescription = stringArray[i].Replace("FR-DESCRIPTION:", "").Trim();
                if (FRdescription.Length > 5) {
                    idiomaDescripcion += ", FRENCH";
                }
            } else {
                // Lines without a known tag, including blank ones, are only logged and otherwise
                // ignored.
                Debug.Log("Hay un texto que no es ni título ni descripción. Checkear - " + stringArray[i]);
            }
        }

        //Detectar si no existe título o descripción en un idioma y sustituirla por el inglés.
        if (EStitulo == ""){
            // The fallback runs after the loop, so English lines that come later in the array are
            // still used. A tag with empty text also falls back. If English is missing too, the
            // copied value is empty.
            EStitulo = ENtitle;
        }

        if (ESdescripcion == ""){
            ESdescripcion = ENdescription;
        }

        if (BRtitulo == ""){
            BRtitulo = ENtitle;
        }

        if (BRdescricao == ""){
            BRdescricao = ENdescription;
        }

        if (ITtitolo == ""){
            ITtitolo = ENtitle;
        }

        if (ITdescrizione == ""){
            ITdescrizione = ENdescription;
        }

        if (FRtitre == ""){
            FRtitre = ENtitle;
        }

        if (FRdescription == ""){
            FRdescription = ENdescription;
        }

        // Only the leading comma is dropped, so ", ENGLISH, SPANISH" becomes " ENGLISH, SPANISH."
        // with a leading space. An empty list stays empty and gets no period.
        if (idiomaDescripcion.StartsWith(",")){
            idiomaDescripcion = idiomaDescripcion.Substring(1) + ".";
        }

    }

    /// <summary>
    /// The language name must match exactly, including case. Any other value returns English.
    /// </summary>
    public string GetTitle () {
        if (gameData.idioma == "Spanish") {
            return EStitulo;
        } else if (gameData.idioma == "Portuguese") {
            return BRtitulo;
        } else if (gameData.idioma == "French") {
            return FRtitre;
        } else if (gameData.idioma == "Italian") {
            return ITtitolo;
        } else {
            return ENtitle;
        }
    }

    /// <summary>
    /// Uses the same language matching as GetTitle, so the title and description always come from
    /// the same language.
    /// </summary>
    public string GetDescription () {
        if (gameData.idioma == "Spanish") {
            return ESdescripcion;
        } else if (gameData.idioma == "Portuguese") {
            return BRdescricao;
        } else if (gameData.idioma == "French") {
            return FRdescription;
        } else if (gameData.idioma == "Italian") {
            return ITdescrizione;
        } else {
            return ENdescription;
        }
    }
}
