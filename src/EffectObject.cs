using UnityEngine;

namespace effect
{
    /// <summary>
    /// The effect object that EffectDelegate's handlers receive.
    /// </summary>
    public class EffectObject : MonoBehaviour
    {
    }
}
