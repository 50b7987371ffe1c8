/// <summary>
/// Event stage codes numbered one to four, started through failed.
/// </summary>
public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED=1,
	SOOMLA_EVENT_FINISHED,
	SOOMLA_EVENT_CNACELED,
	SOOMLA_EVENT_FAILED
}
