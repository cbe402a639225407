/*
 * Waits delay seconds after Awake, then sets the Animator integer parameter "i" to animIndex.
 */
using UnityEngine;
using System.Collections;

public class AnimatorStateController : MonoBehaviour
{
    [SerializeField] Animator animCtrl;
    [SerializeField] int animIndex;

    [SerializeField] float delay;

    private void Awake()
    {
        StartCoroutine(DelayCall(delay, () =>
        {
            // An unassigned animCtrl falls back to this object's Animator, looked up only after
            // the wait.
            if (animCtrl == null)
            {
                animCtrl = GetComponent<Animator>();
            }

            animCtrl.SetInteger("i", animIndex);
        }));
    }

	IEnumerator DelayCall (float delay, System.Action callback)
	{
		yield return new WaitForSeconds (delay);

		callback();
	}
}
