/*
 * Hands out free hints over time, one per 360-second interval, until the player holds 20. The
 * clock comes from the Date header of an HTTP response, not the device clock.
 * BucleActualizacionNetTimer refreshes that time every 300 s while online, or every 15 s while
 * offline. Between refreshes, LocalTimer advances it one second per tick and grants any hints that
 * are due. The last award time and a flag for "max lost while offline" are kept in PlayerPrefs.
 * ForceTimerUpdate resyncs once whenever hints are granted or focus returns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class TemporizadorPistas : MonoBehaviour {

    private Juego scriptJuego;
    public Text timerUI;
        
    private int maximoPistas = 20;
    private int segundosEntrePremios = 360; //(6 minutos)

    /// <summary>
    /// Hints earned in the current tick; DarPremios resets it to 0 after handing them out.
    /// </summary>
    private int pistasPorEntregar;

    /// <summary>
    /// True only after a Date header was read and parsed; false while offline or when the header is
    /// missing.
    /// </summary>
    private bool conectado;
    private DateTime netDateTime;
    private DateTime horaUltimoPremio;

    private TimeSpan tiempoTranscurrido;
    /// <summary>
    /// realtimeSinceStartup at the moment focus was lost; 0 means no absence is pending.
    /// </summary>
    private float horaSalida;

    // Use this for initialization
    void Start () {

        scriptJuego = GetComponent<Juego>();
        timerUI.text = "";

        StartCoroutine("BucleActualizacionNetTimer");
        StartCoroutine("LocalTimer");
    }

	void OnApplicationFocus(bool hasFocus){
		// netDateTime keeps its default year-1 value until the first network fetch, so the year
		// check skips focus handling before any server time exists.
		if (hasFocus && netDateTime.Year >= 2017 && horaSalida > 0) {
			// Adds the real time spent out of focus, then resyncs without resetting the last award
			// time, since resave is false.
			netDateTime = netDateTime.AddSeconds( Time.realtimeSinceStartup - horaSalida ); //Agregamos segundos al tiempo inicial
			horaSalida = 0f;
			StopCoroutine("ForceTimerUpdate");
			StartCoroutine("ForceTimerUpdate", false);
		} else if(!hasFocus && netDateTime.Year >= 2017) {
			horaSalida = Time.realtimeSinceStartup;
		}
	}

    IEnumerator LocalTimer(){

        //Este se actualiza una vez por segundo
        while (true) {

			// The local clock advances and hints accrue only while online and below the maximum.
			if (conectado && scriptJuego.cantidadPistasRestantes < maximoPistas) {
				netDateTime = netDateTime.AddSeconds(1);
				tiempoTranscurrido = netDateTime - horaUltimoPremio;
				if (tiempoTranscurrido.TotalSeconds >= segundosEntrePremios) {

					// Example: with 17 hints left, 3 are missing and the cap is 3*360=1080 s. With
					// 1500 s elapsed, exactly 3 are given. With 800 s elapsed, 800/360 gives 2.
					if (tiempoTranscurrido.TotalSeconds > ((maximoPistas - scriptJuego.cantidadPistasRestantes) * segundosEntrePremios)) {
						pistasPorEntregar = maximoPistas - scriptJuego.cantidadPistasRestantes;
					} else {
						// Convert.ToInt32 rounds the seconds to a whole number, and the integer
						// division then drops any partial interval.
						pistasPorEntregar = Convert.ToInt32(tiempoTranscurrido.TotalSeconds) / segundosEntrePremios;
					}

					DarPremios ();
				}
			}

            ActualizarUITimer();
            yield return new WaitForSeconds(1f);
        }
    }

    IEnumerator BucleActualizacionNetTimer(){
        while(true){
            if (Application.internetReachability != NetworkReachability.NotReachable) {

                // Only the response's Date header is used, as a clock the device cannot change.
                UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get("https://google.com");
                yield return www.SendWebRequest();

                string givenDateStr = www.GetResponseHeader("date");
                www.Dispose();

                if (givenDateStr != null) {
                    // The header has the RFC 1123 GMT form and is parsed as UTC.
                    netDateTime = DateTime.ParseExact(givenDateStr, "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                    // On the first run no award time is stored, so it defaults to the current
                    // server time.
                    RecargarHoraUltimoPremio();

					// If the maximum was lost while offline, or the UI still shows MAX, the award
					// clock restarts from now, so time spent at max earns nothing.
					if (PlayerPrefs.GetInt("PerdioElMaxOffline", 0) == 1 || timerUI.text == "MAX") {
						GuardarYaPorquePerdioElMax ();
					}

                    conectado = true;
                } else {
                    conectado = false;
                }
            } else {
                conectado = false;
            }

            ActualizarUITimer();
            // Polls every 300 s once connected, or every 15 s while trying to get online.
            yield return new WaitForSeconds(conectado ? 300f : 15f);
        }
    }

	/// <summary>
	/// Runs a single resync. When resave is true, the last award time is also reset to the fresh
	/// server time.
	/// </summary>
	IEnumerator ForceTimerUpdate(bool resave) {
		if (Application.internetReachability != NetworkReachability.NotReachable) {

			UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get ("https://google.com");
			yield return www.SendWebRequest ();

			string givenDateStr = www.GetResponseHeader ("date");
			www.Dispose ();

			if (givenDateStr != null) {
				netDateTime = DateTime.ParseExact (givenDateStr, "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);

				if (PlayerPrefs.GetInt("PerdioElMaxOffline", 0) == 1 || timerUI.text == "MAX") {
					GuardarYaPorquePerdioElMax ();
				}

				if (resave) {
					horaUltimoPremio = netDateTime;
					PlayerPrefs.SetString ("horaUltimoPremio", netDateTime.ToString ());
					PlayerPrefs.Save ();
				}

				conectado = true;
			} else {
				conectado = false;
			}
		} else {
			conectado = false;
		}

		ActualizarUITimer();
	}

    private void ActualizarUITimer(){
        
        if (scriptJuego.cantidadPistasRestantes >= maximoPistas) {
            timerUI.text = "MAX";
        } else {
            if (conectado) {

				// Dropping below the maximum while online restarts the award clock from the
				// current time.
				if(timerUI.text == "MAX" && netDateTime.Year >= 2017){
					GuardarYaPorquePerdioElMax ();
				}
				    					
                // Example: with 400 s elapsed, 400 % 360 = 40, so 320 s remain and the label shows
                // "05:20". tiempoTranscurrido is only refreshed by LocalTimer.
                int cronometroNet = segundosEntrePremios - Convert.ToInt32((tiempoTranscurrido.TotalSeconds % segundosEntrePremios));
                timerUI.text = (cronometroNet / 60).ToString("D2") + ":" + (cronometroNet % 60).ToString("D2");
            } else {

                if (timerUI.text == "MAX") {
					// The flag is persisted so that the next successful connection restarts the
					// award clock.
					PlayerPrefs.SetInt ("PerdioElMaxOffline", 1);
					PlayerPrefs.Save ();
                }

                timerUI.text = "OFFLINE";
            }
        }
    }

    private void DarPremios(){

        if (pistasPorEntregar > 0) {
            // Runs before pistasPorEntregar is cleared, because GuardarHoraUltimoPremio adds it to
            // the current hint count.
            GuardarHoraUltimoPremio ();
            scriptJuego.RegalarPistas (pistasPorEntregar);
			pistasPorEntregar = 0;
        }
    }

    private void GuardarHoraUltimoPremio(){

        // Reaching the maximum resets the clock to now and discards leftover time. Otherwise the
        // clock moves forward by exactly the intervals awarded, so the remainder carries over:
        // with 800 s elapsed and 2 hints given, it moves 720 s and keeps 80 s.
        if (scriptJuego.cantidadPistasRestantes + pistasPorEntregar >= maximoPistas) {
            horaUltimoPremio = netDateTime;
			PlayerPrefs.SetString("horaUltimoPremio", horaUltimoPremio.ToString());
			PlayerPrefs.Save ();

			StopCoroutine("ForceTimerUpdate");
			StartCoroutine("ForceTimerUpdate", true);
        } else {
            horaUltimoPremio = horaUltimoPremio.AddSeconds(pistasPorEntregar * segundosEntrePremios);
			PlayerPrefs.SetString("horaUltimoPremio", horaUltimoPremio.ToString());
			PlayerPrefs.Save ();

			StopCoroutine("ForceTimerUpdate");
			StartCoroutine("ForceTimerUpdate", false);
        }            
    }

    private void RecargarHoraUltimoPremio(){
        // Writing the value back ensures the key exists after the first load.
        horaUltimoPremio = Convert.ToDateTime(PlayerPrefs.GetString("horaUltimoPremio", netDateTime.ToString()));    
		PlayerPrefs.SetString("horaUltimoPremio", horaUltimoPremio.ToString());
		PlayerPrefs.Save ();
    }

	private void GuardarYaPorquePerdioElMax(){
		horaUltimoPremio = netDateTime;
		PlayerPrefs.SetInt("PerdioElMaxOffline", 0);
		PlayerPrefs.SetString("horaUltimoPremio", horaUltimoPremio.ToString());
		PlayerPrefs.Save ();
	}

    public int GetSegundosEntrePremios(){
        return segundosEntrePremios;
    }

    public int GetMaximoPistas() {
        return maximoPistas;
    }
}
