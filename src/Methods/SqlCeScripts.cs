namespace dordeRa.Methods
{
    /// <summary>
    /// SQL text of the upload queue fix for records that have an items element and no
    /// discountsAndAdditions element.
    /// </summary>
    static class SqlCeScripts
    {
        private const string OldUploadFilter = "WHERE ([Xml] LIKE '%</items>%' OR [Xml] LIKE '%<items />%') AND [Xml] NOT LIKE '%<discountsAndAdditions%'";

        public static string GetCountOldUpload()
        {
            return "SELECT count([Index]) FROM [UploadQueue] " + OldUploadFilter;
        }

        public static string GetOldUpload()
        {
            return "SELECT [Index],[Id],[Xml] FROM [UploadQueue] " + OldUploadFilter;
        }

        public static string UpdateUpload()
        {
            return "UPDATE [UploadQueue] SET [Xml] = @Xml WHERE [Index] = @Index AND [Id] = @Id;";
        }
    }
}
