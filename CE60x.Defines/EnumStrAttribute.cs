/*
 * Attribute holding a display string for an enum member, read by EnumToStrConverter.
 */
using System;

namespace CE60x.Defines
{
	public class EnumStrAttribute : System.Attribute
	{
		public string EnumString { get; private set; }

		public EnumStrAttribute(string eStr)
		{
			EnumString = eStr;
		}
	}
}
