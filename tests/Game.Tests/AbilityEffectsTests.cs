using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The gems' abilities hurt the monster more than a plain hit, an upgraded gem more; Reckless
/// strike's bleeding, a status effect that ends.
/// </summary>
public class AbilityEffectsTests {
	const string RECKLESS = "@item/gem/reckless_strike/reckless_strike_A";
	const string BOW = "@item/weapon/bow/short_bow/1";

	// A new hero with the gem (at that level) in his first slot and the weapon it suits, in Farmlands: once he
	// has hit the monster, a tap on the HUD's slot; the health it lost in the next 24 frames (the ability's
	// hits, and one plain hit at most: he hits once a second).
	static uint Tap(string gem, int level, string weapon, out Unit dummy) {
		TestGame.Start();
		if (weapon != null) {
			G.self.player.equipment.Equip(InventoryItem.Make(G.conf.ValidID(weapon), 1));
		}
		InventoryItem item = InventoryItem.Make(G.conf.ValidID(gem), 1);
		item.level = level;
		G.self.player.abilities.EquipUnsafe(item, -1, Abilities.GuessCategory(item.proto));
		DungeonTests.EnterFarmlands();
		Unit monster = dummy = G.self.units.Find(u => u.proto.strid == "@unit/test/dummy");
		DungeonTests.FramesUntil(() => monster.combat.HP < monster.combat.HP_MAX);
		uint hp = dummy.combat.HP;
		Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("slots/slot1")));
		Engine.Frames(24);
		return hp - dummy.combat.HP;
	}

	// each ability takes more than two of the hero's plain hits at their most, the upgraded gem's more still
	[Fact]
	public void Abilities_HurtMoreThanAPlainHit_UpgradedGemMore() {
		Unit dummy;
		uint strike = Tap(RECKLESS, 0, null, out dummy);
		Assert.True(strike > 2 * G.self.player.combat.GetAttackDamage().max);
		Assert.True(Tap(RECKLESS, 1, null, out dummy) > strike);
		Assert.True(Tap("@item/gem/critical_shot/critical_shot_A", 0, BOW, out dummy) > 2 * G.self.player.combat.GetAttackDamage().max);
		Assert.True(Tap("@item/gem/arrow_barrage/arrow_barrage_A", 0, BOW, out dummy) > 2 * G.self.player.combat.GetAttackDamage().max);
	}

	// Reckless strike makes the monster bleed (hits smaller than the hero's, a second apart; the hero
	// walked off); the bleeding ends after its 3 seconds, and its hits with it
	[Fact]
	public void StatusEffect_BleedingHurtsForItsSecondsThenEnds() {
		Unit dummy;
		Tap(RECKLESS, 0, null, out dummy);
		Assert.True(dummy.stat_effects.IsActive(EnumStatusEffect.BLEEDING));
		int ticks = 0, frames = 24;
		dummy.OnDamage += d => { if (d.value < G.self.player.combat.GetAttackDamage().min) { ticks++; } };
		G.self.player.SetGoPos(new Vector3(0, 0, -5));
		for (; dummy.stat_effects.IsActive(EnumStatusEffect.BLEEDING) && frames < 120; frames++) {
			Engine.Frame();
		}
		Assert.InRange(frames * Engine.FixedStep, 2.9f, 3.1f);
		Assert.InRange(ticks, 2, 3);
		int bled = ticks;
		Engine.Frames(60);
		Assert.Equal(bled, ticks);
	}

	// a unit's tweak that only lessens an effect (its immunity time left at -1, "keep the config's") still
	// lets the effect land; one marked immune does not
	[Fact]
	public void StatusEffect_TweakedOnlyInReduction_StillLands() {
		TestGame.Start();
		DungeonTests.EnterFarmlands();
		Unit dummy = G.self.units.Find(u => u.proto.strid == "@unit/test/dummy");
		var tweak = new ConfStatusEffectTweak { effect = EnumStatusEffect.BLEEDING, reduction = 0.5f };
		dummy.stat_effects.SetTweaks(new[] { tweak });
		Assert.Equal(StatusEffectResult.OK, dummy.stat_effects.Apply(EnumStatusEffect.BLEEDING, 3f));
		tweak.immune = 1;
		Assert.Equal(StatusEffectResult.IMMUNE, dummy.stat_effects.Apply(EnumStatusEffect.BLEEDING, 3f));
	}
}
