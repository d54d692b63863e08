/*
 * Shows a lockbox's possible rewards, plays its opening animation and grants one reward picked
 * from the remaining ones, with the option to open again for gems. Start resolves the box item,
 * loads its reward list from LockboxRewards, spawns the box model in place of a placeholder and
 * fills the reward slots. OpenBox runs OpeningSequence, which first calls GiveRewardSilent. That
 * call consumes the box once, then picks, removes and drops one reward while the inventory's
 * OnChange callback is detached. The reward slot is then shown and collected by a click, after
 * COLLECT_TIMEOUT, on pause, on close or on release. Collecting fires the saved callback by hand
 * and saves, and opening again spends gems before the cycle repeats.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game
{
    public class LockboxUI : UIWindow<LockboxUI>
    {
        public static readonly string[] PREFABS = new string[] { "lockbox_window" };
        /// <summary>
        /// -1 means the box does not sit in an inventory slot. Otherwise Start may read the box
        /// from this slot, and GiveRewardSilent consumes it from there.
        /// </summary>
        public int inventory_index = -1;
        /// <summary>
        /// -1 means no daily reward. Otherwise the box comes from the daily sign-in and is claimed
        /// instead of consumed.
        /// </summary>
        public int daily_reward_index = -1;
        /// <summary>
        /// Gem price shown and charged for buying the box again while from_shop is set.
        /// </summary>
        public ObscuredUInt shop_price = 0;
        private static readonly float TWEEN_TIME = 0.5f;
        /// <summary>
        /// Seconds the reward slot stays visible before Update collects it.
        /// </summary>
        private static readonly float COLLECT_TIMEOUT = 5.0f;

        /// <summary>
        /// Seconds the reward slot has been visible; reset by ShowReward.
        /// </summary>
        private float time = 0f;
        public Inventory inventory;
        public InventoryItem lockbox_item;
        private ProtoLockbox lockbox_proto;
        public bool from_shop;
        private RewardItem reward_item;
        private uint rwd_level;
        private GameObject close_btn;
        private GameObject open_btn;
        private GameObject open_again_btn;
        private GameObject cover;
        private GameObject shining;
        private GameObject description;
        private GameObject open_fx;
        private UIGrid left_grid;
        private UIGrid right_grid;
        private GameObject lockbox_obj;
        private Animator animator;
        /// <summary>
        /// Set on the first grant, so the box is consumed or claimed and its stored rewards
        /// forgotten only once per window.
        /// </summary>
        private bool item_consumed = false;
        /// <summary>
        /// Rewards still available in this box; each grant removes the picked one, and opening
        /// again is offered only while any remain.
        /// </summary>
        private List<InventoryItem> actual_rewards;

        /// <summary>
        /// Reward list slots currently shown, rebuilt by FillRewards.
        /// </summary>
        private List<GameObject> items = new List<GameObject>();
        private float max_y = -1f;

        /// <summary>
        /// The large slot that shows the reward just granted, and tracks whether it is still
        /// waiting to be collected.
        /// </summary>
        public class RewardItem
        {
            private LockboxUI w;
            public GameObject slot;
            public InventoryItem item { get; private set; }
            public Inventory inventory;
            private bool can_add_item = true;

            public RewardItem(LockboxUI owner, GameObject root)
            {
                this.slot = root;
                w = owner;

                collected = false;
                pending = false;
                slot.SetActive(false);
            }

            public bool collected { get; private set; }
            public bool pending { get; private set; }

            /// <summary>
            /// Marks the reward pending and uncollected. It must be called before the reward is
            /// dropped into the inventory, because can_add_item is checked here and would read a
            /// fuller bag afterwards.
            /// </summary>
            public void SetReward(InventoryItem reward)
            {
                item = reward;
                w.FillRewardInfo(slot, item);
                collected = false;
                pending = true;
                can_add_item = inventory.CanAddItem(item);
            }

            /// <summary>
            /// Hides the slot, shows the bag-full text at the slot's ground position if there was
            /// no room, and raises an Added event through the saved callback. It then saves and
            /// clears pending. A reward without stock returns before any of this, so collected and
            /// pending stay as they were.
            /// </summary>
            public void Collect()
            {
                InventoryItem reward = item;
                if (reward.stock == null)
                    return;

                slot.SetActive(false);
                var slot_pos = game.Extensions.TestLocalTranslate(slot.transform, -40f, 15f);
                Vector3 world_pos = UI.GetGroundPosition(slot_pos);
                // GiveRewardSilent has put the reward into the bag already.
                if (!can_add_item)
                    Loot.ShowBagIsFullText(world_pos);
                // The inventory's OnChange was detached when the reward went in, so the Added
                // event is raised here by hand, marked as coming from a crate and with user_arg 1.
                var ev = InventoryEvent.Added(item, item.amount, crate:true);
                ev.user_arg = 1;
                w.inventory_cb(ev);

                G.self.SaveLocal();

                collected = true;
                pending = false;
            }
        }
        /// <summary>
        /// The inventory's original OnChange handler, captured in Start. GiveRewardSilent detaches
        /// the handler and RevertInventoryCb restores this one.
        /// </summary>
        private Inventory.OnChangeCb inventory_cb;

        private DailyReward dr;
        /// <summary>
        /// 0 means not yet computed; PseudoRandomIndex fills it on first use.
        /// </summary>
        private int seed = 0;

        private void Start()
        {
            UI.MarkExclusive(this);

            if (inventory == null)
                inventory = G.self.player.inventory;
            // Captured before anything can set OnChange to null, so the original handler is what
            // gets restored.
            inventory_cb = inventory.OnChange;
            reward_item = new RewardItem(this, GetChild("item"));
            reward_item.inventory = inventory;
            // On close any uncollected reward is collected first, then the inventory callback is
            // restored.
            OnClosed += TryGiveReward;
            OnClosed += RevertInventoryCb;

            // An empty lockbox_item means the box is read from inventory_index, so that index must
            // then be valid.
            if (lockbox_item.IsEmpty())
                lockbox_item = inventory.GetSlot(inventory_index);

            lockbox_proto = lockbox_item.proto as ProtoLockbox;

            // LockboxRewards.Get can change extra_value_1. When it does and the box sits in an
            // inventory slot not bought from the shop, the changed item is written back so the
            // slot keeps the new state.
            int old_state = (int)lockbox_item.extra_value_1;
            actual_rewards = LockboxRewards.Get(ref lockbox_item);
            if (!from_shop && inventory_index >= 0 && (int)lockbox_item.extra_value_1 != old_state)
                inventory.SetItem(new Inventory.Index(inventory_index, true), lockbox_item);

            Assets.LoadSyncForResource(lockbox_proto.id);

            GetChild("txt_title").SetText(L.T("Mystery Box"));
            GetChild("txt_description").SetText(L.T("Open to get one of the following:"));

            close_btn = MakeButton("close_btn", CloseSelf);
            open_btn = MakeButton("open_btn", OpenBox);
            open_again_btn = MakeButton("open_again_btn", OpenBoxAgainCheck);

            GetChild("close_btn/txt_close").SetText(L.T("Close"));
            GetChild("open_btn/txt_open").SetText(L.T("Open"));
            RefreshOpenAgainBtn();

            MakeButton(reward_item.slot, CollectRewardFake);
            open_fx = GetChild("open_fx");
            cover = GetChild("lockbox_cover");
            shining = GetChild("shining");
            cover.SetActive(false);
            shining.SetActive(false);
            description = GetChild("txt_description");

            left_grid = GetChild("left_col").GetComponent<UIGrid>();
            right_grid = GetChild("right_col").GetComponent<UIGrid>();

            // creating lockbox gameobject out of thin-air
            GameObject lockbox_placement = GetChild("lockbox01");
            // The model is taken from the box's equipment prefab and given the placeholder's
            // parent and full local transform, so it appears where the layout expects.
            lockbox_obj = Entity.ReuseGameObject(lockbox_proto.equipment_prefab, null);
            lockbox_obj.transform.parent = lockbox_placement.transform.parent;
            lockbox_obj.transform.localPosition = lockbox_placement.transform.localPosition;
            lockbox_obj.transform.localRotation = lockbox_placement.transform.localRotation;
            lockbox_obj.transform.localScale = lockbox_placement.transform.localScale;
            lockbox_obj.SetActive(true);

            animator = lockbox_obj.GetComponent<Animator>();

            // copy mesh render queue from lockbox01
            var wrqRef = lockbox_placement.GetChild("lockbox_mesh").GetComponent<WidgetRenderQueue>();
            var wrq = lockbox_obj.GetChild("lockbox_mesh").AddComponentOnce<WidgetRenderQueue>();
            wrq.target = wrqRef.target;
            wrq.offset = wrqRef.offset;
            
            lockbox_obj.SetLayerRecursively(LayerMask.NameToLayer("UIGame"));
            // The placeholder is hidden once the real model has replaced it.
            lockbox_placement.SetActive(false);

            if (daily_reward_index >= 0)
                dr = DailyRewards.Get(daily_reward_index);
            ResetCover();
            FillRewards();
            ShowSlots(true);
            // A daily reward box that is not yet unlocked can only be looked at, so the close
            // button is centered at x = 0.
            if (dr != null && !dr.IsUnlocked())
            {
                Vector3 pos = close_btn.transform.localPosition;
                pos.x = 0f;
                close_btn.transform.localPosition = pos;
                close_btn.SetActive(true);
            }

            Sound.Event("lockbox_get");
        }

        private void Update()
        {
            // The reward auto-collects when left alone, e.g. after 5 seconds of frames with the
            // slot visible.
            if (reward_item.slot.activeInHierarchy)
            {
                time += Time.deltaTime;
                if (time >= COLLECT_TIMEOUT)
                    CollectRewardFake();
            }
        }

        private void RevertInventoryCb()
        {
            inventory.OnChange = inventory_cb;
        }

        /// <summary>
        /// The label and price depend on from_shop. GiveRewardSilent clears from_shop, so a shop
        /// box offers "Buy" at shop_price first and "Open again" at the reopen price after its
        /// first opening.
        /// </summary>
        private void RefreshOpenAgainBtn()
        {
            GetChild("open_again_btn/txt_label").SetText(!from_shop ? L.T("Open again") : L.T("Buy"));
            var price = !from_shop ?
                CostCalc.GetLockboxReopenPrice() :
                (uint)shop_price;
            fmt.FmtLabelNum(open_again_btn.GetChild("txt_cost").GetComponent<UILabel>(), price);
        }

        private void ResetCover()
        {
            // True when there is no daily reward or its state is anything other than LOCKED.
            bool locked = dr == null || dr.state != DailyReward.State.LOCKED;

            // Inventory and daily boxes get the free open button, while shop boxes get the paid
            // button.
            open_btn.SetActive(!from_shop && locked);
            description.SetActive(true);
            close_btn.SetActive(true);
            open_again_btn.SetActive(from_shop && locked);

            open_fx.SetActive(false);
        }

        /// <summary>
        /// Fills up to MAX_ITEMS_PER_BOX slots alternating between columns. Even indices go left as
        /// item(int)(0.5i+1), so i = 0, 2, 4 give item1, item2, item3. Odd indices go right with
        /// 2.5 added, so i = 1, 3, 5 give item4, item5, item6. Slots past the reward count are
        /// hidden.
        /// </summary>
        private void FillRewards()
        {
            items.Clear();
            for (int i = 0; i < LockboxRewards.MAX_ITEMS_PER_BOX; i++)
            {
                float row_index = .5f * i + 1f;
                int slot_index = 0;
                bool right = i % 2 == 1;
                if (right)
                    slot_index = (int)(row_index + 2.5f);
                else
                    slot_index = (int)row_index;
                GameObject slot = GetChildRecursive(string.Format("item{0}", slot_index));
                if (i == 0 && max_y < 0f)
                    max_y = slot.transform.localPosition.y;
                if (i >= actual_rewards.Count)
                    slot.SetActive(false);
                else
                {
                    slot.SetActive(true);

                    ItemInfoComponent info_comp = slot.AddComponentOnce<ItemInfoComponent>();
                    // The info popup is aligned by column: left-column slots pass true to
                    // SetupItemInfo and right-column slots pass false.
                    if (right)
                        info_comp.onOpened = SetupItemInfoRight;
                    else
                        info_comp.onOpened = SetupItemInfoLeft;
                    info_comp.Refresh();

                    InventoryItemRef info = slot.AddComponentOnce<InventoryItemRef>();
                    info.item = actual_rewards[i];
                    FillRewardInfo(slot, info.item);
                    items.Add(slot);
                }
            }

            left_grid.Reposition();
            right_grid.Reposition();
        }

        private void FillRewardInfo(GameObject slot, InventoryItem item)
        {
            // Items with a proto are shown as items; otherwise the stock and amount are shown.
            if (item.proto != null)
                FillItemInfo(slot, item, true);
            else if (item.stock != null)
                FillStockInfo(slot, item.stock, (uint)item.amount);
        }

        private void ShowSlots(bool show)
        {
            description.SetActive(show && items.Count > 0);
            for (int i = 0; i < items.Count; ++i)
            {
                // Alpha is first set to the opposite of the target, so the tween always runs
                // fully: 0 to 1 when showing, 1 to 0 when hiding.
                items[i].GetComponent<UIWidget>().alpha = show ? 0f : 1f;

                TweenAlpha ta = TweenAlpha.Begin(items[i], TWEEN_TIME, show ? 1f : 0f);
                ta.method = UITweener.Method.EaseIn;
            }
        }

        /// <summary>
        /// Picks an index in [0, count) from a seed built once from the box's extra_value_1, XORed
        /// with each reward's proto_id and extra_value_1. The seed is cached, so later picks use
        /// the same seed on the shorter list. Unity's global seed is swapped in and restored, so
        /// other random use is not shifted. A computed seed of 0 is rebuilt on the next call.
        /// </summary>
        private int PseudoRandomIndex()
        {
            if (seed == 0)
            {
                seed = (int)lockbox_item.extra_value_1;
                for (int i = 0; i < actual_rewards.Count; ++i)
                    seed = seed ^ ((int)actual_rewards[i].proto_id ^ (int)actual_rewards[i].extra_value_1);
            }

            int previous_seed = UnityEngine.Random.seed;
            UnityEngine.Random.seed = seed;
            int result = UnityEngine.Random.Range(0, actual_rewards.Count);
            UnityEngine.Random.seed = previous_seed;

            return result;
        }

        private void GiveRewardSilent()
        {
            // The callback is detached so the drop below raises no inventory events now; Collect
            // raises the Added event later.
            inventory.OnChange = null;
            if (!item_consumed)
            {
                // Only a box from an inventory slot is consumed. A daily box is claimed and logged
                // as "signin/day" plus the index plus one, so index 0 logs day1.
                if (!from_shop && dr == null)
                    inventory.ConsumeItem(inventory_index, lockbox_item);
                if (dr != null && dr.IsUnlocked())
                {
                    dr.Claim();
                    NStats.Event("signin/day" + (daily_reward_index+1));
                }
                LockboxRewards.Forget(ref lockbox_item);
                item_consumed = true;
                // From here on, opening again uses the reopen price and event context rather than
                // the shop ones.
                from_shop = false;
            }

            int reward_index = PseudoRandomIndex();
            InventoryItem reward = actual_rewards[reward_index];
            Assets.LoadSyncForResource(reward.proto_id);

            // SetReward runs before the drop so its free-space check sees the bag without this
            // reward.
            reward_item.SetReward(reward);
            actual_rewards.RemoveAt(reward_index);

            // The reward goes into the inventory here; the visible collection happens later in
            // Collect.
            Loot.DropCollectFromUI(Vector3.zero, reward, inventory, 2);
            RevertInventoryCb();
        }

        /// <summary>
        /// Grants the reward unless already done, for example by OpenBoxAgain. It then fades the
        /// list out over TWEEN_TIME, triggers the Open animation and waits 1.5 seconds. Then it
        /// fades in the reward slot and refills the list after another TWEEN_TIME, about 2.5
        /// seconds in all.
        /// </summary>
        private IEnumerator OpeningSequence()
        {
            if (!item_consumed)
                GiveRewardSilent();

            open_btn.SetActive(false);
            close_btn.SetActive(false);
            open_again_btn.SetActive(false);

            ShowSlots(false);
            yield return new WaitForSeconds(TWEEN_TIME);
            animator.SetTrigger("Open");
            open_fx.SetActive(true);

            yield return new WaitForSeconds(1.5f);
            ShowReward();
            yield return new WaitForSeconds(TWEEN_TIME);
            FinalizeReward();
            opening_sequence = null;
        }

        /// <summary>
        /// Handles kept so SkipOpeningSequence can stop whichever coroutine is running; each clears
        /// its own handle when it finishes.
        /// </summary>
        private Coroutine opening_sequence = null;
        private Coroutine close_and_then_open = null;
        private void OpenBox(GameObject go = null)
        {
            Sound.Event("lockbox_open");
            opening_sequence = StartCoroutine(OpeningSequence());
        }

        private void ShowReward()
        {
            time = 0f;
            reward_item.slot.SetActive(true);
            reward_item.slot.GetComponent<UIWidget>().alpha = 0f;
            TweenAlpha ta = TweenAlpha.Begin(reward_item.slot, TWEEN_TIME, 1f);
            ta.method = UITweener.Method.EaseIn;
        }

        private void FinalizeReward()
        {
            // The fade component is removed so the slot keeps full alpha, and the list is redrawn
            // without the granted reward.
            Destroy(reward_item.slot.GetComponent<TweenAlpha>());
            FillRewards();
        }

        private void OpenBoxAgainCheck(GameObject go)
        {
            // When every slot is busy and upgrades are still available, the expand window is
            // offered first. Both of its callbacks continue to OpenBoxAgain.
            if (inventory.CountBusySlots() >= inventory.TOTAL_SLOTS
                && inventory.UpgradeSlotsCount() > 0)
            {
                ShopExpandUI.Show(inventory, ExpandAndOpenBoxAgain, OpenBoxAgain);
            }
            else
                OpenBoxAgain();
        }

        private void ExpandAndOpenBoxAgain()
        {
            OpenBoxAgain();
        }

        private void OpenBoxAgain()
        {
            EnumEventContext eec = !from_shop ? EnumEventContext.LOCKBOX_REOPEN : EnumEventContext.BUY_LOCKBOX;
            uint price = !from_shop ? CostCalc.GetLockboxReopenPrice() : (uint)shop_price;
            // The shop event name uses the stock strid without its first character. If the gem
            // spend fails, it returns without committing and nothing changes.
            NStats.EventBegin(!from_shop ? "lockbox/open_again" : "shop/buy/" + ((ConfBase)lockbox_item.stock).strid.Substring(1));
            if (!Economics.Spend(eec, EnumStock.GEM, price, false, null))
                return;
            NStats.EventCommit();

            string event_name = !from_shop ? "/lockbox/open_again" : "/buy";
            var stat_args = new StatArgs();
            stat_args.Add("item_proto", ((ConfBase)lockbox_item.stock).strid);
            stat_args.Add("amount", lockbox_item.amount);
            AmpStats.Event(event_name, stat_args, 0f);

            // For an already opened box, the shown reward is collected and the buttons reset. The
            // next reward is granted immediately, then the lid closes and reopens. A shop purchase
            // goes straight to OpenBox, which grants the reward itself.
            if (!from_shop)
            {
                TryGiveReward();
                ResetCover();
                GiveRewardSilent();
                close_and_then_open = StartCoroutine(CloseAndThenOpen());
            }
            else
                OpenBox();
        }

        IEnumerator CloseAndThenOpen()
        {
            close_btn.SetActive(false);
            open_btn.SetActive(false);

            animator.SetTrigger("Close");
            // Waits 0.8 seconds for the Close animation before opening again.
            yield return new WaitForSeconds(.8f);
            close_and_then_open = null;
            OpenBox();
        }

        /// <summary>
        /// Refreshes the price first, since from_shop may have been cleared by the grant. It then
        /// collects and fades the list back in. Opening again is offered while rewards remain;
        /// otherwise the close button is centered.
        /// </summary>
        public void CollectRewardFake(GameObject go = null)
        {
            RefreshOpenAgainBtn();
            reward_item.Collect();
            ShowSlots(true);
            if (actual_rewards.Count > 0)
                open_again_btn.SetActive(true);
            else
            {
                Vector3 pos = close_btn.transform.localPosition;
                pos.x = 0f;
                close_btn.transform.localPosition = pos;
            }
            close_btn.SetActive(true);
        }

        /// <summary>
        /// Does nothing once the reward has been collected, so running it from both OnClosed and
        /// OpenBoxAgain grants the visible collection once.
        /// </summary>
        public void TryGiveReward()
        {
            if (!reward_item.collected)
                reward_item.Collect();
        }

        private void SetupItemInfo(ItemInfoUI wnd, bool align_left)
        {
            wnd.align_to_left = align_left;
            // Rewards are shown as items the player does not own.
            wnd.item_owned = false;
        }

        private void SetupItemInfoLeft(ItemInfoUI wnd)
        {
            SetupItemInfo(wnd, true);
        }

        private void SetupItemInfoRight(ItemInfoUI wnd)
        {
            SetupItemInfo(wnd, false);
        }

        /// <summary>
        /// Jumps any running animation to its end. An interrupted close-and-reopen starts the open
        /// animation and the opening sequence from the beginning. An interrupted opening shows the
        /// opened state and the reward immediately.
        /// </summary>
        private void SkipOpeningSequence()
        {
            Animator animator = lockbox_obj.GetComponent<Animator>();
            if (close_and_then_open != null)
            {
                StopCoroutine(close_and_then_open);
                close_and_then_open = null;

                animator.ResetTrigger("Close");
                animator.Play("open", -1, 0.0f);
                OpenBox();
            }
            if (opening_sequence != null)
            {
                StopCoroutine(opening_sequence);
                open_fx.SetActive(true);
                animator.Play("opened", -1, 0.0f);
                ShowReward();
                FinalizeReward();
                opening_sequence = null;
            }
        }

        /// <summary>
        /// When the game pauses, the animation is finished and a pending reward is collected, so
        /// nothing is left waiting.
        /// </summary>
        public override void OnGamePaused()
        {
            SkipOpeningSequence();
            if (reward_item.pending)
                CollectRewardFake();
        }

        public override void OnRelease()
        {
            // A reward still pending when the window is released is collected so its event and
            // save are not lost.
            if (reward_item.pending)
                reward_item.Collect();
            base.OnRelease();
        }
    }
}
