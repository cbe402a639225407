/*
 * Image that steps through images one sprite per tick. WelrinorUpdateManager calls it every
 * blinkTime seconds while it is enabled.
 */
using Welrinor;
using UnityEngine;


public class ImageBlinker : WelrinorImage, IUpdate
{
    private const float BLINK_TIME = 0.5f;
    public float blinkTime = BLINK_TIME;
    public Sprite[] images;
	
    private int count = 0;
    private int? updateId = null;
	
    void IUpdate.WelrinorUpdate()
    {
        // With 3 sprites the shown indices are 1, 2, 0, 1… because the count is advanced before it
        // is read.
        if (images != null && images.Length > 0)
            Set(images[IncrementCount()]);
    }

    protected void OnEnable()
    {
        count = 0;
        UpdateBlinkTime(blinkTime);
    }

	public void UpdateBlinkTime(float time)
	{	
		blinkTime = time;
		// Deregistering first means a new interval replaces the old registration instead of adding
		// a second one.
		updateId = WelrinorUpdateManager.DeRegister(updateId);
		updateId = WelrinorUpdateManager.Register(this, blinkTime, true);
	}
	
	protected void OnDisable()
    {
        updateId = WelrinorUpdateManager.DeRegister(updateId);
    }

    private int IncrementCount()
    {
        count = (count + 1) % images.Length;
        return count;
    }
	
	public void CopyFrom(ImageBlinker blinker)
	{
		images = blinker.images;
		UpdateBlinkTime(blinker.blinkTime);
	}
}
