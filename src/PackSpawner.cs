/*
 * Defines a Unity asset, made from the Create > Pack menu, that stores packs, each with display
 * data and a star requirement.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "pack", menuName = "Pack", order = 0)]
[System.Serializable]
public class PackSpawner : ScriptableObject
{
    public List<NuevoPack> listaPacks;
}

[System.Serializable]
public class NuevoPack
{
    public string nombreVistaPrevia = "New pack";
    public Sprite iconoPack;
    public int estrellasNecesarias;
    public Color colorPack;
    public Sprite[] imagenesPack;
}
