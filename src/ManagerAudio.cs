/*
 * Exposes the clip list through a static instance set when Awake runs.
 */
using UnityEngine;

public class ManagerAudio : MonoBehaviour {

	public static ManagerAudio instance;
	public AudioClip[] clips;

	private void Awake()
	{
		instance = this;
	}
}
