namespace UI
{
    /// <summary>
    /// Device types whose embedded terminal endpoint URL the demo database holds.
    /// </summary>
    public enum EmbeddedTerminalEndpointType
    {
        XEROX,
        RICOH,
        HP
    }
}
