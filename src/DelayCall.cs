/*
 * Play waits delayTime seconds, then executes every delegate in eventDelegate in array order; each
 * Play call starts its own separate wait.
 */
using System.Collections;
using UnityEngine;

public class DelayCall : MonoBehaviour
{
    public float delayTime;
    public EventDelegate[] eventDelegate;

    public void Play()
    {
        StartCoroutine(call());
    }

    IEnumerator call()
    {
        yield return new WaitForSeconds(delayTime);
        foreach (EventDelegate ed in eventDelegate)
        {
            ed.Execute();
        }
    }
}
