/*
 * Checks how a folder built from JSON uses the server chosen by its ServerName. The link URL, the
 * full path and the workspace come from a live stub server, while an offline or unknown server
 * leaves only the workspace values carried in the JSON.
 */
using weldaVo.IWInterfaces;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class FolderServerTests
    {
        /// <summary>
        /// The workspace name "Local" here differs from the server's "Client Matters", which lets
        /// the tests tell which source the workspace came from.
        /// </summary>
        private const string LETTERS =
            "{\"wstype\":\"folder\",\"id\":\"ACTIVE!201\",\"name\":\"Letters\",\"workspace_id\":\"ACTIVE!100\",\"workspace_name\":\"Local\"}";

        public FolderServerTests()
        {
            // Reads the shared stub so it is set up before any folder looks up its server; the
            // value itself is discarded.
            _ = TestServers.Stub;
        }

        private static WFolder Folder(string serverName, string json = LETTERS)
        {
            return new WFolder(json) { ServerName = serverName };
        }

        [Fact]
        public void OnlineFolderHasLinkPathAndWorkspaceFromServer()
        {
            WFolder folder = Folder("Stub");

            // A folder link is the server base URL plus /work/link/f/ and the id; a workspace uses
            // /w/ instead, as the next test shows.
            Assert.Equal(TestServers.Stub.BaseUrl + "/work/link/f/ACTIVE!201", folder.HttpLink);
            Assert.Equal("Client Matters\\Correspondence\\Letters", folder.FullPath);
            Assert.Equal("Client Matters", folder.Workspace.Name);
            Assert.Equal("ACTIVE!100", folder.Workspace.ID);
        }

        [Fact]
        public void WorkspaceLinksUseWorkspaceForm()
        {
            WFolder workspace = Folder("Stub", "{\"wstype\":\"workspace\",\"id\":\"ACTIVE!100\"}");

            Assert.Equal(TestServers.Stub.BaseUrl + "/work/link/w/ACTIVE!100", workspace.HttpLink);
        }

        [Fact]
        public void OfflineServerGivesNoPathAndKeepsLocalWorkspace()
        {
            WFolder folder = Folder("Offline");

            Assert.Equal(IWEnumConnectionMode.WSConnectionModeOffline, folder.Server.IsConnected);
            Assert.Null(folder.FullPath);
            Assert.Equal("Local", folder.Workspace.Name);
            Assert.Equal("ACTIVE!100", folder.Workspace.ID);
        }

        [Fact]
        public void ServerIsFoundByNameIgnoringCase()
        {
            // Server lookup ignores case, so "STUB" resolves to the server displayed as "Stub".
            Assert.Equal("Stub", Folder("STUB").Server.Display_name);

            // A null ServerName still yields a server, and ServerName then reads back as that
            // server's display name.
            WFolder unnamed = Folder(null);
            Assert.NotNull(unnamed.Server);
            Assert.Equal(unnamed.Server.Display_name, unnamed.ServerName);

            // An unknown name gives no server; the link is then an empty string rather than null,
            // and the path is null.
            WFolder unknown = Folder("NoSuchServer");
            Assert.Null(unknown.Server);
            Assert.Equal("", unknown.HttpLink);
            Assert.Null(unknown.FullPath);
            Assert.Equal("Local", unknown.Workspace.Name);
        }
    }
}
