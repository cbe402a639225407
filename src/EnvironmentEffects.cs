/*
 * Toggles environment effect objects so only entries whose name matches the requested one stay
 * active; a name with no matching entry hides all of them. Entries without an object are skipped.
 */
using System;
using UnityEngine;

public class EnvironmentEffects : MonoBehaviour
{
    public enum EffectName
    {
        NONE,
        RAIN,
        RAIN_STORM,
        SNOW,
        SNOW_STORM,
        AMBER,
        AURA,
        BUBBLES
    }

    [Serializable]
    public class Effect
    {
        public EffectName name;

        public GameObject obj;
    }

    [SerializeField]
    public Effect[] effects;

    public void ShowEffect(EffectName name)
    {
        foreach (Effect effect in effects)
        {
            if (effect != null && effect.obj != null)
            {
                effect.obj.SetActive(effect.name == name);
            }
        }
    }
}
