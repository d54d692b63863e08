/*
 * World chest entity. Init attaches loot, AI, memory, iso and nav occupation components and puts
 * the AI to sleep. Interact wakes the AI into ES_ESCAPING and fires onInteract, and OnRelease
 * destroys the components Init created.
 */
using System;

using UnityEngine;

namespace game {
	public class Chest : EntityRoot, IReleasable
	{
		static public readonly uint TOWN_CHEST_ID = Configs.ID("@chest/chest_town");

		public ProtoChest proto { get; private set; }
		public Animator anim { get; private set; }
		public AI ai { get; private set; }
		public Memory memory { get; private set; }
		public LootItems loot { get; private set; }
		public Iso iso { get; private set; }
		public NavGridOccupation nav_guo { get; private set; }

		public uint level;
		public delegate void OnInteract();
		public OnInteract onInteract;

		public bool is_interactive { get { return ai.state == EnumScriptState.ES_SLEEPING || ai.state == EnumScriptState.ES_INITIAL; } }

		public uint ntag;

        public bool is_discoverable = true;

		public void Init( ProtoChest _proto )
		{
			proto = _proto;
			anim = GetComponent<Animator>();
			loot = NewComponent<LootItems>();
			ai = NewComponent<AI>();
			ai.Init( proto.script );
			ai.state = EnumScriptState.ES_SLEEPING;

			// Created after the AI because it is initialised from ai.brain.memory.
			memory = NewComponent<Memory>();
			memory.Init( ai.brain.memory );

			iso = NewComponent<Iso>();
			nav_guo = NewComponent<NavGridOccupation>();
			nav_guo.bounds_coeff = 1.6f;
			nav_guo.dist_threshold = 1f;
			nav_guo.make_unwalkable = true;

            //for tutorial: tip to open chest at first spot on the world
            if (this.proto.id != TOWN_CHEST_ID && this.is_discoverable)
                this.onInteract += () => {
                    // is_discoverable is read only during Init, so changing it later neither adds
                    // nor removes this counter. The counter increments on every accepted
                    // interaction.
                    G.self.pmemory.Add( new VarName("TUTORIAL_CHEST_HINTS_COUNT"), 1 );
                };
		}

		public override void OnRelease()
		{
			Destruct( loot );
			Destruct( ai );
			Destruct( memory );
			Destruct( iso );
			Destruct( nav_guo );
		}

		//called by clicking
		public void Interact()
		{
			// is_interactive holds only in ES_SLEEPING or ES_INITIAL, so once this sets
			// ES_ESCAPING, later clicks are ignored until the AI state changes back.
			if( !is_interactive )
				return;

			ai.state = EnumScriptState.ES_ESCAPING;

			if( onInteract != null )
				onInteract();
		}
	}
}
