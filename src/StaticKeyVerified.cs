/*
 * Holds a verification flag in static fields for the whole process. Verificar sets it.
 * ComprobarVerificacion returns true only if an object named "AH" exists and either the flag is
 * set or the app runs in the Unity editor.
 */
using UnityEngine;

public class StaticKeyVerified : MonoBehaviour
{
    static string verificado = "";
    static string verificadoIsTrue = "Verificado";
    static bool appIsEditor = false;
    static void CheckIfItIsEditor()
    {
        appIsEditor = Application.isEditor;
    }

    public static bool ComprobarVerificacion()
    {
        CheckIfItIsEditor();

        if (GameObject.Find("AH") == null)
        {
            return false;
        }
        else
        {
            if (verificado == verificadoIsTrue || appIsEditor == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public static void Verificar()
    {
        verificado = verificadoIsTrue;
    }
}
