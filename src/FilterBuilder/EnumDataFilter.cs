/*
 * Emits IL for one filter test: it compares the value returned by a property getter on argument 0
 * with a fixed enum constant, leaving 1 or 0 on the evaluation stack.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace FilterBuilder
{
    internal class EnumDataFilter : DataFilter
    {
        private MethodInfo mi;
        private EnumDataFilterType type;
        private Enum arg;

        public EnumDataFilter(MethodInfo mi, EnumDataFilterType type, Enum arg)
        {
            this.mi = mi;
            this.type = type;
            this.arg = arg;
        }

        public override void Emit(ILGenerator ilg)
        {
            ilg.Emit(OpCodes.Ldarg_0);
            ilg.EmitCall(OpCodes.Callvirt, mi, null);
            // (int)(object) unboxes the enum directly, which succeeds only when its underlying
            // type is int.
            ilg.Emit(OpCodes.Ldc_I4, (int)(object)arg);
            switch (type)
            {
                case EnumDataFilterType.Equals: ilg.Emit(OpCodes.Ceq); break;
                // Inequality is built by comparing the ceq result with 0, which flips 1 to 0 and 0
                // to 1.
                case EnumDataFilterType.NotEquals: ilg.Emit(OpCodes.Ceq); ilg.Emit(OpCodes.Ldc_I4_0); ilg.Emit(OpCodes.Ceq); break;
                // cgt and clt compare the values as signed integers.
                case EnumDataFilterType.IsHigherThen: ilg.Emit(OpCodes.Cgt); break;
                case EnumDataFilterType.IsLowerThen: ilg.Emit(OpCodes.Clt); break;
                // An unknown comparison type always evaluates to false.
                default: ilg.Emit(OpCodes.Ldc_I4_0); break;
            }
        }
    }
}
