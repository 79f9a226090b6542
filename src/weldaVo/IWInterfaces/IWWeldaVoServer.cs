namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Whether a server answered when it was connected.
    /// </summary>
    public enum IWEnumConnectionMode
    {
        WSConnectionModeOffline,
        WSConnectionModeOnline
    }

    /// <summary>
    /// A document server listed in the registry.
    /// </summary>
    public interface IWWeldaVoServer
    {
        string Display_name { get; }

        string RestHostUrl { get; }

        IWEnumConnectionMode IsConnected { get; }

        IiClientV2 RestService { get; }
    }

    /// <summary>
    /// The server's REST API (v2). HTTP failures leave as WebException; res gets the reply text.
    /// </summary>
    public interface IiClientV2
    {
        void GetWorkspace(IWWorkspace workspace, out IWWorkspace result, ref string res);

        void GetDmsFolderPath(IWObject obj, string callerId, out string path, ref string res);
    }

    /// <summary>
    /// The server's options, by section.
    /// </summary>
    public interface IWOptions
    {
        int Count { get; }

        IWOption ItemByName(string name);
    }

    /// <summary>
    /// One section of the server's options.
    /// </summary>
    public interface IWOption
    {
        IWOptionKeys OptionNameValueCollection { get; }
    }

    /// <summary>
    /// The keys of one options section.
    /// </summary>
    public interface IWOptionKeys
    {
        int Count { get; }

        IWContextItem ItemByName(string name);
    }

    /// <summary>
    /// One option value.
    /// </summary>
    public interface IWContextItem
    {
        object Object { get; }
    }
}
