/*
 * Shows a privacy-policy panel on first launch in the device's language (Spanish, French, Italian
 * or Portuguese, otherwise English) and hides the logo until the player accepts. Accepting hides
 * every panel, stores PrivacyPolicy = 1 so later launches skip the panel, and shows the logo
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PoliticaPrivacidad : MonoBehaviour
{

    public GameObject panelES;
    public GameObject panelFR;
    public GameObject panelIT;
    public GameObject panelPO;
    public GameObject panelEN;
    public GameObject logo;

    private string urlPolitica = "https://games.example/privacypolicy";

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("PrivacyPolicy", 0) == 0)
        {
            SystemLanguage langDelMovil = Application.systemLanguage;
            // Matches the SystemLanguage enum name, so any other or unknown language gets the
            // English panel.
            switch (langDelMovil.ToString())
            {
                case "Spanish":
                    panelES.SetActive(true);
                    break;
                case "French":
                    panelFR.SetActive(true);
                    break;
                case "Italian":
                    panelIT.SetActive(true);
                    break;
                case "Portuguese":
                    panelPO.SetActive(true);
                    break;
                default:
                    panelEN.SetActive(true);
                    break;
            }
            logo.SetActive(false);
        }
    }

    public void IrAPoliticaWeb()
    {
        Application.OpenURL(urlPolitica);
    }

    public void AceptarPolitica()
    {
        //Poner panel a false
        panelES.SetActive(false);
        panelFR.SetActive(false);
        panelIT.SetActive(false);
        panelPO.SetActive(false);
        panelEN.SetActive(false);

        PlayerPrefs.SetInt("PrivacyPolicy", 1);
        // Saving right away keeps the acceptance even if the app exits abruptly.
        PlayerPrefs.Save();

        logo.SetActive(true);
    }
}
