/*
 * Edit-mode component with no members, so it adds no behavior.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EditoErrorCheck : MonoBehaviour
{
}
