namespace dordeRa.Resource
{
    /// <summary>
    /// Marks the assembly that holds the localization resources: MainForm hands its assembly to
    /// the ResourceManagers of dordeRa.Localization.Resource_ru and Resource_en.
    /// </summary>
    internal class Resource_ru
    {
    }
}
