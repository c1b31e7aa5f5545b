/*
 * Drives the loading screen. Outside the "Juego" scene, it loads that scene in the background and
 * fills a bar, holding activation until the logo object turns active. Inside "Juego", it plays the
 * intro logo animation and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CargarJuego : MonoBehaviour
{
    public AsyncOperation async;
    public Image barraDeCarga;
    public GameObject logo;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Canvas>().enabled = true;
        if (SceneManager.GetActiveScene().name != "Juego")
        {
            StartCoroutine("CargarAsyncJuego");
        }
        else
        {
            Invoke("PlayIntroAnim", 0.5f);
        }
    }

    IEnumerator CargarAsyncJuego()
    {
        barraDeCarga.fillAmount = 0;

        async = SceneManager.LoadSceneAsync("Juego");
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            // While activation is held, progress stops at 0.9, so dividing by 0.9 maps it to 0–1
            // and the bar peaks at 80%; progress 0.45 fills 0.4.
            barraDeCarga.fillAmount = 0.8f * (async.progress / 0.9f);
            yield return null;

            if (logo.activeSelf == true)
            {
                async.allowSceneActivation = true;
            }
        }

        barraDeCarga.fillAmount = 0.95f * (async.progress / 0.9f);
    }

    void PlayIntroAnim()
    {
        GetComponent<Animator>().Play("AnimIntroLogo");
        Destroy(this.gameObject, 0.5f);
    }
}
