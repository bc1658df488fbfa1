using UnityEngine;

public class Utils {

	//Velocidad que se suma a la de los enemigos en cada paso
	public static float enemySpeed = 0.5f;
	//Segundos entre un aliado y el siguiente
	public static float repeatRateAlly = 3f;
	//Power-up del ultimo camion creado
	public static string POWER_UP_IN_USE = string.Empty;

	//Obtiene un valor aleatorio entre 0 y count-1 distinto de previous
	public static int GetDifferentRandomValue(int count, int previous)
	{
		int value;
		do
		{
			value = Random.Range(0, count);
		} while(value == previous);
		return value;
	}
}
