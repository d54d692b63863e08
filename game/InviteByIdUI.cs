/*
 * Shows a numeric prompt for another player's id and, when Ok is pressed, sends an invite carrying
 * the local player's summary to that id. Start turns the name label's input into an integer-only
 * field with a number pad, at most 10 characters, starting at "0". OnOk ignores an empty or "0"
 * value. Otherwise Ok sends the invite and closes the window, as does a tap on the close area.
 */
using UnityEngine;

namespace game
{
	public class InviteByIdUI : UIWindowBase
	{
		public static readonly string[] PREFABS = {
			"name_window",
		};

		UILabel name;
		UIInput input;

		void Start()
		{
			UI.MarkAsFloater(this);
			UI.MarkExclusive(this);

			GetChild("txt_title").GetComponent<UILabel>().text = L.T("Enter id of the player you want to invite");
			name = GetChild("txt_name").GetComponent<UILabel>();
			name.text = G.self.player.name;

			input = name.gameObject.GetComponent<UIInput>();
			
			input.hideInput = Application.platform != RuntimePlatform.Android;
			input.characterLimit = 10;
			input.validation = UIInput.Validation.Integer;
			input.keyboardType = UIInput.KeyboardType.NumberPad;
			input.value = "0";

			UIEventListener.Get(GetChild("ok_btn")).onClick += this.OnOk;
			GetChild("ok_btn/txt_ok").GetComponent<UILabel>().text = L.T("Ok");

			GameObject area = GetChild("close_area");
			UIEventListener.Get(area).onClick += this.OnClose;
			UIWidget widget = area.GetComponent<UIWidget>();
			// The close area is stretched to the full UI size, so a tap anywhere outside the
			// dialog's own controls reaches OnClose.
			widget.width = UI.FullWidth();
			widget.height = UI.FullHeight();
		}

		void OnClose(GameObject go)
		{
			UI.Close(this);
		}

		void OnOk(GameObject go)
		{
			// "0" is the preset starting value, so it is treated like an empty field and nothing
			// is sent.
			if (input.value.Length == 0 || input.value == "0")
				return;

			WallHelper.SendInvite(G.self.player.GetSummary(), uint.Parse(input.value));
			UI.Close(this);
		}

		public override void OnRelease()
		{
			G.AndroidMakeImmersive();
			base.OnRelease();
		}
	}
}
