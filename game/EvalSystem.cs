using System.Collections.Generic;
using UnityEngine;

namespace game {
	/// <summary>
	/// Runs the small stack programs of script configs (a list of ConfEvalOpcode). Operand
	/// opcodes push a value: a number (argf), a string (arg), or a variable named arg from the
	/// agent's memory or the game's global memory. The others pop their operands and push the
	/// result; comparisons and logic push 1 or 0. The value left on top is the result, and its
	/// logic_op is true when that value is not 0 (for a string: not empty).
	/// </summary>
	public static class EvalSystem {
		public struct Result {
			public DynVal value;
			public bool logic_op;
		}

		public static Result Eval(List<ConfEvalOpcode> code, GameObject agent) {
			var stack = new Stack<DynVal>();
			for (int i = 0; i < code.Count; ++i) {
				ConfEvalOpcode op = code[i];
				switch (op.op) {
				case EnumEvalOpcode.PUSH_NUM:
					stack.Push(new DynVal(op.argf));
					break;
				case EnumEvalOpcode.PUSH_STR:
					stack.Push(new DynVal(op.arg));
					break;
				case EnumEvalOpcode.PUSH_VAR: {
					Memory mem = agent != null ? agent.GetComponent<Memory>() : null;
					stack.Push(mem != null ? mem.GetOr(new VarName(op.arg), DynVal.zero) : DynVal.zero);
					break;
				}
				case EnumEvalOpcode.PUSH_GVAR:
					stack.Push(G.self.memory.GetOr(new VarName(op.arg), DynVal.zero));
					break;
				case EnumEvalOpcode.NEG:
					stack.Push(new DynVal(-Pop(stack).f));
					break;
				case EnumEvalOpcode.NOT:
					stack.Push(new DynVal(!IsTrue(Pop(stack))));
					break;
				case EnumEvalOpcode.RANDOM:
					stack.Push(new DynVal(Random.Range(0f, op.argf)));
					break;
				default: {
					DynVal b = Pop(stack), a = Pop(stack);
					stack.Push(Binary(op.op, a, b));
					break;
				}
				}
			}
			var res = new Result();
			res.value = stack.Count > 0 ? stack.Peek() : DynVal.zero;
			res.logic_op = IsTrue(res.value);
			return res;
		}

		static DynVal Binary(EnumEvalOpcode op, DynVal a, DynVal b) {
			switch (op) {
			case EnumEvalOpcode.ADD: return a.s != null || b.s != null ? new DynVal(a.ToString() + b.ToString()) : new DynVal(a.v + b.v);
			case EnumEvalOpcode.SUB: return new DynVal(a.v - b.v);
			case EnumEvalOpcode.MUL: return new DynVal(a.f * b.f);
			case EnumEvalOpcode.DIV: return new DynVal(b.f != 0 ? a.f / b.f : 0f);
			case EnumEvalOpcode.EQ: return new DynVal(a == b);
			case EnumEvalOpcode.NE: return new DynVal(a != b);
			case EnumEvalOpcode.LT: return new DynVal(a.f < b.f);
			case EnumEvalOpcode.LE: return new DynVal(a.f <= b.f);
			case EnumEvalOpcode.GT: return new DynVal(a.f > b.f);
			case EnumEvalOpcode.GE: return new DynVal(a.f >= b.f);
			case EnumEvalOpcode.AND: return new DynVal(IsTrue(a) && IsTrue(b));
			case EnumEvalOpcode.OR: return new DynVal(IsTrue(a) || IsTrue(b));
			}
			Error.Verify(false, "Unknown eval opcode {0}", (int)op);
			return DynVal.zero;
		}

		static DynVal Pop(Stack<DynVal> stack) {
			Error.Verify(stack.Count > 0, "Eval stack underflow");
			return stack.Pop();
		}

		static bool IsTrue(DynVal v) {
			if (v.s != null)
				return v.s.Length > 0;
			return v.f != 0;
		}
	}
}
