/*
 * Each frame sets a random scale from 0.5 to 1.5 and a random z angle from 0 to 90.
 */
using UnityEngine;

public class MuzzleFlashAnimate : MonoBehaviour {
    Vector3 tmpEuler;
	void Start () {
        tmpEuler = transform.localEulerAngles;
	}
	
	void Update () {
        transform.localScale = Vector3.one * Random.Range(0.5f, 1.5f);
        tmpEuler.z = Random.Range(0f, 90f);
        transform.localEulerAngles = tmpEuler;
	}
}
