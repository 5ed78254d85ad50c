/*
 * Emits IL that reduces child filters to a single 1 or 0 on the stack. Each enabled child pushes
 * its own result, and a branch chosen by the array type consumes it at once, so only the final
 * constant remains. If no child branches, MatchAll and NotMatchAll fall into the true block, while
 * MatchAny and NotMatchAny jump to false. An array with no enabled children therefore yields 1 for
 * the All forms and 0 for the Any forms.
 */
using System.Reflection.Emit;

namespace FilterBuilder
{
    /// <summary>
    /// Combines child filters into one 1/0 result by short-circuit branches. Null and disabled
    /// children emit nothing and do not count.
    /// </summary>
    internal class DataFilterArray : DataFilter
    {
        private DataFilterArrayType type;
        private IDataFilter[] nodes;

        public DataFilterArray(DataFilterArrayType type, params IDataFilter[] nodes)
        {
            this.type = type;
            this.nodes = nodes;
        }

        public override void Emit(ILGenerator ilg)
        {
            Label l_true = ilg.DefineLabel();
            Label l_false = ilg.DefineLabel();
            Label l_end = ilg.DefineLabel();

            foreach (IDataFilter node in nodes)
            {
                if (node != null && node.Enabled)
                {
                    node.Emit(ilg);

                    switch (type)
                    {
                        case DataFilterArrayType.MatchAll:
                            // Any child that yields 0 ends the test as false.
                            ilg.Emit(OpCodes.Brfalse, l_false);
                            break;
                        case DataFilterArrayType.MatchAny:
                            ilg.Emit(OpCodes.Brtrue, l_true);
                            break;
                        case DataFilterArrayType.NotMatchAll:
                            // Result is true only when every enabled child yields 0.
                            ilg.Emit(OpCodes.Brtrue, l_false);
                            break;
                        case DataFilterArrayType.NotMatchAny:
                            // Any child that yields 0 ends the test as true; for example, child
                            // results 1 then 0 give 1.
                            ilg.Emit(OpCodes.Brfalse, l_true);
                            break;
                    }
                }
            }

            switch (type)
            {
                case DataFilterArrayType.MatchAny:
                    // Reached only when no child branched, so the result is 0.
                    ilg.Emit(OpCodes.Br, l_false);
                    break;
                case DataFilterArrayType.NotMatchAny:
                    ilg.Emit(OpCodes.Br, l_false);
                    break;
            }

            ilg.MarkLabel(l_true);
            ilg.Emit(OpCodes.Ldc_I4_1);
            ilg.Emit(OpCodes.Br, l_end);

            ilg.MarkLabel(l_false);
            ilg.Emit(OpCodes.Ldc_I4_0);

            ilg.MarkLabel(l_end);
        }
    }
}
