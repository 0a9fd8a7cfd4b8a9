/// <summary>
/// Labels for the page reached, from menu and gameplay to level end and rating pages.
/// </summary>
public enum ReachedPage
{
    None=0,
    Menu=1,
    InGame=2,
    LevelComplete=3,
    LevelFail=4,
    Others=5,
    Rated_Analytics=6,
    ThankYou_Analytics=7,
}
