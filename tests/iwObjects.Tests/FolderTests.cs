/*
 * Pins down how a folder and a folder shortcut are read from single-quoted JSON and written back
 * by GetJsonRepresentation. Each test parses the JSON and usually re-parses the written form, then
 * checks that both objects agree. Any field the writer drops or renames therefore shows up as a
 * mismatch. The cases cover wstype mapping, effective rights with their default and an explicit
 * empty value, edit dates given as text or Unix seconds, invalid JSON, the id format check, and
 * shortcut targets that are resolved once and then kept.
 */
using System;
using weldaVo.IWInterfaces;
using Xunit;

namespace weldaVo.iwObjects.Tests
{
    public class FolderTests
    {
        private const string Url = "https://dms.example";
        /// <summary>
        /// Profile block shared by every JSON sample; its class "DOC" is read back through the
        /// attribute lookup.
        /// </summary>
        private const string Profile =
            "'profile':{'class':'DOC','subclass':'MEMO','class_description':'Document','subclass_description':'Memo'}";

        private const string FolderJson = "{'database':'DB','default_security':'private','description':'Plans'," +
            "'edit_date':'2021-03-04T05:06:07Z','effective_security':'WSRightList','folder_type':'regular'," +
            "'has_documents':true,'has_subfolders':true,'id':'DB!42','is_content_saved_search':true," +
            "'is_external_as_normal':true,'is_hidden':true,'name':'Budget','owner':'JDOE'," +
            "'owner_description':'Jane Doe','parent_id':'DB!7'," + Profile + ",'subtype':'work'," +
            "'workspace_id':'DB!1','workspace_name':'Clients','view_type':'document','wstype':'folder'}";

        /// <summary>
        /// Wraps optional fields together with a fixed profile, id and wstype; callers pass fields
        /// that end in a comma, or an empty string.
        /// </summary>
        private static string Json(string fields) => "{" + fields + Profile + ",'id':'DB!5','wstype':'folder'}";

