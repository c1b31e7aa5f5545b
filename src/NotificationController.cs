/*
 * Schedules the game's local reminder notifications through EasyMobile. The public entry point
 * initialises the notification module and starts a coroutine that polls until the module is ready.
 * The coroutine then clears everything delivered or pending and queues reminders at one, three and
 * seven days. If the player has five or fewer hints, it also queues one for when hints refill.
 * Texts come from GameData fields in "title|body" form.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMobile;
using System;




public class NotificationController : MonoBehaviour
{ 

    private TemporizadorPistas tempPistas;
    private GameData gameData;   
    
   
    public void ProgramarNotificaciones(Juego juegoScript)
    {     

        // GameData must be on the same GameObject, and the coroutine reads it, so it is resolved
        // here before the coroutine starts.
        if (gameData == null)
            gameData = GetComponent<GameData>();

        //Primero hay que inicializar el EasyMobiles
        EasyMobile.Notifications.Init();

        StartCoroutine(ProgramarNotificacionesCorutina(juegoScript));
    }

    IEnumerator ProgramarNotificacionesCorutina(Juego juegoScript)
    {
        //Esperamos hasta que EasyMobile termine de inicializar

        while(!Notifications.IsInitialized())
        {
            yield return new WaitForSeconds(3);
        }

      
        // Clearing first makes each call replace the previous schedule instead of adding
        // duplicates, so the reminders count from the latest call.
        CancelarTodo();

        // Programar las notificaciones

        NotificationContent notificationContentSemana = PrepareNotificationContent(gameData.notificacionUnaSemanaSinJugar.Split('|')[0], "", gameData.notificacionUnaSemanaSinJugar.Split('|')[1]);
        // Each GameData text is split on '|' into title and body; a text without '|' makes index 1
        // throw, ending the coroutine before the later reminders are queued.
        Notifications.ScheduleLocalNotification(new TimeSpan(7, 0, 0, 0), notificationContentSemana);
       

        NotificationContent notificationContentTresDias = PrepareNotificationContent(gameData.notificacionTresDiasSinJugar.Split('|')[0], "", gameData.notificacionTresDiasSinJugar.Split('|')[1]);
        Notifications.ScheduleLocalNotification(new TimeSpan(3, 0, 0, 0), notificationContentTresDias);
        

        NotificationContent notificationContentUnDia = PrepareNotificationContent(gameData.notificacionUnDiaSinJugar.Split('|')[0], "", gameData.notificacionUnDiaSinJugar.Split('|')[1]);
        Notifications.ScheduleLocalNotification(new TimeSpan(1, 0, 0, 0), notificationContentUnDia);
      


        if (juegoScript.cantidadPistasRestantes <= 5)
        {
            if (tempPistas == null)
            {
                tempPistas = GetComponent<TemporizadorPistas>();
                gameData = GetComponent<GameData>();
            }              

            // Example: with a cap of 10, 4 hints left and 600 s per hint, the delay is (10 − 4) ×
            // 600 = 3600 s, so the reminder fires when all hints are back.
            int tiempoSegundosFaltanPistas = (tempPistas.GetMaximoPistas() - juegoScript.cantidadPistasRestantes) * tempPistas.GetSegundosEntrePremios();

            NotificationContent notificationContentPistasListas = PrepareNotificationContent(gameData.notificacionPistasListas.Split('|')[0], "", gameData.notificacionPistasListas.Split('|')[1]);
            Notifications.ScheduleLocalNotification(TimeSpan.FromSeconds(tiempoSegundosFaltanPistas), notificationContentPistasListas);
           
        }

    }

    public void CancelarTodo()
    {
        //Limpiamos todas las notificaciones recibidas, y programadas
        Notifications.ClearAllDeliveredNotifications();
        Notifications.CancelAllPendingLocalNotifications();
        
        //En iOS, hay que quitar el numero rojo del icono
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            Notifications.SetAppIconBadgeNumber(0);
    }   
    
    /// <summary>
    /// On iOS each reminder sets the badge to 1, which CancelarTodo resets to 0; both icons name
    /// the same Android drawable.
    /// </summary>
    NotificationContent PrepareNotificationContent(string titulo, string subtitulo, string cuerpo)
    {
        var notificationContent = new NotificationContent();
        notificationContent.title = titulo;
        notificationContent.subtitle = subtitulo;
        notificationContent.body = cuerpo;
        if (Application.platform == RuntimePlatform.IPhonePlayer)        
            notificationContent.badge = 1;

        notificationContent.smallIcon = "ic_stat_em_default";
        notificationContent.largeIcon = "ic_stat_em_default";

        return notificationContent;
    }

    
}
