using CnControls;
using Data;
using UnityEngine;
using UnityEngine.Purchasing.Security;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class GameContainer : MonoBehaviour
{
	/// <summary>
	/// Private without SerializeField, so Unity neither serializes nor shows it in the Inspector.
	/// </summary>
	private GameData gameData;
}
