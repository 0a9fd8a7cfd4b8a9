/// <summary>
/// Static holder of a single achievement id string constant, acheivement_welcome.
/// </summary>
public static class GPGSIds
{
    public const string acheivement_welcome = "ACHIEVEMENT_ID_PLACEHOLDER";
}
