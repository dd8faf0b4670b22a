/// <summary>
/// Game-wide state; while the exit dialog is up, Rate and More open nothing.
/// </summary>
public class GameManager {
	public static GameManager Instance = new GameManager();
	public bool b_ExitDialogEnable;
}
