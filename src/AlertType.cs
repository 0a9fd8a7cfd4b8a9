/// <summary>
/// Alert kinds none, quit, rate and share, numbered 0 to 3.
/// </summary>
public enum AlertType
{
    None = 0,
    Quit = 1,
    Rate = 2,
    Share = 3,
}
