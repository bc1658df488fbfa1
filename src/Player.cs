using UnityEngine;

public class Player : MonoBehaviour {

	//Mientras esta activo no aparecen camiones con power-up
	public bool activatedPowerUp;
}
