// Stand-in for the EasyMobile plugin: local notifications, in-app purchasing and sharing, with the
// members the game's scripts call. No store, device or renderer is here: notifications are kept in a
// list, billing answers unpaid unless a test's own call sets SimularPago, and a screenshot is a
// blank image of the asked size.
using System;
using System.Collections.Generic;
using System.IO;
using SkiaSharp;
using UnityEngine;

namespace EasyMobile
{
    public class NotificationContent
    {
        public string title, subtitle, body, smallIcon, largeIcon;
        public int badge;
    }

    public static class Notifications
    {
        /// <summary>The pending local notifications: delay and content, in scheduling order.</summary>
        public static readonly List<(TimeSpan demora, NotificationContent contenido)> programadas = new List<(TimeSpan, NotificationContent)>();
        static bool iniciado;

        static Notifications() => Motor.Reiniciado += () => { programadas.Clear(); iniciado = false; };

        public static void Init() => iniciado = true;

        public static bool IsInitialized() => iniciado;

        public static string ScheduleLocalNotification(TimeSpan delay, NotificationContent content)
        {
            programadas.Add((delay, content));
            Debug.Log("Notification in " + delay + ": " + content.title + " | " + content.body);
            return programadas.Count.ToString();
        }

        public static void ClearAllDeliveredNotifications() { }

        public static void CancelAllPendingLocalNotifications() => programadas.Clear();

        public static void SetAppIconBadgeNumber(int num) { }
    }

    public class IAPProduct
    {
        public string Name { get; internal set; }
    }

    public static class InAppPurchasing
    {
        /// <summary>Billing answers unpaid; only a test's own call may set this to pay.</summary>
        public static bool SimularPago;
        static float horaListo = -1f;

        public static event Action<IAPProduct> PurchaseCompleted;
        public static event Action<IAPProduct, string> PurchaseFailed;

        static InAppPurchasing() => Motor.Reiniciado += () => { SimularPago = false; horaListo = -1f; };

        /// <summary>The store connects one second after it is first asked.</summary>
        public static bool IsInitialized()
        {
            if (horaListo < 0)
                horaListo = Time.time + 1f;
            return Time.time >= horaListo;
        }

        public static void Purchase(string productName)
        {
            var producto = new IAPProduct { Name = productName };
            if (!IsInitialized())
                PurchaseFailed?.Invoke(producto, "IAP not initialized");
            else if (SimularPago)
                PurchaseCompleted?.Invoke(producto);
            else
                PurchaseFailed?.Invoke(producto, "Payment declined");
        }
    }

    public static class Sharing
    {
        public static string SaveScreenshot(int startX, int startY, int width, int height, string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            string ruta = Path.Combine(Application.persistentDataPath, filename + ".png");
            using (var imagen = new SKBitmap(width, height))
            {
                imagen.Erase(SKColors.White);
                using (var png = imagen.Encode(SKEncodedImageFormat.Png, 100))
                    File.WriteAllBytes(ruta, png.ToArray());
            }
            return ruta;
        }

        public static void ShareImage(string imagePath, string message, string subject = "") => Debug.Log("Sharing.ShareImage: " + imagePath + " \"" + message + "\"");
    }
}
