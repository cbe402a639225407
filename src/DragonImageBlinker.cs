/*
 * Points the inherited blinker at this enemy theme's idle image folder,
 * Dragons/<theme>/Images/Idle/, so it is in place when the base OnEnable runs.
 */
using UnityEngine;

public class DragonImageBlinker : ResourceImageBlinker
{
    public EnemyTheme me;

    private void OnEnable()
    {
        folderPath = GetPath();
        base.OnEnable(); // Ensure base logic is invoked
    }

    private string GetPath()
    {
        return "Dragons/" + me.ToString() + "/Images/Idle/";
    }
}
