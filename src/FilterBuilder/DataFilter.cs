/*
 * Base for filters that emit IL: each subclass writes its own test in Emit, and every filter
 * starts out enabled.
 */
using System.Reflection.Emit;
using WhizzEdit.Data.Collections;
using WhizzEdit.Data.Types;

namespace FilterBuilder
{
    internal abstract class DataFilter : IDataFilter
    {
        private bool enabled = true;

        public bool Enabled
        { 
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public abstract void Emit(ILGenerator ilg);
    }
}
