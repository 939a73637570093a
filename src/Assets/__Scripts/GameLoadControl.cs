/// <summary>
/// Lazily created shared instance holding the name of the next scene to load, null until set.
/// </summary>
public class GameLoadControl {
	static GameLoadControl instance;
	public string cenaToLoad;

	public static GameLoadControl GetInstance(){
		if (instance == null) instance = new GameLoadControl();
		return instance;
	}
}
