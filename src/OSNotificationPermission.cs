/// <summary>
/// Three notification permission states: not determined, denied or authorized.
/// </summary>
public enum OSNotificationPermission {
    NotDetermined = 0,
    Denied = 1,
    Authorized = 2
}
