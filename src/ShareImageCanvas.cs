using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMobile;
using UnityEngine.UI;

public class ShareImageCanvas : MonoBehaviour
{

    private string mensaje;
    private bool isProcessing;
    private Camera gameCam;

    public void ButtonShare(string mensajeShare)
    {
        if (gameCam == null)
            gameCam = Camera.main;

        mensaje = mensajeShare;

        // Taps during a share are ignored until 2.5 s after it started.
        if (!isProcessing)
            StartCoroutine(SaveScreenshot());
    }

    IEnumerator SaveScreenshot()
    {       

        isProcessing = true;

        // Wait for rendering to complete
        yield return new WaitForEndOfFrame();

        // Take a screenshot of the camera area and share it
        Sharing.ShareImage(Sharing.SaveScreenshot(0, Screen.height - gameCam.pixelHeight, gameCam.pixelWidth, gameCam.pixelHeight, "MegaQuizScreenshot"), mensaje, "");
        
        // Wait a few seconds for the saving to complete and the toast to hide
        yield return new WaitForSeconds(2.5f);

        // Cleared only after the wait so the save and its toast can finish before another share
        // starts.
        isProcessing = false;
    }

   
}
