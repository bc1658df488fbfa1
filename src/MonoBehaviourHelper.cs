using UnityEngine;

//Base de los scripts que necesitan al jugador y al manager de la escena
public class MonoBehaviourHelper : MonoBehaviour {

	private Player _player;
	private GameManager _gameManager;

	public Player player
	{
		get
		{
			if(_player == null)
				_player = FindObjectOfType<Player>();
			return _player;
		}
	}

	public GameManager gameManager
	{
		get
		{
			if(_gameManager == null)
				_gameManager = FindObjectOfType<GameManager>();
			return _gameManager;
		}
	}
}
