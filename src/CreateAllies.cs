using UnityEngine;

public class CreateAllies : MonoBehaviourHelper {


	private int numBlueCar; //number of cars blue in a row
	private int maxBlueCar; //Max num of car blue in a row
	private int allyIndPosition; //Position of ally
	
	private int lastPowerUp = -1;
	private string[] alliesType = {"BlueCar", "GreenTruck"};
	private string[] powerUps = {"fire", "guide", "shield", "wave"};
	private Vector3[] positions = { new Vector3(350,500,0), new Vector3(0,-500,0), new Vector3(-350,-500,0), new Vector3(-350,0,0)};
	private Vector3[] rotations = { new Vector3(0,0,-45), new Vector3(0,0,180), new Vector3(0,0,136), new Vector3(0,0,90)};


	private void Start()
	{
		// Random.Range with ints leaves out the maximum, so 2 to 4 blue cars come before each
		// truck.
		maxBlueCar = Random.Range(2, 5);
		// The first spawn is scheduled here. Each spawn then schedules the next one.
		Invoke("CreateNewAlly", 0);
	}

	private void CreateNewAlly()
	{
		string typeAlly = string.Empty;

		// With maxBlueCar 3 the order is blue, blue, blue, truck. Then the count resets and a new
		// maximum is drawn.
		if(numBlueCar == maxBlueCar)
		{
			numBlueCar = 0;
			maxBlueCar = Random.Range(2, 5);
			typeAlly = alliesType[1];

		} else {

			numBlueCar ++;
			typeAlly = alliesType[0];
		}

		allyIndPosition = GetRandomPositionAlly();

		CreateObjectInScene(typeAlly);
		
		// The delay is read on every spawn, so a change to Utils.repeatRateAlly applies from the
		// next ally.
		Invoke("CreateNewAlly", Utils.repeatRateAlly);
	}

	private int GetRandomPositionAlly()
	{
		//Obtiene un valor aleatorio de posicion donde colocar un aliado.
		return Utils.GetDifferentRandomValue(positions.Length, allyIndPosition);
	}

	private void CreateObjectInScene(string type)
	{
		//Solo debe existir un camion en la escena al mismo tiempo, si existe cambiar a creacion de auto
		if(type.Equals(alliesType[1]))
		{
			// Even after this switch the blue-car run has already been reset, so a new run starts.
			if(ExistsTruck() || player.activatedPowerUp)
				type = alliesType[0];
		}

		GameObject newAlly = GameObject.Instantiate(Resources.Load("Prefabs/Allies/"+type) as GameObject);
		newAlly.transform.SetParent(this.gameObject.transform);
		// positions and rotations are parallel arrays, so they must stay the same length.
		newAlly.transform.localPosition = positions[allyIndPosition];
		newAlly.transform.FindChild("Object").eulerAngles = rotations[allyIndPosition];
		newAlly.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// Checks the type after a possible switch, so a power-up is added only when a truck really
		// spawns.
		if(type.Equals("GreenTruck"))
			CreatePowerUp(newAlly.transform.FindChild("Object").gameObject);
	}


	private int GetRandomPowerUp()
	{
		//Obtiene un numero aleatorio distinto del anterior
		return Utils.GetDifferentRandomValue(powerUps.Length, lastPowerUp);
	}

	//Metodo que crea el power-up que obtendra el player al comprar un camion
	private void CreatePowerUp(GameObject powerUpObj)
	{
		//Obtiene un poder aleatorio
		lastPowerUp = GetRandomPowerUp();

		// The shared power-up is always the one on the most recently spawned truck.
		Utils.POWER_UP_IN_USE = powerUps[lastPowerUp];

		// The sprite path is built from the name, for example "Sprites/PowerUps/power_fire", so
		// sprite files must follow the power-up names.
		powerUpObj.transform.FindChild("PowerUp").GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Sprites/PowerUps/power_"+powerUps[lastPowerUp]);

	}

	//Verificar si existe un camion que de un power up en la escena
	private bool ExistsTruck()
	{
		foreach(Transform obj in gameManager.allies.gameObject.transform)
		{
			// Matches Unity's clone name, so renaming the GreenTruck prefab stops this check from
			// finding trucks.
			if(obj.name.Equals(alliesType[1]+"(Clone)"))
				return true;
		}

		return false;
	}
	
}
