/*
 * Represents a folder shortcut: an ordinary WFolder whose JSON also carries a "target" object
 * describing the folder or workspace it points to. The JSON constructor first runs the shared
 * WFolder parsing and then reads the target's database, type, id and subtype into the Target
 * properties. Resolve turns those properties into a lightweight WFolder once and caches it. This
 * depends on the target fields being set before Resolve is first called.
 */
using System;
using weldaVo.IWInterfaces;
using Newtonsoft.Json.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace weldaVo.iwObjects
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("78A48EF7-EBAD-4D88-9B15-3B3B2B747527")]
    [ProgId("weldaVo.iwObjects.WFolderShortcut")]
    public class WFolderShortcut : WFolder, IWFolderShortcut
    {
        /// <summary>
        /// Cached result of Resolve; it stays null until a target with an ID has been resolved.
        /// </summary>
        private WFolder _targetFolder;

        /// <summary>
        /// The base WFolder constructor runs first and sets folder defaults, and this class then
        /// switches the type to folder shortcut.
        /// </summary>
        public WFolderShortcut()
        {
            InitializeMembers();
        }

        public WFolderShortcut(string json, string url = null)
        {
            InitializeMembers();
            CreateFolderShortcutObjectFromJToken(json, url);
        }

        /// <summary>
        /// This runs after the base initialisation, so it overrides the WSTypeFolder that WFolder
        /// set as the default.
        /// </summary>
        private void InitializeMembers()
        {
            WSType = WSTypes.WSTypeFolderShortcut;
            _targetFolder = null;
            _util = new InternalUtil();
        }

        /// <summary>
        /// Only a successful resolve is cached; if TargetID is still empty, null is returned and a
        /// later call tries again.
        /// </summary>
        public IWFolder Resolve()
        {
            if (_targetFolder != null)
            {
                return _targetFolder;
            }

            // resolve the target folder
            if (!string.IsNullOrEmpty(TargetID))
            {
                // Only the identifying fields are copied. Setting Database on the new folder also
                // gives it a parent workspace that carries the same database.
                _targetFolder = new WFolder
                {
                    ID = TargetID,
                    Database = TargetDatabase,
                    WSType = TargetWStype,
                    Folder_Type = TargetFolder_Type,
                    SubType = TargetSubType
                };
                return _targetFolder;
            }

            return null;
        }


        /// <summary>
        /// The database for the target folder
        /// </summary>
        public string TargetDatabase { get; set; }

        /// <summary>
        /// The folder type for the target folder
        /// </summary>
        public string TargetFolder_Type { get; set; }

        /// <summary>
        /// The id for the target folder
        /// </summary>
        public string TargetID { get; set; }

        /// <summary>
        /// The Subtype of the target folder
        /// </summary>
        public string TargetSubType { get; set; }

        /// <summary>
        /// The WStype of the target folder.
        /// </summary>
        public WSTypes TargetWStype { get; set; }

        internal void CreateFolderShortcutObjectFromJToken(string json, string url = null)
        {
            // If the JSON does not parse, this returns null and the target properties stay unset.
            JToken fldObj = CreateFolderObjectFromJToken(json, url);

            if (fldObj == null)
            {
                return;
            }

            // Without a "target" object the shortcut keeps an empty TargetID, so Resolve returns
            // null.
            JToken target = fldObj[("target")];


            if (target != null)
            {
                TargetDatabase = target.SelectToken("database")?.ToString();
                TargetFolder_Type = target.SelectToken("folder_type")?.ToString();
                // TargetID keeps its earlier value when the target has no id.
                if (target.SelectToken("id") != null)
                {
                    TargetID = target.SelectToken("id").ToString();
                }
                TargetSubType = target.SelectToken("subtype")?.ToString();
                string type = target.SelectToken("wstype")?.ToString();

                // Only folder, workspace, tab and document-search-folder strings are mapped; any
                // other type string leaves TargetWStype unchanged.
                if (type == TYPE_FOLDER)
                {
                    TargetWStype = WSTypes.WSTypeFolder;
                }
                else if (type == TYPE_WORKSPACE)
                {
                    TargetWStype = WSTypes.WSTypeWorkspace;
                }
                else if (type == TYPE_TAB)
                {
                    TargetWStype = WSTypes.WSTypeTab;
                }
                else if (type == TYPE_DOCUMENT_SEARCH_FOLDER)
                {
                    TargetWStype = WSTypes.WSTypeDocumentSearchFolder;
                }
            }
        }
    }
}
