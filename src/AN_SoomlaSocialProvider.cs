/// <summary>
/// Social provider codes numbered one to four, starting with FACEBOOK.
/// </summary>
public enum AN_SoomlaSocialProvider {
	FACEBOOK=1,
	TWITTER,
	GOOGLE,
	INSTAGRAM
}
