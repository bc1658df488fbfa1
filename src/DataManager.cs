/// <summary>
/// Shares one SavedGame among all scripts through a static field.
/// </summary>
public class DataManager {

	public static SavedGame savedGames = new SavedGame();
}
