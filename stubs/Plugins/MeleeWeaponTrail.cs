// Stand-in for the MeleeWeaponTrail asset-store component: it holds its emit flag and color; nothing is drawn.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public bool Emit = true;
	public Color color = Color.white;
	public void SetColor(Color c) { color = c; }
	public void ClearColor() { color = Color.white; }
}
