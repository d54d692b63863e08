/*
 * Fills a window's numbered job slots for a crafting production with product icons, timers, boost
 * and take buttons, and locked slots for extra purchase. RefreshJobs resets the slots and rewires
 * their handlers. It then shows only the middle slot for a running upgrade, or lays out the
 * regular jobs in order. UpdateCraftJobs is the per-refresh pass that rewrites timers and switches
 * finished jobs to their take state. Buttons carry the job id in an IdRef component, so the
 * handlers passed in know which job was clicked.
 */
using UnityEngine;

/// <summary>
/// Class to be used with crafting or other type of job based resource generation (potions, embers).
/// </summary>

namespace game
{
    public class JobsView
    {
        UIWindowBase root;
        CraftProduction craft_prod;
        /// <summary>
        /// Stats event name wrapped around the money spend of an upgrade boost.
        /// </summary>
        public string nstats_boost_event = "craft/levelup/speed_up";

        public JobsView(UIWindowBase wnd, CraftProduction prod, Character plr)
        {
            root = wnd;
            craft_prod = prod;
        }

        public void Destruct()
        {
        }

        /// <summary>
        /// The upgrade job sits in the middle slot, e.g. index 2 (the third slot) when MAX_SLOTS is
        /// 4 or 5.
        /// </summary>
        private int GetUpgradeJobSlot()
        {
            return craft_prod.MAX_SLOTS / 2;
        }

        public void UpdateCraftJobs(GameObject list_wnd)
        {
            if (craft_prod.is_upgrading)
            {
                // During an upgrade, only the single upgrade job is shown, in the middle slot.
                FillJob(list_wnd, craft_prod.upgrade[0], GetUpgradeJobSlot());
            }
            else
            {
                for (var i = 0; i < craft_prod.jobs.Count; ++i)
                {
                    var job = craft_prod.jobs[i];
                    FillJob(list_wnd, job, i);
                }
            }
        }

        /// <summary>
        /// Slot objects and their buttons are found by one-based names built from the zero-based
        /// index, e.g. index 0 uses slot1, slot_1_job_btn and slot_1_take_btn.
        /// </summary>
        void FillJob(GameObject list_wnd, CraftJob job, int i)
        {
            var job_object = list_wnd.GetChild("slot" + (i + 1));
            var boost_btn = list_wnd.GetChild("slot_" + (i + 1) + "_job_btn");

            // A running job shows its remaining time and boost price, and its icon stops taking
            // clicks. A finished job hides its timer, mask and boost button, and shows the
            // highlighted take button tagged with the job id.
            if (job.left > 0)
            {
                job_object.GetChild("txt_job_time").GetComponent<UILabel>().text = fmt.FmtTimer((uint)job.seconds_left);
                var btn_boost = list_wnd.GetChild("slot_" + (i + 1) + "_job_btn");
                fmt.FmtLabelNum(btn_boost.GetChild("txt_job_btn").GetComponent<UILabel>(), job.boost_cost);
                boost_btn.SetActive(true);
                job_object.GetChild("icon").collider.enabled = false;
            }
            else
            {
                boost_btn.SetActive(false);
                job_object.GetChild("txt_job_time").SetActive(false);
                job_object.GetChild("mask").SetActive(false);
                job_object.GetChild("icon").collider.enabled = true;
                var sel = job_object.GetChild("selection");
                sel.SetActive(true);
                // Ties the selection effect's render queue to the current UI depth counter,
                // starting from 3000.
                sel.GetComponentInChildren<SetRenderQueue>().renderQueue = 3000 + UI.depth_counter;
                var done_btn = list_wnd.GetChild("slot_" + (i + 1) + "_take_btn");
                done_btn.SetActive(true);
                done_btn.GetChild("txt_job_btn").GetComponent<UILabel>().text = L.T("Take");
                done_btn.AddComponentOnce<IdRef>().id = job.id;
            }
        }

        void OnBoostUpgrade(GameObject wnd)
        {
            var job = craft_prod.upgrade[0];

            // The stats event begins before the spend and is committed only after a successful
            // boost. A failed spend returns without committing.
            NStats.EventBegin(nstats_boost_event);
            var spent = Economics.Spend(EnumEventContext.CRAFTING, EnumStock.MONEY, job.boost_cost);
            if (!spent)
            {
                return;
            }

            craft_prod.BoostUpgrade(job);
            NStats.EventCommit();
        }

