/*
 * Contains a quit confirmation window and a general two-button choice window. Both place their
 * panel 1001 above UI.depth_counter and mark themselves exclusive.
 */
using UnityEngine;
using System;

namespace game
{
public class QuitAlertUI: UIWindow <QuitAlertUI>
{
	public static readonly string[] PREFABS = new string[]{"exit_screen"};
	
	/// <summary>
	/// Static guard that keeps Show from opening a second quit alert. OnRelease clears it.
	/// </summary>
	static bool shown = false;

	bool input_was_enabled = true;

	void Start()
	{
		UI.MarkExclusive(this);
		UI.MarkAsFloater(this);

		GetComponent<UIPanel>().depth = UI.depth_counter + 1001; // paramount

		shown = true;

		// Outside town, the game is paused through PauseComponent, which restores time when the
		// window is destroyed.
		if(G.self != null && !G.self.IsInTown())
		{
			gameObject.AddComponentOnce<PauseComponent>();
		}

		MakeButton("close_btn", CloseSelf);
				
		GameObject btn2 = GetChild("resume_btn");
		btn2.GetChild("txt_resume_btn").SetText(L.T("Resume Game"));
		MakeButton(btn2, CloseSelf);
		
		GameObject btn1 = GetChild("exit_btn");
		btn1.GetChild("txt_exit_btn").SetText(L.T("Quit"));
		MakeButton(btn1, DoQuit);

		GetChild("txt_options_btn").SetText(L.T("Do you really want to quit the game?"));

		// Input is forced on while the alert is open, and OnRelease restores the earlier setting.
		input_was_enabled = UI.input_enabled;
		UI.input_enabled = true;
	}

	public override void OnRelease ()
	{
		shown = false;
		UI.input_enabled = input_was_enabled;			
		base.OnRelease ();
	}

	void DoQuit (GameObject unused = null)
	{
		G.self.Quit();
	}

	public static void Show()
	{
		if(shown)
			return;
		
		UI.Open <QuitAlertUI>();
	}
}


/// <summary>
/// Start reads the public fields, so they must be set before it runs. Both buttons run their
/// callback, if one is set, and then close the window when auto_close is true. Setting can_close to
/// false hides the close button and skips marking the window as a floater.
/// </summary>
public class ChoiceUI: UIWindow <ChoiceUI>
{
	public static readonly string[] PREFABS = new string[]{"choice_screen"};
	
	public string info = "Some information choice";
	public string cancel_title = "Cancel";
	public string action_title = "Action";
	public bool can_close = true;
	public bool auto_close = true;

	public UIEventListener.VoidDelegate on_cancel;
	public UIEventListener.VoidDelegate on_action;

	public override bool MULTUPLE_INSTANCES_ALLOWED
	{
		get
		{
			return true;
		}
	}
	
	void Start()
	{
		UI.MarkExclusive(this);
		
		GetComponent<UIPanel>().depth = UI.depth_counter + 1001; // paramount
		
		if (can_close)
		{
			UI.MarkAsFloater(this);
			MakeButton("close_btn", OnCancel);
		}
		else 
		{
			GetChild("close_btn").SetActive (false);
		}
		
		GameObject btn2 = GetChild("resume_btn");
		btn2.GetChild("txt_resume_btn").SetText(action_title);
		MakeButton(btn2, OnAction);
		
		GameObject btn1 = GetChild("exit_btn");
		btn1.GetChild("txt_exit_btn").SetText(cancel_title);
		MakeButton(btn1, OnCancel);
		
		GetChild("txt_options_btn").SetText(info);
	}
	
	void OnAction(GameObject wnd)
	{
		if (on_action != null) {
			on_action(wnd);
		}
		
		if (auto_close) {
			CloseSelf();
		}
	}
	
	void OnCancel(GameObject wnd)
	{
		if (on_cancel != null) {
			on_cancel(wnd);
		}
		
		if (auto_close) {
			CloseSelf();
		}
	}
}
}
