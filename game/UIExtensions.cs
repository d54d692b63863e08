/*
 * Extension helpers for UI GameObjects: label text, an integer index kept in IdRef, string
 * unescaping, button enabling, and delayed activation through coroutines hosted on whichever
 * related object is active.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using SimpleJSON;

namespace game
{
    public static class UIExtensions
    {
        /// <summary>
        /// If child is named, that child's label is used; GetText does the same.
        /// </summary>
        public static void SetText(this GameObject go, string text, string child = null) {
            if (child != null)
                go = go.GetChild(child);
            go.GetComponent<UILabel>().text = text;
        }

        public static string GetText(this GameObject go, string child = null) {
            if (child != null)
                go = go.GetChild(child);
            return go.GetComponent<UILabel>().text;
        }

        /// <summary>
        /// Requires an IdRef on the object; use GetIndexOr when it may be missing.
        /// </summary>
        public static int GetIndex(this GameObject go) {
            var com = go.GetComponent<IdRef>();
            return (int)com.id;
        }

        public static int GetIndexOr(this GameObject go, int default_value) {
            var com = go.GetComponent<IdRef>();
            if (com == null)
                return default_value;
            return (int)com.id;
        }

        /// <summary>
        /// The index is stored as uint, so a negative value wraps: -1 becomes 4294967295, and
        /// GetIndex casts it back to -1.
        /// </summary>
        public static void SetIndex(this GameObject go, int idx) {
            var com = go.AddComponentOnce<IdRef>();
            com.id = (uint)idx;
        }

        public static string Unescape(this string str) {
            return Regex.Unescape(str);
        }

        public static string UnescapeName(this string str) {
            var unescaped = Unescape(str);
            int len = Mathf.Min(unescaped.Length, Character.NAME_MAX_LENGTH);
            return unescaped.Substring(0, len);
        }

        /// <summary>
        /// Disabled means half alpha and no collider input; without a collider only alpha changes.
        /// </summary>
        public static void Enable(this GameObject button, bool flag) {
            UI.SetAlpha(button, flag ? 1: 0.5f);
            if (button.collider) {
                button.collider.enabled = flag;
            }
        }

        public static IEnumerator EnableBehaviorDelayed(Behaviour b, bool flag, float delay) {
            yield return new WaitForSeconds(delay);
            b.enabled = flag;
        }

        static IEnumerator ActivateGameObjectDelayed(GameObject go, bool flag, float delay) {
            yield return new WaitForSeconds(delay);
            go.SetActive(flag);
        }

        /// <summary>
        /// Deactivating b's object before the delay ends stops the coroutine, so nothing changes.
        /// </summary>
        public static void SetActiveDelayed(this MonoBehaviour b, bool flag, float delay) {
            b.StartCoroutine(ActivateGameObjectDelayed(b.gameObject, flag, delay));
        }

        public static void SetActiveDelayed(this GameObject go, bool flag, float delay) {
            GameObject parent = (go.transform.parent != null) ? go.GetParent() : null;
            // Unity runs coroutines only on active objects; with neither go nor its parent active,
            // flag applies at once, ignoring delay.
            if (!go.activeInHierarchy && ((parent == null) || !parent.activeInHierarchy)) {
                go.SetActive(flag);
                return;
            }
            GameObject obj = (!go.activeInHierarchy) ? parent : go;
            // Any MonoBehaviour on the chosen object hosts the coroutine, so the object must have
            // one.
            MonoBehaviour ac = obj.GetComponent<MonoBehaviour>();
            ac.StartCoroutine(ActivateGameObjectDelayed(go, flag, delay));
        }

        public static string Describe(this EnumAbilityBaseValue value_kind) {
            switch (value_kind) {
                case EnumAbilityBaseValue.Armor: return L.T("Armor");
                case EnumAbilityBaseValue.DecoyHP: return L.T("Decoy HP");
                case EnumAbilityBaseValue.Evasion: return L.T("Evasion");
                default: return L.T("Attack");
            }
        }

    }
}
