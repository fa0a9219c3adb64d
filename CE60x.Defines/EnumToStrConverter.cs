/*
 * Returns the caption attached to a MeasuringParamTables member through EnumStrAttribute, found by
 * reflection on the field named after the member.
 */
using System;

namespace CE60x.Defines
{
    public static class EnumToStrConverter
    {
        public static string GetString(MeasuringParamTables table)
        {
            object[] attrib = typeof(MeasuringParamTables).GetField(table.ToString()).GetCustomAttributes(typeof(EnumStrAttribute), false);
            if ((attrib != null) && (attrib.Length > 0))
            {
                    return ((EnumStrAttribute)attrib[attrib.Length - 1]).EnumString;
            }

            // Reached when the member has no EnumStr attribute.
            throw new NotImplementedException("Конвертация для данного формата не реализована");
        }
    }
}
