using System.Reflection.Emit;

namespace FilterBuilder
{
    /// <summary>
    /// A node that can emit IL which leaves one 1/0 result on the stack.
    /// </summary>
    internal interface IDataFilter
    {
        bool Enabled { get; set; }
        void Emit(ILGenerator ilg);
    }
}
