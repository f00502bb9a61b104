/// <summary>
/// Shows the game's announcements (image or text window).
/// </summary>
public class AnnouncementManager : ISingleton<AnnouncementManager>
{
    public void showAnnouncementWindow()
    {
        throw new System.NotImplementedException();
    }
}
