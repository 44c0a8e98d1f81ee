// Stand-in for the maker's Infragistics.Shared assembly, which cannot be had: written from what this project calls.

using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Helpers for the serialization of properties.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Adds the value of a property to the serialized data under its name.
		/// </summary>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			info.AddValue( name, value );
		}

		/// <summary>
		/// Returns the value of a serialized entry as the specified type, or the default value when it can't be one.
		/// </summary>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			if ( type.IsInstanceOfType( entry.Value ) )
				return entry.Value;

			try
			{
				return Convert.ChangeType( entry.Value, type, CultureInfo.InvariantCulture );
			}
			catch ( Exception )
			{
				return defaultValue;
			}
		}
	}
}
