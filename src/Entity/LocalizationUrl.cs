/*
 * Maps a culture code to a link string, with one static method per link. Every method uses the
 * same switch. "ru" returns a Russian link, "en" returns either an English link or an empty
 * string, and anything else returns the literal text "error". The class keeps no state, so the
 * methods are independent and can be called in any order. Matching is exact and case-sensitive, so
 * "RU" or "ru-RU" land in the error branch.
 */
namespace dordeRa.Entity
{
    internal static class LocalizationUrl
    {
        /// <summary>
        /// Returns the Russian link for "ru", an empty string for "en" and "error" otherwise. A
        /// null argument also takes the default branch, because a string switch matches no case on
        /// null and throws nothing.
        /// </summary>
        public static string getUrlFix0(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f38&error=no";
                    break;
                case "en":
                    // The English branch has no link here. Its empty result differs from the
                    // "error" returned for an unknown culture, so a caller can tell the two cases
                    // apart.
                    result = "";
                    break;
                default:
                    // ChangeLog.getChangeLog returns an empty string for an unknown culture, but
                    // this returns a non-empty marker. A check that looks only for an empty result
                    // will therefore not catch this case.
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as getUrlFix0; only the Russian link differs.
        /// </summary>
        public static string getUrlFix1(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f155&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as getUrlFix0; only the Russian link differs.
        /// </summary>
        public static string getUrlFix2(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f156&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as getUrlFix0; only the Russian link differs.
        /// </summary>
        public static string getUrlFix3(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f198&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as getUrlFix0; only the Russian link differs.
        /// </summary>
        public static string getUrlFix4(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f503&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as the methods above; only the Russian link differs.
        /// </summary>
        public static string getUrlFix9(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f387&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Same three-way switch as the methods above; only the Russian link differs.
        /// </summary>
        public static string getUrlFix10(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result = "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f496&error=no";
                    break;
                case "en":
                    result = "";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }

        /// <summary>
        /// The only method here whose "en" branch returns a link instead of an empty string. Its
        /// Russian and English links point to different hosts.
        /// </summary>
        public static string getTextUrliikoForntTools(string localization)
        {
            string result;
            switch (localization)
            {
                case "ru":
                    result =
                        "https://ru.kb.example/login/?l=partner&p=PARTNER_CODE&ReturnUrl=https%3a%2f%2fru.kb.example%2farticles%2fknowledgebase%2f543&error=no";
                    break;
                case "en":
                    result =
                        "https://en.kb.example/login/?l=partner&p=PARTNER_CODE_EN&ReturnUrl=https%3a%2f%2fen.kb.example%2farticles%2fknowledge-base%2f543&error=no";
                    break;
                default:
                    result = "error";
                    break;
            }

            return result;
        }
    }
}
