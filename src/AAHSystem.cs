/*
 * Shuts the game down unless verification passes: when StaticKeyVerified fails, it shows the first
 * child object and quits the application three seconds later.
 */
using UnityEngine;

class AAHSystem : MonoBehaviour
{
    void Awake()
    {
        // A missing sibling Systemdll triggers the same shutdown, with no verification check.
        if (GetComponent<Systemdll>() == null)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            Invoke("ApagarJuego", 3f);
        }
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
