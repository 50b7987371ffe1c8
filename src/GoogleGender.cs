/// <summary>
/// Gender codes: Unknown zero, Male one, Female two.
/// </summary>
public enum GoogleGender {
	Unknown = 0,
	Male = 1,
	Female = 2
}
