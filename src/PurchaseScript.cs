/*
 * Connects the shop buttons to EasyMobile in-app purchasing. Start waits for the store to
 * initialise, enables the buy buttons on Juego and sets a flag that every button method checks
 * before requesting its product by name. Completed purchases arrive through the event subscribed
 * in OnEnable and are matched on the same names to grant hints, mega-hints or pack descriptions.
 * Each completed purchase also adds a fixed amount to a running total in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMobile;

public class PurchaseScript : MonoBehaviour
{
    private bool isInitialized;

    private Juego juego;

    /// <summary>
    /// Start runs as a coroutine polling every half second; until it finishes, every Boton method
    /// returns without doing anything.
    /// </summary>
    IEnumerator Start()
    {
        juego = GetComponent<Juego>();
        

        while (!InAppPurchasing.IsInitialized())
            yield return new WaitForSeconds(0.5f);

        juego.ActivarBotonesCompra();

        isInitialized = true;
    }
    
    public void Boton50Pistas()
    {
        if (!isInitialized) return;
        // Product names here must match a case in PurchaseCompletedHandler exactly, or the
        // purchase grants nothing.
        InAppPurchasing.Purchase("50 hints");
       
    }

    public void Boton100Pistas()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("100 hints");
        
    }

    public void Boton250Pistas()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("250 hints");
        
    }

    public void Boton500Pistas()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("500 hints");
       
    }

    public void BotonMegaPistas()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("1 month of Mega-Hints");
        
    }
    
    public void BotonVIP()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("VIP");
        
    }

    public void BotonMegaVIP()
    {
        if (!isInitialized) return;
        InAppPurchasing.Purchase("Mega-VIP");
       
    }
    



    #region Event Registration
    /// <summary>
    /// Pairing the subscriptions with OnDisable stops a disabled instance from handling purchase
    /// events.
    /// </summary>
    void OnEnable()
    {
        // Register a callback to receive purchase events
        InAppPurchasing.PurchaseCompleted += PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed += PurchaseFailedHandler;
    }
    // Un-register
    void OnDisable()
    {
        InAppPurchasing.PurchaseCompleted -= PurchaseCompletedHandler;
        InAppPurchasing.PurchaseFailed -= PurchaseFailedHandler;
    }
    #endregion

    #region Event Handlers
    // This function is called when the purchase completes succesfully
    void PurchaseCompletedHandler(IAPProduct product)
    {
        // Stays 0 for an unmatched product name, so the total below is saved unchanged.
        float valorCompra = 0;
        // Compare product name to identifiers
        switch (product.Name)
        {
            case "50 hints":
                juego.RegalarPistas(50);
                valorCompra = 0.5f;
                break;
            case "100 hints":
                juego.RegalarPistas(100);
                valorCompra = 1f;
                break;

            case "250 hints":
                juego.RegalarPistas(250);
                valorCompra = 2f;
                break;

            case "500 hints":
                juego.RegalarPistas(500);
                valorCompra = 3.5f;
                break;

            case "1 month of Mega-Hints":
                juego.RegalarMegaPista(30);
                valorCompra = 1.5f;
                break;

            case "VIP":
                juego.RegalarMegaPista(30);
                juego.RegalarPistas(100);
                juego.RegalarDescripcionesPacks(50);
                valorCompra = 3f;
                break;

            case "Mega-VIP":
                juego.RegalarMegaPista(60);
                juego.RegalarPistas(500);
                juego.RegalarDescripcionesPacks(50);
                valorCompra = 5f;
                break;
        }


        //sumamos el valor de la compra a los daños
        float daños = PlayerPrefs.GetFloat("dineroGastado", 0);
        // Example: buying "100 hints" and then "500 hints" leaves dineroGastado at 0 + 1 + 3.5 =
        // 4.5.
        daños += valorCompra;
        PlayerPrefs.SetFloat("dineroGastado", daños);
        PlayerPrefs.Save();
    }



    // This function is called when a purchase fails
    void PurchaseFailedHandler(IAPProduct product, string failureReason)
    {
        // Failures are only logged; nothing is granted and the spent total is untouched.
        Debug.Log("The purchase of product " + product.Name + " has failed with reason: " + failureReason);
    }

    #endregion
}
