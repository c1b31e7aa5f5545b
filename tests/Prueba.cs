// The tests' common start: an empty PlayerPrefs file, the machine's culture, no verified login,
// and short ways to reach the scene's objects. The engine's state is static: tests run one at a time.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Prueba : IDisposable
{
    protected readonly string archivoPrefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected Prueba()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", archivoPrefs);
        Motor.Reiniciar();
        Idioma("");
        typeof(StaticKeyVerified).GetField("verificado", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
    }

    public virtual void Dispose() => File.Delete(archivoPrefs);

    protected static void Idioma(string cultura) => CultureInfo.CurrentUICulture = new CultureInfo(cultura);

    /// <summary>Starts behind the licence check, as a successful login leaves it.</summary>
    protected static void IniciarVerificado(int escena)
    {
        StaticKeyVerified.Verificar();
        Programa.Iniciar(escena);
    }

    protected static T Buscar<T>(string objeto) => GameObject.Find(objeto).GetComponent<T>();

    protected static string Texto(string objeto) => Buscar<Text>(objeto).text;

    protected static bool Activo(string objeto) => GameObject.Find(objeto) != null;

    protected static int Registrado(string parte) => UnityEngine.Debug.registro.Count(l => l.Contains(parte));
}
