/*
 * Compiles an IDataFilter into a callable predicate. Each call defines a new run-only dynamic
 * assembly holding one public type with a static bool Eval(object) method. The filter writes
 * Eval's body, a return is appended, and a FilterDelegate is bound to the finished method.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Reflection.Emit;

namespace FilterBuilder {
	static class FilterDelegateGenerator {
		/// <summary>
		/// Numbers the generated types DynamicFilter1, DynamicFilter2 and so on, so every call gets
		/// a distinct type name.
		/// </summary>
		static int type_number = 1;
		static internal FilterDelegate Emit(IDataFilter filter) {
			//Create the assembly/module/type
			AppDomain ad = Thread.GetDomain();
			AssemblyName a = new AssemblyName();
			a.Name = "DynamicFilterAssembly";
			AssemblyBuilder ab = ad.DefineDynamicAssembly(a,AssemblyBuilderAccess.Run);
			
			ModuleBuilder mb = ab.DefineDynamicModule("DynamicFilterModule");
			TypeBuilder tb  = mb.DefineType("DynamicFilter" + (type_number++), TypeAttributes.Public);

			//Create the method
			MethodBuilder meb = tb.DefineMethod("Eval",
				MethodAttributes.Public | 
				MethodAttributes.Static,
				typeof(bool),
				new Type[] {typeof(object)});
			
			//get an IL generator for the method
			ILGenerator ilg = meb.GetILGenerator();
			
			//Emit IL for the filter
			filter.Emit(ilg);

			// The filter's IL must leave exactly one bool-compatible value on the stack for this
			// return.
			ilg.Emit(OpCodes.Ret);
			Type t = tb.CreateType();
			
			//create the delegate
			FilterDelegate fd = Delegate.CreateDelegate(typeof(FilterDelegate), t.GetMethod("Eval")) as FilterDelegate;
			return fd;
		}
	}
}
