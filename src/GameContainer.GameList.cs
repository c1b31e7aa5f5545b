/*
 * Gives the component a string-keyed lookup of GameInfo entries.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameContainer : MonoBehaviour
{

    /// <summary>
    /// Starts empty; each key maps to at most one GameInfo.
    /// </summary>
    public Dictionary<string, GameInfo> gameList = new Dictionary<string, GameInfo>();
}
