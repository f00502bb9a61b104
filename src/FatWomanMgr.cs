/*
 * Places a FatWomanContorl character under this object and finds the TrackPiece it sits on. On
 * enable, a coroutine waits until the end of the frame and then searches up the parent chain.
 * ResetData instantiates the character prefab from Resources on first use. It then reattaches the
 * character at this object's origin and plays the idle sound.
 */
using UnityEngine;
using System.Collections;

public class FatWomanMgr : MonoBehaviour {

    private const string path = "Characters/FeiPo/FeiPo_prefab";

    public FatWomanContorl mFatWoman;

    public TrackPiece mOnTrackPiece;

    void OnEnable()
    {
        StartCoroutine(FindTrackPiece());
    }

    IEnumerator FindTrackPiece()
    {
        // The search waits until the end of the frame, so parenting changes made later in the same
        // frame are seen.
        yield return new WaitForEndOfFrame();
        mOnTrackPiece = FindParantTrackPiece(transform);
    }

    public void ResetData()
    {
        if (mFatWoman == null)
        {
            GameObject obj = Instantiate(Resources.Load(path)) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            mFatWoman = obj.GetComponent<FatWomanContorl>();
        }

        if (mFatWoman != null)
        {
            // The character is reattached on every call, so one moved elsewhere returns under this
            // object at zero local offset and rotation.
            mFatWoman.transform.parent = transform;
            mFatWoman.transform.localPosition = Vector3.zero;
            mFatWoman.transform.localRotation = Quaternion.identity;
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.FatWomenIdle, false, 1f, 1f, false);
        }
    }

    /// <summary>
    /// Checks the given transform first, then each parent in turn. It returns the first TrackPiece
    /// found, or null at the root.
    /// </summary>
    TrackPiece FindParantTrackPiece(Transform trans)
    {
        if (trans != null)
        {
            TrackPiece piece = trans.GetComponent<TrackPiece>();
            if (piece != null)
            {
                return piece;
            }
            trans = trans.parent;
            return FindParantTrackPiece(trans);
        }
        return null;
    }
}
