namespace JenkinsController.Domain
{
    /// <summary>
    /// The job colours the server sends; names match its strings, case aside.
    /// </summary>
    public enum JenkinsColor
    {
        Blue,
        Blue_Anime,
        Red,
        Red_Anime,
        Yellow,
        Yellow_Anime,
        Grey,
        Grey_Anime,
        Disabled,
        Disabled_Anime,
        Aborted,
        Aborted_Anime,
        NotBuilt,
        NotBuilt_Anime
    }
}
