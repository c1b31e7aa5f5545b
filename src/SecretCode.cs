using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// Redeems codes from a downloaded list. Each usable line is "amount_TYPE_CODE"; the four lists are
/// parallel, one index per line.
/// </summary>
public class SecretCode : MonoBehaviour
{
    //link donde se guardan los premios
    private string link = "https://rewards.example/quiz/Premios";

    //textos originales recibidos
    public List<string> textosOriginales = new List<string>();
    //cantidad de reward de cada texto
    public List<int> cantidadReward = new List<int>();
    //lista con tipo de reward
    public List<string> listaTipoReward = new List<string>();
    //textos editados en comparación a los originales
    public List<string> listaTextos = new List<string>();



    private Juego juego;
    private GameData gameData;
    private Analiticas analiticas;

    private WWW wwwTexto;

    public InputField inputText;
    public GameObject panelCodigo;
    public GameObject conclusion;
    public GameObject conclusionVerified;
    public GameObject conclusionDenied;
    public GameObject conclusionRedeemed;

    public Text conclusionVerifiedTexto;
    public Text conclusionRedeemedTexto;
    public Text conclusionDeniedTexto;

    private string codigoSecreto = "";
    private int indexCodigo = -1;
      

    public AudioSource sfxClick, sfxClock, sfxCorrect, sfxWrong;
   
    IEnumerator Start()
    {
        //guardamos objetos del juego        
        juego = GetComponent<Juego>();
        gameData = GetComponent<GameData>();
        analiticas = GetComponent<Analiticas>();
        //abrimos el documento
        wwwTexto = new WWW(link + "?time=" + System.DateTime.Now.Second + System.DateTime.Now.Minute + System.DateTime.Now.DayOfYear);
        yield return wwwTexto;

        //Leemos lo que hay en el documento linea por linea
        if (wwwTexto.isDone && wwwTexto.text != "")
        {
            //guardamos todos los textos en una lista
            string[] textosRecibidos = wwwTexto.text.Split('\n');

            for (int i = 0; i < textosRecibidos.Length; i++)
            {                
                // Lines starting with "//" and blank lines are skipped. A line whose first field
                // isn't an integer, or with fewer than three '_' parts, throws and stops parsing
                // the rest.
                if (!textosRecibidos[i].StartsWith("//") && textosRecibidos[i].Trim().Length > 0)
                {
                    // The whole uppercased line is kept for analytics and the first-code record.
                    textosOriginales.Add(textosRecibidos[i].Trim().ToUpper());
                    string[] palabras = textosRecibidos[i].Split('_');
                    cantidadReward.Add(int.Parse(palabras[0].Trim()));
                    listaTipoReward.Add(palabras[1].Trim().ToUpper());
                    listaTextos.Add(palabras[2].Trim().ToUpper());
                }
            }
        }
    }
   
    /// <summary>
    /// Escape is also what the Android back button sends.
    /// </summary>
    private void Update()
    {
        //pulsar para cerrar ventana de codigos
        if (Input.GetKeyDown(KeyCode.Escape) && panelCodigo.activeSelf)         
            CerrarPanelCodigo();      
      
    }
    
    public void VerificarCodigo()
    {       

        conclusion.SetActive(true);

        //evalua si el codigo es uno de los guardados
        string codigoIngresado = inputText.text.ToUpper().Trim();
        // Input is uppercased and trimmed like the list, so case and surrounding spaces don't
        // matter; -1 when not found.
        indexCodigo = listaTextos.IndexOf(codigoIngresado);

        //Revisa si el código esta canjeado y lo muestra
        if (PlayerPrefs.GetInt(codigoIngresado, 0) == 1)
        {

            // Redeemed state is a PlayerPrefs key named after the code itself, so it is per device
            // and checked before the code's validity.
            sfxWrong.Play();

            conclusionRedeemed.SetActive(true);
            conclusionVerified.SetActive(false);
            conclusionDenied.SetActive(false);
            conclusionRedeemedTexto.text = gameData.pistasYaCanjeadasPorCodigo;
            return;
        }

        //Evalua el codigo, primero si el texto esta en la lista. Segundo si el codigo tiene a un tipo de reward valido
        conclusionVerified.SetActive((listaTextos.Contains(codigoIngresado) && TipoRewardExistente()));
        conclusionDenied.SetActive((!listaTextos.Contains(codigoIngresado) || !TipoRewardExistente()));
        conclusionDeniedTexto.text = gameData.codigoDenegado;
        conclusionRedeemed.SetActive(false);

        //sonido de canjeado correctamente
        if (conclusionVerified.activeSelf)
        {
            // The code is marked redeemed here, at verification; the reward itself is granted
            // later in CerrarVerificacion.
            sfxCorrect.Play();          

            //Guardamos que se ha canjeado el codigo
            PlayerPrefs.SetInt(codigoIngresado, 1);

            //Construye el texto dependiendo del reward
            conclusionVerifiedTexto.text = TextoVerified();

            //Analytics
            analiticas.RedeemedCode(textosOriginales[indexCodigo]);

            //Evaluamos si es el primer código que se uso
            if (!PlayerPrefs.HasKey("primerCodigoUsado"))
            {
                // Only the first code ever redeemed is recorded; later codes never overwrite it.
                PlayerPrefs.SetString("primerCodigoUsado", textosOriginales[indexCodigo]);               
            }

        }
        else
        {
            sfxWrong.Play();
        }
    }

