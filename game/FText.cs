using UnityEngine;

namespace game {
	/// <summary>
	/// Floating text (hits, crits, notices): a label that rises from a world position and fades
	/// out over LIFETIME seconds, then goes back to its pool. The "floating_text" prefab holds one
	/// child label per EnumFTextStyle, named after it; the style's child shows, the others hide.
	/// </summary>
	public class FText : MonoBehaviour {
		public const float LIFETIME = 1.2f;
		public const float RISE_SPEED = 1.0f;
		public static readonly string PREFAB = "floating_text";

		UILabel label;
		float age;
		bool stay;

		/// <summary>
		/// on_top draws the text on the UI layer, over the game's windows; stay keeps it in place
		/// instead of rising.
		/// </summary>
		public static FText Create(string text, Vector3 pos, EnumFTextStyle style = EnumFTextStyle.REGULAR, bool on_top = false, bool stay = false) {
			GameObject go = Entity.ReuseGameObject(Assets.R(PREFAB));
			FText ft = go.AddComponentOnce<FText>();
			ft.label = SelectChildLabel(go.transform, style);
			ft.label.text = text;
			ft.label.alpha = 1f;
			ft.age = 0;
			ft.stay = stay;
			go.transform.position = pos;
			go.SetLayerRecursively(LayerMask.NameToLayer(on_top ? "UIGame" : "Default"));
			return ft;
		}

		/// <summary>
		/// Shows the child label named after the style and hides its siblings.
		/// </summary>
		public static UILabel SelectChildLabel(Transform root, EnumFTextStyle style) {
			string name = style.ToString();
			UILabel selected = null;
			for (int i = 0; i < root.childCount; ++i) {
				Transform child = root.GetChild(i);
				bool on = child.name == name;
				child.gameObject.SetActive(on);
				if (on)
					selected = child.GetComponent<UILabel>();
			}
			Error.Verify(selected != null, "No floating text label for style {0} in {1}", name, root.name);
			return selected;
		}

		void Update() {
			age += Time.deltaTime;
			if (!stay)
				transform.position += Vector3.up * RISE_SPEED * Time.deltaTime;
			label.alpha = 1f - Mathf.Clamp01(age / LIFETIME);
			if (age >= LIFETIME)
				Entity.ReleaseGameObject(gameObject);
		}
	}
}
