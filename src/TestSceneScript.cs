/*
 * Requests 60 frames per second when this script starts.
 */
using UnityEngine;

public class TestSceneScript : MonoBehaviour
{
    private void Start()
    {
        Application.targetFrameRate = 60;
    }
}
