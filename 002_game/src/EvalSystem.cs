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

		// The opcodes by their config value.
		const EnumEvalOpcode PUSH_NUM = (EnumEvalOpcode)0;
		const EnumEvalOpcode PUSH_STR = (EnumEvalOpcode)1;
		const EnumEvalOpcode PUSH_VAR = (EnumEvalOpcode)2;
		const EnumEvalOpcode PUSH_GVAR = (EnumEvalOpcode)3;
		const EnumEvalOpcode ADD = (EnumEvalOpcode)4;
		const EnumEvalOpcode SUB = (EnumEvalOpcode)5;
		const EnumEvalOpcode MUL = (EnumEvalOpcode)6;
		const EnumEvalOpcode DIV = (EnumEvalOpcode)7;
		const EnumEvalOpcode NEG = (EnumEvalOpcode)8;
		const EnumEvalOpcode EQ = (EnumEvalOpcode)9;
		const EnumEvalOpcode NE = (EnumEvalOpcode)10;
		const EnumEvalOpcode LT = (EnumEvalOpcode)11;
		const EnumEvalOpcode LE = (EnumEvalOpcode)12;
		const EnumEvalOpcode GT = (EnumEvalOpcode)13;
		const EnumEvalOpcode GE = (EnumEvalOpcode)14;
		const EnumEvalOpcode AND = (EnumEvalOpcode)15;
		const EnumEvalOpcode OR = (EnumEvalOpcode)16;
		const EnumEvalOpcode NOT = (EnumEvalOpcode)17;
		const EnumEvalOpcode RANDOM = (EnumEvalOpcode)18;

		public static Result Eval(List<ConfEvalOpcode> code, GameObject agent) {
			var stack = new Stack<DynVal>();
			for (int i = 0; i < code.Count; ++i) {
				ConfEvalOpcode op = code[i];
				switch (op.op) {
				case PUSH_NUM:
					stack.Push(new DynVal(op.argf));
					break;
				case PUSH_STR:
					stack.Push(new DynVal(op.arg));
					break;
				case PUSH_VAR: {
					Memory mem = agent != null ? agent.GetComponent<Memory>() : null;
					stack.Push(mem != null ? mem.GetOr(new VarName(op.arg), DynVal.zero) : DynVal.zero);
					break;
				}
				case PUSH_GVAR:
					stack.Push(G.self.memory.GetOr(new VarName(op.arg), DynVal.zero));
					break;
				case NEG:
					stack.Push(new DynVal(-Pop(stack).f));
					break;
				case NOT:
					stack.Push(new DynVal(!IsTrue(Pop(stack))));
					break;
				case RANDOM:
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
			case ADD: return a.s != null || b.s != null ? new DynVal(a.ToString() + b.ToString()) : new DynVal(a.v + b.v);
			case SUB: return new DynVal(a.v - b.v);
			case MUL: return new DynVal(a.f * b.f);
			case DIV: return new DynVal(b.f != 0 ? a.f / b.f : 0f);
			case EQ: return new DynVal(a == b);
			case NE: return new DynVal(a != b);
			case LT: return new DynVal(a.f < b.f);
			case LE: return new DynVal(a.f <= b.f);
			case GT: return new DynVal(a.f > b.f);
			case GE: return new DynVal(a.f >= b.f);
			case AND: return new DynVal(IsTrue(a) && IsTrue(b));
			case OR: return new DynVal(IsTrue(a) || IsTrue(b));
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
