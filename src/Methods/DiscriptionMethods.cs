/*
 * Builds the fixed list of fix-method entries. Each entry pairs a method number with a tab index,
 * a help link, a backup flag and three texts. The culture argument only chooses the links through
 * LocalizationUrl, while every text comes from the ResourceManager. AddMethod sets the order and
 * values, and Method does the resource lookups for each entry.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using dordeRa.Entity;

namespace dordeRa.Methods
{
    /// <summary>
    /// The fix methods that MainForm.FixUpload runs, with their list, texts, link and backup flag.
    /// </summary>
    static class DiscriptionMethods
    {
        public static List<EntityMethod> AddMethod(string culture, ResourceManager rm_language)
        {
            // The numbers run 0–10, then 12, 14 and 15, so 11 and 13 are absent and the list
            // position differs from the number after 10 (method 12 sits at position 11). Methods
            // 9, 10 and 14 use tab 1. Method 6 is the only one created without a backup.
            List<EntityMethod> methods = new List<EntityMethod>
            {
                Method(0, 0, LocalizationUrl.getUrlFix0(culture), true, rm_language),
                Method(1, 0, LocalizationUrl.getUrlFix1(culture), true, rm_language),
                Method(2, 0, LocalizationUrl.getUrlFix2(culture), true, rm_language),
                Method(3, 0, LocalizationUrl.getUrlFix3(culture), true, rm_language),
                Method(4, 0, LocalizationUrl.getUrlFix4(culture), true, rm_language),
                Method(5, 0, "", true, rm_language),
                Method(6, 0, "", false, rm_language),
                Method(7, 0, "", true, rm_language),
                Method(8, 0, "", true, rm_language),
                Method(9, 1, LocalizationUrl.getUrlFix9(culture), true, rm_language),
                Method(10, 1, LocalizationUrl.getUrlFix10(culture), true, rm_language),
                Method(12, 0, "", true, rm_language),
                Method(14, 1, "", true, rm_language),
                Method(15, 0, "", true, rm_language)
            };
            return methods;
        }

        /// <summary>
        /// The texts come from the keys NameMethodN, DiscriptionErrorMethodN and DiscriptionFixMethodN.
        /// </summary>
        private static EntityMethod Method(int number, int indexTabFix, string url, bool backup, ResourceManager rm_language)
        {
            // For number 3 the lookups use NameMethod3 and the two matching keys. A key the
            // resources lack gives a null text rather than an exception.
            return new EntityMethod(number, indexTabFix,
                rm_language.GetString("NameMethod" + number, CultureInfo.InvariantCulture),
                rm_language.GetString("DiscriptionErrorMethod" + number, CultureInfo.InvariantCulture),
                rm_language.GetString("DiscriptionFixMethod" + number, CultureInfo.InvariantCulture),
                url, backup);
        }
    }
}
