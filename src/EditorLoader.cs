using UnityEngine;

public class EditorLoader : MonoBehaviour
{
}
