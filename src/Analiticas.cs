/*
 * Sends Unity Analytics custom events, one method per gameplay or monetisation moment. Each method
 * builds a fresh dictionary with a single key and value and posts it under an event name. Most
 * methods use "MQG", RetentionCode uses "Retencion", and the last three use "MQ Gaming". Nothing
 * is cached or batched, so every call that gets past its guard sends one event right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;


public class Analiticas : MonoBehaviour
{
    public void RewardRebajarNivel(int packRebajado)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // The pack number is sent as text, not as a number, so the dashboard groups it by value
        // rather than summing it.
        parameters.Add("Rebajar Pack", packRebajado.ToString());
        Analytics.CustomEvent(miID, parameters);
    }

    public void RewardSumarPistas(string botonUsado)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Pistas Anadidas", botonUsado);
        Analytics.CustomEvent(miID, parameters);
    }

    public void RewardBonusPackCompleto(int numeroPack)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // Uses the same key as RewardSumarPistas, with the pack number added to a fixed prefix so
        // it stands apart from button names; pack 3 gives "MultipBonusPackCompleto3".
        parameters.Add("Pistas Anadidas", "MultipBonusPackCompleto" + numeroPack.ToString());
        Analytics.CustomEvent(miID, parameters);
    }
    public void HaVistoBonusPackCompleto(int numeroPack)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Pack 100% Completado", numeroPack.ToString());
        Analytics.CustomEvent(miID, parameters);
    }

    public void TotalEstrellas(int estrellasConseguidas)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // Unlike the pack methods, the count goes in as an int, so it arrives as a number.
        parameters.Add("Estrellas Conseguidas", estrellasConseguidas);
        Analytics.CustomEvent(miID, parameters);
    }

    public void RateClickeado(bool rateClickeado)
    {
        // Turns the flag into a readable label, so false is recorded as "Ignorado" rather than
        // dropped.
        string diferente = rateClickeado ? "Clickeado" : "Ignorado";

        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Rate", diferente);
        Analytics.CustomEvent(miID, parameters);
    }

    public void RateBotoncito()
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Rate", "BotonVoluntario");
        Analytics.CustomEvent(miID, parameters);
    }

    public void AnunciosVistosEstaSesion(int cantAnuncios)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Anuncios por sesion", cantAnuncios);
        Analytics.CustomEvent(miID, parameters);
    }

    public void TiempoDeSesion()
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // Time.time is the game time in seconds since startup, so dividing by 60 gives fractional
        // minutes; 150 seconds reports 2.5.
        parameters.Add("Minutos por sesion", Time.time/60);
        Analytics.CustomEvent(miID, parameters);
    }

    public void NivelesPorSesion(int niveles)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("Niveles por sesion", niveles);
        Analytics.CustomEvent(miID, parameters);
    }

    public void RewardMostrarDescripcion(string metodoDeDesbloqueo)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("DesbloqueaDesc", metodoDeDesbloqueo);
        Analytics.CustomEvent(miID, parameters);
    }

    public void RedeemedCode(string codeName)
    {
        string miID = "MQG";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("RedeemedCode", codeName);
        Analytics.CustomEvent(miID, parameters);   
    }

    public void RetentionCode(int estrellas)
    {
        // Players with no stored first code send no retention event at all.
        if (!PlayerPrefs.HasKey("primerCodigoUsado")){ return; }

        string miCode = PlayerPrefs.GetString("primerCodigoUsado");

        string miID = "Retencion";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        // The stored code is built into the key, so each code gets its own parameter holding the
        // star count; code X with 12 stars sends "Code: X" = 12.
        parameters.Add("Code: " + miCode, estrellas);
        Analytics.CustomEvent(miID, parameters);
    }

    public void UsoDeTecladoTras30Niveles(int numUsos)
    {
        string miID = "MQ Gaming";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("UsosDeTecladoHastaNivel30", numUsos);
        Analytics.CustomEvent(miID, parameters);
    }

    public void PopUpInicialVisto(string idioma)
    {
        string miID = "MQ Gaming";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("PopUpInicialVisto", idioma);
        Analytics.CustomEvent(miID, parameters);
    }

    public void AdDuplicarPremioDiario()
    {
        string miID = "MQ Gaming";

        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("RewardedVisto", "Duplicar premio diario");
        Analytics.CustomEvent(miID, parameters);
    }
}
