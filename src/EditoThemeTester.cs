/*
 * Singleton component for its own type with no members of its own.
 */
using Welrinor;
using UnityEngine;

public class EditoThemeTester : WelrinorSingletonSafe<EditoThemeTester>
{
}
