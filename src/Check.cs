/*
 * Runs the access screen. It preloads the next scene by build index with activation held and fills
 * the name field from the saved user. On submit, it posts the name and the device identifier to a
 * remote lookup and matches the reply text to pick a warning message. When the game is unlocked,
 * it saves the user, hides the first child, marks StaticKeyVerified and releases the preloaded
 * scene. The Accept button stays disabled while a request is in flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Security.Cryptography;
using System.Text;

public class Check : MonoBehaviour
{
    private string nombreDelJuego = "MegaQuizGaming";
    private string patreonDB = "https://games.example/databases/patreon/BuscarPatreon.php";

    private string usuario = "";
    private string macId = "";
    private string fieldUsuarioDB = "idUsuarioPost";
    private string fieldMacDB = "macIDPost";

    AsyncOperation async;
    bool pasarEscenaListo = false;
    [SerializeField] InputField inputField;
    [SerializeField] Text warningMsg;
    [SerializeField] Button botonAceptar;

    private string errorConexion = "CODE ERROR.\nCannot connect to database.";
    private string usuarioVacio = "CODE ERROR.\nThis cannot be empty.";
    private string juegoBloqueado = "CODE ERROR.\nThis game is not unlocked for you.";
    private string usuarioNoEncontrado = "CODE ERROR.\nOnly patreons and subscribers can play.";
    private string usuarioEnOtroPC = "CODE ERROR.\nThere is another device linked to ";
    private string stringACompararNoEncontrado = "no encontrado";
    private string stringACompararNoCoincide = "no coincide";

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("CargarAsyncJuego");
        // The device identifier is read once and sent with every lookup, next to the name.
        macId = SystemInfo.deviceUniqueIdentifier;
        AutocompletarUsuario();
    }

    IEnumerator CargarAsyncJuego()
    {
        // Activation stays held until PasarPantalla sets pasarEscenaListo, which this loop checks
        // each frame.
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            if (pasarEscenaListo == true)
                async.allowSceneActivation = true;

            yield return null;
        }
    }
    void PlayIntroAnim()
    {
        GetComponent<Animator>().Play("AnimIntroLogo");
        Destroy(this.gameObject, 0.5f);
    }
    void AutocompletarUsuario()
    {
        if (PlayerPrefs.HasKey("usuario"))
        {
            usuario = PlayerPrefs.GetString("usuario");
            inputField.text = usuario;
        }
    }


    public void PonerCodigo()
    {
        if (inputField.text.Trim().Length > 0)
        {
            // Whitespace-only input has already been rejected; the name is sent and later saved in
            // lower case.
            usuario = inputField.text.ToLower().Trim();
            StartCoroutine("ComprobarPatreon");
        }
        else
        {
            warningMsg.gameObject.SetActive(true);
            warningMsg.text = usuarioVacio;
        }
    }

    IEnumerator ComprobarPatreon()
    {
        botonAceptar.interactable = false;
        WWWForm form = new WWWForm();
        form.AddField(fieldUsuarioDB, usuario);
        form.AddField(fieldMacDB, macId);

        UnityWebRequest web = UnityWebRequest.Post(patreonDB, form);

        yield return web.SendWebRequest();

        string queLlegaDeBBDD = web.downloadHandler.text;
        
        // An empty reply counts as a connection error, as does any reply that matches none of the
        // checks below.
        if(string.IsNullOrEmpty(queLlegaDeBBDD))
        {
            warningMsg.gameObject.SetActive(true);
            warningMsg.text = errorConexion;
        }
        else if (queLlegaDeBBDD.Contains(nombreDelJuego) == true)
        {
            warningMsg.gameObject.SetActive(false);
            // Takes the text after the first game-name match; its character at index 1 decides
            // access, so a remainder of "=1;" unlocks and "=0;" stays locked.
            string splitInt = queLlegaDeBBDD.Split(new string[] { nombreDelJuego }, System.StringSplitOptions.None)[1];

            bool estaDesbloqueadoPara = false;

            if (splitInt[1] == '1')
            {
                estaDesbloqueadoPara = true;
            }

            if (estaDesbloqueadoPara == false)
            {
                warningMsg.gameObject.SetActive(true);
                warningMsg.text = juegoBloqueado;
            }
            else
            {
                transform.GetChild(0).gameObject.SetActive(false);

                // Todo OK!
                PlayerPrefs.SetString("usuario", usuario);

                // The short wait lets the hidden child disappear on screen before the scene switch
                // is released.
                yield return new WaitForSeconds(0.2f);
                PasarPantalla();
            }
        }
        else if(queLlegaDeBBDD.Contains(stringACompararNoEncontrado) == true)
        {
            warningMsg.gameObject.SetActive(true);
            warningMsg.text = usuarioNoEncontrado;
        }
        else if(queLlegaDeBBDD.Contains(stringACompararNoCoincide) == true)
        {
            warningMsg.gameObject.SetActive(true);
            // The lowercased name is shown upper-cased in the message; "ana" appears as "ANA.".
            warningMsg.text = usuarioEnOtroPC+usuario.ToUpper()+".";
        }
        else
        {
            warningMsg.gameObject.SetActive(true);
            warningMsg.text = errorConexion;
        }
        // Every branch falls through to here, so the button is re-enabled whatever the outcome.
        botonAceptar.interactable = true;
    }

    void PasarPantalla()
    {
        // Setting the flag releases the held scene load, and Verificar makes later
        // ComprobarVerificacion calls from Systemdll or AAHSystem return true.
        pasarEscenaListo = true;
        StaticKeyVerified.Verificar();        
    }
}
