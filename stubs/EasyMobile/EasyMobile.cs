// Stand-in for the EasyMobile plugin: local notifications, in-app purchasing and sharing, with the
// members the game's scripts call. No store, device or renderer is here: notifications are kept in a
// list, billing answers unpaid unless a test's own call sets SimularPago, and a screenshot is a
// blank image of the asked size.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
            File.WriteAllBytes(ruta, PngEnBlanco(width, height));
            return ruta;
        }

        public static void ShareImage(string imagePath, string message, string subject = "") => Debug.Log("Sharing.ShareImage: " + imagePath + " \"" + message + "\"");

        // Un PNG blanco en escala de grises: cabecera IHDR, filas comprimidas con zlib y fin.
        static byte[] PngEnBlanco(int ancho, int alto)
        {
            var filas = new MemoryStream();
            using (var z = new ZLibStream(filas, CompressionLevel.Fastest, true))
            {
                var fila = new byte[ancho + 1];
                Array.Fill(fila, (byte)255, 1, ancho);
                for (int i = 0; i < alto; i++)
                    z.Write(fila);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var cabecera = new byte[13];
            EscribirEntero(cabecera, 0, ancho);
            EscribirEntero(cabecera, 4, alto);
            cabecera[8] = 8;
            Bloque(png, "IHDR", cabecera);
            Bloque(png, "IDAT", filas.ToArray());
            Bloque(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Bloque(Stream salida, string tipo, byte[] datos)
        {
            var bloque = new byte[datos.Length + 12];
            EscribirEntero(bloque, 0, datos.Length);
            System.Text.Encoding.ASCII.GetBytes(tipo).CopyTo(bloque, 4);
            datos.CopyTo(bloque, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < bloque.Length - 4; i++)
            {
                crc ^= bloque[i];
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            EscribirEntero(bloque, bloque.Length - 4, (int)~crc);
            salida.Write(bloque);
        }

        static void EscribirEntero(byte[] destino, int posicion, int valor)
        {
            for (int i = 0; i < 4; i++)
                destino[posicion + i] = (byte)(valor >> (24 - 8 * i));
        }
    }
}
