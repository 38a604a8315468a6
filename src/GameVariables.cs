/// <summary>
/// The game's state, shared by the scripts of every scene: the gun's bullets and the targets hit
/// (points) in the stage being played, the page or stage number (levelNo), the completions since the
/// last rating prompt (reviewCount) and whether the scope is zoomed in.
/// </summary>
public static class GameVariables {

	public static int bullets;
	public static int points;
	public static int levelNo;
	public static int reviewCount;
	public static bool isZoom;
}
