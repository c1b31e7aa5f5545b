// Stand-in for the Unity engine (UnityEngine): maths, log, PlayerPrefs, Application, Input, camera,
// sound, animator, resources and the editor attributes, with the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        public override string ToString() => "(" + x.ToString("F2", CultureInfo.InvariantCulture) + ", " + y.ToString("F2", CultureInfo.InvariantCulture) + ", " + z.ToString("F2", CultureInfo.InvariantCulture) + ")";
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        /// <summary>
        /// Only the angles are stored here, unlike Unity, which builds the rotation's x, y, z and
        /// w.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1f) { }

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));

        /// <summary>
        /// For negative t the C# remainder stays negative, so the result can fall below 0: t -1
        /// with length 2 gives -1 here, unlike Unity, which gives 1.
        /// </summary>
        public static float PingPong(float t, float length)
        {
            float resto = t % (2 * length);
            return length - Math.Abs(resto - length);
        }
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => azar.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)azar.NextDouble() * (maxInclusive - minInclusive);
    }

    public class AnimationCurve
    {
        /// <summary>A curve without keys, as the stand-in's scenes set none, evaluates to 0.</summary>
        public float Evaluate(float time) => 0f;
    }

    public class Sprite : Object
    {
    }

    public static class Debug
    {
        /// <summary>Every line the engine logged since the run started (the host's view of the console).</summary>
        public static readonly List<string> registro = new List<string>();

        public static void Log(object message) => Escribir(message?.ToString() ?? "Null");

        public static void LogError(object message) => Escribir("ERROR: " + message);

        public static void LogException(Exception exception) => Escribir("EXCEPTION: " + exception.GetType().Name + ": " + exception.Message);

        static void Escribir(string linea)
        {
            registro.Add(linea);
            Console.WriteLine(linea);
        }
    }

    /// <summary>Kept in a file named by the UNITY_PLAYERPREFS setting (default ./playerprefs.txt), a line a key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> datos;

        static string Archivo => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt";

        // Cada línea: tipo (i, f o s), clave y valor, escapados y separados por tabuladores.
        static Dictionary<string, object> D => datos ??= !File.Exists(Archivo) ? new Dictionary<string, object>() :
            File.ReadAllLines(Archivo).Select(l => l.Split('\t')).ToDictionary(p => Uri.UnescapeDataString(p[1]), p => Leer(p[0], Uri.UnescapeDataString(p[2])));

        static object Leer(string tipo, string valor) => tipo == "i" ? int.Parse(valor) : tipo == "f" ? float.Parse(valor, CultureInfo.InvariantCulture) : valor;

        internal static void Recargar() => datos = null;

        public static bool HasKey(string key) => D.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) => D.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => D[key] = value;

        public static void SetFloat(string key, float value) => D[key] = value;

        public static void SetString(string key, string value) => D[key] = value;

        public static void Save() => File.WriteAllLines(Archivo, D.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
            Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
    }

    public enum SystemLanguage { English, Spanish, French, Italian, Portuguese, German, Unknown }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static bool isEditor => false;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Reachability is fixed to a local network here, unlike Unity, which reflects the device's
        /// connection.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The machine's culture gives the language, as the phone's settings would.</summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
        {
            "en" => SystemLanguage.English,
            "es" => SystemLanguage.Spanish,
            "fr" => SystemLanguage.French,
            "it" => SystemLanguage.Italian,
            "pt" => SystemLanguage.Portuguese,
            "de" => SystemLanguage.German,
            _ => SystemLanguage.Unknown
        };

        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "unity-persistentdata");

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Motor.terminado = true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { None, Escape }

    /// <summary>Fed by the host's typed commands (mouse down/move/up at screen x y, key).</summary>
    public static class Input
    {
        static bool pulsado, bajado, subido;
        static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 exists in this stub; other buttons are always false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && bajado;

        public static bool GetMouseButton(int button) => button == 0 && pulsado;

        public static bool GetMouseButtonUp(int button) => button == 0 && subido;

        public static bool GetKeyDown(KeyCode key) => teclas.Contains(key);

        public static void PulsarRaton(float x, float y) { mousePosition = new Vector3(x, y, 0); pulsado = bajado = true; }

        public static void MoverRaton(float x, float y) => mousePosition = new Vector3(x, y, 0);

        public static void SoltarRaton(float x, float y) { mousePosition = new Vector3(x, y, 0); pulsado = false; subido = true; }

        public static void PulsarTecla(KeyCode key) => teclas.Add(key);

        internal static void FinDeFotograma()
        {
            bajado = subido = false;
            teclas.Clear();
        }

        internal static void Reiniciar()
        {
            FinDeFotograma();
            pulsado = false;
            mousePosition = new Vector3();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public int pixelWidth => Screen.width;

        public int pixelHeight => Screen.height;

        /// <summary>
        /// The first active object with an enabled camera is chosen here, unlike Unity, which looks
        /// for the MainCamera tag.
        /// </summary>
        public static Camera main => Motor.objetos.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Rotation is ignored here, unlike Unity. Worked: half width 5 * 1080 / 1920 = 2.8125,
            // so screen (252, 1536) maps to (-1.5, 3) from the camera and (540, 192) maps to (0,
            // -4).
            float mitadAlto = orthographicSize, mitadAncho = orthographicSize * pixelWidth / pixelHeight;
            return transform.position + new Vector3((position.x / pixelWidth * 2 - 1) * mitadAncho, (position.y / pixelHeight * 2 - 1) * mitadAlto, position.z);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Debug.Log("Animator.Play: " + name + " " + stateName);
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("AudioSource.Play: " + name);
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads the text files that ship under Resources/path beside the game's assembly.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string carpeta = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Only text files are loaded here, unlike Unity, which loads every asset type; other
            // types give an empty array.
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(carpeta))
                return new T[0];
            return Directory.GetFiles(carpeta).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (T)(Object)new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) }).ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header) { this.header = header; }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
