/*
 * Keeps the listed Animators off for delay seconds after each enable, then turns them on and
 * restarts them; disabling cancels the pending call and turns them off again.
 */
using UnityEngine;

public class DelayedAnimator : MonoBehaviour
{
    public Animator[] animators;

    public float delay = 1f;

    private void OnEnable()
    {
        Deactivate();
        // Cancels any delayed call still pending, so only one Activate is scheduled at a time.
        OnDisable();
        LeanTween.delayedCall(gameObject, delay, Activate);
    }

    private void OnDisable()
    {
        LeanTween.cancel(gameObject);
        Deactivate();
    }

    private void Deactivate()
    {
        foreach (Animator animator in animators)
        {
            if (animator != null)
            {
                animator.enabled = false;
            }
        }
    }

    private void Activate()
    {
        foreach (Animator animator in animators)
        {
            if (animator != null)
            {
                animator.enabled = true;
                animator.gameObject.SetActive(false);
                animator.gameObject.SetActive(true);
            }
        }
    }
}
