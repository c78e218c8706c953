namespace Talvavio
{
    /// <summary>
    /// Pages that RemoteDisplayWindow shows as the main content.
    /// </summary>
    public enum Page
    {
        Classic,
        Profiles,
        Settings,
        Events,
        Log,
        About,
        Licences,
        Language,
        Eula,
    }
}
