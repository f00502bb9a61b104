using UnityEngine;
using System.Collections.Generic;

public partial class TrackPiece : DynamicElement
{
    /// <summary>
    /// R card drop switches and per-run caps; EndlessRankNetwork fills them from the server's drop
    /// config or from the profile.
    /// </summary>
    public static bool ENDLESS_SWITCH = false;
    public static bool LEVEL_SWITCH = false;
    public static int ENDLESS_MAX_R_COUNT = 0;
    public static int LEVEL_MAX_R_COUNT = 0;

    /// <summary>
    /// Shared by all pieces, so a letter is offered on every third packaged piece.
    /// </summary>
    private static int generateLetterIndex = 0;

    private Dictionary<eSaveRoadState, List<PackageTrackTransData>> mPackageTrackDatas = new Dictionary<eSaveRoadState, List<PackageTrackTransData>>();

    public List<Vector3> GeneratedPath;
    public List<Vector3> Alternate_GeneratedPath;
    public bool UseAlternatePath;
    public bool IsAZipLine;

    public static GameModeSubwayRoad GetChangeTrackState(Transform trans, TrackPiece onPiece)
    {
        throw new System.NotImplementedException();
    }
}
