/*
 * Models a folder, workspace or shortcut entry from the document server. It is filled from a JSON
 * object, and GetJsonRepresentation writes it back using the same field names and type strings.
 * Names, dates, security and profile class values are kept in the inherited attribute table
 * through SetAttributeByID and GetAttributeValueByID, while flags, types and ids are plain
 * properties. Setting a database, workspace id or workspace name creates a parent WWorkspace if
 * none exists yet. Workspace, FullPath and Server look data up lazily through WServerMgr and the
 * REST client, and cache what they get.
 */
using System;
using System.Collections;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Exposed to COM under a fixed Guid and ProgId, so existing COM callers depend on those values
    /// staying the same.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("1F4598DB-442F-461F-8211-075F779F3581")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WFolder")]
    public class WFolder : WProfiledContainer, IWFolder
    {
        /// <summary>
        /// Cache for FullPath; it stays null until a REST call has filled it.
        /// </summary>
        private string _fullPath;
        private Hashtable _defaultDocumentProfile;
        /// <summary>
        /// Parent workspace, created on first use by the Database, Workspace_ID and Workspace_Name
        /// setters and possibly replaced by the REST fetch in Workspace.
        /// </summary>
        private IWWorkspace m_ParentWorkspace;
        [NonSerialized]
        protected InternalUtil _util;
        private readonly IWObjects m_contents = null;
        /// <summary>
        /// Composite format taking the server's RestHostUrl and the object ID; HttpLink uses the
        /// workspace variant, with "w" in place of "f", for workspace objects.
        /// </summary>
        private const string HTTP_LINK_FORMAT_FOLDER = "{0}/work/link/f/{1}";
        private const string HTTP_LINK_FORMAT_WORKSPACE = "{0}/work/link/w/{1}";
        private IWWeldaVoServer _server = null;
        /// <summary>
        /// Set once GetWorkspace has returned without a WebException, so Workspace makes at most
        /// one successful online fetch.
        /// </summary>
        private bool _hasOnlineWSdata = false;
        /// <summary>
        /// The TYPE_ strings are the "wstype" values found in the JSON; both parsing and
        /// GetJsonRepresentation map them to and from WSTypes.
        /// </summary>
        protected const string TYPE_DOCUMENT_SEARCH_FOLDER = "documentSearchFolder";
        protected const string TYPE_FOLDER = "folder";
        protected const string TYPE_FOLDER_SHORTCUT = "folder_shortcut";
        protected const string TYPE_WORKSPACE = "workspace";
        protected const string TYPE_WORKSPACE_SHORTCUT = "workspace_shortcut";
        protected const string TYPE_TAB = "tab";

        public WFolder()
        {
            InitializeMembers();
        }

        /// <summary>
        /// If the JSON does not parse, only a warning is logged, and the object keeps the defaults
        /// from InitializeMembers.
        /// </summary>
        public WFolder(string json, string url = null)
        {
            InitializeMembers();
            CreateFolderObjectFromJToken(json, url);
        }

        /// <summary>
        /// Defaults are read and list rights on a plain folder; JSON parsing can later replace the
        /// type and the rights.
        /// </summary>
        private void InitializeMembers()
        {
            m_Fields = new Hashtable();
            _defaultDocumentProfile = new Hashtable();
            WSType = WSTypes.WSTypeFolder;
            EffectiveRights = WSAccessRights.WSRightRead | WSAccessRights.WSRightList;
            _server = null;
            AdditionalProperties = new WAdditionalProperties();
            _util = new InternalUtil();
        }

        /// <summary>
        /// The object type
        /// </summary>
        public WSTypes ObjectType
        {
            get { return WSType; }
        }

        /// <summary>
        /// The signed in users effective rights to this folder.
        /// </summary>
        public WSAccessRights EffectiveRights { get; set; }

        /// <summary>
        /// Child folders
        /// </summary>
        public IWObjects SubFolders { get; set; }

        /// <summary>
        /// Get (but not set) the contents of the folder
        /// </summary>
        public IWObjects Contents
        {
            get { return m_contents; }
        }

        /// <summary>
        /// This is the last modified date of the object.
        /// </summary>
        public DateTime ActivityDate
        {
            get { return GetDateTimeValueByAttribute(WSProfileAttributeID.WSProfileAttrActivityDate); }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrActivityDate, value); }
        }

        /// <summary>
        /// Get or Set the Database
        /// </summary>
        public new string Database
        {
            // A stored attribute takes priority, and the base class Database is the fallback when
            // none has been set.
            get
            {
                object db = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrDatabase);
                if (db == null)
                {
                    return base.Database;
                }

                return (string)Convert.ChangeType(db, typeof(string));
            }
            // Writes the value in three places: the attribute table, the base class, and the
            // parent workspace, which is created here if missing.
            set
            {
                SetAttributeByID(WSProfileAttributeID.WSProfileAttrDatabase, value);
                base.Database = value;
                if (m_ParentWorkspace == null)
                {
                    m_ParentWorkspace = new WWorkspace();
                }
                m_ParentWorkspace.Database = value;
            }
        }

        /// <summary>
        /// Get or Set Security of the folder.
        /// </summary>
        public string DefaultSecurity
        {
            get
            {
                object ds = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrDefaultSecurity);
                if (ds != null)
                {
                    object val = Convert.ChangeType(ds, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrDefaultSecurity, value); }

        }

        /// <summary>
        /// Get or Set The edit date of this folder
        /// </summary>
        public DateTime EditDate
        {
            get { return GetDateTimeValueByAttribute(WSProfileAttributeID.WSProfileAttrEditDate); }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrEditDate, value); }

        }

        /// <summary>
        /// Get or Set to see whether external users can be treated as a normal user.
        /// </summary>
        public bool Is_External_as_normal
        {
            get
            {
                object b = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrIs_External_as_normal);
                if (b != null)
                {
                    object val = Convert.ChangeType(b, typeof(bool));
                    if (val != null)
                    {
                        return (bool)val;
                    }
                }

                return false;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrIs_External_as_normal, value); }
        }

        /// <summary>
        /// Get or Set the type of the folder.
        /// </summary>
        public string Folder_Type { get; set; }

        /// <summary>
        /// Get or Set if folder has subfolders.
        /// </summary>
        public bool Has_SubFolders { get; set; }

        /// <summary>
        /// Get or Set if folder has documents.
        /// </summary>
        public bool Has_Documents { get; set; }

        /// <summary>
        /// Get or Set if Is_Container_Saved_Search
        /// </summary>
        public bool Is_Container_Saved_Search { get; set; }

        /// <summary>
        /// Get or Set if Is_Content_Saved_Search
        /// </summary>
        public bool Is_Content_Saved_Search { get; set; }

        public bool Is_Hidden { get; set; }

        /// <summary>
        /// Get or Set the folder name.
        /// </summary>
        public string Name
        {
            get
            {
                object nobj = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrName);
                if (nobj != null)
                {
                    object val = Convert.ChangeType(nobj, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrName, value); }
        }

        /// <summary>
        /// Get or Set the folder description.
        /// </summary>
        public string Description
        {
            get
            {
                object nobj = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrDescription);
                if (nobj != null)
                {
                    object val = Convert.ChangeType(nobj, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrDescription, value); }
        }

        public override string Owner
        {
            get
            {
                object nobj = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrAuthorDefaultSec);
                if (nobj != null)
                {
                    object val = Convert.ChangeType(nobj, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrAuthorDefaultSec, value); }
        }

        public override string Owner_Description
        {
            get
            {
                object nobj = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrAuthorDescription);
                if (nobj != null)
                {
                    object val = Convert.ChangeType(nobj, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrAuthorDescription, value); }
        }

        public string Parent_ID { get; set; }

        public string Workspace_ID
        {
            get
            {
                if (m_ParentWorkspace == null)
                {
                    return null;
                }
                return m_ParentWorkspace.ID;
            }

            // Creates the parent workspace even when value is null, and copies this folder's
            // ServerName into it only if the workspace has none yet.
            set
            {
                if (m_ParentWorkspace == null)
                {
                    m_ParentWorkspace = new WWorkspace();
                }
                m_ParentWorkspace.ID = value;

                if (string.IsNullOrEmpty(m_ParentWorkspace.ServerName))
                {
                    m_ParentWorkspace.ServerName = ServerName;
                }
            }
        }

        public string Workspace_Name
        {
            get
            {
                if (m_ParentWorkspace == null)
                {
                    return null;
                }
                return m_ParentWorkspace.Name;
            }
            set
            {
                if (m_ParentWorkspace == null)
                {
                    m_ParentWorkspace = new WWorkspace();
                }
                m_ParentWorkspace.Name = value;
            }
        }


        public IWFolder Parent { get; private set; }

        public string SubType
        {
            get
            {
                object nobj = GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrSubType);
                if (nobj != null)
                {
                    object val = Convert.ChangeType(nobj, typeof(string));
                    if (val != null)
                    {
                        return (string)val;
                    }
                }

                return string.Empty;
            }
            set { SetAttributeByID(WSProfileAttributeID.WSProfileAttrSubType, value); }
        }

        public string View_Type { get; set; }

        /// <summary>
        /// Get or set the object type.
        /// </summary>
        public WSTypes WSType { get; set; }

        public string FullEmail { get; set; }

        /// <summary>
        /// Get parent workspace, if folder belongs to one.
        /// </summary>
        public IWWorkspace Workspace
        {
            // The cached workspace is returned only when it looks fully loaded: it has an ID, has
            // subfolders, and has a non-default CreateDate.
            get
            {
                if (m_ParentWorkspace!= null && !string.IsNullOrEmpty(m_ParentWorkspace.ID) && m_ParentWorkspace.Has_SubFolders)
                {
                    if (m_ParentWorkspace.CreateDate != new DateTime())
                    {
                        return m_ParentWorkspace;
                    }
                }
                // If offline, RestClient is null, so nothing is fetched and whatever parent
                // workspace exists, possibly null, is returned.
                if (!_hasOnlineWSdata)
                {
                    try
                    {
                        var client = RestClient;
                        if (client != null)
                        {
                            string res = string.Empty;
                            // The out argument replaces m_ParentWorkspace with the object the
                            // client returns.
                            client.GetWorkspace(m_ParentWorkspace, out m_ParentWorkspace, ref res);
                            _hasOnlineWSdata = true;
                        }
                    }
                    catch(WebException ex)
                    {
                        // Network failures are logged rather than thrown; _hasOnlineWSdata stays
                        // false, so the next access tries again.
                        Log.PublishException(ExceptionType.NetworkError, ex, string.Format("Get Workspace : {0}", m_ParentWorkspace?.ID));
                    }
                }
                return m_ParentWorkspace;
            }
        }

        /// <summary>
        /// Returns an empty string when no server is known; otherwise a workspace gets a /w/ link
        /// and every other type gets a /f/ link.
        /// </summary>
        public string HttpLink
        {
            get
            {
                if (Server == null)
                {
                    return "";
                }
                else
                {
                    if (WSType == WSTypes.WSTypeWorkspace)
                        return String.Format(HTTP_LINK_FORMAT_WORKSPACE, Server.RestHostUrl, ID);
                    else
                        return String.Format(HTTP_LINK_FORMAT_FOLDER, Server.RestHostUrl, ID);
                }
            }
        }

        /// <summary>
        /// Null unless a server exists and reports the online connection mode, which makes the
        /// callers that need it skip REST work when offline.
        /// </summary>
        private IiClientV2 RestClient
        {
            get
            {
                var server = Server;
                if (server != null && server.IsConnected == IWEnumConnectionMode.WSConnectionModeOnline)
                {
                    return server.RestService;
                }
                return null;
            }
        }

        /// <summary>
        /// Fetched once per object; a null result from the REST call leaves _fullPath null, so the
        /// next access calls the server again.
        /// </summary>
        public string FullPath
        {
            get
            {
                // Check if already set in earlier call then dn't call this method again - save resource
                if(_fullPath==null)
                {
                    var client = RestClient;
                    if (client==null)
                    {
                        return null;
                    }
                    string res = string.Empty;
                    IWObject iwObject = new WObject(Database, ID);

                    client.GetDmsFolderPath(iwObject, "IWO.044", out _fullPath, ref res);
                }

                return _fullPath;
            }
        }

        /// <summary>
        /// A new profile is built from the stored hashtable on each access.
        /// </summary>
        public IWProfile DefaultDocumentProfile
        {
            get { return WProfile.Create(_defaultDocumentProfile); }
        }

        /// <summary>
        /// Returns DateTime(0) when the attribute is missing or cannot be read either as a DateTime
        /// or as a long.
        /// </summary>
        private DateTime GetDateTimeValueByAttribute(WSProfileAttributeID attribute)
        {
            object date = GetAttributeValueByID(attribute);
            if (date == null)
            {
                return new DateTime(0);
            }

            // A value that converts to DateTime, such as a date string, is returned directly.
            try
            {
                //normal rest call
                return (DateTime)Convert.ChangeType(date, typeof(DateTime));
            }
            catch
            {
                // A numeric value fails the DateTime conversion and ends up here, where it is
                // converted through MiscUtility.FromUnixTime.
                try
                {
                    //cache data call
                    long val = (long) Convert.ChangeType(date, typeof(long));
                    return MiscUtility.FromUnixTime(val);
                }
                catch
                {
                    // not parsable
                }
            }

            return new DateTime(0);
        }

        public IWAdditionalProperties AdditionalProperties { get; set; }

        /// <summary>
        /// Get (but not set) a reference to the parent IWWeldaVoServer
        /// </summary>
        public IWWeldaVoServer Server
        {
            // The server is looked up once and then reused; when the folder has no ServerName yet,
            // the server's Display_name is filled in.
            get
            {
                if (_server == null)
                {
                    _server = WServerMgr.Instance.GetServer(this);
                }

                if (_server != null && string.IsNullOrEmpty(ServerName))
                {
                    ServerName = _server.Display_name;
                }

                return _server;
            }
        }

        /// <summary>
        /// Any exception, from parsing or from filling the fields, is caught and logged. After a
        /// parse failure the result is null; after a later failure the parsed token is returned and
        /// the fields set before the error keep their values.
        /// </summary>
        protected JToken CreateFolderObjectFromJToken(string json, string url = null)
        {
            JToken folderToken = null;

            try
            {
                folderToken = JObject.Parse(json);
                CreateFolderObjectFromJToken(folderToken, url);
            }
            catch
            {
                Log.Warn(string.Format("Not valid json file: {0}", json));
            }
            return folderToken;
        }
        

        /// <summary>
        /// Tokens without a "wstype" field are ignored completely, so no properties change.
        /// </summary>
        private void CreateFolderObjectFromJToken(JToken fldobj, string url = null)
        {
            if (fldobj == null || fldobj.SelectToken("wstype") == null)
            {
                return;
            }

            // Raw JTokens are stored as attribute values, and a missing key stores null; the typed
            // getters convert them when read.
            SetAttributeByID(WSProfileAttributeID.WSProfileAttrDatabase, fldobj[("database")]);
            SetAttributeByID(WSProfileAttributeID.WSProfileAttrDefaultSecurity, fldobj[("default_security")]);

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrEditDate, fldobj[("edit_date")]);

            // The rights are reset to none first, so an empty "effective_security" string leaves
            // no rights at all rather than the defaults.
            if (fldobj[("effective_security")] != null)
            {
                EffectiveRights = (WSAccessRights)0;
                string effectiveRightsString = fldobj[("effective_security")].ToString();
                if (!string.IsNullOrEmpty(effectiveRightsString))
                {
                    // Enum.Parse accepts comma-separated flag names, so the output of
                    // EffectiveRights.ToString(), for example "WSRightRead, WSRightList", parses
                    // back to the same flags.
                    EffectiveRights = (WSAccessRights)Enum.Parse(typeof(WSAccessRights), effectiveRightsString);
                }
            }

            if (fldobj[("is_external_as_normal")] != null)
            {
                Is_External_as_normal = Convert.ToBoolean(fldobj["is_external_as_normal"].ToString());
            }

            if (fldobj[("folder_type")] != null)
            {
                Folder_Type = fldobj["folder_type"].ToString();
            }

            if (fldobj[("has_documents")] != null)
            {
                Has_Documents = Convert.ToBoolean(fldobj["has_documents"].ToString());
            }

            // A missing "has_subfolders" field sets the flag to false, whereas the other flags
            // above keep their current values when absent.
            Has_SubFolders = fldobj.SelectToken("has_subfolders") != null &&
                             Convert.ToBoolean(fldobj.SelectToken("has_subfolders").ToString());


            if (fldobj[("id")] != null)
            {
                ID = fldobj["id"].ToString();

                // InternalID is derived from the source url and the new ID, so it is set only when
                // an id is present.
                InternalID = _util.GetInternalID(url, ID);
            }

            if (fldobj[("is_container_saved_search")] != null)
            {
                Is_Container_Saved_Search = Convert.ToBoolean(fldobj["is_container_saved_search"].ToString());
            }

            if (fldobj[("is_content_saved_search")] != null)
            {
                Is_Content_Saved_Search = Convert.ToBoolean(fldobj[("is_content_saved_search")].ToString());
            }

            if (fldobj[("is_hidden")] != null)
            {
                Is_Hidden = Convert.ToBoolean(fldobj["is_hidden"].ToString());
            }

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrDescription, fldobj[("description")]);

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrName, fldobj[("name")]);

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrAuthorDefaultSec, fldobj[("owner")]);

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrAuthorDescription, fldobj["owner_description"]);

            // Each profile field is stored only when both the "profile" object and that key exist,
            // so missing keys keep any earlier attribute values.
            if (fldobj[("profile")] != null
                && fldobj[("profile")][("class")]!=null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfileAttrClassEx,
                    fldobj[("profile")][("class")]);
            }

            if (fldobj[("profile")] != null
                && fldobj[("profile")][("subclass")]!=null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfileAttrSubClassEx,
                    fldobj[("profile")][("subclass")]);
            }

            if (fldobj[("profile")] != null 
                && fldobj[("profile")][("class_description")]!=null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfileAttrClassDescription,
                    fldobj[("profile")][("class_description")]);
            }

            if (fldobj[("profile")] != null
                && fldobj[("profile")][("subclass_description")]!=null)
            {
                SetAttributeByID(WSProfileAttributeID.WSProfileAttrSubClassDescription,
                    fldobj[("profile")][("subclass_description")]);
            }


            if (fldobj[("parent_id")] != null)
            {
                Parent_ID = fldobj[("parent_id")].ToString();
            }

            SetAttributeByID(WSProfileAttributeID.WSProfileAttrSubType, fldobj["subtype"]);

            // These setters run even when the fields are absent, so a parent workspace object is
            // always created here, possibly with a null id and name.
            Workspace_ID = fldobj.SelectToken("workspace_id")?.ToString();
            Workspace_Name = fldobj.SelectToken("workspace_name")?.ToString();

            View_Type = fldobj.SelectToken("view_type")?.ToString();

            // Any unrecognised string, including "tab", makes the type WSTypeUnknown.
            if (fldobj[("wstype")] != null)
            {
                if (fldobj[("wstype")].ToString() == TYPE_FOLDER)
                {
                    WSType = WSTypes.WSTypeFolder;
                }
                else if (fldobj[("wstype")].ToString() == TYPE_DOCUMENT_SEARCH_FOLDER)
                {
                    WSType = WSTypes.WSTypeDocumentSearchFolder;
                }
                else if (fldobj[("wstype")].ToString() == TYPE_WORKSPACE)
                {
                    WSType = WSTypes.WSTypeWorkspace;
                }
                else if (fldobj[("wstype")].ToString() == TYPE_WORKSPACE_SHORTCUT)
                {
                    WSType = WSTypes.WSTypeWorkspaceShortcut;
                }
                else if (fldobj[("wstype")].ToString() == TYPE_FOLDER_SHORTCUT)
                {
                    WSType = WSTypes.WSTypeFolderShortcut;
                }
                else
                {
                    WSType = WSTypes.WSTypeUnknown;
                }
            }
        }

        /// <summary>
        /// Checks the shape text!digits, where the part before '!' has no '!'; for example
        /// "ACTIVE!123" passes, while "ACTIVE!12a" and "!5" fail.
        /// </summary>
        public static bool IsWellFormedIdString(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return false;
            }

            return Regex.Match(id, @"^[^!]+!\d+$").Success;
        }

        /// <summary>
        /// Builds JSON with the keys that CreateFolderObjectFromJToken reads. Effective rights are
        /// written as the enum's ToString text so they parse back.
        /// </summary>
        public static string GetJsonRepresentation(IWFolder iwFolder)
        {
            JObject obj = new JObject();
            obj.Add("database", iwFolder.Database);
            obj.Add("default_security", iwFolder.DefaultSecurity);
            obj.Add("description", iwFolder.Description);
            obj.Add("edit_date", iwFolder.EditDate);
            string right = iwFolder.EffectiveRights.ToString();
            obj.Add("effective_security", right);
            obj.Add("folder_type", iwFolder.Folder_Type);
            obj.Add("has_documents", iwFolder.Has_Documents);
            obj.Add("has_subfolders", iwFolder.Has_SubFolders);
            obj.Add("id", iwFolder.ID);
            obj.Add("is_container_saved_search", iwFolder.Is_Container_Saved_Search);
            obj.Add("is_content_saved_search", iwFolder.Is_Content_Saved_Search);
            obj.Add("is_external_as_normal", iwFolder.Is_External_as_normal);
            obj.Add("name", iwFolder.Name);
            obj.Add("owner_description", iwFolder.Owner_Description);
            obj.Add("owner", iwFolder.Owner);
            obj.Add("parent_id", iwFolder.Parent_ID);

            // The profile class values and the workspace name and id are written only for WFolder
            // instances, because they come from members outside IWFolder.
            WFolder fld = iwFolder as WFolder;
            if (fld != null)
            {
                JObject profile = new JObject();

                object cls = fld.GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrClassEx);
                profile.Add("class", cls?.ToString());

                object clsdesc = fld.GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrClassDescription );
                profile.Add("class_description", clsdesc?.ToString());

                object subcls = fld.GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrSubClassEx);
                profile.Add("subclass", subcls?.ToString());

                object subclassdesc = fld.GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrSubClassDescription);
                profile.Add("subclass_description", subclassdesc?.ToString());

                obj.Add("profile", profile);
            }

            obj.Add("view_type", iwFolder.View_Type);

            if (fld != null)
            {
                obj.Add("workspace_name", fld.Workspace_Name);
                obj.Add("workspace_id", fld.Workspace_ID);
            }

            // Writes the type string that CreateFolderObjectFromJToken reads back, e.g. "folder".
            string wstype = iwFolder.WSType switch
            {
                WSTypes.WSTypeFolder => TYPE_FOLDER,
                WSTypes.WSTypeDocumentSearchFolder => TYPE_DOCUMENT_SEARCH_FOLDER,
                WSTypes.WSTypeWorkspace => TYPE_WORKSPACE,
                WSTypes.WSTypeWorkspaceShortcut => TYPE_WORKSPACE_SHORTCUT,
                WSTypes.WSTypeFolderShortcut => TYPE_FOLDER_SHORTCUT,
                _ => iwFolder.WSType.ToString().ToLower()
            };
            obj.Add("wstype", wstype);

            return obj.ToString();
        }
    }
}
