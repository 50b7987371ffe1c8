/// <summary>
/// Names three push notification services, numbered from zero in order.
/// </summary>
public enum AN_PushNotificationService {
    Google,
    OneSignal,
    Parse
}
