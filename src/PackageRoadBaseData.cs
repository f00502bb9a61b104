/*
 * Placement record for one road item: a data ID, local position and Euler rotation, obstacle type,
 * end position, throw object and NPC type.
 */
using UnityEngine;

public class PackageRoadBaseData
{
    public int           nDateID;
    public Vector3       vLocalPos;
    public Vector3       vLocalRoatation;            // obstacle local rtation euguler angle
    public ObstacleTypeItem     eObstacleState;
    public Vector3       mEndPosition;
    public eThrowObj     mThrowObj;
    public eNpcType      mNpcType;
}
