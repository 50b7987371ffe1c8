/// <summary>
/// Banner size codes numbered from one, BANNER through MEDIUM_RECTANGLE.
/// </summary>
public enum GADBannerSize {
	BANNER = 1, SMART_BANNER, FULL_BANNER, LEADERBOARD, MEDIUM_RECTANGLE
}
