/// <summary>
/// Analytics hit types as int values from zero, PAGEVIEW through SCREENVIEW.
/// </summary>
public enum GoogleAnalyticsHitType : int {
	PAGEVIEW,
	APPVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING,
	SCREENVIEW
}
