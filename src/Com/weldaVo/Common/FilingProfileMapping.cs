/*
 * String constants naming the fields of a filing profile. Match on the string text, because a name
 * and its text can differ: FOLDER_ENTRYID holds mailbox_folder_id.
 */
namespace Com.weldaVo.Common
{
    internal class FilingProfileMapping
    {
        public const string ENABLED = "enabled";
        public const string REQUEST_TYPE = "request_type";
        public const string CLIENT_TYPE = "client_type";
        public const string FILING_OPTION = "filing_option";
        public const string FOLDER_ID = "folder_id";
        public const string FOLDER_ENTRYID = "mailbox_folder_id";
        public const string MAILBOX_ID = "mailbox_id";
        public const string MAILBOX_OWNER = "mailbox_owner";
        public const string SID = "sid";
        public const string FOLDER_NAME = "folder_name";
        public const string DATABASE = "database";
        public const string PROPERTIES = "properties";
    }
}
