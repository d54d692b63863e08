using System.Collections.Generic;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Combines a character's part meshes into the mesh of its own SkinnedMeshRenderer while
    /// enabled. The engine stand-in draws nothing, so Rebuild only gathers the active parts whose
    /// meshes make up the combined one.
    /// </summary>
    public class CharacterCombiner : MonoBehaviour
    {
        public List<SkinnedMeshRenderer> parts = new List<SkinnedMeshRenderer>();

        public void Rebuild()
        {
            parts.Clear();
            gameObject.ForeachComponentR<SkinnedMeshRenderer>(c => {
                if (c.gameObject != gameObject && c.gameObject.activeSelf)
                    parts.Add((SkinnedMeshRenderer)c);
            });
        }
    }
}
