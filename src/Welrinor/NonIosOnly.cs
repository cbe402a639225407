/*
 * Declares an empty component with no members, so it adds no behaviour itself.
 */
using UnityEngine;

namespace Welrinor
{
    public class NonIosOnly : MonoBehaviour { }
}
