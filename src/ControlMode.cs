/// <summary>
/// Control modes simple at 1 and touch at 2; no member has the default value 0.
/// </summary>
public enum ControlMode
{
    simple = 1,
    touch = 2
}