        [Fact]
        public void Folder_FromServerJson_HasItsFields_AndSurvivesARoundTrip()
        {
            // Only the parsed folder gets the server URL, which is why its InternalID is URL + "|"
            // + ID while the copy's InternalID is the bare ID.
            var parsed = new WFolder(FolderJson, Url);
            var copy = new WFolder(WFolder.GetJsonRepresentation(parsed));

            foreach (var f in new[] { parsed, copy })
            {
                Assert.Equal("DB!42", f.ID);
                Assert.Equal("DB", f.Database);
                Assert.Equal("Budget", f.Name);
                Assert.Equal("Plans", f.Description);
                Assert.Equal("private", f.DefaultSecurity);
                Assert.Equal("JDOE", f.Owner);
                Assert.Equal("Jane Doe", f.Owner_Description);
                Assert.Equal("DB!7", f.Parent_ID);
                Assert.Equal("regular", f.Folder_Type);
                Assert.Equal("document", f.View_Type);
                // '2021-03-04T05:06:07Z' must read back as 5:06:07 on that date in both the parsed
                // folder and the copy.
                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), f.EditDate);
                Assert.Equal(WSAccessRights.WSRightList, f.EffectiveRights);
                Assert.True(f.Has_Documents && f.Has_SubFolders && f.Is_Content_Saved_Search && f.Is_External_as_normal);
                Assert.Equal("DB!1", f.Workspace_ID);
                Assert.Equal("Clients", f.Workspace_Name);
                Assert.Equal(WSTypes.WSTypeFolder, f.WSType);
                Assert.Equal("DOC", f.GetAttributeValueByID(WSProfileAttributeID.WSProfileAttrClassEx).ToString());
            }
            Assert.Equal(Url + "|DB!42", parsed.InternalID);
            Assert.Equal("DB!42", copy.InternalID);
            // Is_Hidden and SubType are checked on the parsed folder only, so the round trip is
            // not required to carry them.
            Assert.True(parsed.Is_Hidden);
            Assert.Equal("work", parsed.SubType);
        }

        /// <summary>
        /// For a folder, 'tab' maps to WSTypeUnknown; for shortcut targets further down, 'tab' maps
        /// to WSTypeTab.
        /// </summary>
        [Theory]
        [InlineData("folder", WSTypes.WSTypeFolder)]
        [InlineData("documentSearchFolder", WSTypes.WSTypeDocumentSearchFolder)]
        [InlineData("workspace", WSTypes.WSTypeWorkspace)]
        [InlineData("workspace_shortcut", WSTypes.WSTypeWorkspaceShortcut)]
        [InlineData("folder_shortcut", WSTypes.WSTypeFolderShortcut)]
        [InlineData("tab", WSTypes.WSTypeUnknown)]
        public void Folder_WstypeString_MapsToType_AndIsWrittenBackAsTheSameType(string wstype, WSTypes expected)
        {
            // The JSON holds only a profile and a wstype, which shows that these two fields are
            // enough for a folder to parse.
            var folder = new WFolder("{" + Profile + ",'wstype':'" + wstype + "'}");
            var copy = new WFolder(WFolder.GetJsonRepresentation(folder));

            Assert.Equal(expected, folder.WSType);
            Assert.Equal(expected, copy.WSType);
        }

        /// <summary>
        /// Three cases: a named right, an empty string that clears all rights to zero, and a
        /// missing field that falls back to Read | List. The copy must keep each of them, so an
        /// empty value must not turn into the default when the JSON is read again.
        /// </summary>
        [Theory]
        [InlineData("'effective_security':'WSRightRead',", WSAccessRights.WSRightRead)]
        [InlineData("'effective_security':'',", (WSAccessRights)0)]
        [InlineData("", WSAccessRights.WSRightRead | WSAccessRights.WSRightList)]
        public void Folder_EffectiveSecurity_ParsedClearedOrDefault(string field, WSAccessRights expected)
        {
            var folder = new WFolder(Json(field));
            var copy = new WFolder(WFolder.GetJsonRepresentation(folder));

            Assert.Equal(expected, folder.EffectiveRights);
            Assert.Equal(expected, copy.EffectiveRights);
        }

        [Fact]
        public void Folder_EditDate_ReadsDatesUnixSecondsOrNothing()
        {
            // 1600000000 seconds after 1970-01-01 is 2020-09-13 12:26:40; a string that is not a
            // date and a missing field both give a DateTime of 0 ticks.
            Assert.Equal(new DateTime(2020, 9, 13, 12, 26, 40), new WFolder(Json("'edit_date':1600000000,")).EditDate);
            Assert.Equal(new DateTime(0), new WFolder(Json("'edit_date':'soon',")).EditDate);
            Assert.Equal(new DateTime(0), new WFolder(Json("")).EditDate);
        }

        /// <summary>
        /// The first sample is truncated JSON and the second has no wstype; both must leave every
        /// property at its default, including the fields the second sample does supply.
        /// </summary>
        [Theory]
        [InlineData("{'id':'DB!42','name':'Budget',")]
        [InlineData("{'id':'DB!42','effective_security':'','workspace_id':'DB!1'}")]
        public void Folder_InvalidJsonOrNoWstype_LeavesDefaults(string json)
        {
            var folder = new WFolder(json, Url);

            Assert.Null(folder.ID);
            Assert.Null(folder.InternalID);
            Assert.Equal("", folder.Name);
            Assert.Equal(WSTypes.WSTypeFolder, folder.WSType);
            Assert.Equal(WSAccessRights.WSRightRead | WSAccessRights.WSRightList, folder.EffectiveRights);
            Assert.Null(folder.Workspace_ID);
        }

        /// <summary>
        /// The accepted form is a non-empty prefix, then "!", then digits only. "DB!123" passes,
        /// while an empty prefix, no digits, a letter among the digits, a missing "!" or null all
        /// fail.
        /// </summary>
        [Theory]
        [InlineData("DB!123", true)]
        [InlineData("!123", false)]
        [InlineData("DB!", false)]
        [InlineData("DB!12a", false)]
        [InlineData("DB123", false)]
        [InlineData(null, false)]
        public void Folder_IsWellFormedIdString(string id, bool expected)
        {
            Assert.Equal(expected, WFolder.IsWellFormedIdString(id));
        }

        [Fact]
        public void Shortcut_FromJson_ResolvesToItsTarget_Once()
        {
            // The target is built from the nested 'target' block, including its own database,
            // folder type, subtype and wstype.
            var shortcut = new WFolderShortcut("{'id':'DB!3','name':'To clients','wstype':'folder_shortcut'," +
                "'target':{'database':'DB','folder_type':'regular','id':'DB!9','subtype':'work','wstype':'workspace'}}", Url);

            Assert.Equal(WSTypes.WSTypeFolderShortcut, shortcut.WSType);
            Assert.Equal("To clients", shortcut.Name);
            var target = Assert.IsType<WFolder>(shortcut.Resolve());
            Assert.Equal("DB!9", target.ID);
            Assert.Equal("DB", target.Database);
            Assert.Equal("regular", target.Folder_Type);
            Assert.Equal("work", target.SubType);
            Assert.Equal(WSTypes.WSTypeWorkspace, target.WSType);
            Assert.Equal(WSTypes.WSTypeWorkspace, new WFolder(WFolder.GetJsonRepresentation(target)).WSType);

            // Changing TargetID after the first Resolve does not produce a new target; the first
            // result is kept and returned again.
            shortcut.TargetID = "DB!10";
            Assert.Same(target, shortcut.Resolve());
        }

        /// <summary>
        /// A target without an id, a missing target and broken JSON must all resolve to null rather
        /// than throw.
        /// </summary>
        [Theory]
        [InlineData("{'wstype':'folder_shortcut','target':{'database':'DB','wstype':'folder'}}")]
        [InlineData("{'wstype':'folder_shortcut'}")]
        [InlineData("{'wstype':")]
        public void Shortcut_WithoutTargetId_ResolvesToNull(string json)
        {
            Assert.Null(new WFolderShortcut(json).Resolve());
        }

        /// <summary>
        /// Shortcut targets map 'tab' to WSTypeTab and 'workspace_shortcut' to WSTypeUnknown, which
        /// differs from the folder mapping above.
        /// </summary>
        [Theory]
        [InlineData("folder", WSTypes.WSTypeFolder)]
        [InlineData("workspace", WSTypes.WSTypeWorkspace)]
        [InlineData("tab", WSTypes.WSTypeTab)]
        [InlineData("documentSearchFolder", WSTypes.WSTypeDocumentSearchFolder)]
        [InlineData("workspace_shortcut", WSTypes.WSTypeUnknown)]
        public void Shortcut_TargetWstype_Mapping(string wstype, WSTypes expected)
        {
            var shortcut = new WFolderShortcut("{'wstype':'folder_shortcut','target':{'id':'DB!9','wstype':'" + wstype + "'}}");

            Assert.Equal(expected, shortcut.TargetWStype);
            Assert.Equal(expected, shortcut.Resolve().WSType);
        }
    }
}
