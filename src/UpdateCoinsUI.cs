/*
 * Shows the CoinManager's coin count in a text label. Each change the manager reports while
 * enabled counts the label to the new value with a one-second LeanTween. Awake caches the manager
 * and starting count; OnEnable subscribes and OnDisable unsubscribes.
 */
using Welrinor;
using UnityEngine;

public class UpdateCoinsUI : MonoBehaviour {

    public enum Type
    {
        NONE,
        GOLD,
        DIAMOND
    }

    public Type myType;

    public WelrinorText uiText;

    private const float SCORE_ANIM_TIME = 1f;

    private BaseCoinManager coinManager;
    private int currentCoins;
    
    void Awake()
    {
        if (uiText == null)
            uiText = gameObject.GetComponent<WelrinorText>();

        if (uiText == null)
            WelrinorLog.Error(gameObject.name + " : uiText is null in UpdateCoinsUI.");

        coinManager = CoinManager.Instance;
        // currentCoins is where the next count animation starts; it moves to the new value as soon
        // as an animation begins.
        currentCoins = coinManager.GetCoins();
    }

    void OnEnable()
    {
        // Refreshing before subscribing corrects the label for any change made while disabled.
        HandleNumCoinsChanged();

        if (coinManager != null)
            coinManager.NumCoinsChanged += HandleNumCoinsChanged;
        else
            WelrinorLog.Error("CoinManager is null in UpdateCoinsUI.");
    }

    void OnDisable()
    {
        if (coinManager != null)
            coinManager.NumCoinsChanged -= HandleNumCoinsChanged;
    }

    void HandleNumCoinsChanged()
    {
        if (this != null && coinManager != null)
            SetValue(coinManager.GetCoins());
    }

    void SetValue(int value)
    {
        if (uiText != null)
        {
            // Tweens the label from the previous count to the new one, for example 100 to 150 over
            // one second. The direct Set below shows the final value until the tween's first
            // update overwrites it.
            LeanTween.value(uiText.gameObject, (float val) => { uiText.Set(WelrinorStringLib.getNumberString((long)val, true)); }, currentCoins, value, SCORE_ANIM_TIME).setEase(LeanTweenType.linear);
            currentCoins = value;
            uiText.Set(WelrinorStringLib.getNumberString(value, true));
        }
    }
}