    /// <summary>
    /// Reads indexCodigo, so it depends on VerificarCodigo having set it for the entered code.
    /// </summary>
    private bool TipoRewardExistente()
    {
        //Devuelve verdader si en la lista de tipo de reward alguno que sea valido
        string tipoReward = listaTipoReward[indexCodigo];

        if (tipoReward == "PISTAS" || tipoReward == "MEGAPISTAS" || tipoReward == "LEVELUNLOCK" || tipoReward == "DESCUNLOCK")
            return true;

        return false;
    }

    /// <summary>
    /// "*1" in the GameData text is replaced by the amount; e.g. amount 20 turns "You got *1" into
    /// "You got 20". An unknown type gives an empty text.
    /// </summary>
    private string TextoVerified()
    {
        string tempTexto = "";

        switch (listaTipoReward[indexCodigo])
        {
            case "PISTAS":
                tempTexto = gameData.pistasRecibidasPorCodigo.Replace("*1", cantidadReward[indexCodigo].ToString());
                break;
            case "MEGAPISTAS":
                tempTexto = gameData.megaPistasRecibidasPorCodigo.Replace("*1", cantidadReward[indexCodigo].ToString());
                break;
            case "LEVELUNLOCK":
                tempTexto = gameData.nivelesRecibidosPorCodigo.Replace("*1", cantidadReward[indexCodigo].ToString());
                break;
            case "DESCUNLOCK":
                tempTexto = gameData.descripcionesRecibidasPorCodigo.Replace("*1", cantidadReward[indexCodigo].ToString());
                break;
        }

        return tempTexto;
    }


    public void CerrarVerificacion()
    {


        sfxClick.Play();

        // Read before the conclusion is closed.
        bool habiaExito = conclusionVerified.activeSelf;

        //Cerramos la ventana de texto
        conclusion.SetActive(false);

        //aplicamos el reward
        if (indexCodigo >= 0 && conclusionVerified.activeSelf)
        {

            // Rewards apply only to a found, verified code; resetting indexCodigo to -1 afterwards
            // keeps a second close from granting again.
            int cantReward = cantidadReward[indexCodigo];
            

            // Zero or negative amounts grant nothing, yet the code stays marked as redeemed.
            if (cantReward > 0)
            {
                //Dependiendo del tipo de código, regalamos cosas al usuario
                 switch (listaTipoReward[indexCodigo])
                {
                    case "PISTAS":
                        juego.RegalarPistas(cantReward);
                        break;

                    case "MEGAPISTAS":
                        juego.RegalarMegaPista(cantReward);
                        break;

                    case "LEVELUNLOCK":
                        juego.RegalarDesbloqueoPacks(cantReward);
                        break;

                    case "DESCUNLOCK":
                        juego.RegalarDescripcionesPacks(cantReward);
                        break;
                }
            }
            

            //Cerramos el panel
            panelCodigo.gameObject.SetActive(!habiaExito);

            //otramos los valores de codigo y index
            indexCodigo = -1;

           
        }
    }

    public void BotonCerrarPanel()
    {
        sfxClock.Play();
        panelCodigo.gameObject.SetActive(false);
        conclusion.SetActive(false);
    }

    public void AbrirPanelCodigo()
    {
        sfxClick.Play();
        conclusion.SetActive(false);
        panelCodigo.SetActive(true);
        inputText.text = "";        

    }

    public void CerrarPanelCodigo()
    {        
        panelCodigo.SetActive(false);

        //si estaba la conclusión la cerramos
        if (conclusion.activeSelf)
        {
            // CerrarVerificacion plays the click and grants any pending reward, so leaving with
            // Escape after a verified code still grants it.
            CerrarVerificacion();         
            conclusion.SetActive(false);
        }
        else
            sfxClick.Play();
    }
}
