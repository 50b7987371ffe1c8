/// <summary>
/// Connection states, achievement states and types, and game request types; request types start at
/// one, the rest at zero.
/// </summary>
public enum GPConnectionState {
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}
public enum GPAchievementState {
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}
public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
public enum GPGameRequestType {
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
