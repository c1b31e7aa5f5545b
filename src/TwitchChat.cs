/*
 * Lets viewers of a Twitch channel play through IRC chat, connecting over TLS with a channel name
 * and OAuth token typed into the UI. Update drives everything. It reconnects whenever connecting
 * is allowed but the socket is missing or closed, reads at most one chat line per frame, and binds
 * to the game controller once the login is verified and a game scene is active.
 * VerifyFirstConnection treats a NOTICE as its first server line as a failed login. A "!X" message
 * reveals a hint letter only when the timer bar is full, and a longer "!..." message answers the
 * whole puzzle. Points go to a viewer score list shown in a panel.
 */
using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using System.Text;
using System.Threading.Tasks;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections.Generic;
using System;



public class TwitchChat : MonoBehaviour {

    /// <summary>
    /// Looked up in Update after verification; null until a game scene is active.
    /// </summary>
    private Juego juego;
    TcpClient twitchClient;
    StreamReader reader;
    StreamWriter writer;
    /// <summary>
    /// Pending ReadLineAsync result; null means no read is in flight.
    /// </summary>
    Task<string> lineaChat; //La línea del chat que se está leyendo

    [Header("Chat")]
    public Text chatBox;
    public NameColor nameColor; //Este es el color del sender del bot
    /// <summary>
    /// Sends messages as "/me" actions.
    /// </summary>
    public bool tintedMessage; //Para intentar combatir al spam chatbot

    [Header("Others")]
    public Image connectionLight;
    /// <summary>
    /// Set by VerifyFirstConnection. It gates chat reading, the connected UI and the how-to-play
    /// message.
    /// </summary>
    private bool connectionVerified = false;

    [Header("Login Twitch")]
    private bool permitirConexion = false;
    [Header("Channel info")]
    private string username = "", oauthCode = "";
    public InputField inputChannel, inputOauth;
    public GameObject mensajeWrongDatos;

    public int maxChatLines = 5;
    List<string> messageList = new List<string>();
    /// <summary>
    /// Entries have the form "NNN - NAME": three score digits plus " - ", so the name starts at
    /// index 6.
    /// </summary>
    List<string> viewersScoreList = new List<string>();

    [Header("UI Interface")]
    public Canvas canvasTwitch;
    public Text textoRespuestaUser;
    /// <summary>
    /// Fill fraction from 0 to 1; the bar counts as full at 1.
    /// </summary>
    public Image barraTemporizadora; private float barraTimer = 1f;
    public RectTransform panelViewersScore;
    /// <summary>
    /// True once the bar is full; single-letter commands work only then.
    /// </summary>
    public Text viewersScoreText; bool barritaLista = false;

    private void Start() {

        AutoCompletarDatos();

        canvasTwitch.enabled = false;

        StartCoroutine("SendHowToPlay");
        // Keeps the connection alive across scene loads; juego is looked up again in each new
        // scene.
        DontDestroyOnLoad(this.gameObject);
    }

    private void AutoCompletarDatos(){
        if(SceneManager.GetActiveScene().name == "SetTwitch" && PlayerPrefs.HasKey("oauthCode")){
            username = PlayerPrefs.GetString("username");
            oauthCode = PlayerPrefs.GetString("oauthCode");

            inputChannel.text = username.ToLower();
            inputOauth.text = oauthCode;
        }
    }

    void Update () {

        // Unity reports a destroyed controller as null, so after each scene load this finds
        // "Controlador" again and reruns TwitchConectado. The setup and loading-image scenes are
        // skipped.
        if(connectionVerified && juego == null) {
            if (SceneManager.GetActiveScene().name != "SetTwitch") {
                if (SceneManager.GetActiveScene().name != "EscenaCargarImagen") {
                    Debug.Log("Tenemos objeto: " + GameObject.Find("Controlador").name);
                    juego = GameObject.Find("Controlador").GetComponent<Juego>();
                    TwitchConectado();
                }
            }
        }

        // When twitchClient is null the first clause is true and the second is never evaluated.
        // The return skips reading on a connect frame.
        if ((permitirConexion && twitchClient == null) || (permitirConexion && !twitchClient.Connected)) {
            Debug.Log("DESCONECTADO");
            Connect();
            return;
        }

        if (permitirConexion && twitchClient.Connected) {
                ReadChat();
        }

    }

    /// <summary>
    /// Posts the how-to-play text 30 s after start, or once the login is verified if that comes
    /// later, and every 300 s after that.
    /// </summary>
    IEnumerator SendHowToPlay() {
        yield return new WaitForSeconds(30f);
        while (!connectionVerified) { yield return null; }
        while (true) {
            WriteInChat("How to play: When the yellow bar has been filled, type !A or any other letter to reveal it. You can also answer the whole game !Answer for half of points!");
            yield return new WaitForSeconds(300f);
        }
    }

