/*
 * Provides a WPF validation rule that accepts a value only when its string form parses as an
 * integer from -10000 to 10000 inclusive.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL.ValidationRules
{
    public class RangeValidationRule : ValidationRule
    {
        private bool IsInRange(object input)
        {
            // Worked cases: "250" passes, "10001" and "1.5" fail, and null becomes an empty string
            // that fails to parse.
            return int.TryParse(Convert.ToString(input), out int number) && -10000 <= number && number <= 10000;
        }

        /// <summary>
        /// The supplied cultureInfo is ignored; parsing uses the current thread culture.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return new ValidationResult(IsInRange(value), LocalizedText.Get(1397882907));
        }

        public RangeValidationRule()
        {
            RuntimeInitializer.EnsureInitialized();
        }
    }
}
