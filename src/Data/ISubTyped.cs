/*
 * Lets a node expose its PropertyInfo list and a properties-changed event. The generic form adds a
 * settable Type of the given enum.
 */
using System;
using System.Reflection;

namespace WhizzEdit.Data
{
	public interface ISubTyped
	{
		PropertyInfo[] GetProperties();

		event PropertiesChangedEventHandler PropertiesChanged;
	}

	public interface ISubTyped<TTypeEnum, TBase> : ISubTyped
	{
		TTypeEnum Type { get; set; }
	}
}
