using UnityEngine;

namespace game
{
    /// <summary>
    /// A label that counts down: every frame it asks the callback for the seconds left and shows
    /// them as a timer. Seconds above max_seconds are shown as max_seconds.
    /// </summary>
    public class TimerView : MonoBehaviour
    {
        public delegate uint SecondsLeftCb(GameObject self);

        SecondsLeftCb seconds_left;
        uint max_seconds = uint.MaxValue;
        UILabel label;

        public void Init(SecondsLeftCb cb, uint max = uint.MaxValue)
        {
            seconds_left = cb;
            max_seconds = max;
            label = GetComponent<UILabel>();
            Refresh();
        }

        void Update()
        {
            Refresh();
        }

        void Refresh()
        {
            if (seconds_left == null || label == null)
                return;
            uint s = seconds_left(gameObject);
            if (s > max_seconds)
                s = max_seconds;
            label.text = fmt.FmtTimer(s);
        }
    }
}
