using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class GameContainer : MonoBehaviour
{
	/// <summary>
	/// Private without SerializeField, so Unity neither serializes nor shows it in the Inspector.
	/// </summary>
	private GameData gameData;

	/// <summary>
	/// Fills gameList from the text files in Resources/Juegos, one per game; the key is the file name.
	/// </summary>
	public void CreateGameList()
	{
		gameData = GetComponent<GameData>();
		foreach (TextAsset archivo in Resources.LoadAll<TextAsset>("Juegos"))
		{
			// Una línea por etiqueta, sin '\r' ni líneas en blanco
			string[] lineas = System.Array.FindAll(archivo.text.Replace("\r", "").Split('\n'), l => l.Trim().Length > 0);
			gameList.Add(archivo.name, new GameInfo(lineas, gameData));
		}
	}
}
