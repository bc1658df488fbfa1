/*
 * Moves a unit toward the player and keeps its health on a UI slider. After Start copies life into
 * the slider, the slider's value is the only record of current health. DecrementLife lowers it and
 * either shows a short hit effect or calls Death, which plays a sound, spawns an explosion, hides
 * the unit and destroys it half a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;

public class AlliesEnemies : MonoBehaviourHelper {

	public bool isEnemy;
	public float speed;
	public int life;
	public Transform objEnemy;
	public Slider lifeSlider;
	private Vector3 posAux;

	////////////////////////
	/// METODOS PUBLICOS ///
	////////////////////////

	private void Start()
	{
		lifeSlider.maxValue = life;
		lifeSlider.value = life;
	}

	private void FixedUpdate()
	{
		// No deltaTime is applied, so speed is a distance per physics step; an enemy with speed 2
		// and Utils.enemySpeed 1 moves 3 units a step without passing the player.
		if(isEnemy)
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed+Utils.enemySpeed);
		else
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, speed);
	}

	public void SetRotation()
	{
	}

	//Obtiene la vida actual del objeto
	public int GetLife()
	{
		return (int) lifeSlider.value;
	}

	//Descuenta una vida del objeto y su respectiva barra
	public void DecrementLife()
	{
		// With life 3, two calls show hits and the third reaches 0 and calls Death.
		lifeSlider.value--;

		if(lifeSlider.value == 0)
			Death();
		else
			Hit ();
	}

	//Metodo que elimina un objeto enemigo de la escena y lo reemplaza por una animacion
	public void Death()
	{
		GetComponent<AudioSource>().clip = ManagerAudio.instance.clips[2];
		GetComponent<AudioSource>().Play();


		GameObject explosion = null;

		if(!this.name.Equals("HelicopterB(Clone)"))
		{
			explosion = GameObject.Instantiate(Resources.Load("Prefabs/ExplosionCar") as GameObject);
			explosion.transform.localScale = new Vector3(1f,1f,1f);
		}
		else
		{
			explosion = GameObject.Instantiate(Resources.Load("Prefabs/ExplosionTower") as GameObject);
			explosion.transform.localScale = new Vector3(2f,2f,2f);
		}

		explosion.transform.position = transform.position;
		explosion.transform.SetParent(this.gameObject.transform);
		objEnemy.gameObject.SetActive(false);
		lifeSlider.gameObject.SetActive(false);
		Destroy(this.gameObject, 0.5f);

	}

	private void Hit()
	{
		GameObject explosion = GameObject.Instantiate(Resources.Load("Prefabs/Hit") as GameObject); 
		explosion.transform.position = transform.position;
		explosion.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		explosion.transform.SetParent(this.gameObject.transform);
		Destroy(explosion, 0.5f);
	}
}