    private void Connect() {
        if (twitchClient != null) { twitchClient.Close(); }
        // Port 6697 is Twitch's TLS IRC port, so the stream is wrapped in SslStream before any
        // text is sent.
        twitchClient = new TcpClient("irc.twitch.tv", 6697);
        SslStream sslStream = new SslStream(twitchClient.GetStream());
        sslStream.AuthenticateAsClient("irc.twitch.tv");
        reader = new StreamReader(sslStream);
        writer = new StreamWriter(sslStream);
        lineaChat = null;

        writer.AutoFlush = true;

        // Logs in with PASS, NICK and USER, then joins the channel named after the same username,
        // so the bot posts in the user's own channel.
        writer.WriteLine("PASS " + oauthCode);
        writer.WriteLine("NICK " + username);
        writer.WriteLine("USER " + username + " 8 * :" + username);
        writer.WriteLine("JOIN #" + username);
        // Sets the bot's name color in chat.
        writer.WriteLine("PRIVMSG #" + username + " :/color " + nameColor);

        if (chatBox != null) { chatBox.text = ""; }

        StartCoroutine("VerifyFirstConnection");
    }

    IEnumerator VerifyFirstConnection(){
        
        // Waits frame by frame until the socket has bytes, then reads the first server line
        // synchronously.
        while(twitchClient.Available <= 0){ yield return null; }

        if (twitchClient.Available > 0){
            

            if (reader.ReadLine().Contains("NOTICE")){
                //Canal equivocado u oauth erróneo
                if (permitirConexion) {
                    permitirConexion = false;
                    mensajeWrongDatos.SetActive(true);
                    twitchClient.Close();
                    twitchClient = null;
                }

            } else{

                connectionVerified = true;
                mensajeWrongDatos.SetActive(false);

                if(SceneManager.GetActiveScene().name == "SetTwitch"){
                    // The next scene in build order follows the setup scene.
                    SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
                }
            }
        }
    }

    public void WriteInChat(string newMessage) {
        string msgTinted = "";
        if (tintedMessage) { msgTinted = "/me "; }
        writer.WriteLine("PRIVMSG #" + username + " :" + msgTinted + newMessage);
    }

    private void WriteInWhisper(string receiver, string newMessage) {
		// Sends a whisper through the "/w" chat command in the channel.
		writer.WriteLine("PRIVMSG #" + username + " :/w " + receiver + " " + newMessage);
	}

    private void ReadChat(){

        // Reads at most one line per frame. The line is read in the background, so a line that the
        // reader or the TLS stream already holds is read too, though the socket shows no bytes.
        if (connectionVerified && lineaChat == null) { lineaChat = reader.ReadLineAsync(); }

        // While a read is still pending nothing happens this frame, and a new read starts only
        // after the completed one is consumed.
        if (connectionVerified && lineaChat.Status == TaskStatus.RanToCompletion && lineaChat.Result != null) {

            var message = lineaChat.Result;
            lineaChat = null;

            // The server's keep-alive PING is answered with PONG, or it drops the connection.
            if (message.StartsWith("PING")) { writer.WriteLine("PONG" + message.Substring(4)); }

            if (message.Contains("PRIVMSG")) {

                var splitPoint = message.IndexOf("!", 1);
                var name = message.Substring(0, splitPoint);
                name = name.Substring(1); //Eliminar caracter ":"

                splitPoint = message.IndexOf(":", 1);
                var msg = message.Substring(splitPoint + 1);

                UpdateChatBox(name.ToUpper() + ": " + msg.ToLower());

                GameInputs(name.Trim(), msg.Trim());
            }
        }
    }

    private void UpdateChatBox(string newMessage){
        if (chatBox != null) {
            messageList.Add(newMessage);

            if (messageList.Count > maxChatLines) { messageList.RemoveAt(0); }

            chatBox.text = "";
            for (int i = 0; i < messageList.Count; i++) {
                chatBox.text += "- " + messageList[i] + "\n";
            }
        }
    }

    //Verificación de los Inputs de comando
    void GameInputs(string nameInput, string chatInput) {

        // Uppercasing makes "!a" and "!A" the same command, and scores are keyed by the uppercased
        // name.
        nameInput = nameInput.ToUpper();
        chatInput = chatInput.ToUpper();
        
        // A length of 2 means "!" plus one character, a letter request that also needs a full bar.
        // Longer commands are full answers and need only the Twitch canvas.
        if(chatInput.StartsWith("!") && chatInput.Length == 2 && canvasTwitch.enabled && barritaLista){
            // The returned count of revealed hints decides whether the answer is shown and scored.
            int pistasReveladas = juego.BotonPistaTwitch(nameInput, chatInput.Substring(1));

            if (pistasReveladas > 0){
                MostrarNuevaRespuestaChat(pistasReveladas, nameInput, chatInput.Substring(1).Trim());
            }
        } else if (chatInput.StartsWith("!") && chatInput.Length > 2 && canvasTwitch.enabled) {
            int pistasReveladas = juego.BotonSolucionTwitch(nameInput, chatInput.Substring(1).Trim());

            if (pistasReveladas > 0) {
                MostrarNuevaRespuestaChat(pistasReveladas, nameInput, chatInput.Substring(1).Trim());
            }
        }
    }

