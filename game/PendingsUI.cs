/*
 * Shows pending rewards one window at a time from a static queue whose head is the reward on
 * screen. Claiming sends an RPC and grants the reward on success. Releasing a window dequeues the
 * head and opens the next one a frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace game
{

public class PendingsUI : UIWindowBase
{
	public static readonly string[] PREFABS = new string[]{"gold_need_window"};

	/// <summary>
	/// Static, so the queue outlives each window. Enqueue skips entries the queue already contains.
	/// </summary>
	static Queue<DataPending> queue = new Queue<DataPending> ();

	public static void Enqueue (List<DataPending> pendings)
	{
		for (int i = 0; i < pendings.Count; ++i) {
			if (!queue.Contains (pendings[i])) {
				queue.Enqueue (pendings[i]);				
			}
		}

		// Opens a window only if none is open, because an open window keeps working through the
		// queue itself.
		if (queue.Count > 0 && UI.Find <PendingsUI>() == null) {
			Show ();
		}
	}

	/// <summary>
	/// Closes other inventory-style windows first. The initializer reads the queue head each time a
	/// window opens.
	/// </summary>
	static void Show ()
	{
		UI.Close <EquipmentUI>();
		UI.Close <StorageUI>();
		UI.Close <CraftUI>();
		UI.Close <ShopUI>();
		UI.Close <ManaDrainUI>();
		UI.Close <ExpandInventoryUI>();
		UI.Close <ShopExpandUI>();
		
		if(ast == null)
		{
			ast = new UI.UIWindowInitializer<PendingsUI>(
				(PendingsUI ui) => {
					ui.current_reward = queue.Peek ();
			});
		}

		UI.Open<PendingsUI>(ast);
	}

	DataPending current_reward;
	GameObject btn;

	static UI.UIWindowInitializer<PendingsUI> ast;

	void Start()
	{
		UI.MarkExclusive (this);

		GetChild ("close_btn").SetActive (false);
		GetChild ("cancel_btn").SetActive (false);
		GetChild ("buy_btn").SetActive (false);

		btn = MakeButton ("get_btn", ClaimPending);
		btn.GetChild ("txt_get").SetText (L.T ("Claim"));

		var stock = G.conf.Get <ProtoStock>(current_reward.proto_id);
		GetChild ("txt_description").SetText (L.T ("You received a reward: ") + stock.name);
		GetChild ("txt_amount").SetText (current_reward.amount.ToString());

		SetAtlasIcon (GetChild ("gold_icon"), stock.icon);
	}

	void ActivateButton (bool flag)
	{
		btn.collider.enabled = flag;
		UI.SetAlpha (btn, flag ? 1f : 0.6f);
	}

	/// <summary>
	/// Without a server, nothing happens and the button stays enabled. The button is disabled
	/// during the call. On success the reward is granted and closing the window triggers ShowNext.
	/// On failure the button is enabled again.
	/// </summary>
	IEnumerator ApplyPending(uint id)
	{
		if (!Settings.USE_SERVER) {
			yield break;
		}

		ActivateButton (false);

		var r = new RPC_APPLY_PENDING ();
		r.req.ticket = G.RPC_TICKET;
		r.req.id = id;
		
		yield return StartCoroutine(G.self.rpc.Call(r));
		
		if(r.isSuccess()) {

			Economics.Reward (EnumEventContext.GOLD_REWARD, current_reward.proto_id, current_reward.amount, current_reward.level, current_reward.loot_level);

			CloseSelf ();
		}
		else
		{
			ActivateButton (true);

			G.self.StartCoroutine(G.self.LogRemote("err:apply pending"));
			UI.ShowError(L.T("Error"), L.T("Couldn't connect to server. Check network connection and try again."));
		}
	}
	
	void ClaimPending (GameObject go)
	{
		StartCoroutine (ApplyPending (current_reward.id));
	}

	/// <summary>
	/// Runs on G.self because this window is being released. Each release removes exactly one
	/// entry, the reward that was shown.
	/// </summary>
	static IEnumerator ShowNext ()
	{
		queue.Dequeue ();

		if (queue.Count == 0) {
			yield break;
		}

		yield return null; // wait one frame until previous PendingsUI close
		Show ();
	}

	public override void OnRelease ()
	{
		G.self.StartCoroutine (ShowNext ());
		base.OnRelease ();
	}
}

}
