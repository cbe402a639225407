using UnityEngine;

public class DragonItemSpawner : MonoBehaviour
{
    public EnemyTheme me;

    public DragonItem item;

    public Transform[] dragonPath;

    public DragonItem Spawn()
    {
        // Loads "Enemies/<theme>" only on the first spawn. Later calls reuse the same instance.
        if (item == null)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load(GetPath())) as GameObject;
            gameObject.transform.SetParent(base.transform, worldPositionStays: false);
            item = gameObject.GetComponent<DragonItem>();
        }
        item.gameObject.SetActive(value: true);
        return item;
    }

    public void Free()
    {
        if (item != null)
        {
            // Destroy takes effect at frame end, so a Spawn in the same frame still returns the
            // old item.
            UnityEngine.Object.Destroy(item.gameObject);
        }
    }

    private string GetPath()
    {
        return "Enemies/" + me;
    }
}
