/*
 * Creates this theme's enemy from the Resources path Enemies/<theme> on the first Spawn, caches
 * it, and reactivates the cached instance on later calls; Free destroys the instance's GameObject.
 */
using UnityEngine;

public class DragonItemSpawner : MonoBehaviour
{
    public EnemyTheme me;

    public DragonItem item;

    public Transform[] dragonPath;

    public DragonItem Spawn()
    {
        if (item == null)
        {
            GameObject enemy = UnityEngine.Object.Instantiate(Resources.Load(GetPath())) as GameObject;
            enemy.transform.SetParent(transform, worldPositionStays: false);
            item = enemy.GetComponent<DragonItem>();
        }
        item.gameObject.SetActive(true);
        return item;
    }

    public void Free()
    {
        if (item != null)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
    }

    private string GetPath()
    {
        return "Enemies/" + me;
    }
}
