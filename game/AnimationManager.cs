using System.Collections.Generic;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Plays the map's animations one after another, in the order they were added; each runs
    /// until its Update reports it finished.
    /// </summary>
    public class AnimationManager
    {
        public abstract class MapAnimation
        {
            public bool started { get; private set; }

            public void Begin()
            {
                started = true;
                OnBegin();
            }

            protected virtual void OnBegin() { }

            /// <summary>
            /// False once the animation is over.
            /// </summary>
            public abstract bool Update(float dt);

            /// <summary>
            /// Ends the animation at once, leaving the map as the animation would have left it.
            /// </summary>
            public virtual void Finish() { }
        }

        Queue<MapAnimation> queue = new Queue<MapAnimation>();

        public bool busy { get { return queue.Count > 0; } }

        public void AddAnimation(MapAnimation a)
        {
            queue.Enqueue(a);
        }

        public void Update()
        {
            if (queue.Count == 0)
                return;
            MapAnimation a = queue.Peek();
            if (!a.started)
                a.Begin();
            if (!a.Update(Time.deltaTime)) {
                a.Finish();
                queue.Dequeue();
            }
        }

        public void OnRelease()
        {
            while (queue.Count > 0)
                queue.Dequeue().Finish();
        }

        /// <summary>
        /// A copy of a Resources prefab under parent, at its origin.
        /// </summary>
        public static GameObject Spawn(string prefab, GameObject parent)
        {
            var go = Object.Instantiate(Resources.Load(prefab)) as GameObject;
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            return go;
        }
    }
}
