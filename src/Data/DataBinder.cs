using System;
using System.Runtime.Serialization;

namespace WhizzEdit.Data
{
	/// <summary>
	/// Lets an index, language or folder file name only the program's own data types and the plain
	/// values they hold (text, numbers, dates, enums and arrays of these), so that reading a file
	/// makes no other object.
	/// </summary>
	internal class DataBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (type == null || !IsDataType(type))
				throw new SerializationException("The file names a type that is not WhizzEdit data: " + typeName);
			return type;
		}

		static bool IsDataType(Type type)
		{
			if (type.IsArray)
				return IsDataType(type.GetElementType());
			if (type.Assembly == typeof(DataBinder).Assembly)
				return !typeof(Delegate).IsAssignableFrom(type);
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal);
		}
	}
}
