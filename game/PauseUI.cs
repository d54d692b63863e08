/*
 * Shows the pause menu. Resume and close both close it, options calls UI.ShowOptions, and
 * return-to-town depends on game state. Start adds a PauseComponent to the window's object once,
 * and it applies the four label texts through the HandleLanguageChange override.
 */
using UnityEngine;

namespace game
{
	public class PauseUI : UIWindow<PauseUI>
	{
		public static readonly string[] PREFABS = {
			"pause_screen",
		};

		void Start()
		{
			UI.MarkExclusive(this);
			UI.MarkAsFloater(this);

			HandleLanguageChange();

			UIEventListener.Get(GetChild("window/close_btn")).onClick += this.OnClose;
			UIEventListener.Get(GetChild("window/resume_btn")).onClick += this.OnClose;
			UIEventListener.Get(GetChild("window/town_btn")).onClick += this.OnReturnToTown;
			UIEventListener.Get(GetChild("window/options_btn")).onClick += UI.ShowOptions;

			gameObject.AddComponentOnce<PauseComponent>();
		}

		public override void HandleLanguageChange()
		{
			GetChild("window/txt_title").GetComponent<UILabel>().text = L.T("Game Paused");
			GetChild("window/resume_btn/txt_resume_btn").GetComponent<UILabel>().text = L.T("Resume");
			GetChild("window/town_btn/txt_town_btn").GetComponent<UILabel>().text = L.T("Return to Town");
			GetChild("window/options_btn/txt_options_btn").GetComponent<UILabel>().text = L.T("Options");
		}

		public void OnReturnToTown(GameObject btn)
		{
			// In the tutorial, a floating "Not right now" text is shown and only this window
			// closes. With a VictoryUI open, that window's OnEnd runs instead. Otherwise
			// TryReturnToTown(false) starts on G.self and this window is left open.
			if(G.self.in_tutorial)
			{
				FText.Create(L.T("Not right now"), UI.GetWorldPosition(btn.transform.position), EnumFTextStyle.REGULAR, true, false);
				UI.Close(this);
				return;
			}
			
			if(UI.Find<VictoryUI>() != null)
			{
				UI.Get<VictoryUI>().OnEnd(null);
				UI.Close(this);
				
				return;
			}
			
			G.self.StartCoroutine(G.self.TryReturnToTown(false));
		}

		void OnClose(GameObject go)
		{
			UI.Close(this);
		}
	}
}
