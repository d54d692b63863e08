using UnityEngine;
using Xunit;
using game;

/// <summary>
/// G's world input as the host's touch and drag give it: a press and release at the screen point
/// where the world camera sees the target.
/// </summary>
public class WorldInputTests {
	internal static void Tap(Vector3 world) {
		Vector3 screen = G.self.wcamera.camera.WorldToScreenPoint(world);
		Engine.Touch(screen, screen);
	}

	static void EnterDungeon() {
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		G.self.TryGoToLocation(level);
		for (int i = 0; i < 300 && !(G.self.curr_loc_id == level && G.self.units.Count == 2); i++) {
			Engine.Frame();
		}
	}

	// a ground tap: the hero walks there (GoTo, the move branch of his script), GO_POS is raised and
	// the request for input is answered
	[Fact]
	public void GroundTap_WalksTheHero() {
		TestGame.Start();
		Assert.True(G.self.wcamera.Ready());
		var got = UserInteractionType.NONE;
		G.self.OnUserInteraction += e => got = e.type;
		G.self.user_input_req.active = true;
		Tap(new Vector3(8f, 0f, -5f));
		Engine.Frames(60);
		Assert.Equal(UserInteractionType.GO_POS, got);
		Assert.False(G.self.user_input_req.active);
		Assert.InRange(G.self.player.transform.position.x, 7f, 9f);
	}

	// a tap on the level's monster where it spawns (beside the hero, not on his spot) marks it tapped
	// and makes it the hero's chosen target
	[Fact]
	public void MonsterTap_AttacksIt() {
		TestGame.Start();
		EnterDungeon();
		Unit monster = G.self.units.Find(u => u != G.self.player);
		Tap(monster.sel_capsule.bounds.center);
		Assert.Equal(Time.frameCount, monster.tap_frame);
		Assert.Same(monster, G.self.player.combat.target);
		Assert.True(G.self.player.combat.target_is_foreground);
	}

	// a tapped monster out of the hero's reach: he walks to the spot Combat finds beside it and hits it
	[Fact]
	public void FarMonsterTap_TheHeroWalksToIt() {
		TestGame.Start();
		EnterDungeon();
		Unit monster = G.self.units.Find(u => u != G.self.player);
		monster.transform.position = new Vector3(1.5f, 0f, -5f);
		float hp = monster.combat.GetHPPercent();
		Tap(monster.sel_capsule.bounds.center);
		Engine.Frames(120);
		Assert.True(G.self.player.combat.CanAttack(monster, false));
		Assert.True(monster.combat.GetHPPercent() < hp);
	}

	// a tap on a chest opens it (Interact: it is no longer interactive, its onInteract runs)
	[Fact]
	public void ChestTap_OpensIt() {
		TestGame.Start();
		var proto = new ProtoChest();
		proto.script.Add(new Script_WaitNextFrame());
		var go = new GameObject("chest");
		go.AddComponent<BoxCollider>();
		Chest chest = go.AddComponent<Chest>();
		chest.Init(proto);
		chest.transform.position = new Vector3(3f, 0.5f, -7f);
		G.self.chests.Add(chest);
		bool opened = false;
		chest.onInteract += () => opened = true;
		Tap(chest.transform.position);
		Assert.True(opened);
		Assert.False(chest.is_interactive);
	}

	// a drag scrolls the camera along its path the other way (the ground under the finger stays
	// under it), raises SCROLL_CAM, and its end lets the camera go
	[Fact]
	public void Drag_ScrollsTheCamera() {
		TestGame.Start();
		EnterDungeon();
		var got = UserInteractionType.NONE;
		G.self.OnUserInteraction += e => got = e.type;
		float x = G.self.wcamera.transform.position.x;
		var middle = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.Touch(middle, middle + new Vector3(-200f, 0f, 0f));
		Assert.True(G.self.wcamera.transform.position.x > x + 3f);
		Assert.Equal(UserInteractionType.SCROLL_CAM, got);
		Assert.False(G.self.wcamera.dragged);
	}

	// the camera sentinel beside the hero's script: a drag away from his goal stops his walk
	// (SCROLL_CAM), a ground tap beyond him refocuses the camera on him (GO_POS)
	[Fact]
	public void DragThenGroundTap_TheSentinelStopsAndRefocuses() {
		TestGame.Start();
		Character hero = G.self.player;
		Tap(new Vector3(8f, 0f, -5f));
		Engine.Frames(3);
		var middle = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Engine.Touch(middle, middle + new Vector3(200f, 0f, 0f));
		Engine.Frames(60);
		Assert.InRange(hero.transform.position.x, 5f, 6.5f);
		float x = G.self.wcamera.transform.position.x;
		Tap(new Vector3(8f, 0f, -5f));
		Engine.Frames(60);
		Assert.True(G.self.wcamera.transform.position.x > x + 3f);
	}

	// a touch over an exclusive window (its background takes the screen) doesn't reach the world
	[Fact]
	public void TouchOverExclusiveWindow_StaysInTheUI() {
		TestGame.Start();
		UI.Open<EquipmentUI>();
		Engine.Frame();
		Vector3 was = G.self.player.transform.position;
		Tap(new Vector3(8f, 0f, -5f));
		Engine.Frames(30);
		Assert.Equal(was, G.self.player.transform.position);
		UI.Close<EquipmentUI>();
	}
}
