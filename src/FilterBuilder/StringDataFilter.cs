/*
 * Filter condition that emits IL comparing the text of a property value with a fixed argument.
 * Emit assumes argument 0 is the object under test and calls the getter mi on it. It leaves one
 * Boolean, 0 or 1, on the stack. A null value gives false. Otherwise the value's ToString result
 * is compared with arg, using the operation chosen by the filter type. The comparison methods are
 * looked up once and held in static MethodInfo fields.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;

namespace FilterBuilder {	
	internal class StringDataFilter : DataFilter {
 
		private static readonly MethodInfo OBJECT_TO_STRING    = typeof (Object).GetMethod ("ToString");
		private static readonly MethodInfo STRING_CONTAINS_STRING 	   = typeof (String).GetMethod ("Contains", new Type[] {typeof (String)});
		private static readonly MethodInfo STRING_EQUALS_STRING 	   = typeof (String).GetMethod ("Equals", new Type[] {typeof (String)});
		private static readonly MethodInfo STRING_STARTS_WITH_STRING   = typeof (String).GetMethod ("StartsWith", new Type[] {typeof (String)});
		private static readonly MethodInfo STRING_ENDS_WITH_STRING     = typeof (String).GetMethod ("EndsWith", new Type[] {typeof (String)});
		/// <summary>
		/// Static overload taking input, pattern and options, so it is emitted with Call rather
		/// than Callvirt.
		/// </summary>
		private static readonly MethodInfo REGEX_IS_MATCH	   = typeof (Regex).GetMethod ("IsMatch", new Type[] {typeof (String), typeof (String), typeof (RegexOptions)});
		
		private MethodInfo mi;
		private StringDataFilterType type;
		private String arg;
		
		public StringDataFilter(MethodInfo mi, StringDataFilterType type, String arg) {
			this.mi = mi;
			this.type = type;
			this.arg = arg;
		}
 
		public override void Emit (ILGenerator ilg) {
			Label l_null = ilg.DefineLabel ();
			Label l_end = ilg.DefineLabel ();

			ilg.Emit (OpCodes.Ldarg_0);
			ilg.EmitCall (OpCodes.Callvirt, mi, null);
			
			// One copy is tested for null. The other stays for ToString, or is popped on the null
			// path.
			ilg.Emit (OpCodes.Dup);
			
			ilg.Emit (OpCodes.Brfalse, l_null);
			
			ilg.EmitCall (OpCodes.Callvirt, OBJECT_TO_STRING, null);
			
			// Second operand of the comparison; for MatchRegex it is the pattern.
			ilg.Emit (OpCodes.Ldstr, arg);
			
			switch (type) {
				case StringDataFilterType.Contains:
					ilg.EmitCall (OpCodes.Callvirt, STRING_CONTAINS_STRING, null);
					break;
				case StringDataFilterType.NotContains:
					ilg.EmitCall (OpCodes.Callvirt, STRING_CONTAINS_STRING, null);
					// Comparing with 0 flips the result: 1 becomes 0 and 0 becomes 1.
					ilg.Emit (OpCodes.Ldc_I4_0);
					ilg.Emit (OpCodes.Ceq);
					break;
				case StringDataFilterType.Equals:
					ilg.EmitCall (OpCodes.Callvirt, STRING_EQUALS_STRING, null);
					break;
				case StringDataFilterType.NotEquals:
					ilg.EmitCall (OpCodes.Callvirt, STRING_EQUALS_STRING, null);
					ilg.Emit (OpCodes.Ldc_I4_0);
					ilg.Emit (OpCodes.Ceq);
					break;
				case StringDataFilterType.BeginsWith:
					ilg.EmitCall (OpCodes.Callvirt, STRING_STARTS_WITH_STRING, null);
					break;
				case StringDataFilterType.EndsWith:
					ilg.EmitCall (OpCodes.Callvirt, STRING_ENDS_WITH_STRING, null);
					break;
				case StringDataFilterType.MatchRegex:
					ilg.Emit (OpCodes.Ldc_I4, (Int32)RegexOptions.Compiled);
					ilg.EmitCall (OpCodes.Call, REGEX_IS_MATCH, null);
					break;
				default:
					ilg.Emit (OpCodes.Ldc_I4_0);
					break;
			}
			
			ilg.Emit (OpCodes.Br, l_end);
			
			ilg.MarkLabel (l_null);
			
			// Drops the leftover null copy so only the false constant remains, giving the same
			// stack depth as the branch above.
			ilg.Emit (OpCodes.Pop);
			
			ilg.Emit (OpCodes.Ldc_I4_0);
			
			ilg.MarkLabel (l_end);
		}
	}
}
