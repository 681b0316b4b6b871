namespace netConfig
{
    /// <summary>
    /// Model names of old-protocol modules; a module reports its model as Version, counted from 1.
    /// </summary>
    public class RF
    {
        public string[] Models = new string[]
        {
            "NET-TTL-1", "NET-TTL-2", "NET-485-1", "NET-485-2", "NET-232-1",
            "NET-232-2", "NET-RJ45-1", "NET-RJ45-2", "NET-ETH-2A",
        };
    }
}
