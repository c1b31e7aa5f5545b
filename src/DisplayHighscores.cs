/*
 * Fills a fixed set of leaderboard rows from the downloaded scores; a button asks the sibling
 * HighScores component to fetch them.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHighscores : MonoBehaviour
{
    public Text[] highscoreText;
    public Text[] highscoreTimer;

    private HighScores highscoreManager;
    void Start()
    {
        highscoreManager = GetComponent<HighScores>();
    }

    public void ActivamosPuntuacionesPorBoton() => highscoreManager.DownloadHighscores();
    
    public void OnHighscoresDownloaded(Highscore[] highscoreList)
    {
        for (int i = 0; i < highscoreText.Length; i++)
        {
            // Rows beyond the list length, or with no name, keep their earlier text.
            if (highscoreList.Length > i && highscoreList[i].username != null)
            {
                highscoreText[i].text = (i + 1) + ". ";
                int scoreNumero = highscoreList[i].score;
                highscoreText[i].text += highscoreList[i].username;
                // The score is in minutes and is shown as hours:minutes, so 135 becomes "2:15h".
                highscoreTimer[i].text = Mathf.FloorToInt(scoreNumero / 60f).ToString() + ":" + (scoreNumero - Mathf.FloorToInt(scoreNumero / 60f) * 60).ToString("D2") + "h";
            }
        }
    }
}
