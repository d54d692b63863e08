/*
 * Builds an in-game debug panel from a grid of buttons, each made by cloning one template button,
 * and holds helpers that those buttons call. Start grabs the template first, lays out the
 * developer rows, then shifts the template down and lays out the tester rows before hiding it.
 * DbgButton must therefore only run after tpl and wtpl are set. While the window is open the game
 * runs at G.time_scale 0.05, and OnRelease puts it back to 1. RewindToArena is a coroutine that
 * kills enemies and walks the player forward each frame until the next arena is reached, guarded
 * by the in_next_arena flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public class DebugUI : UIWindow<DebugUI>
    {
        public static readonly string[] PREFABS =
        {
            "debug_screen"
        };

        public static bool show_hp = false;
        public static bool disable_coloring = false;

        /// <summary>
        /// True while a RewindToArena coroutine is running; the Next Arena button checks it so a
        /// second coroutine is not started on top of the first.
        /// </summary>
        private bool in_next_arena = false;

        /// <summary>
        /// Template button that every DbgButton call clones and measures against; Start moves it
        /// between the two button groups, so clone positions depend on where it sits at the time of
        /// the call.
        /// </summary>
        private GameObject tpl;
        private UIWidget wtpl;
        private GameObject lang_btn = null;

        /// <summary>
        /// Cache of objects found by the first Toggle Coloring press; it stays null until then and
        /// is never rebuilt, so objects created later are not included.
        /// </summary>
        public static List<GameObject> colored_objects = null;

        private static void AIDump(BehaviorTreeNode node, UnityEngine.Object agent, bool only_running, int level = 0, bool is_term = true)
        {

        }

        /// <summary>
        /// Returns a one-line-per-node text of a behavior tree, depth first, by recursing into
        /// BehaviorTreeInternalNode children. The prefix is level underscores, then a backtick for
        /// the last child or a bar otherwise, then a dash. For example, the last child at level 2
        /// gets "__`-".
        /// </summary>
        public static string AIDumpToStr(BehaviorTreeNode node, UnityEngine.Object agent, bool only_running, int level = 0, bool is_term = true)
        {
            string name = node.GetType().Name;
            name = name.Replace("Node_Script_", string.Empty);
            BHS status = node.getStatus();
            String tabs = new string('_', level);
            tabs = tabs + ((is_term) ? "`" : "|");
            tabs = tabs + "-";
            // The status is added in parentheses only when it isn't INVALID, and the node's own
            // inspect text for this agent is appended last.
            String node_dump = tabs + name + ((status == BHS.INVALID) ? " " : " (" + status + ") ") + node.inspect(agent);

            // With only_running set, a node that isn't RUNNING still gets its own line, but its
            // whole subtree is left out.
            if (!only_running || (only_running && status == BHS.RUNNING))
            {
                var internal_node = node as BehaviorTreeInternalNode;
                if (internal_node != null)
                {
                    for (int i = 0; i < internal_node.children.Count; i++)
                    {
                        var child = internal_node.children[i];
                        // The is_term flag is true only for the final child, which is what selects
                        // the backtick in the child's prefix.
                        node_dump += AIDumpToStr(child, agent, only_running, level + 1, (i == internal_node.children.Count - 1));
                    }
                }
            }

            return node_dump;
        }

        private void Start()
        {
            // Slows the game to 5% speed while the panel is open; OnRelease restores it to 1.
            G.time_scale = 0.05f;
            // A high panel depth keeps the debug buttons drawn above the other UI panels.
            gameObject.GetComponent<UIPanel>().depth = 1100;
            tpl = GetChild("end_level_btn");
            wtpl = tpl.GetComponent<UIWidget>();
            // The developer rows use rows 1 to 5 below the template. After the shift of 8 heights,
            // tester row 1 sits 9 rows below the template's first spot, and the tester's row 7
            // lands at 15.
            GameIsDevButtons();
            // The tester's buttons go below the developer's rows.
            tpl.transform.localPosition -= new Vector3(0, 8 * wtpl.height);
            GameIsTestReleaseButtons();
            // The template is hidden only after all clones are made, so the clones keep the active
            // state it had when they were copied.
            tpl.SetActive(false);
        }

        public static void Equip(EnumWeaponType weapon_type)
        {
            // Hands the weapon type to the player, who builds the whole kit for it.
            G.self.player.GenerateEquipment(weapon_type);
        }

        /// <summary>
        /// Replaces the player's equipment with the items of one configured set. Each item is
        /// spawned one at a time at the player's current xp level.
        /// </summary>
        public static void EquipSet(uint proto_id)
        {
            ProtoEquipSet proto = G.conf.Get<ProtoEquipSet>(proto_id);
            List<DataItem> equip_data_list = new List<DataItem>();
            for (int i = 0; i < proto.items.Count; i++)
            {
                InventoryItem inv = LootSpawn.Spawn(proto.items[i], 1, (uint)G.self.player.xp.level, 0);
                DataItem data = inv.ToData();
                // Every entry gets list set to 1 before the whole list goes to equipment.Load in a
                // single call.
                data.list = 1;
                equip_data_list.Add(data);
            }

            G.self.player.equipment.Load(equip_data_list);
        }

        private void GameIsTestReleaseButtons()
        {
            // i is the row and j the column; each DbgButton call advances j, and the pair "++i; j
            // = 0" starts a new row.
            int i = 1;
            int j = 0;

            // add level
            DbgButton(j++, i, "Level Up", (go) =>
            {
                // The level rises only while it is below 60; for example, 59 becomes 60, and a
                // press at 60 does nothing.
                if (G.self.player.xp.level < 60)
                {
                    G.self.player.xp.ForceLevel((uint)G.self.player.xp.level + 1);
                }
            });

            // add gold
            DbgButton(j++, i, "+10000 Gold", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.GOLD, 10000));
            });

            // add mana
            DbgButton(j++, i, "+1000 Mana", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.MANA, 1000));
            });

            // add gems
            DbgButton(j++, i, "+1000 Gems", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.RUBY, 1000));
            });

            // unlock all locations
            DbgButton(j++, i, "All locs", (go) =>
            {
                // This is a toggle on a static flag, so a second press undoes the first.
                MapUI.unlock_all = !MapUI.unlock_all;
            });


            DbgButton(j++, i, "All features", (go) =>
            {
                // Turns the nodes of a standalone script into one sequence node and hands it to
                // the game's own AI to run.
                List<ScriptBase> nodes = G.conf.Get<ConfStandaloneScript>("@script/show_all_npcs").nodes;
                BehaviorTreeNode seq = Script.MakeSequence(nodes);
                G.self.ai.Add(seq);
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Warrior Equip", (go) =>
            {
                Equip(EnumWeaponType.ONE_HAND);
            });

            DbgButton(j++, i, "Archer Equip", (go) =>
            {
                Equip(EnumWeaponType.BOW);
            });

            DbgButton(j++, i, "Wizard Equip", (go) =>
            {
                Equip(EnumWeaponType.WAND);
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Set1", (go) =>
            {
                EquipSet(39615);
            });

            DbgButton(j++, i, "Set2", (go) =>
            {
                EquipSet(157081861);
            });

            DbgButton(j++, i, "Set3", (go) =>
            {
                EquipSet(71502103);
            });

            DbgButton(j++, i, "Set4", (go) =>
            {
                EquipSet(143617934);
            });

            DbgButton(j++, i, "Set5", (go) =>
            {
                EquipSet(165546818);
            });

            DbgButton(j++, i, "Set6", (go) =>
            {
                EquipSet(261651117);
            });

            DbgButton(j++, i, "Set7", (go) =>
            {
                EquipSet(102342634);
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Set8", (go) =>
            {
                EquipSet(152986375);
            });

            DbgButton(j++, i, "Set9", (go) =>
            {
                EquipSet(155570125);
            });

            DbgButton(j++, i, "Starter Pack", (go) =>
            {
                // The offer id serves both to check whether the offer is active and as the key
                // passed to AddUnique.
                uint id = G.conf.ValidID("@script/offer/starter_pack");

                if (SpecialOffers.IsActive(id))
                {
                    // An active offer is simply opened; otherwise the forcing script is queued to
                    // run through the game AI.
                    UI.Open<StarterPackUI>();
                }
                else
                {
                    List<ScriptBase> nodes = G.conf.Get<ConfStandaloneScript>("@script/force_starter_pack").nodes;
                    BehaviorTreeNode seq = Script.MakeSequence(nodes);
                    G.self.ai.AddUnique(seq, (int)id);
                }


            });

            AddChangeCurrencyButton(j++, i);

            ++i;
            j = 0;

            // The handler reads the lang_btn field, which holds this button's return value before
            // any click can fire, and uses it to relabel the button after each language switch.
            lang_btn = DbgButton(j++, i, "Lang " + L.language.ToString(), new UIEventListener.VoidDelegate((go) =>
            {
                L.SwitchToNextLanguage();
                lang_btn.GetChild("txt_end_level").SetText("Lang " + L.language.ToString());
            }));

            DbgButton(j++, i, "Next Arena", new UIEventListener.VoidDelegate((go) =>
            {
                if (!in_next_arena)
                {
                    // The coroutine runs on G.self rather than on this window, and its target is
                    // fixed at press time as the current arena plus one.
                    G.self.StartCoroutine(RewindToArena(G.self.arena_num + 1));
                }
            }));

            // Adding 2 skips a row, so RESET GAME stands apart from the other buttons.
            i = i + 2;
            j = 0;

            DbgButton(j++, i, "RESET GAME", (go) =>
            {
                // The game state is reset first, and then the application quits.
                G.ResetGame();
                Application.Quit();
            });
        }

        /// <summary>
        /// Kills every targetable enemy by giving it a PURE hit of 10,000,000 damage, with min and
        /// max equal. Bosses are skipped only when kill_boss is false.
        /// </summary>
        public static void KillUnits(bool kill_boss = true)
        {
            for (int i = 0; i < G.self.units.Count; ++i)
            {
                Unit u = G.self.units[i];

                if (u.is_boss && !kill_boss) continue;

                if (u.can_be_target && u.combat.party == EnumParty.ENEMY)
                {
                    ConfRange kill_dmg;
                    kill_dmg.min = 10000000f;
                    kill_dmg.max = kill_dmg.min;

                    // Invincibility is cleared and the unit is marked targetable before the hit,
                    // so the damage is not blocked by those flags.
                    u.flags.is_invincible = 0;
                    u.MarkCanBeTarget(true);
                    u.GetHit(new HitInfo(EnumHit.PURE, kill_dmg));
                }
            }
        }

        /// <summary>
        /// Fast-forwards to target_arena at 15 times speed with the player held invincible. It
        /// stops when the flag is cleared, when the arena number reaches the target, or when a
        /// VictoryUI is open.
        /// </summary>
        System.Collections.IEnumerator RewindToArena(int target_arena)
        {
            in_next_arena = true;
            G.time_scale = 15.0f;
            G.self.player.Interrupt();
            // The player's previous invincibility value is saved so that the exit path can restore
            // it rather than simply clearing it.
            int prev_invincible = G.self.player.flags.is_invincible;
            G.self.player.flags.is_invincible = 1;

            while (true)
            {
                if (!in_next_arena) break;
                if (target_arena == G.self.arena_num) break;
                if (UI.Find<VictoryUI>() != null) break;

                // Bosses are included here because kill_boss defaults to true.
                KillUnits();

                // Outside battle, when the camera follows a path, the camera scrolls to the end of
                // that path. If the player has no current move target, it is sent to the ground
                // point at 100% of the path.
                if (!G.self.IsInBattleMode() && G.self.wcamera.path != null)
                {
                    G.self.wcamera.scroll_target = 1.0f;
                    Vector3 end_pt = G.self.wcamera.PercentToGround(1f);
                    Vector3 go_pos = Vector3.zero;

                    if (!G.self.player.GetGoPos(ref go_pos))
                    {
                        G.self.player.Interrupt();
                        G.self.player.GoTo(end_pt);
                    }
                }

                // Yielding once per frame lets the game advance between kill passes.
                yield return new WaitForEndOfFrame();
            }

            // On exit, invincibility is restored and the camera scroll is reset outside battle.
            // The speed is set to 1 and the guard flag is cleared so Next Arena can be pressed
            // again.
            G.self.player.flags.is_invincible = prev_invincible;
            if (!G.self.IsInBattleMode())
            {
                G.self.wcamera.scroll_target = -1f;
            }

            G.time_scale = 1.0f;
            in_next_arena = false;
        }

        private void GameIsDevButtons()
        {
            // The increment below makes the developer rows start at row 1.
            int i = 0;

            ++i;

            int j = 0;

            // location reset
            DbgButton(j++, i, "RESTART", (go) =>
            {
                // The current location is reloaded with restart set, and this coroutine runs on
                // the debug window itself.
                StartCoroutine(G.self.GoToLocation(G.self.curr_loc.proto.id, restart: true));
            });

            DbgButton(j++, i, "AI DUMP", (go) =>
            {
                BehaviorTreeNode node = G.self.player.ai.brain;
                // The two AI DUMP buttons differ only in only_running, and both start at the root
                // of the player's brain.
                AIDump(node, G.self.player.gameObject, only_running: false, level: 0, is_term: true);
            });

            DbgButton(j++, i, "AI DUMP2", (go) =>
            {
                BehaviorTreeNode node = G.self.player.ai.brain;
                AIDump(node, G.self.player.gameObject, only_running: true, level: 0, is_term: true);
            });

            DbgButton(j++, i, "Toggle Water", (go) =>
            {
                if (G.self.curr_loc != null)
                {
                    // The child named "water" is searched for recursively under the current
                    // location, and nothing happens if there is no location or no such child.
                    GameObject obj = G.self.curr_loc.gameObject.FindChildRecursive("water");

                    if (obj != null)
                    {
                        obj.SetActive(!obj.activeSelf);
                    }
                }
            });

            DbgButton(j++, i, "test plurals", (go) =>
            {
            });

            DbgButton(j++, i, "Invite dialog", (go) =>
            {
                UI.Open<InviteByIdUI>();
            });

            DbgButton(j++, i, "Test tapjoy evt", (go) =>
            {
                TapjoyUnity.Tapjoy.TrackEvent("Goal", 0);

                TapjoyUnity.Tapjoy.TrackEvent("Play", "Start", 1);
                TapjoyUnity.Tapjoy.TrackEvent("Play", "End", 2);

                TapjoyUnity.Tapjoy.TrackEvent(
                    "Economy",
                    "UseRuby", "ForLife", "Normal",
                    "ruby", -1, null, 0, null, 0);
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Delete prefs", (go) =>
            {
                PlayerPrefs.DeleteAll();
            });

            DbgButton(j++, i, "Dungeon max stars", (go) =>
            {
                // Marks the current dungeon as completed through its debug path.
                WorldNavigator.CurrentDungeon().DebugComplete();
            });

            DbgButton(j++, i, "Roll periodic reward", (go) =>
            {
                // Rolls the periodic reward for the tag of a test special-offer config.
                PromoEvents.RollPeriodicReward(G.conf.Get<ConfSpecialOffer>("@script/offer/event/test").tag);
            });

            DbgButton(j++, i, "Crash", (go) =>
            {
            });

            DbgButton(j++, i, "Mem crash", (go) =>
            {
                while (true)
                {
                    var p = UIWindowBase.CloneTpl(G.self.player.gameObject);
                }
            });

            // The button label reflects the player's combiner state only at build time and is not
            // refreshed after a click.
            var cc = G.self.player.gameObject.GetComponent<CharacterCombiner>();

            if (cc != null)
            {
                // For every unit that has a CharacterCombiner, its own state is flipped, so units
                // that started in different states each switch the opposite way.
                DbgButton(j++, i, "Char combine " + (!cc.enabled ? "disabled" : "enabled"), (go) =>
                {
                    for (int u_idx = 0; u_idx < G.self.units.Count; ++u_idx)
                    {
                        Unit u = G.self.units[u_idx];
                        cc = u.gameObject.GetComponent<CharacterCombiner>();

                        if (cc != null)
                        {
                            bool combine = !cc.enabled;

                            // The combiner object's own SkinnedMeshRenderer is shown only while
                            // combining, since it carries the combined mesh.
                            cc.gameObject.GetComponent<SkinnedMeshRenderer>().enabled = combine;
                            cc.enabled = combine;

                            cc.gameObject.ForeachComponentR<SkinnedMeshRenderer>((c) =>
                            {
                                var smr = c as SkinnedMeshRenderer;

                                // Renderers on objects that carry their own combiner are left
                                // alone.
                                if (smr.gameObject.GetComponent<CharacterCombiner>() != null)
                                {
                                    return;
                                }

                                // When combining, parts whose objects are inactive also get their
                                // renderers disabled. When splitting, parts whose renderers are
                                // still enabled get their objects switched back on.
                                if (combine)
                                {
                                    if (!smr.gameObject.activeSelf)
                                    {
                                        smr.enabled = false;
                                    }
                                }
                                else
                                {
                                    if (smr.enabled)
                                    {
                                        smr.gameObject.SetActive(true);
                                    }
                                }
                            });

                            if (combine)
                            {
                                // The combined mesh is rebuilt only when combining is switched on,
                                // after the parts' visibility has been set.
                                cc.Rebuild();
                            }
                        }
                    }
                });
            }

            DbgButton(j++, i, "Spawn Stranger", (go) =>
            {
                uint stranger_lvl = (uint)G.self.player.combat.level;
                // The stranger's level is at least 6, and higher player levels pass through
                // unchanged; for example, level 3 becomes 6 and level 20 stays 20.
                stranger_lvl = (uint)Mathf.Clamp(stranger_lvl, 6f, stranger_lvl);
                // The integer Random.Range excludes its max, so the id falls in 1000 to 9999 and
                // the weapon type cast comes from the values 1, 2 or 3.
                FriendInfo proto = FriendInfo.Make((uint)UnityEngine.Random.Range(1000, 10000), "Tobin", stranger_lvl, Stranger.MakeEquipment(stranger_lvl, (EnumWeaponType)UnityEngine.Random.Range(1, 4)));
                Stranger.Spawn(proto, 2);
            });

            DbgButton(j++, i, "Exception", (go) =>
            {
                UnityEngine.GameObject t = null;
                t.SetActive( true);
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Stun self", (go) =>
            {
                // Runs a standalone stun script on the player by its config path.
                G.self.player.InjectStandaloneScript("@script/stun_effect");
            });

            DbgButton(j++, i, "Level stats", (go) =>
            {
                UI.Toggle<LevelStatsUI>();
            });

            DbgButton(j++, i, "Reset achievements", (go) =>
            {
        // Achievements are reset only while the game service reports a connection.
        if (G.self.socnet.IsGameServiceConnected())
        {
        UM_GameServiceManager.instance.ResetAchievements();
        }
            });

            DbgButton(j++, i, "ALL LOCS", (go) =>
            {
                MapUI.unlock_all = !MapUI.unlock_all;
            });

            // Unlike KillUnits, this hits every enemy, bosses included, without checking
            // can_be_target or clearing invincibility.
            DbgButton(j++, i, "KILL", (go) =>
            {
                for (int u_idx = 0; u_idx < G.self.units.Count; ++u_idx)
                {
                    Unit u = G.self.units[u_idx];

                    if (u.combat.party == EnumParty.ENEMY)
                    {
                        ConfRange kill_dmg;
                        kill_dmg.min = 10000000f;
                        kill_dmg.max = kill_dmg.min;

                        u.GetHit(new HitInfo(EnumHit.PURE, kill_dmg));
                    }
                }
            });


            DbgButton(j++, i, "PROFILE", (go) =>
            {
                G.ProfileMemory();
            });

            DbgButton(j++, i, "VICTORY", (go) =>
            {
                UI.Toggle<VictoryUI>();
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "+1xp lvl", (go) =>
            {
                G.self.player.xp.AddLevels(1);
            });

            DbgButton(j++, i, "+1000 Gold", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.GOLD, 1000));
            });

            DbgButton(j++, i, "+1000 Mana", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.MANA, 1000));
            });

            DbgButton(j++, i, "+1000 Gems", (go) =>
            {
                G.self.player.inventory.AddItem(InventoryItem.Make((uint)EnumStock.RUBY, 1000));
            });

            DbgButton(j++, i, "-1000 Gold", (go) =>
            {
                uint amt = G.self.player.inventory.GetTotalAmount((uint)EnumStock.GOLD);
                // Never consumes more than the player holds; for example, a balance of 400
                // consumes 400, and 5000 consumes 1000.
                amt = amt >= 1000 ? 1000 : amt;
                G.self.player.inventory.ConsumeItem(InventoryItem.Make((uint)EnumStock.GOLD, amt));
            });

            AddChangeCurrencyButton(j++, i);

            DbgButton(j++, i, "VK INVITE/REQUEST", (go) =>
            {
                // The value switches between the two strings, and any other value becomes
                // "invite".
                if (G.self.socnet.INVITE_KIND == "invite")
                {
                    G.self.socnet.INVITE_KIND = "request";
                }
                else
                {
                    G.self.socnet.INVITE_KIND = "invite";
                }
            });

            ++i;
            j = 0;

            DbgButton(j++, i, "Goto Guild Boss", (go) =>
            {
                G.self.TryGoToLocation(245752417);
            });

            DbgButton(j++, i, "SHOW HP", (go) =>
            {
                var main = UI.Find<MainUI>();

                if (main != null)
                {
                    // The toggle is based on activeInHierarchy, so a counter hidden by an inactive
                    // parent is set active on the first press.
                    main.health_counter.gameObject.SetActive(!main.health_counter.gameObject.activeInHierarchy);
                }
            });

            DbgButton(j++, i, "Drop dbg stuff", (go) =>
            {
                ConfDebug conf = G.conf.Get<ConfDebug>("@config/debug");

                for (int i_give_item = 0; i_give_item < conf.give_items.Count; ++i_give_item)
                {
                    // Each configured item is spawned at the player's xp level and dropped at the
                    // player, with the loop index passed to DropFromInventory.
                    InventoryItem inv_item = LootSpawn.Spawn(conf.give_items[i_give_item], 1, (uint)G.self.player.xp.level);
                    Loot.DropFromInventory(G.self.player.transform, inv_item, i_give_item);
                }
            });

            DbgButton(j++, i, "RST INVENTORY", (go) =>
            {
                // The inventory is reset before it is initialized again from the upgrade config,
                // and 100 rubies are then granted through the economy reward path.
                G.self.player.inventory.Reset();
                G.self.player.inventory.Init(9, 18, 3, "@config/inventory_upgrade/player");
                Economics.Reward(EnumEventContext.ANY, EnumStock.RUBY, 100);
            });

            DbgButton(j++, i, "Toggle Lighting", (go) =>
            {
                G.self.SetLighting(!G.self.lighting);
            });

            DbgButton(j++, i, "Toggle Coloring", (go) =>
            {
                // The scene is scanned only on the first press, collecting every object whose
                // MeshRenderer material uses the HSV sprite shader.
                if (colored_objects == null)
                {
                    colored_objects = new List<GameObject>();

                    GameObject[] all_objs = GameObject.FindObjectsOfType<GameObject>();

                    foreach (var obj in all_objs)
                    {
                        var mr = obj.GetComponent<MeshRenderer>();

                        if (mr)
                        {
                            var material = mr.material;

                            if (material.shader.name == "Game/Sprite HSVShader")
                            {
                                colored_objects.Add(obj);
                            }
                        }
                    }
                }

                disable_coloring = !disable_coloring;

                foreach (var obj in colored_objects)
                {
                    var mr = obj.GetComponent<MeshRenderer>();
                    var material = mr.material;

                    // Each branch checks the current shader, so an object already in the wanted
                    // state is left as it is.
                    if (disable_coloring && material.shader.name == "Game/Sprite HSVShader")
                    {
                        material.shader = Shader.Find("Sprites/Default");
                    }
                    else if (!disable_coloring && material.shader.name != "Game/Sprite HSVShader")
                    {
                        material.shader = Shader.Find("Game/Sprite HSVShader");
                    }
                }
            });
        }

        public override void OnRelease()
        {
            // Undoes the 0.05 speed set in Start before the base release runs.
            G.time_scale = 1f;
            base.OnRelease();
        }

        /// <summary>
        /// Clones the template, sets its label, and places it at the template's position plus col
        /// widths right and row heights down; for example, with a widget of 120 by 40, column 2 and
        /// row 3 gives an offset of (240, -120).
        /// </summary>
        private GameObject DbgButton(int col, int row, string label, UIEventListener.VoidDelegate func)
        {
            GameObject m = UIWindowBase.CloneTpl(tpl);
            UILabel lbl = m.GetChild("txt_end_level").GetComponent<UILabel>();
            lbl.text = label;
            m.transform.localPosition = tpl.transform.localPosition + new Vector3(col * wtpl.width, -row * wtpl.height);
            UIWidget w = m.GetComponent<UIWidget>();
            // The clone gets new anchor points with no target set.
            w.leftAnchor = new UIRect.AnchorPoint();
            w.rightAnchor = new UIRect.AnchorPoint(1);
            w.topAnchor = new UIRect.AnchorPoint(1);
            w.bottomAnchor = new UIRect.AnchorPoint();
            // The handler is added with +=, and the clone is returned so that callers such as the
            // language button can change it later.
            UIEventListener.Get(m).onClick += func;
            return m;
        }

        private void AddChangeCurrencyButton(int i, int row)
        {
        }

        /// <summary>
        /// A behavior-tree visitor that counts ShowVFX script nodes whose status is RUNNING.
        /// </summary>
        class VFXCounter : BehaviorVisitor
        {
            public ConfPromoEvent res { get; private set; }
            /// <summary>
            /// The count starts at 0 and only grows, so one instance totals every RUNNING ShowVFX
            /// node it is shown.
            /// </summary>
            public int count = 0;

            public void push()
            {
            }

            public void pop()
            {
            }

            public void visit(BehaviorTreeNode node)
            {
                var node_go = node as Node_Script_ShowVFX;

                if (node_go != null && node_go.getStatus() == BHS.RUNNING)
                {
                    count++;
                }
            }

            public void visit(BehaviorTreeInternalNode node)
            {
            }
        }
	}
}
