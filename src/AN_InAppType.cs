/// <summary>
/// Amazing in app.
/// </summary>
public enum AN_InAppType {
    /// <summary>
    /// All in app items would be consumed automaticly on android
    /// </summary>
    Consumable,
    /// <summary>
    /// All in app items would be non consumable
    /// </summary>
	NonConsumable,
    /// <summary>
    /// Indetify for our native andorid code that we are dealing with an subscription
    /// Used internaly, not recommended for use
    /// </summary>
	Subscription
}
