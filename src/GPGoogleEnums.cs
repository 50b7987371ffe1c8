/// <summary>
/// Leaderboard time spans, collection scopes, and log levels VERBOSE through ERROR.
/// </summary>
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}


public enum GPLogLevel {
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}
