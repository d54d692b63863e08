/*
 * Base for components that deform a mesh every frame. Start takes this object's own mesh instance
 * and a working copy of its vertices. Update then passes the mesh to the subclass's Animate while
 * the renderer is visible and the static ON switch is set.
 */
using UnityEngine;
using System;

namespace game
{
public abstract class AnimatedMesh : MonoBehaviour
{
    public static bool ON = true;

    protected Mesh mesh;
    protected Vector3[] verts_ref;
    protected Vector3[] verts;

    protected float time_offset;

    private void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;

        verts_ref = mesh.vertices;
        verts = new Vector3[verts_ref.Length];
        Array.Copy(verts_ref, verts, verts_ref.Length);

        // A random phase keeps copies of the same mesh from animating in lockstep.
        time_offset = UnityEngine.Random.Range(0, 10000);
        mesh.MarkDynamic();
    }

    private void OnBecameInvisible()
    {
        enabled = false;
    }

    private void OnBecameVisible() 
    {
        enabled = true;
    }

    private void Update()
    {
        if (ON)
        {
            Animate(mesh);
        }
    }

    protected abstract void Animate(Mesh mesh);
}

}
