/*
 * Asks for the player's name. On Ok, a non-empty label text becomes the player name and is passed
 * to PlayerName2Mem, then the window closes and the LOGIN8 limit is incremented. With floater set,
 * the window is a floater and a full-screen close area dismisses it; when floater is cleared, no
 * close area is wired. EncodeNonAsciiCharacters is a standalone static helper that this window's
 * own code does not call.
 */
using UnityEngine;
using System.Text;

namespace game
{
	public class NameUI : UIWindow<NameUI>
	{
		public static readonly string[] PREFABS = {
			"name_window",
		};

		UILabel name;
		public bool floater = true;

		void Start()
		{
			if (floater)
				UI.MarkAsFloater(this);

			UI.MarkExclusive(this);

			GetChild("txt_title").GetComponent<UILabel>().text = L.T("What is your name?");
			name = GetChild("txt_name").GetComponent<UILabel>();
			name.text = G.self.player.name;

			UIInput input = name.gameObject.GetComponent<UIInput>();
			input.hideInput = Application.platform != RuntimePlatform.Android;
			// Input length is capped by Character.NAME_MAX_LENGTH.
			input.characterLimit = Character.NAME_MAX_LENGTH;

			UIEventListener.Get(GetChild("ok_btn")).onClick += this.OnOk;
			GetChild("ok_btn/txt_ok").GetComponent<UILabel>().text = L.T("Ok");
			if (floater)
			{
				GameObject area = GetChild("close_area");
				UIEventListener.Get(area).onClick += this.OnClose;
				UIWidget widget = area.GetComponent<UIWidget>();
				widget.width = UI.FullWidth();
				widget.height = UI.FullHeight();
			}
		}

		void OnClose(GameObject go)
		{
			UI.Close(this);
		}

        static public string EncodeNonAsciiCharacters(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c > 127)
                {
                    // This character is too big for ASCII
                    string encodedValue = "\\u" + ((int)c).ToString("x4");
                    sb.Append(encodedValue);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

		void OnOk(GameObject go)
		{
			// An empty name is ignored and the window stays open.
			if (name.text.Length == 0)
				return;

			G.self.player.name = name.text;
			G.self.PlayerName2Mem();
			UI.Close(this);
			Limits.Inc(EnumLimit.LOGIN8);
		}

		public override void OnRelease()
		{
			G.AndroidMakeImmersive();
			base.OnRelease();
		}
	}
}
