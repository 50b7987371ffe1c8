/// <summary>
/// Match, invite, player, photo, leaderboard and turn-based enums; most count from zero, while
/// collection and time span set their values explicitly.
/// </summary>
public enum GK_MatchType {
	TurnBased = 0,
	RealTime = 1 
}
public enum GK_MatchSendDataMode {
		RELIABLE = 0,
		UNRELIABLE = 1
}
public enum GK_InviteRecipientResponse {
	Accepted,
	Declined,
	Failed,
	Incompatible,
	UnableToConnect,
	NoAnswer
}
public enum GK_PlayerConnectionState {
	Unknown,
	Connected,
	Disconnected,
}
public enum GK_PhotoSize {
	GKPhotoSizeSmall,
	GKPhotoSizeNormal
}
/// <summary>
/// GLOBAL is 1 and FRIENDS is 0 here, the reverse of GPCollectionType.
/// </summary>
public enum GK_CollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}

public enum GK_TimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}

public enum GK_TurnBasedMatchStatus {
	Unknown,
	Open,
	Ended,
	Matching
}
public enum GK_TurnBasedMatchOutcome {
	None,
	Quit,
	Won,
	Lost,
	Tied,
	TimeExpired,
	First,
	Second,
	Third,
	Fourth
}

public enum GK_TurnBasedParticipantStatus
{
	Unknown,
	Invited,
	Declined,	
	Matching,
	Active,	
	Done	
}
