//Datos guardados del jugador
public class SavedGame {

	public string NAME = string.Empty;
	public int score;
	//Token que da el servidor de ranking en el primer envio
	public string TOKEN = string.Empty;
	public int position;
}
