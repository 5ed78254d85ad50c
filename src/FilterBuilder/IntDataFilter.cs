using System.Reflection.Emit;
using System.Reflection;

namespace FilterBuilder {
	
	/// <summary>
	/// Emits IL that calls an int-returning method on Eval's object argument and compares the
	/// result with a constant.
	/// </summary>
	class IntDataFilter : DataFilter {
		private MethodInfo mi;
		private IntDataFilterType type;
		private int arg;
		
		public IntDataFilter(MethodInfo mi, IntDataFilterType type, int arg) {
			this.mi = mi;
			this.type = type;
			this.arg = arg;
		}

		public override void Emit(ILGenerator ilg)
		{
			// Argument 0 is the object passed to the generated static Eval, and mi is called
			// virtually on it.
			ilg.Emit(OpCodes.Ldarg_0);  // Push the object on the stack
			ilg.EmitCall(OpCodes.Callvirt, mi, null);// call the method
			ilg.Emit(OpCodes.Ldc_I4, arg); // push arg to eval to the stack
			switch(type) {
				case IntDataFilterType.Equals: 
					ilg.Emit(OpCodes.Ceq);
					break;
				case IntDataFilterType.NotEquals:
					// Not-equals is ceq followed by comparing that result with 0, which inverts
					// it: 5 vs 5 gives 1, then 0.
					ilg.Emit(OpCodes.Ceq);
					ilg.Emit(OpCodes.Ldc_I4_0);
					ilg.Emit(OpCodes.Ceq);
					break;
				case IntDataFilterType.IsGreaterThen:
					// The stack holds the method result and then arg, so cgt pushes 1 when result
					// > arg; a result of 7 with arg 5 gives 1.
					ilg.Emit(OpCodes.Cgt);
					break;
				case IntDataFilterType.IsLessThen:
					ilg.Emit(OpCodes.Clt);
					break;
				default:
					ilg.Emit(OpCodes.Ldc_I4_0);
					break;
			}
		}
	}
}
