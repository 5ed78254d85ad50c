/*
 * Caches, per type enum value, a list of property names and the matching PropertyInfo objects for
 * TNode. Names come from SetPropertiesNames or from the GetPropertiesNamesEx delegate.
 * GetProperties builds its array from those names on first request and keeps it. The dictionaries
 * are static, so each closed generic type has its own cache.
 */
using WhizzEdit.Data.Types;
using System.Collections.Generic;
using System.Reflection;
using System;
namespace WhizzEdit.Data.Helpers
{
	static class GetPropertiesHelper<TNode, TTypeEnum>
	{
		static Dictionary<TTypeEnum, string[]> properties_names = new Dictionary<TTypeEnum, string[]>();
		static Dictionary<TTypeEnum, PropertyInfo[]> properties = new Dictionary<TTypeEnum, PropertyInfo[]>();
		internal delegate string[] GetPropertiesNamesDelegate(TTypeEnum type);	
		static GetPropertiesNamesDelegate get_properties_names_ex = null;
		internal static GetPropertiesNamesDelegate GetPropertiesNamesEx { private get { return get_properties_names_ex; } set { get_properties_names_ex = value; } }
		static string[] GeneratePropertiesNames(TTypeEnum type) { return GetPropertiesNamesEx != null ? GetPropertiesNamesEx(type) : new string[0]; }
		/// <summary>
		/// Calling this after GetProperties has run for the same type leaves that type's cached
		/// PropertyInfo array unchanged.
		/// </summary>
		internal static void SetPropertiesNames(TTypeEnum type, string[] names) { properties_names[type] = names; }
		/// <summary>
		/// Generated names are stored on first call, so a delegate set later has no effect on a
		/// type already asked for. With no delegate, the result is an empty array.
		/// </summary>
		internal static string[] GetPropertiesNames(TTypeEnum type) { if (!properties_names.ContainsKey(type)) properties_names[type] = GeneratePropertiesNames(type); return properties_names[type]; }
		/// <summary>
		/// Each name is looked up on TNode first, then on ISubTyped; a name found on neither leaves
		/// a null entry in the array.
		/// </summary>
		static PropertyInfo[] GenerateProperties(TTypeEnum type) { return Array.ConvertAll<string, PropertyInfo>(GetPropertiesNames(type), delegate(string name) { PropertyInfo pi = typeof(TNode).GetProperty(name); if (pi == null) pi = typeof(ISubTyped<TTypeEnum, TNode>).GetProperty(name); return pi; }); }
		internal static PropertyInfo[] GetProperties(TTypeEnum type) { if (!properties.ContainsKey(type)) properties[type] = GenerateProperties(type); return properties[type]; }
		internal static PropertyInfo[] GetProperties(ISubTyped<TTypeEnum, TNode> node) { return GetProperties(node.Type); }
	}
}