    void TwitchConectado(){
        juego.PonerSizePantallaAlGusto(0.1f);
        canvasTwitch.enabled = true;
        textoRespuestaUser.text = "Type !A to reveal a letter";
        textoRespuestaUser.color = new Color(0.7f, 0.7f, 0.7f);
        barraTemporizadora.color = new Color(0.76f, 0.62f, 0.16f);
        // The bar starts full but not ready, so BarraTemporizadora marks it ready on its first
        // frame.
        barraTimer = 1f;

        barritaLista = false;

        WriteInChat("WOW: Mega Quiz Gaming has being connected to this chat!");

        // Stopping first keeps a single bar coroutine running when the controller is found again
        // after a scene load.
        StopCoroutine("BarraTemporizadora");
        StartCoroutine("BarraTemporizadora");
    }

    private void MostrarNuevaRespuestaChat(int pistasReveladas, string nameInput, string chatInput){
        string cantidadReveladas = pistasReveladas.ToString() + "x";
        // A count such as "2x" appears only when more than one hint was revealed.
        cantidadReveladas = pistasReveladas > 1 ? cantidadReveladas : "";

        textoRespuestaUser.text = nameInput + ": Revealed " + cantidadReveladas + " [" + chatInput + "]";
        textoRespuestaUser.color = new Color(1f, 0.8f, 0.13f);
        barraTemporizadora.color = new Color(0.76f, 0.62f, 0.16f);

        // Empties the bar and blocks letter commands until it refills.
        barraTimer = 0f;
        barritaLista = false;
        barraTemporizadora.fillAmount = 0f;

        SumarPuntoAUser(nameInput, pistasReveladas);
    }

    IEnumerator BarraTemporizadora(){

        while(true){
            if (barraTimer < 1f){
                // Filling by deltaTime/20 takes about 20 s to go from 0 to 1.
                barraTimer += (Time.deltaTime / 20f);
                barraTemporizadora.fillAmount = barraTimer;
            } else if (!barritaLista) {
                textoRespuestaUser.text = "TWITCH: Type !A to reveal a letter";
                textoRespuestaUser.color = new Color(0.7f, 0.7f, 0.7f);
                barraTemporizadora.color = new Color(1f, 0.8f, 0.13f);
                barraTemporizadora.fillAmount = 1f;
                barritaLista = true;
            }

            yield return null;
        }
    }

    void SumarPuntoAUser(string scoreName, int nuevosPuntos){

        bool foundUser = false;

        for (int i = 0; i < viewersScoreList.Count; i++){
            
            if(viewersScoreList[i].Substring(6) == scoreName) {
                // Example: "007 - BOB" plus 3 points becomes "010 - BOB".
                int puntosTotales = int.Parse(viewersScoreList[i].Substring(0, 3)) + nuevosPuntos;
                viewersScoreList[i] = puntosTotales.ToString("D3") + " - " + scoreName;
                foundUser = true;
            }
        }

        if(!foundUser){
            viewersScoreList.Add(nuevosPuntos.ToString("D3") + " - " + scoreName);
        }

        // Sorts as text and then reverses. The zero-padded three-digit prefix makes the text order
        // follow the score, highest first.
        viewersScoreList.Sort();
        viewersScoreList.Reverse();

        viewersScoreText.text = "";

        // Shows at most the top 20 entries.
        int maxScore = Mathf.Clamp(viewersScoreList.Count, 0, 20);

        for(int i = 0; i < maxScore; i++){
            viewersScoreText.text += (viewersScoreList[i] + "\n");
        }


    }

    public void MostrarOcultarPanelScores(){
        panelViewersScore.gameObject.SetActive(!panelViewersScore.gameObject.activeSelf);
        juego.SonidoClick();
    }

    /// <summary>
    /// Both fields must be non-empty. A pasted channel URL keeps only the part after "tv/", so
    /// "twitch.tv/somechannel" becomes "somechannel". The values are saved for autofill, and Update
    /// connects on the next frame.
    /// </summary>
    public void BotonConnectTwitch(){

        if(inputChannel.text.Trim().Length > 0 && inputOauth.text.Trim().Length > 0){

            permitirConexion = true;
            username = inputChannel.text.Trim().ToLower();

            if(username.Contains("tv/")){
                username = username.Split(new string[] { "tv/" }, StringSplitOptions.RemoveEmptyEntries)[1].ToLower().Trim();
            }

                
            oauthCode = inputOauth.text.Trim();

            Debug.Log(username);

            PlayerPrefs.SetString("username", username);
            PlayerPrefs.SetString("oauthCode", oauthCode);

            mensajeWrongDatos.SetActive(false);

        } else {
            mensajeWrongDatos.SetActive(true);
        }

    }

    /// <summary>
    /// Destroys this persistent object so that no chat connection follows into later scenes.
    /// </summary>
    public void PasarNivelSinTwitch(){
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
        Destroy(gameObject);
    }
}
