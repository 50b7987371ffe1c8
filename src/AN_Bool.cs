/// <summary>
/// Boolean values, false = 0, true = 1
/// </summary>
public enum AN_Bool : int {
    /// <summary>
    /// aka false
    /// </summary>
	Yes = 0,
    /// <summary>
    /// aka true
    /// </summary>
	No = 1
}
