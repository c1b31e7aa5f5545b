// The shop (PurchaseScript through the billing stand-in) and the reminders (NotificationController).
using System;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TiendaTests : Prueba
{
    [Fact]
    public void SinPagoNoSeConcedeNadaYPagadoCadaCompraDaSuPremio()
    {
        IniciarVerificado(3);
        // Grabbed before the first click, so the assertion below can check that every buy button
        // starts out non-interactable.
        var botones = Buscar<Juego>("Controlador").botonesCompra;
        // A click this early logs no purchase attempt at all, because the buttons are not
        // interactable yet.
        Programa.Comando("click PurchaseScript.Boton100Pistas");
        Assert.Equal(0, Registrado("The purchase of product"));
        Assert.DoesNotContain(botones, b => b.interactable);

        // Once 1.5 s of engine time have passed, every buy button becomes interactable.
        Motor.Esperar(1.5f);
        Assert.All(botones, b => Assert.True(b.interactable));
        // SimularPago is still unset, so the purchase fails with "Payment declined", the hints
        // stay at 20 and no dineroGastado key is written.
        Programa.Comando("click PurchaseScript.Boton100Pistas");
        Assert.Equal(1, Registrado("The purchase of product 100 hints has failed with reason: Payment declined"));
        Assert.Equal("20 HINTS", Texto("textoPistas"));
        Assert.False(PlayerPrefs.HasKey("dineroGastado"));

        // From here on purchases succeed. The 100-hint pack takes hints from 20 to 120 and adds 1
        // to dineroGastado.
        InAppPurchasing.SimularPago = true;
        Programa.Comando("click PurchaseScript.Boton100Pistas");
        Assert.Equal("120 HINTS", Texto("textoPistas"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("dineroGastado"));
        // VIP adds another 100 hints and 3 to dineroGastado (1 to 4), unlocks 50 descriptions and
        // sets finMegaPista 30 days ahead. The range allows one minute between the purchase and
        // the check.
        Programa.Comando("click PurchaseScript.BotonVIP");
        Assert.Equal("220 HINTS", Texto("textoPistas"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("dineroGastado"));
        Assert.Equal(50, PlayerPrefs.GetInt("descripcionesDesbloqueadas"));
        Assert.InRange(DateTime.Parse(PlayerPrefs.GetString("finMegaPista")), DateTime.Now.AddDays(30).AddMinutes(-1), DateTime.Now.AddDays(30));
    }
}

public class NotificacionTests : Prueba
{
    [Fact]
    public void AlIrAlFondoSeProgramanLosRecordatoriosSinAcumularse()
    {
        // Saved before start, so the game begins with 5 hints left.
        PlayerPrefs.SetInt("pistasRestantes", 5);
        PlayerPrefs.Save();
        IniciarVerificado(3);
        // Two pauses with a resume between them still leave four entries, not eight, so earlier
        // reminders are not kept alongside new ones.
        Programa.Comando("pause");
        Programa.Comando("resume");
        Programa.Comando("pause");
        // The last delay is (20 - 5) * 360 s = 5400 s, turned into days by dividing by 86400,
        // which gives 0.0625.
        Assert.Equal(new[] { 7d, 3d, 1d, (20 - 5) * 360 / 86400d }, Notifications.programadas.Select(n => n.demora.TotalDays));
        Assert.Equal("A week without playing.", Notifications.programadas[0].contenido.title);
        Assert.Equal("Did you see the new levels!", Notifications.programadas[0].contenido.body);
        Assert.Equal("Your hints are filled.", Notifications.programadas[3].contenido.title);

        // After this gift, the next pause schedules three reminders instead of four.
        Buscar<Juego>("Controlador").RegalarPistas(1);
        Programa.Comando("pause");
        Assert.Equal(3, Notifications.programadas.Count);
    }
}
