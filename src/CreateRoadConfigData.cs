/*
 * Road layout record holding obstacle, coin and prop placements as Unity Vector3 arrays beside ID
 * and rotation arrays, plus a source road name.
 */
using UnityEngine;

public class CreateRoadConfigData
{
    public string strRoadName;

    public int[] nObstaclePelriMex;

    public Vector3[] nObstacleCoords;

    public int nCoinNum;

    public Vector3[] nCoinCoords;

    public int[] nCoinRotation;

    public int[] nPropPelriMex;

    public Vector3[] nPropCoords;

    public string strSrcRoadName;
}
