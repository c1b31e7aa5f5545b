/*
 * Checks verification as soon as it wakes: if it passes, the object destroys itself; otherwise it
 * shows its first child and quits after three seconds.
 */
using UnityEngine;

public class Systemdll : MonoBehaviour
{
    void Awake()
    {
        ComprobarTodo();
    }

    public void ComprobarTodo()
    {
        if (StaticKeyVerified.ComprobarVerificacion() == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(true);
            Invoke("ApagarJuego", 3f);            
        }
    }

    void ApagarJuego()
    {
        Application.Quit();
    }
}
