using UnityEngine;

namespace game
{
    /// <summary>
    /// Applies a computed placement (position or rotation) to a transform.
    /// </summary>
    public delegate void TransformApplier(Transform t);
}
