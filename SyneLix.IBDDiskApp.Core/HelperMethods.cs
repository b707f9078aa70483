/*
 * Static helpers: one computes whole years of age from a birth date, and one rewrites Arabic-Indic
 * digits as ASCII digits.
 */
using System;

namespace SyneLix.IBDDiskApp.Core
{
    public class HelperMethods
    {
        public static int GetCurrentAge(DateTime birthDate)
        {
            DateTime now = DateTime.Today;
            int age = now.Year - birthDate.Year;

            // Subtracts one if this year's birthday is still ahead: born 15 June, checked on 14
            // June 24 years later, 24 becomes 23.
            if (now.Month < birthDate.Month || (now.Month == birthDate.Month && now.Day < birthDate.Day))
                age--;

            return age;
        }

        public static string ReplaceArabicNumerals(string input)
        {
            String output = "";

            foreach (char c in input)
            {
                // U+0660 to U+0669 map to 0 to 9, so U+0665 is appended as "5". Every other
                // character is copied unchanged.
                if (c >= '\u0660' && c <= '\u0669')
                {
                    output += Char.GetNumericValue(c).ToString();
                }
                else
                {
                    output += c.ToString();
                }
            }
            return output;
        }
    }
}
