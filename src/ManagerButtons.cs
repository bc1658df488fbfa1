using UnityEngine;
using UnityEngine.UI;

public class ManagerButtons : MonoBehaviour {

	public Text bestScores;

	//Muestra el ranking de ConnectionScore.scores, cada entrada como "nombre@puntos"
	public void FillBestScores()
	{
		bestScores.text = string.Empty;
		foreach(string entry in ConnectionScore.scores)
		{
			int at = entry.LastIndexOf('@');
			bestScores.text += entry.Substring(0, at) + " " + entry.Substring(at + 1) + "\n";
		}
	}
}
