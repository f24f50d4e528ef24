/*
 * Describes one fix method: its number, the tab index it belongs to, a name, texts for the error
 * and for the fix, a link, and whether a backup comes first. The values are fixed at construction
 * and are exposed only through getters.
 */
using System;

namespace dordeRa.Entity
{
    class EntityMethod
    {
        private int NumberMethod;
        private int IndexTabFix;
        private string Name;
        private string DiscriptionError;
        private string DiscriptionFix;
        private string UrlMethod;
        private bool Backup;
        public EntityMethod(int NumberMethod, int IndexTabFix, String Name, String DiscriptionError, String DiscriptionFix, string UrlMethod, bool Backup)
        {
            this.NumberMethod = NumberMethod;
            this.IndexTabFix = IndexTabFix;
            this.Name = Name;
            this.DiscriptionError = DiscriptionError;
            this.DiscriptionFix = DiscriptionFix;
            this.UrlMethod = UrlMethod;
            this.Backup = Backup;
        }
        /// <summary>
        /// Leaves every field at its default: the four strings null, both numbers 0 and Backup
        /// false. No member can change them afterwards.
        /// </summary>
        public EntityMethod()
        {

        }
        public string getName()
        {
            return Name;

        }
        public int getNumberMethod()
        {
            return NumberMethod;

        }
        public string getDiscriptionError()
        {
            return DiscriptionError;

        }
        public string getDiscriptionFix()
        {
            return DiscriptionFix;

        }
        public string getUrlMethod()
        {
            return UrlMethod;

        }
        public bool getBackup()
        {
            return Backup;

        }
        public int getIndexTabFix()
        {
            return IndexTabFix;

        }
    }
}