        public void RefreshJobs(UIEventListener.VoidDelegate OnCompleteJob, UIEventListener.VoidDelegate OnBoostJob, UIEventListener.VoidDelegate OnUpgrade)
        {
            // This first pass hides every slot's buttons and selection and, during an upgrade,
            // every slot except the middle one.
            for (var i = 0; i < PotionProduction.MAX_SLOTS; ++i)
            {
                var slot = ("slot" + (i + 1));
                var job_object = root.GetChild(slot);
                var slot_active = !craft_prod.is_upgrading || (i == GetUpgradeJobSlot());

                job_object.SetActive(slot_active);
                var boost_btn = root.GetChild("slot_" + (i + 1) + "_job_btn");
                var done_btn = root.GetChild("slot_" + (i + 1) + "_take_btn");
                boost_btn.SetActive(false);
                done_btn.SetActive(false);
                job_object.GetChild("selection").SetActive(false);

                // Assigning null clears earlier listeners before OnCompleteJob is added, so
                // repeated refreshes don't stack handlers.
                UIEventListener.Get(done_btn).onClick = null;
                UIEventListener.Get(done_btn).onClick += OnCompleteJob;
            }

            if (craft_prod.is_upgrading)
            {
                var job = craft_prod.upgrade[0];
                // Slot names are one-based, hence the +1 on the zero-based middle index.
                var i = GetUpgradeJobSlot() + 1;
                var slot = ("slot" + i);
                var job_object = root.GetChild(slot);
                job_object.GetChild("txt_job_time").SetActive(true);
                root.FillItemInfo(job_object, job.product);

                var btn_boost = root.GetChild("slot_" + i + "_job_btn");
                fmt.FmtLabelNum(btn_boost.GetChild("txt_job_btn").GetComponent<UILabel>(), job.boost_cost);
                UIEventListener.Get(btn_boost).onClick = null;
                UIEventListener.Get(btn_boost).onClick += OnBoostUpgrade;
                btn_boost.SetActive(true);
                btn_boost.AddComponentOnce<IdRef>().id = job.id;
                job_object.GetChild("lock").SetActive(false);
                job_object.GetChild("mask").SetActive(false);
            }
            else
            {
                // Every slot is first cleared to an empty item, so a slot with no job keeps no
                // icon from the previous layout.
                for (var i = 0; i < craft_prod.MAX_SLOTS; ++i)
                {
                    var slot = ("slot" + (i + 1));
                    var job_object = root.GetChild(slot);
                    job_object.GetChild("txt_job_time").SetActive(false);
                    job_object.GetChild("mask").SetActive(false);
                    job_object.GetChild("icon").collider.enabled = false; 

                    root.FillItemInfo(job_object, new InventoryItem());

                    // Removing before adding keeps exactly one OnCompleteJob on each icon and take
                    // button across refreshes.
                    UIEventListener.Get(job_object.GetChild("icon")).onClick -= OnCompleteJob;
                    UIEventListener.Get(job_object.GetChild("icon")).onClick += OnCompleteJob;
                    job_object.GetChild("lock").SetActive(false);
                    job_object.GetChild("mask").SetActive(false);
                    job_object.GetChild("selection").SetActive(false);

                    var boost_btn = root.GetChild("slot_" + (i + 1) + "_job_btn");
                    var done_btn = root.GetChild("slot_" + (i + 1) + "_take_btn");
                    done_btn.GetChild("txt_job_btn").GetComponent<UILabel>().text = L.T("Take");
                    UIEventListener.Get(done_btn).onClick -= OnCompleteJob;
                    UIEventListener.Get(done_btn).onClick += OnCompleteJob;
                    boost_btn.SetActive(false);
                    done_btn.SetActive(false);
                }

                // Jobs fill the slots from the first, in list order. A ready job shows its
                // selection and take button, while a running one keeps its mask.
                for (var i = 0; i < craft_prod.jobs.Count; ++i)
                {
                    var job = craft_prod.jobs[i];
                    var slot = ("slot" + (i + 1));
                    var job_object = root.GetChild(slot);
                    job_object.GetChild("txt_job_time").SetActive(true);
                    root.FillItemInfo(job_object, job.product);

                    var btn_boost = root.GetChild("slot_" + (i + 1) + "_job_btn");
                    fmt.FmtLabelNum(btn_boost.GetChild("txt_job_btn").GetComponent<UILabel>(), job.boost_cost);
                    var boost_btn = root.GetChild("slot_" + (i + 1) + "_job_btn");
                    UIEventListener.Get(boost_btn).onClick = null;
                    UIEventListener.Get(boost_btn).onClick += OnBoostJob;
                    boost_btn.SetActive(true);
                    btn_boost.AddComponentOnce<IdRef>().id = job.id;
                    // The slot object carries the job id, as do its boost and take buttons.
                    job_object.AddComponentOnce<IdRef>().id = job.id;
                    if (job.ready)
                    {
                        job_object.GetChild("mask").SetActive(false);
                        job_object.GetChild("selection").SetActive(true);
                        var done_btn = root.GetChild("slot_" + (i + 1) + "_take_btn");
                        done_btn.SetActive(true);
                        done_btn.AddComponentOnce<IdRef>().id = job.id;
                    }
                    else
                    {
                        job_object.GetChild("mask").SetActive(true);
                    }
                }

                // Each slot counted by UpgradeSlotsCount follows the TOTAL_SLOTS regular ones and
                // is shown locked, with a price. For example, with TOTAL_SLOTS 3 and a count of 1,
                // slot4 is used and its button id is 3, its zero-based index.
                var slots_bought = craft_prod.UpgradeSlotsCount();
                for (var i = 0; i < slots_bought; ++i)
                {
                    var j = craft_prod.TOTAL_SLOTS + i + 1;
                    var btn_boost = root.GetChild("slot_" + j + "_job_btn");
                    fmt.FmtLabelNum(btn_boost.GetChild("txt_job_btn").GetComponent<UILabel>(), CostCalc.GetUpgradeExtraSlotPrice());
                    UIEventListener.Get(btn_boost).onClick = null;
                    UIEventListener.Get(btn_boost).onClick += OnUpgrade;
                    btn_boost.SetActive(true);
                    btn_boost.AddComponentOnce<IdRef>().id = (uint)(j - 1);
                    var slot = ("slot" + j);
                    var job_object = root.GetChild(slot);
                    job_object.GetChild("lock").SetActive(true);
                    job_object.GetChild("mask").SetActive(true);
                }
            }
        }
    }
}
