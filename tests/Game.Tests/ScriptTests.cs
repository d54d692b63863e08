/*
 * Checks that script configs survive a MessagePack round trip and then run as behaviour-tree
 * nodes. ReadBack writes every config into one stream and reads them back in the same order. Run
 * wraps the result in a sequence with Script.MakeSequence, adds it to the AI under the fixed ID
 * and ticks one engine frame. Each test calls Agent first: it resets the engine, registers the
 * script executors and binds a Memory to the AI's brain memory, which is where the asserted
 * variables are read. The last two tests use TestGame.Start instead and work on the player unit's
 * own AI and memory.
 */
using System.Collections.Generic;
using System.IO;
using BH;
using game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Script configs written and read back as a proto's script list, built through Script.Make and
	/// ticked by an AI component on the engine stand-in's frames.
	/// </summary>
	public class ScriptTests
	{
		/// <summary>
		/// Every tree in these tests is added and queried under this one key.
		/// </summary>
		const int ID = 7;

		/// <summary>
		/// All configs are written before any is read, so the reader meets them back to back and
		/// reads exactly as many as were written; err is checked after each read so a failure
		/// points at the config that broke.
		/// </summary>
		static List<ScriptBase> ReadBack(params ScriptBase[] confs)
		{
			var stream = new MemoryStream();
			var writer = new MsgPackDataWriter(stream);
			foreach (var c in confs)
				Assert.Equal(MetaIoError.SUCCESS, MetaHelper.writeGeneric(writer, c));
			// Rewinds the stream, or the reader would start at the end of what was just written.
			stream.Position = 0;
			var reader = new MsgPackDataReader(stream);
			var list = new List<ScriptBase>();
			var err = MetaIoError.SUCCESS;
			foreach (var c in confs)
			{
				list.Add((ScriptBase)MetaHelper.readGeneric(reader, ref err));
				Assert.Equal(MetaIoError.SUCCESS, err);
			}
			return list;
		}

		/// <summary>
		/// Children keep the given order, which the tests rely on for SEQ, PRIO and EACH.
		/// </summary>
		static T Comp<T>(params ScriptBase[] children) where T : ScriptComposite, new()
		{
			var c = new T();
			c.children.AddRange(children);
			return c;
		}

		static ConfVarName Var(string name)
		{
			return new ConfVarName { s = name };
		}

		static Script_ArraySet ArraySet(string arr, params string[] strs)
		{
			var c = new Script_ArraySet { arr = Var(arr) };
			c.strs.AddRange(strs);
			return c;
		}

		/// <summary>
		/// An equality check of a variable against a number; on a variable never set, the tests
		/// below show it failing.
		/// </summary>
		static Script_CheckVar VarIs(string name, float value)
		{
			return new Script_CheckVar { name = Var(name), value = value, op = EnumCompareOp.EQ };
		}

		/// <summary>An agent set up as Unit.Init does it: an AI, and a Memory on the brain's scope.</summary>
		static AI Agent(out Memory memory)
		{
			// Reset drops the previous test's objects, and RegisterAll must run before Script.Make
			// can find an executor for a config.
			Engine.Reset();
			Script.RegisterAll();
			var go = new GameObject("agent");
			var ai = go.AddComponent<AI>();
			memory = go.AddComponent<Memory>();
			// Links the component to the brain's memory, so variables written by the nodes can be
			// read back through memory.
			memory.Init(ai.brain.memory);
			return ai;
		}

		static BehaviorTreeNode Run(AI ai, params ScriptBase[] confs)
		{
			var node = Script.MakeSequence(ReadBack(confs));
			ai.AddUnique(node, ID);
			Engine.Frame();
			return node;
		}

		[Fact]
		public void SeqSetsVarThenStopsAtFailure()
		{
			Memory mem;
			var ai = Agent(out mem);
			// A becomes ["x", "y"]; index 1 gives "y", which is stored in V.
			var node = Run(ai, ArraySet("A", "x", "y"), new Script_ArrayGet { arr = Var("A"), idx = 1, var = Var("V") });
			Assert.False(ai.IsRunning(ID));
			Assert.Equal(BHS.SUCCESS, node.getExecuteStatus());
			Assert.Equal("y", mem.Get(new VarName("V")).s);

			// A still holds two entries from the first run, so index 5 fails; the sequence stops
			// there, leaving W and B unset.
			node = Run(ai, Comp<Script_SEQ>(
				new Script_ArrayGet { arr = Var("A"), idx = 5, var = Var("W") },
				ArraySet("B", "b")));
			Assert.Equal(BHS.FAILURE, node.getExecuteStatus());
			Assert.False(mem.IsSet(new VarName("W")));
			Assert.False(mem.IsSet(new VarName("B")));
		}

		[Fact]
		public void PrioFallsThroughFailedChild()
		{
			Memory mem;
			var ai = Agent(out mem);
			// N is never set, so the check fails and PRIO moves on to the next child, which sets C
			// and succeeds.
			var node = Run(ai, Comp<Script_PRIO>(VarIs("N", 1), ArraySet("C", "c")));
			Assert.Equal(BHS.SUCCESS, node.getExecuteStatus());
			Assert.True(mem.IsSet(new VarName("C")));

			// Both children fail, so PRIO has nothing left to try and fails too.
			node = Run(ai, Comp<Script_PRIO>(new Script_FAILURE(), VarIs("N", 1)));
			Assert.Equal(BHS.FAILURE, node.getExecuteStatus());
		}

		[Fact]
		public void ParalAllRunsChildrenUntilAllSucceedOrOneFails()
		{
			Memory mem;
			var ai = Agent(out mem);
			// The array is set on the first frame while the wait keeps the tree running; the wait
			// has ended by ten frames later.
			var node = Run(ai, Comp<Script_PARAL_ALL>(new Script_Wait { ms = 100 }, ArraySet("D", "d")));
			Assert.True(ai.IsRunning(ID));
			Assert.True(mem.IsSet(new VarName("D")));
			Engine.Frames(10);
			Assert.False(ai.IsRunning(ID));
			Assert.Equal(BHS.SUCCESS, node.getExecuteStatus());

			// A child still running does not keep the tree alive once a sibling fails.
			node = Run(ai, Comp<Script_PARAL_ALL>(new Script_RUNNING(), new Script_FAILURE()));
			Assert.False(ai.IsRunning(ID));
			Assert.Equal(BHS.FAILURE, node.getExecuteStatus());
		}

		[Fact]
		public void EachGoesPastFailureUntilRunning_DeferRunsAsItsSequenceEnds()
		{
			Memory mem;
			var ai = Agent(out mem);
			// EACH passes the failure, sets G, then stops at the running child, so H is not set
			// yet.
			Run(ai, Comp<Script_EACH>(new Script_FAILURE(), ArraySet("G", "g"), new Script_RUNNING(), ArraySet("H", "h")));
			Assert.True(ai.IsRunning(ID));
			Assert.True(mem.IsSet(new VarName("G")));
			Assert.False(mem.IsSet(new VarName("H")));

			// The deferred child does not run on the first frame; it runs only once the sequence
			// ends after the wait.
			Run(ai, Comp<Script_DEFER>(ArraySet("I", "i")), new Script_Wait { ms = 100 });
			Assert.False(mem.IsSet(new VarName("I")));
			Engine.Frames(10);
			Assert.False(ai.IsRunning(ID));
			Assert.True(mem.IsSet(new VarName("I")));
		}

		[Fact]
		public void WhileNotAndMonitorFailureRunUntilConditionHolds_EachEndsWithItsOwnStatus()
		{
			Memory mem;
			var ai = Agent(out mem);
			// Each config is paired with the status it must end with. STOP goes back to 0 at the
			// start of each pass because the pass before left it at 1.
			foreach (var (conf, end) in new (ScriptBase, BHS)[] {
				(Comp<Script_WHILE>(Comp<Script_NOT>(VarIs("STOP", 1)), new Script_RUNNING()), BHS.SUCCESS),
				(Comp<Script_MONITOR_FAILURE>(Comp<Script_NOT>(VarIs("STOP", 1))), BHS.FAILURE),
				(Comp<Script_MONITOR_FAILURE_>(Comp<Script_NOT>(VarIs("STOP", 1))), BHS.SUCCESS) })
			{
				mem.Set(new VarName("STOP"), 0);
				var node = Run(ai, conf);
				Engine.Frames(3);
				Assert.True(ai.IsRunning(ID));
				mem.Set(new VarName("STOP"), 1);
				Engine.Frame();
				Assert.False(ai.IsRunning(ID));
				Assert.Equal(end, node.getExecuteStatus());
			}
		}

		[Fact]
		public void WaitEndsAfterItsTime()
		{
			Memory mem;
			var ai = Agent(out mem);
			// A 200 ms wait is still running after 3 frames and has ended after 9; only then does
			// the array get set.
			Run(ai, new Script_Wait { ms = 200 }, ArraySet("E", "e"));
			Assert.True(ai.IsRunning(ID));
			Assert.False(mem.IsSet(new VarName("E")));
			Engine.Frames(3);
			Assert.True(ai.IsRunning(ID));
			Engine.Frames(6);
			Assert.False(ai.IsRunning(ID));
			Assert.True(mem.IsSet(new VarName("E")));
		}

		[Fact]
		public void CopiedConfigFindsItsExecutorAndUnknownConfigIsNoCrash()
		{
			Memory mem;
			var ai = Agent(out mem);
			var copy = new Script_SEQ();
			// The copy's child is still a Script_ArraySet, so Make finds its executor.
			copy.copyFrom(Comp<Script_SEQ>(ArraySet("F", "f"), new Script_FAILURE()));
			Assert.IsType<Script_ArraySet>(copy.children[0]);
			var node = Script.Make(copy);
			ai.AddUnique(node, ID);
			Engine.Frame();
			Assert.Equal(BHS.FAILURE, node.getExecuteStatus());
			// ArraySet stores an array value, so the string is read through .a[0], unlike
			// ArrayGet's plain .s.
			Assert.Equal("f", mem.Get(new VarName("F")).a[0].s);

			// A config with no executor gives null instead of throwing.
			Assert.Null(Script.Make(new Script_EventFire()));
		}

		// a unit that has no target yet: the check of its target in the hit area fails, no crash
		[Fact]
		public void TargetInHitAreaFailsWhileTheUnitHasNoTarget()
		{
			TestGame.Start();
			var check = new Script_TargetLocatedInHitArea();
			check.reset();
			check.target.type = EnumTargetType.TARGET;
			check.radius = 2;
			// The check goes through the round trip, so its target and radius settings must
			// survive serialization.
			var node = Script.MakeSequence(ReadBack(check));
			G.self.player.ai.AddUnique(node, ID);
			Engine.Frame();
			Assert.Equal(BHS.FAILURE, node.getExecuteStatus());
		}

		// a wander of radius 0 (a unit kept on its spot) gives the spot itself, and its search ends
		[Fact]
		public void WanderPosOfRadiusZeroEndsAtTheCentre()
		{
			TestGame.Start();
			var wander = new Script_GetWanderPos();
			wander.reset();
			wander.radius = 0;
			wander.var = Var("W");
			var node = (Node_Script_GetWanderPos)Script.Make(ReadBack(wander)[0]);
			Unit player = G.self.player;
			// Run on a worker thread and bounded by Wait(5000), so a search that never ends fails
			// the test instead of hanging it.
			var run = System.Threading.Tasks.Task.Run(() => node.execute(player.gameObject));
			Assert.True(run.Wait(5000));
			Assert.Equal(BHS.SUCCESS, run.Result);
			Assert.Equal(player.transform.position, player.memory.Get(new VarName("W")).v3);
		}
	}
}
