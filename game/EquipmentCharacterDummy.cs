/*
 * Stages a Character as a scaled-down, non-combat mannequin drawn inside a UI layer, and later
 * undoes those changes. Make builds a dummy and pushes it on a static stack, hiding the previous
 * top's character, so with nested screens only the newest dummy is visible. RefreshMesh is run
 * after the mesh changes to re-layer it, flatten its children and tie its renderers to the
 * widget's draw order. LateUpdate keeps it shown and placed each frame, and Destroy restores the
 * saved values and pops the stack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class EquipmentCharacterDummy
	{
		public Character character { get; private set; }
		private Transform character_spot;
		private float orig_controller_radius;
		private float orig_controller_height;
		private Vector3 orig_local_scale;
		private UIWidget layer_widget;
		/// <summary>
		/// Original child transforms, matched by index here and restored later by child name.
		/// </summary>
		private List<string> prev_name = new List<string>();
		private List<Vector3> prev_scale = new List<Vector3>();
		private List<Vector3> prev_pos = new List<Vector3>();

		public static EquipmentCharacterDummy Make(Character character, Transform character_spot, UIWidget rendering_layer_widget)
		{
			var c = new EquipmentCharacterDummy(character, character_spot, rendering_layer_widget);

			if (stack.Count > 0)
			{
				stack.Peek().character.gameObject.SetActive(false);
			}

			stack.Push(c);
			return c;
		}

		private static Stack<EquipmentCharacterDummy> stack = new Stack<EquipmentCharacterDummy>();

		private EquipmentCharacterDummy(Character character, Transform character_spot, UIWidget rendering_layer_widget)
		{
			this.layer_widget = rendering_layer_widget;
			this.character_spot = character_spot;
			this.character = character;

			this.character_spot.gameObject.SetActive(true);

			character.combat.Unregister();
			character.party = EnumParty.NONE; // disable health bar
			character.ai.state = EnumScriptState.CUSTOM;

			character.transform.position = character_spot.transform.position;

			orig_controller_radius = character.controller.radius;
			// Radius is widened by 10%, so 0.5 becomes 0.55, while height is set outright; both
			// originals are saved first so Destroy can put them back.
			character.controller.radius *= 1.1f;
			orig_controller_height = character.controller.height;

			character.controller.height = 2.8f;
			orig_local_scale = character.transform.localScale;

			character.transform.localScale = Vector3.one * 0.35f;

			var mann = character.gameObject.AddComponent<Mannequin>();
			mann.cam = UI.camera;

			character.SetLighting(false);
		}

		public void FixZ()
		{
			Vector3 vec = character.transform.localPosition;
			vec.z = UI.GetMeshRendererZ();
			character.transform.localPosition = vec;
		}

		public void RefreshMesh()
		{
			CharacterCombiner combiner = character.gameObject.GetComponent<CharacterCombiner>();
			if (combiner != null)
				combiner.Rebuild();

			character.gameObject.SetLayerRecursively(LayerMask.NameToLayer("UIGame"));

			character.gameObject.layer = G.CUSTOM_LAYER;

			FixZ();

			// Originals are captured only on the first call, since afterwards every child sits at
			// unit scale and zero position and would overwrite the saved values.
			bool firstrun = prev_scale.Count == 0;
			for (int i = 0; i < character.transform.childCount; i++)
			{
				var chld = character.transform.GetChild(i);
				if (firstrun)
				{
					prev_scale.Add(chld.localScale);
					prev_pos.Add(chld.localPosition);
					prev_name.Add(chld.gameObject.name);
				}
				chld.localScale = Vector3.one;
				chld.localPosition = Vector3.zero;
			}

				character.gameObject.ForeachComponentR<Renderer>((Component c) =>
			{
				var wc = c.gameObject.AddComponentOnce<WidgetRenderQueue>();
				wc.enabled = true;
				wc.target = layer_widget;
				// Each renderer gets a WidgetRenderQueue bound to the layer widget with an offset
				// of 2, so the mesh is ordered relative to that widget.
				wc.offset = 2;
			});

            character.gameObject.ForeachComponentR<Iso>(ann);
		}

		/// <summary>
		/// These callbacks are kept in static fields so the same delegate is reused on every call.
		/// </summary>
		static Extensions.ComponentCb ann = new Extensions.ComponentCb((Component c) =>
		{
			Iso iso = c as Iso;
			iso.enabled = false;
		});
		static Extensions.ComponentCb ano = new Extensions.ComponentCb((Component c) =>
		{
			WidgetRenderQueue p = c as WidgetRenderQueue;
			p.enabled = false;
		});

		public void LateUpdate()
		{
			character.gameObject.layer = G.CUSTOM_LAYER;

			bool show_char = character_spot.gameObject.activeInHierarchy;
			// With more than one dummy alive, only the stack top may show, and only while its spot
			// is active in the hierarchy.
			if (stack.Count > 1)
				show_char = show_char && stack.Peek() == this;
			character.gameObject.SetActive(show_char);

			// Only a change of height triggers a re-snap to the spot, after which Z is set again
			// for the UI mesh layer.
			if (character.transform.position.y != character_spot.transform.position.y)
			{
				character.transform.position = character_spot.transform.position;
				FixZ();
			}
		}

		public void Destroy()
		{
			character.gameObject.SetLayerRecursively(G.DEFAULT_LAYER);

			character.controller.height = orig_controller_height;
			character.controller.radius = orig_controller_radius;
			character.transform.localScale = orig_local_scale;

			var mann = character.GetComponent<Mannequin>();
			UnityEngine.Object.Destroy(mann);

			character.gameObject.ForeachComponentR<WidgetRenderQueue>(ano);

			// Children are found again by their saved names and any that no longer exist are
			// skipped; light_object goes back to the custom layer that the recursive reset above
			// overwrote.
			for (int i = 0; i < prev_name.Count; i++)
			{
				var chld = character.transform.FindChild(prev_name[i]);
				if (chld == null)
					continue;
				chld.localScale = prev_scale[i];
				chld.localPosition = prev_pos[i];
				if (prev_name[i].Equals("light_object"))
					chld.gameObject.layer = G.CUSTOM_LAYER;
			}

			// Pop removes the stack top whichever dummy this is, so dummies are expected to be
			// destroyed in the reverse order of Make.
			stack.Pop();
		}
	}
}
