using UnityEngine;

/// <summary>
/// Local store of the downloaded pictures of physical prizes, by award id.
/// </summary>
public class EntityAwardCache
{
    public static void saveImageToLocal(Texture2D tex, int awardId)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// The stored picture at the given size, null while there is none.
    /// </summary>
    public static Texture2D getImageFromLocal(int awardId, int width, int height)
    {
        throw new System.NotImplementedException();
    }

    public static void deleteAnnouncementImageCache()
    {
        throw new System.NotImplementedException();
    }
}
