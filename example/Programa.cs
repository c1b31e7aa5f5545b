// The example: starts the game at scene 0 (the login) and reads typed commands, one a line, until the
// end of input or until the game quits. Ejecutar(reader, firstScene) is the same loop for a test or a try
// that begins behind the licence check at scene 1 or 3.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Programa
{
    public static void Main() => Ejecutar(Console.In, 0);

    public static void Ejecutar(TextReader entrada, int primeraEscena)
    {
        Iniciar(primeraEscena);
        string linea;
        while (!Motor.terminado && (linea = entrada.ReadLine()) != null)
            Comando(linea);
    }

    public static void Iniciar(int primeraEscena)
    {
        Motor.Reiniciar(Escenas.lista);
        Motor.CargarEscena(primeraEscena);
        Motor.Fotograma();
    }

    /// <summary>
    /// type OBJECT TEXT | click COMPONENT.METHOD [ARG] | mouse down|move|up X Y | key Escape |
    /// wait SECONDS | pause | resume | show
    /// </summary>
    public static void Comando(string linea)
    {
        string[] partes = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0 || partes[0].StartsWith("#"))
            return;
        try
        {
            switch (partes[0])
            {
                case "type":
                    GameObject.Find(partes[1]).GetComponent<InputField>().text = partes.Length > 2 ? partes[2] : "";
                    break;
                case "click":
                    Pulsar(partes[1], partes.Length > 2 ? partes[2] : null);
                    break;
                case "mouse":
                    string[] xy = partes[2].Split(' ');
                    float x = float.Parse(xy[0], CultureInfo.InvariantCulture), y = float.Parse(xy[1], CultureInfo.InvariantCulture);
                    if (partes[1] == "down")
                        Input.PulsarRaton(x, y);
                    else if (partes[1] == "up")
                        Input.SoltarRaton(x, y);
                    else
                        Input.MoverRaton(x, y);
                    break;
                case "key":
                    Input.PulsarTecla(Enum.Parse<KeyCode>(partes[1]));
                    break;
                case "wait":
                    Motor.Esperar(float.Parse(partes[1], CultureInfo.InvariantCulture), true);
                    return;
                case "pause":
                    Motor.EnviarMensaje("OnApplicationPause", true);
                    Motor.EnviarMensaje("OnApplicationFocus", false);
                    break;
                case "resume":
                    Motor.EnviarMensaje("OnApplicationPause", false);
                    Motor.EnviarMensaje("OnApplicationFocus", true);
                    break;
                case "show":
                    foreach (var t in Object.FindObjectsOfType<Text>())
                        Console.WriteLine("[" + t.name + "] " + t.text.Replace("\n", "\\n"));
                    return;
                default:
                    Console.WriteLine("Unknown command: " + partes[0]);
                    return;
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            Console.WriteLine("Cannot do that: " + e.Message);
            return;
        }
        Motor.Fotograma();
    }

    /// <summary>Calls a public method of an active component, as a UI button does.</summary>
    static void Pulsar(string destino, string argumento)
    {
        string[] partes = destino.Split('.');
        var componente = Object.FindObjectsOfType<MonoBehaviour>().First(c => c.GetType().Name == partes[0]);
        var metodo = componente.GetType().GetMethod(partes[1], BindingFlags.Instance | BindingFlags.Public);
        var parametros = metodo.GetParameters();
        object[] argumentos = parametros.Length == 0 ? new object[0]
            : new[] { Convert.ChangeType(argumento ?? "", parametros[0].ParameterType, CultureInfo.InvariantCulture) };
        try
        {
            metodo.Invoke(componente, argumentos);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }
}
