/*
 * Contract for an object holding a settable array of reflected PropertyInfo entries.
 */
using System.Reflection;

namespace WhizzEdit.Data.Interface.Collections
{
    internal interface INodesFilter
    {
        PropertyInfo[] DataProperties { get; set; }
    }
}
