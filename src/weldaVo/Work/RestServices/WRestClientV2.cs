using System;
using Newtonsoft.Json.Linq;
using weldaVo.iwObjects;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;

namespace weldaVo.Work.RestServices
{
    /// <summary>
    /// The REST API (v2) of one document server, at its RestHostUrl.
    /// </summary>
    public class WRestClientV2 : IiClientV2
    {
        private readonly string _restHostUrl;

        public WRestClientV2(string restHostUrl)
        {
            _restHostUrl = restHostUrl.TrimEnd('/');
        }

        /// <summary>
        /// GET /api/v2/options: the reply's "data".
        /// </summary>
        public JObject GetOptions()
        {
            return (JObject)JObject.Parse(WHttpGet.Execute(_restHostUrl + "/api/v2/options"))["data"];
        }

        /// <summary>
        /// GET /api/v2/workspaces/&lt;id&gt;. A workspace without an ID is handed back as it is.
        /// </summary>
        public void GetWorkspace(IWWorkspace workspace, out IWWorkspace result, ref string res)
        {
            if (string.IsNullOrEmpty(workspace?.ID))
            {
                result = workspace;
                return;
            }

            res = WHttpGet.Execute($"{_restHostUrl}/api/v2/workspaces/{Uri.EscapeDataString(workspace.ID)}");
            JToken data = JObject.Parse(res)["data"];
            result = new WWorkspace
            {
                ID = data.Value<string>("id"),
                Name = data.Value<string>("name"),
                Database = data.Value<string>("database"),
                ServerName = workspace.ServerName,
                Has_SubFolders = data.Value<bool?>("has_subfolders") ?? false,
                CreateDate = data.Value<DateTime?>("create_date") ?? default(DateTime),
            };
        }

        /// <summary>
        /// GET /api/v2/folders/&lt;id&gt;/path: the names from the workspace down to the folder.
        /// </summary>
        public void GetDmsFolderPath(IWObject obj, string callerId, out string path, ref string res)
        {
            Log.Debug($"{callerId}: folder path of {obj.ID}");
            res = WHttpGet.Execute($"{_restHostUrl}/api/v2/folders/{Uri.EscapeDataString(obj.ID)}/path");
            path = JObject.Parse(res).SelectToken("data.path")?.ToString();
        }
    }
}
