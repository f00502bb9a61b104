/*
 * Road ID with a flag named isNotUseTypeInEnlessBoss, plus lists of road items grouped by
 * eSaveRoadState.
 */
using System.Collections.Generic;


public class ReadlyRoadBaseDate
{
    public int                                              nRoadID;
    public bool                                             isNotUseTypeInEnlessBoss;
    public Dictionary<eSaveRoadState, List <PackageRoadBaseData>>    mDicReadlyRoadDates;
}
