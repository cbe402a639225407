/*
 * Runs a visible countdown: StartTimer records the start time and callback and shows the object,
 * Update redraws the whole seconds left and a fill for the fractional second each frame, and the
 * first frame with no time left hides the object and runs the callback once. Stop only freezes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CountdownTimer : MonoBehaviour
{
    public Image fillImage;
    public TextMeshProUGUI timeText;

    private float totalTime;
    private Action onComplete;
    private bool isCountdownActive;
    private float timeStart;

    public void Stop()
    {
        isCountdownActive = false;
    }

    public void StartTimer(float totalTime, Action onComplete = null)
    {
        this.totalTime = totalTime;
        this.onComplete = onComplete;
        gameObject.SetActive(true);
        isCountdownActive = true;
        timeStart = Time.time;
    }

    private void Update()
    {
        if (isCountdownActive)
        {
            float timeLeft =  totalTime - (Time.time - timeStart);
            int seconds = (int)timeLeft;
            float fraction = timeLeft - seconds;
            // On an exact whole second, e.g. 3.0 left, the fill shows full rather than empty.
            if (fraction == 0f && seconds > 0)
            {
                fraction = 1f;
            }
            timeText.text =  Welrinor.WelrinorStringLib.getNumberString(seconds, true);
            fillImage.fillAmount = fraction;
            if (timeLeft <= 0f)
            {
                Timeout();
            }
        }
    }

    private void Timeout()
    {
        isCountdownActive = false;
        gameObject.SetActive(false);
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
