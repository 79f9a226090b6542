using System;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Object types of the server's folder JSON ("wstype").
    /// </summary>
    public enum WSTypes
    {
        WSTypeUnknown,
        WSTypeFolder,
        WSTypeFolderShortcut,
        WSTypeWorkspace,
        WSTypeWorkspaceShortcut,
        WSTypeDocumentSearchFolder,
        WSTypeTab
    }

    /// <summary>
    /// The signed in user's rights to an object; the names are those of the JSON's
    /// "effective_security".
    /// </summary>
    [Flags]
    public enum WSAccessRights
    {
        WSRightRead = 1,
        WSRightList = 2
    }

    /// <summary>
    /// Keys of a profiled object's attribute table.
    /// </summary>
    public enum WSProfileAttributeID
    {
        WSProfileAttrActivityDate,
        WSProfileAttrDatabase,
        WSProfileAttrDefaultSecurity,
        WSProfileAttrEditDate,
        WSProfileAttrIs_External_as_normal,
        WSProfileAttrName,
        WSProfileAttrDescription,
        WSProfileAttrAuthorDefaultSec,
        WSProfileAttrAuthorDescription,
        WSProfileAttrSubType,
        WSProfileAttrClassEx,
        WSProfileAttrSubClassEx,
        WSProfileAttrClassDescription,
        WSProfileAttrSubClassDescription
    }

    /// <summary>
    /// An object of a document server, known by its ID ("DATABASE!number").
    /// </summary>
    public interface IWObject
    {
        string ID { get; }

        string Database { get; }

        string ServerName { get; }

        bool HasSameID(IWObject obj);
    }

    /// <summary>
    /// A collection of server objects.
    /// </summary>
    public interface IWObjects
    {
    }

    /// <summary>
    /// A document profile.
    /// </summary>
    public interface IWProfile
    {
    }

    /// <summary>
    /// Extra properties carried by an object.
    /// </summary>
    public interface IWAdditionalProperties
    {
    }

    /// <summary>
    /// A folder as read from the server's JSON.
    /// </summary>
    public interface IWFolder : IWObject
    {
        string DefaultSecurity { get; }

        string Description { get; }

        DateTime EditDate { get; }

        WSAccessRights EffectiveRights { get; }

        string Folder_Type { get; }

        bool Has_Documents { get; }

        bool Has_SubFolders { get; }

        bool Is_Container_Saved_Search { get; }

        bool Is_Content_Saved_Search { get; }

        bool Is_External_as_normal { get; }

        string Name { get; }

        string Owner_Description { get; }

        string Owner { get; }

        string Parent_ID { get; }

        string View_Type { get; }

        WSTypes WSType { get; }
    }

    /// <summary>
    /// A folder that points at another folder or workspace.
    /// </summary>
    public interface IWFolderShortcut : IWFolder
    {
        IWFolder Resolve();

        string TargetDatabase { get; set; }

        string TargetFolder_Type { get; set; }

        string TargetID { get; set; }

        string TargetSubType { get; set; }

        WSTypes TargetWStype { get; set; }
    }

    /// <summary>
    /// The workspace a folder belongs to.
    /// </summary>
    public interface IWWorkspace
    {
        string ID { get; set; }

        string Name { get; set; }

        string Database { get; set; }

        string ServerName { get; set; }

        bool Has_SubFolders { get; }

        DateTime CreateDate { get; }
    }
}
