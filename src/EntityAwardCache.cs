using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Local store of the physical prize draw: the downloaded pictures of physical prizes, by award id
/// (persistentDataPath/EntityAward/), and the prizes won with award tickets (EntityAwards, kept in
/// persistentDataPath/CommonEntityAward.txt).
/// </summary>
public class EntityAwardCache
{
    private static List<PrizeShowData> mEntityAwards;

    private static string ImageFolder
    {
        get { return Path.Combine(Application.persistentDataPath, "EntityAward"); }
    }

    private static string AwardFile
    {
        get { return Path.Combine(Application.persistentDataPath, "CommonEntityAward.txt"); }
    }

    public static List<PrizeShowData> EntityAwards
    {
        get
        {
            if (mEntityAwards == null)
            {
                if (File.Exists(AwardFile))
                {
                    mEntityAwards = JSONReader.ConvertValue(MiniJSON2.jsonDecode(File.ReadAllText(AwardFile)),
                        typeof(List<PrizeShowData>), null) as List<PrizeShowData>;
                }
                if (mEntityAwards == null)
                {
                    mEntityAwards = new List<PrizeShowData>();
                }
            }
            return mEntityAwards;
        }
    }

    public static void SaveEntityAwards()
    {
        File.WriteAllText(AwardFile, MiniJSON2.jsonEncode(EntityAwards));
    }

    public static void saveImageToLocal(Texture2D tex, int awardId)
    {
        Directory.CreateDirectory(ImageFolder);
        File.WriteAllBytes(Path.Combine(ImageFolder, awardId + ".png"), tex.EncodeToPNG());
    }

    /// <summary>
    /// The stored picture at the given size, null while there is none.
    /// </summary>
    public static Texture2D getImageFromLocal(int awardId, int width, int height)
    {
        string path = Path.Combine(ImageFolder, awardId + ".png");
        if (!File.Exists(path))
        {
            return null;
        }
        Texture2D tex = new Texture2D(width, height);
        tex.LoadImage(File.ReadAllBytes(path));
        return tex;
    }

    public static void deleteAnnouncementImageCache()
    {
        if (Directory.Exists(ImageFolder))
        {
            Directory.Delete(ImageFolder, true);
        }
    }
}
