/*
 * Checks a bound value as an e-mail address: it must be a non-blank string that
 * System.Net.Mail.MailAddress can parse, or validation fails, and the same message goes with
 * either outcome.
 */
using System.Globalization;
using System.Net.Mail;
using System.Windows.Controls;

namespace Melvemex.Apps.Presentation.UserLicensing.MVVM
{
    public class ValidateEmailRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool valid = value != null;
            var str = value as string;
            valid = valid && !string.IsNullOrWhiteSpace(str);
            if (valid)
            {
                try
                {
                    // MailAddress throws FormatException for text such as "name" with no @ sign,
                    // and that marks the input invalid.
                    var addr = new MailAddress((string)value);
                }
                catch (System.FormatException)
                {
                    valid = false;
                }
            }

            return new ValidationResult(valid, "Please enter a valid e-mail address.");
        }
    }
}
