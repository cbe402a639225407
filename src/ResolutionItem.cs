/*
 * Shows minObj and hides maxObj when the screen's width/height ratio is below threshold, and the
 * reverse otherwise.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ResolutionItem : MonoBehaviour {

    public GameObject minObj;
    public GameObject maxObj;
    public float threshold = 0.74f;

	void OnEnable () {
        Check();

    }
	

    void Check()
    {
        // For example, 1080x1920 gives 0.5625, which is below the default 0.74, so minObj shows.
        float ar = (float)Screen.width / Screen.height;

        if (ar < threshold)
        {
            minObj.SetActive(true);
            maxObj.SetActive(false);
        }
        else
        {
            minObj.SetActive(false);
            maxObj.SetActive(true);
        }
    }
}
