/*
 * Accepts empty text and anything int.TryParse reads as a whole number, and fails everything else
 * with a French message.
 */
using System.Globalization;
using System.Windows.Controls;

namespace ZALTALOR.Core.Tools
{
    public class NumericValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (string.IsNullOrEmpty(value.ToString()))
            {
                return ValidationResult.ValidResult;
            }
            int number;
            // TryParse uses the current culture, not cultureInfo, and both "1.5" and "3000000000"
            // (beyond Int32) fail.
            if (!int.TryParse(value.ToString(), out number))
            {
                return new ValidationResult(false, "Seuls les nombres sont autorisés.");
            }
            return ValidationResult.ValidResult;
        }
    }
}
