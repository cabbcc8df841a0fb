using System;
using System.Collections.Generic;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BPW.Infrastructure.Common
{
    /// <summary>
    /// How a form field's .NET value type is shown on a task form.
    /// </summary>
    public static class DataConverters
    {
        private static readonly HashSet<Type> NumericTypes = new HashSet<Type>
        {
            typeof(byte), typeof(sbyte), typeof(short), typeof(ushort), typeof(int), typeof(uint),
            typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal)
        };

        /// <summary>
        /// True for the integral and floating point types, also when nullable.
        /// </summary>
        public static bool IsNumericType(Type type)
        {
            if (type == null)
            {
                return false;
            }
            return NumericTypes.Contains(Nullable.GetUnderlyingType(type) ?? type);
        }

        /// <summary>
        /// Users, roles and substitution rules (single or lists) map to their entity types, text to
        /// String, whole numbers to Int, other numbers to Decimal, dates to Date. Any other type
        /// takes the name of the field's file cabinet type when it names a data type, else String.
        /// </summary>
        public static DataTypeEnum MapValueTypeToEnum(Type valueType, string ralviVikType)
        {
            if (valueType == typeof(DWUser) || valueType == typeof(List<DWUser>))
            {
                return DataTypeEnum.User;
            }
            if (valueType == typeof(DWRole) || valueType == typeof(List<DWRole>))
            {
                return DataTypeEnum.Role;
            }
            if (valueType == typeof(DWSubstitutionRule) || valueType == typeof(List<DWSubstitutionRule>))
            {
                return DataTypeEnum.SubstitutionRule;
            }
            if (valueType == typeof(string))
            {
                return DataTypeEnum.String;
            }
            var type = valueType == null ? null : (Nullable.GetUnderlyingType(valueType) ?? valueType);
            if (type == typeof(DateTime))
            {
                return DataTypeEnum.Date;
            }
            if (IsNumericType(type))
            {
                return type == typeof(float) || type == typeof(double) || type == typeof(decimal) ? DataTypeEnum.Decimal : DataTypeEnum.Int;
            }
            DataTypeEnum named;
            if (!string.IsNullOrEmpty(ralviVikType) && Enum.TryParse(ralviVikType, true, out named))
            {
                return named;
            }
            return DataTypeEnum.String;
        }
    }
}
