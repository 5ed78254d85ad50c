/*
 * Emits IL that reads an enum property from the object in argument 0, compares it with a fixed
 * enum value, and leaves 1 or 0 on the stack.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace FilterBuilder
{
    internal class FlagsEnumDataFilter : DataFilter
    {
        private MethodInfo mi;
        private FlagsEnumDataFilterType type;
        private Enum arg;

        public FlagsEnumDataFilter(MethodInfo mi, FlagsEnumDataFilterType type, Enum arg)
        {
            this.mi = mi;
            this.type = type;
            this.arg = arg;
        }

        public override void Emit(ILGenerator ilg)
        {
            // Argument 0 must be an instance of a type that declares mi, since its getter is
            // called virtually on it.
            ilg.Emit(OpCodes.Ldarg_0);
            ilg.EmitCall(OpCodes.Callvirt, mi, null);
            // The double cast unboxes the enum, which works only when its underlying type is int.
            ilg.Emit(OpCodes.Ldc_I4, (int)(object)arg);
            switch (type)
            {
                case FlagsEnumDataFilterType.Equals:
                    ilg.Emit(OpCodes.Ceq);
                    break;
                case FlagsEnumDataFilterType.NotEquals:
                    // Comparing the equality result with 0 inverts it.
                    ilg.Emit(OpCodes.Ceq);
                    ilg.Emit(OpCodes.Ldc_I4_0);
                    ilg.Emit(OpCodes.Ceq);
                    break;
                case FlagsEnumDataFilterType.MatchMask:
                    // Pushes 1 when any mask bit is set. For value 6 and mask 2, the AND gives 2;
                    // comparing with 0 gives 0, and comparing that with 0 gives 1.
                    ilg.Emit(OpCodes.And);
                    ilg.Emit(OpCodes.Ldc_I4_0);
                    ilg.Emit(OpCodes.Ceq);
                    ilg.Emit(OpCodes.Ldc_I4_0);
                    ilg.Emit(OpCodes.Ceq);
                    break;
                case FlagsEnumDataFilterType.NotMatchMask:
                    // Pushes 1 only when none of the mask bits are set.
                    ilg.Emit(OpCodes.And);
                    ilg.Emit(OpCodes.Ldc_I4_0);
                    ilg.Emit(OpCodes.Ceq);
                    break;
                default:
                    ilg.Emit(OpCodes.Ldc_I4_0);
                    break;
            }
        }
    }
}
