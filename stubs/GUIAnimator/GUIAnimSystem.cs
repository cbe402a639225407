// Stand-in for the GUI Animator asset's GUIAnimSystem: the global speed of every GUIAnim.
using UnityEngine;

public class GUIAnimSystem : MonoBehaviour
{
    public static GUIAnimSystem Instance { get; private set; }

    public float m_GUISpeed = 1f;

    void Awake()
    {
        Instance = this;
    }
}
