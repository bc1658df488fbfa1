using UnityEngine;

public class GameManager : MonoBehaviour {

	//Contenedor de los aliados creados por CreateAllies
	public Transform allies;
}
