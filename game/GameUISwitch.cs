using UnityEngine;

namespace game
{
    /// <summary>
    /// On/off switch: a click flips the state, shows the "on" or "off" child and calls onSwitch.
    /// </summary>
    public class GameUISwitch : MonoBehaviour
    {
        public delegate void OnSwitchCb(bool state);

        public OnSwitchCb onSwitch;
        public bool state { get; private set; }

        void Awake()
        {
            UIEventListener.Get(gameObject).onClick += OnSwitchClick;
        }

        public void SetState(bool flag)
        {
            state = flag;
            Transform on = transform.Find("on");
            Transform off = transform.Find("off");
            if (on != null)
                on.gameObject.SetActive(flag);
            if (off != null)
                off.gameObject.SetActive(!flag);
        }

        void OnSwitchClick(GameObject go)
        {
            SetState(!state);
            if (onSwitch != null)
                onSwitch(state);
        }
    }
}
