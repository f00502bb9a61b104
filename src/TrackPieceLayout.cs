using UnityEngine;
using System.Collections.Generic;

public partial class TrackPiece : DynamicElement
{
    /// <summary>
    /// Distance between two lanes; the middle lane runs at x 0.
    /// </summary>
    public const float LaneWidth = 1.7f;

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

    /// <summary>
    /// The layout of the packaged road config placed on this piece when it is spawned.
    /// </summary>
    public PieceType mPieceType;

    /// <summary>
    /// The ground path along the piece, local to it; its last point ends the piece.
    /// </summary>
    public List<Vector3> GeneratedPath;
    public List<Vector3> Alternate_GeneratedPath;
    public bool UseAlternatePath;
    public bool IsAZipLine;

    public float PieceLength
    {
        get { return GeneratedPath[GeneratedPath.Count - 1].z; }
    }

    /// <summary>
    /// Called by the track builder when the piece is laid: places its coins, props and obstacles.
    /// </summary>
    public void OnSpawnPiece()
    {
        PackageTrackpieceData(mPieceType);
    }

    /// <summary>
    /// Called by the track builder before the piece goes back to its pool.
    /// </summary>
    public void OnDespawnPiece()
    {
        DespawnPackageTrackpieceData();
    }

    /// <summary>
    /// The lane trans stands in, by its x across the piece.
    /// </summary>
    public static GameModeSubwayRoad GetChangeTrackState(Transform trans, TrackPiece onPiece)
    {
        float x = onPiece != null ? onPiece.transform.InverseTransformPoint(trans.position).x : trans.position.x;
        if (x < -LaneWidth * 0.5f)
        {
            return GameModeSubwayRoad.Left;
        }
        if (x > LaneWidth * 0.5f)
        {
            return GameModeSubwayRoad.Right;
        }
        return GameModeSubwayRoad.Middle;
    }
}
