/*
 * Each time the object is enabled, it resets the effect's scale and the label's position, then
 * starts two endless iTween loops: the effect scales toward half size and the label shakes about z
 * by 10.
 */
using UnityEngine;

public class ResurrenctEffect : MonoBehaviour {

    public GameObject mResurrectEffect;
    public GameObject mResurgenceLabel;

    private void OnEnable()
    {
        mResurrectEffect.transform.localScale = Vector3.one;
        mResurgenceLabel.transform.localPosition = Vector3.zero;

        iTween.ScaleTo(mResurrectEffect, iTween.Hash(
          "scale", Vector3.one * 0.5f,
          "time", 0.5f,
          "loopType", iTween.LoopType.loop,
          "easetype", iTween.EaseType.easeInOutBounce));
        iTween.ShakeRotation(mResurgenceLabel.gameObject, iTween.Hash(
        "z", 10f, "time", 1f, "delay", 0f, "speed", 10,
        "loopType", iTween.LoopType.loop,
        "EaseType", iTween.EaseType.easeInOutExpo));
    }
}
