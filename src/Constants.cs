public static class Constants
{
	// PlayerPrefs key of the level being played.
	public const string _CurrentLevel = "_CurrentLevel";
}
