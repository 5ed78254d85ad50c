using System.Reflection.Emit;

namespace FilterBuilder
{
    /// <summary>
    /// A node that can emit IL which leaves one 1/0 result on the stack.
    /// </summary>
    internal interface IDataFilter
    {
        /// <summary>
        /// Filter is enabled, or not
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Emits the filter operation.
        /// </summary>
        /// <param name="ilg">Instance to generator that will generate the filter code.</param>
        void Emit(ILGenerator ilg);
    }
}
