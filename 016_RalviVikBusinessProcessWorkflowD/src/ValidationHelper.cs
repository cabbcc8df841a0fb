/*
 * Shared type checks used by the designer's validation rules. IsValidNumeric turns an optional
 * decimal-places string into a count and parses text as the given numeric type. AreTypesCompatible
 * decides whether a source variable can be assigned to a destination variable from their
 * ValueTypes and from the decimal places kept in AdditionalParameter as text.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using RalviVik.BPW.Infrastructure;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public static class ValidationHelper
    {
        public static bool IsValidNumeric(Type type, string text, string additionalParameter = null)
        {
            // -1 means no decimal count was given. A non-numeric parameter makes TryParse set
            // decimals to 0, so "abc" is treated as zero decimal places.
            int decimals = -1;
            if (additionalParameter != null)
            {
                int.TryParse(additionalParameter.ToString(), out decimals);
            }
            return IsValidNumeric(text, type, decimals);
        }

        public static bool AreTypesCompatible(DWVariable destinationVariable, DWVariable sourceVariable)
        {
            bool ok = false;
            Type destVarType = destinationVariable.ValueType;
            Type srcVarType = sourceVariable.ValueType;

            // float is grouped with the integer types here, and int and Int32 are the same type.
            bool srcIsOfIntegerType = srcVarType == typeof(Int32) || srcVarType == typeof(int) || srcVarType == typeof(float) || srcVarType == typeof(UInt32) || srcVarType == typeof(UInt16) || srcVarType == typeof(UInt64)
            || srcVarType == typeof(byte) || srcVarType == typeof(Int16) || srcVarType == typeof(Int64) || srcVarType == typeof(uint);

            bool destIsOfIntegerType = destVarType == typeof(Int32) || destVarType == typeof(int) || destVarType == typeof(float) || destVarType == typeof(UInt32) || destVarType == typeof(UInt16) || destVarType == typeof(UInt64)
                                      || destVarType == typeof(byte) || destVarType == typeof(Int16) || destVarType == typeof(Int64) || destVarType == typeof(uint);

            bool destIsOfFloatType = destVarType == typeof(decimal) || destVarType == typeof(Double);

            bool srcIsOfFloatType = srcVarType == typeof(decimal) || srcVarType == typeof(Double);

            // Any source can be assigned to a string destination.
            if (destVarType == typeof(string))
            {
                return true;
            }
            if (destIsOfIntegerType)
            {
                // A decimal or double source with "0" decimal places can go into an integer
                // destination. AdditionalParameter is read only when the source is a float type.
                if (srcIsOfFloatType && sourceVariable.AdditionalParameter.ToString() == "0")
                {
                    ok = true;
                }
                else if (srcIsOfIntegerType)
                {
                    ok = true;
                }
            }
            else if (destIsOfFloatType)
            {
                if (srcIsOfFloatType)
                {
                    // Allowed when both sides have the same decimal count, or neither has zero.
                    // For example, dest "2" with src "4" is allowed, dest "0" with src "2" is not,
                    // and "0" with "0" is allowed.
                    bool allowAssignement = (destinationVariable.AdditionalParameter.ToString() == sourceVariable.AdditionalParameter.ToString()) ||
                        ((destinationVariable.AdditionalParameter.ToString() != "0") && (sourceVariable.AdditionalParameter.ToString() != "0"));
                    if (allowAssignement)
                    {
                        ok = true;
                    }
                }
                else if (srcIsOfIntegerType && (destIsOfIntegerType || (destIsOfFloatType && destinationVariable.AdditionalParameter.ToString() == "0")))
                {
                    ok = true;
                }
            }
            else if (destVarType == typeof(DateTime) && sourceVariable.ValueType == typeof(DateTime))
            {
                ok = true;
            }
            return ok;
        }


        /// <summary>
        /// Decimal places matter only for decimal. 0 parses the text as an Int32, so "5.0" fails,
        /// and so does any value beyond Int32's range. A positive count uses a decimal parse plus
        /// the regex. A negative count, such as the default -1, leaves the result false. Other
        /// types ignore decimals, and unlisted types return false.
        /// </summary>
        private static bool IsValidNumeric(string text, Type type, int decimals)
        {
            bool isValid = false;
            if (type == typeof(decimal))
            {
                if (decimals == 0)
                {
                    int result;
                    isValid = int.TryParse(text, NumberStyles.Integer, null, out result);
                }
                else if (decimals > 0)
                {
                    decimal result;
                    isValid = decimal.TryParse(text, NumberStyles.Float, null, out result);
                    if (isValid)
                    {
                        // With decimals 2, "3.14" matches and "3.141" fails. The check runs on
                        // result.ToString() in the current culture, and decimal keeps trailing
                        // zeros, so "5.00" passes.
                        var regex = new Regex(@"^-?[0-9]+[^0-9]{1}[0-9]{1," + decimals + "}$");
                        // Requires the parsed value's text to have a separator followed by at most
                        // decimals digits, so a whole number such as "5" fails when decimal places
                        // are expected.
                        isValid = regex.IsMatch(result.ToString());
                    }
                }
            }
            else if (type == typeof(double))
            {
                double res;
                // The remaining parses use the current culture and each type's default number
                // styles.
                isValid = double.TryParse(text, out res);
            }
            else if (type == typeof(Int32))
            {
                Int32 res;
                isValid = Int32.TryParse(text, out res);
            }

            else if (type == typeof(float))
            {
                float res;
                isValid = float.TryParse(text, out res);
            }
            else if (type == typeof(UInt32))
            {
                UInt32 res;
                isValid = UInt32.TryParse(text, out res);
            }
            else if (type == typeof(int))
            {
                Int32 res;
                isValid = Int32.TryParse(text, out res);
            }

            else if (type == typeof(UInt16))
            {
                UInt16 res;
                isValid = UInt16.TryParse(text, out res);
            }
            else if (type == typeof(Int16))
            {
                Int16 res;
                isValid = Int16.TryParse(text, out res);
            }
            else if (type == typeof(UInt64))
            {
                UInt64 res;
                isValid = UInt64.TryParse(text, out res);
            }

            else if (type == typeof(Int64))
            {
                Int64 res;
                isValid = Int64.TryParse(text, out res);
            }
            else if (type == typeof(byte))
            {
                byte res;
                isValid = byte.TryParse(text, out res);
            }
            return isValid;
        }
    }
}
