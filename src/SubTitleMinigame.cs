/*
 * Lets the player drag letter tiles with the mouse or touch. A press picks the nearest tile within
 * a radius and holding moves it. On release the tile is dropped, thrown away if it is near the
 * trash button, or duplicated with a new random letter after a quick double tap. Dragging swaps
 * the options button for the trash button, and two coroutines animate the duplicate bounce and the
 * trash shake. Input is ignored while any listed popup is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SubTitleMinigame : MonoBehaviour
{
    public float distanciaMinimaDeteccion = 0.5f;
    /// <summary>
    /// Repeated characters weight the random draw, so vowels and some consonants come up more often
    /// than digits or symbols.
    /// </summary>
    private string letrasDisponibles = "AEIOUAEIOUAEIOUAEIOUBCDFGHJLMNPQRSTVWXYZBCDFGHJLMNPQRSTVWXYZ0123456789★♪❤-.!♫CDLMPRSTCDLMPRST";
    /// <summary>
    /// Starts as this object's direct children; piezaSeleccionada indexes this list, with -1
    /// meaning no tile is held.
    /// </summary>
    private List<RectTransform> listaLetras = new List<RectTransform>();
    private int piezaSeleccionada = -1; 
    private float lastClickLetter = -1f;
    private float lastClickTime = -5.0f;
    /// <summary>
    /// Radius for dropping onto the trash; a quarter of it is both the drag distance that reveals
    /// the trash and the sideways spread of duplicated tiles.
    /// </summary>
    private float distanciaBasura = 1.66f;
    public GameObject[] popUpsAbiertos;

    public GameObject prefabLetra;
    public Color[] listaColores;
    public GameObject botonOpciones;
    public RectTransform botonBasura;
    private Vector3 dragStartingPoint;
    private Vector3 offset;
    private bool preparadoParaDuplicar;
    public AudioSource pistaPopUpSFX;
    private AudioSource trashSFX;
    private bool animBasuraPlaying;

    public AnimationCurve spawnBounceAnimCurve;

    // Start is called before the first frame update
    void Start()
    {
        foreach (Transform letraTransform in transform)
        {
            listaLetras.Add(letraTransform.GetComponent<RectTransform>());
        }

        trashSFX = GetComponent<AudioSource>();
    }


    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && piezaSeleccionada == -1 && !AlgunPanelAbierto())
        {            
            SeleccionarLetraCercana();
        }
        else if (Input.GetMouseButton(0) && piezaSeleccionada != -1)
        {            
            MoverPieza();
        }
        else if (Input.GetMouseButtonUp(0) && piezaSeleccionada != -1)
        {             
            SoltarPieza();
        }
    }


    bool AlgunPanelAbierto()
    {
        foreach (GameObject panel in popUpsAbiertos)
        {
            if (panel.activeSelf)
                return true;
        }

        return false;
    }

    void SeleccionarLetraCercana()
    {
        float minimaDistancia = distanciaMinimaDeteccion;
        piezaSeleccionada = -1;
        Vector3 posicionMouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100.0f));
        for (int i = 0; i < listaLetras.Count; i++)
        {
            // Each hit lowers minimaDistancia, so the closest tile within 0.5 units wins; Vector2
            // distance ignores depth.
            if (Vector2.Distance(listaLetras[i].position, posicionMouse) < minimaDistancia)
            {
                piezaSeleccionada = i;
                minimaDistancia = Vector2.Distance(listaLetras[i].position, posicionMouse);
                offset = listaLetras[i].position - posicionMouse;
                dragStartingPoint = posicionMouse;
            }
        }

        if (piezaSeleccionada != -1)
        {
            if (Time.time - lastClickTime < 0.3f && lastClickLetter == piezaSeleccionada)
            {
                //Doble click
                preparadoParaDuplicar = true;
            }
            lastClickTime = Time.time;
            lastClickLetter = piezaSeleccionada;
        }
    }

    void MoverPieza()
    {
        Vector3 posicionMouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100.0f));
        listaLetras[piezaSeleccionada].position = posicionMouse + offset;

        // Example: with 1.66, the trash appears once the pointer is more than 0.415 units from the
        // press point; the activeSelf check makes the swap happen once per drag.
        if (botonOpciones.activeSelf && Vector3.Distance(dragStartingPoint, posicionMouse) > distanciaBasura/4)
        {
            //Mostrar la basura
            botonOpciones.SetActive(false);
            botonBasura.gameObject.SetActive(true);
        }
    }

    void SoltarPieza()
    {
        // The release must also come within 0.2 s of the second press, so a double tap followed by
        // a drag does not duplicate.
        if (Time.time - lastClickTime < 0.2f && preparadoParaDuplicar)
        {
            //Duplicar
            DuplicarPieza();
        }
       
        preparadoParaDuplicar = false;

        if (!botonOpciones.activeSelf && Vector3.Distance(listaLetras[piezaSeleccionada].position, botonBasura.position) < distanciaBasura)
        {
            TirarABasura();
        }

      
        // While the shake runs, the buttons stay as they are and AnimBasura restores them at its
        // end.
        if (!animBasuraPlaying)
        {          
            botonOpciones.SetActive(true);
            botonBasura.gameObject.SetActive(false);
        }

        piezaSeleccionada = -1;

    }

    void TirarABasura()
    {
        Destroy(listaLetras[piezaSeleccionada].gameObject);
        // Later indices shift down, which is harmless because SoltarPieza clears piezaSeleccionada
        // right after.
        listaLetras.RemoveAt(piezaSeleccionada);

        // Started by name so that StopCoroutine with the same string can restart the shake instead
        // of stacking two.
        StopCoroutine("AnimBasura");
        StartCoroutine("AnimBasura");
    }

    void DuplicarPieza()
    {
        pistaPopUpSFX.Play();

        Vector3 posicionMouse = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100.0f));

        char letra = letrasDisponibles[Random.Range(0, letrasDisponibles.Length)];
        //Instanciar prefab y programar coroutine de spawn bounce
        GameObject nuevaLetra = Instantiate(prefabLetra, listaLetras[piezaSeleccionada].position, Quaternion.Euler(new Vector3(0, 0, Random.Range(-4f, 4f))));
        nuevaLetra.transform.SetParent(transform);
        nuevaLetra.name = "Letra" + letra;
        nuevaLetra.transform.GetComponentInChildren<Text>().text = letra + "";
        nuevaLetra.GetComponentInChildren<Image>().color = listaColores[Random.Range(0, listaColores.Length)];
        listaLetras.Add(nuevaLetra.GetComponent<RectTransform>());
        // The new tile is last in the list, which AnimacionPiezasDuplicadas relies on; the two
        // tiles move apart to opposite sides.
        listaLetras[listaLetras.Count - 1].Translate(distanciaBasura / 4, 0, 0);
        listaLetras[piezaSeleccionada].Translate(-distanciaBasura / 4, 0, 0);
        listaLetras[listaLetras.Count - 1].localScale = Vector3.one;


        StopCoroutine("AnimacionPiezasDuplicadas");
        StartCoroutine("AnimacionPiezasDuplicadas", piezaSeleccionada);
    }


    IEnumerator AnimacionPiezasDuplicadas(int numPiezaA)
    {
        RectTransform piezaA = listaLetras[numPiezaA];
        RectTransform piezaB = listaLetras[listaLetras.Count - 1];

        float funcionTiempo = 0;

        while (funcionTiempo <= 1)
        {
            funcionTiempo += Time.deltaTime;
            piezaA.transform.localScale = Vector3.one * spawnBounceAnimCurve.Evaluate(funcionTiempo);
            piezaB.transform.localScale = Vector3.one * spawnBounceAnimCurve.Evaluate(funcionTiempo);
            yield return null;
        }

        piezaA.transform.localScale = Vector3.one;
        piezaB.transform.localScale = Vector3.one;
        yield return null;
    }

    IEnumerator AnimBasura()
    {
        animBasuraPlaying = true;
        trashSFX.Play();
        float funcionTiempo = 0;

        while (funcionTiempo <= 1)
        {
            // Time runs three times faster, so the shake lasts about a third of a second, swinging
            // between −5 and 5 degrees.
            funcionTiempo += 3 * Time.deltaTime;
            botonBasura.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.PingPong(funcionTiempo * 55, 10) - 5));
            yield return null;
        }

        botonBasura.transform.rotation = Quaternion.identity;
        yield return new WaitForSeconds(0.25f);
        animBasuraPlaying = false;

        // The buttons are restored only if no tile is being dragged at that moment; otherwise
        // SoltarPieza restores them on release.
        if (piezaSeleccionada == -1)
        {
            botonOpciones.SetActive(true);
            botonBasura.gameObject.SetActive(false);
        }

        yield return null;
    }
}
