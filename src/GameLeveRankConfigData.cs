/*
 * Ranking list for one level ID, built from FakeLeveRankBaseData rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameLeveRankConfigData
{
    public int                               leveID;
    public List<FakeLeveRankBaseData>        mRankListDatas;
}
