/*
 * Uploads the player's result, with session statistics, to a remote score service and downloads
 * the shared leaderboard. A static instance lets AddNewHighscore be called from anywhere once
 * Awake has run. A successful upload, or DownloadHighscores before anything has been fetched,
 * downloads the list. The list is parsed into Highscore structs and handed to the sibling
 * DisplayHighscores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class HighScores : MonoBehaviour
{
    public Highscore[] highscoresList;
    /// <summary>
    /// Set in Awake, so with several components the last one to wake handles every static upload.
    /// </summary>
    static HighScores instance;
    DisplayHighscores highscoresDisplay;

    public bool scoresYaDescargadas = false;

    void Awake()
    {
        instance = this;
        highscoresDisplay = GetComponent<DisplayHighscores>();
    }

    public static void AddNewHighscore(string username, int score)
    {
        // A zero score is never uploaded.
        if (score != 0)
        {
            instance.StartCoroutine(instance.UploadNewHighscore(username, score));
        }
    }

    string GetStartDate()
    {
        // The start day is stored as an integer in yyyymmdd form; values shorter than 8 digits
        // fall back to the default.
        string fechaDeInicio = PlayerPrefs.GetInt("diaDeInicioNum", 20000101).ToString();

        if (fechaDeInicio.Length < 8)
            fechaDeInicio = "20000101";

        // The second insert is at index 7 because the first slash has already shifted the month,
        // which gives yyyy/MM/dd.
        fechaDeInicio = fechaDeInicio.Insert(4, "/").Insert(7, "/");

        string horaYMinuto = PlayerPrefs.GetString("horaDeInicioNum", "");

        if (horaYMinuto.Length > 0)
        {
            fechaDeInicio = fechaDeInicio + " - " + horaYMinuto;
        }

        return fechaDeInicio;
    }

    public IEnumerator UploadNewHighscore(string username, int score)
    {

        // GET DATA
        string dia = GetStartDate();
        string tips = PlayerPrefs.GetInt("PistasUsadas", 0).ToString();
        string ads = PlayerPrefs.GetInt("AnunciosTotalesVistos", 0).ToString();
        string firstcode = PlayerPrefs.GetString("primerCodigoUsado", "_SinCodigo");
        // Keeps only the text after the first underscore, so the default "_SinCodigo" becomes
        // "SinCodigo"; with no underscore, IndexOf gives -1 and the whole string is kept.
        firstcode = firstcode.Substring(firstcode.IndexOf('_') + 1);
        firstcode = firstcode.Replace(" ", "");
        string endDate = System.DateTime.Now.ToString("yyyy/MM/dd - HH:mm");
        int diasDeJuego = PlayerPrefs.GetInt("diasJugados", 0);
        string dineroGastado = PlayerPrefs.GetFloat("dineroGastado", 0f).ToString();

        // The data we’re sending to the database.
        WWWForm form = new WWWForm();
        // The username is URL-escaped before it goes into the form.
        form.AddField("usernamePost", UnityWebRequest.EscapeURL(username));
        form.AddField("minutesPost", score);
        form.AddField("startDatePost", dia);
        form.AddField("endDatePost", endDate);
        form.AddField("daysPost", diasDeJuego);
        form.AddField("adsPost", ads);
        form.AddField("purchasedPost", dineroGastado);
        form.AddField("firstCodePost", firstcode);
        form.AddField("hintsPost", tips);
        form.AddField("platformPost", Application.platform.ToString());

        string url = "https://games.example/databases/MQG/UploadScore.php"; 

        // Now we create a new request, which attachs our form.
        UnityWebRequest www = UnityWebRequest.Post(url, form);

        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            print("Error de subida" + www.error);
        }
        else if (www.downloadHandler.text.ToLower().Contains("score uploaded"))
        {
            print("Subida completada");
            PlayerPrefs.SetInt("HighscorePublicada", 1);
            PlayerPrefs.Save();

            StartCoroutine("DownloadHighscoreFromDatabase");
        }

        www.Dispose();
    }

    public void DownloadHighscores()
    {
        Debug.Log("Queremos descargar scores?");

        // The flag is set only after a successful download, so a failed fetch can be retried by
        // pressing the button again.
        if (!scoresYaDescargadas)
            StartCoroutine("DownloadHighscoreFromDatabase");
    }


    IEnumerator DownloadHighscoreFromDatabase()
    {
        Debug.Log("Descargamos scores");
        string url = "https://games.example/databases/MQG/DownloadScores.php";
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        
        if (www.isNetworkError || www.isHttpError)
        {
            print("Error de carga" + www.error);
        }
        else
        {
            FormatHighscores(www.downloadHandler.text);
            highscoresDisplay.OnHighscoresDownloaded(highscoresList);
            scoresYaDescargadas = true;
        }

        www.Dispose();
    }

    void FormatHighscores(string textStream)
    {
        // The reply is a series of "name|score" entries separated by ';', with empty entries
        // dropped; "a|120;b|45;" gives two entries.
        string[] entries = textStream.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

        int scoreTotales = entries.Length;
        highscoresList = new Highscore[scoreTotales];

        for (int i = 0; i < scoreTotales; ++i)
        {
            string[] entryInfo = entries[i].Split(new char[] { '|' });
            string username = entryInfo[0];
            int score = int.Parse(entryInfo[1]);
            highscoresList[i] = new Highscore(username, score);
        }
    }
}

/// <summary>
/// One leaderboard row: a display name and a score in minutes.
/// </summary>
public struct Highscore
{
    public string username;
    public int score;

    public Highscore(string _username, int _score)
    {
        username = _username;
        score = _score;
    }
}
