/*
 * Holds the string keys for profile fields (names, dates, security, email, checkout, audit and
 * trustee fields), plus the JSON_ keys data, results, warnings, error and field. Most texts are
 * lowercase snake_case. IS_VIRTUAL, VIRTUAL_ID, ADDITIONAL_PROPERTIES and REQUIRED_FIELDS keep
 * mixed case, so an exact text comparison must use the constant rather than a retyped string.
 * CUSTOM and CUSTOM_DESCRIPTION are patterns that take a number through string.Format before use.
 */
namespace Com.weldaVo.Common
{
    internal class ProfileMapping
    {
        /// <summary>
        /// PROFILE, DOC_PROFILE and WS_PROFILE are three separate keys; profile, doc_profile and
        /// workspace_profile never match one another.
        /// </summary>
        public const string PROFILE = "profile";
        public const string DOC_PROFILE = "doc_profile";
        public const string WS_PROFILE = "workspace_profile";
        public const string ACCESS = "access";
        /// <summary>
        /// ACTIVETY_DATE holds the text activity_date; lookups depend on that text, not on the
        /// constant name.
        /// </summary>
        public const string ACTIVETY_DATE = "activity_date";
        public const string AUTHOR = "author";
        public const string AUTHOR_DESCRIPTION = "author_description";
        public const string CLASS = "class";
        public const string CLASS_DESCRIPTION = "class_description";
        public const string COMMENT = "comment";
        public const string CONVERSATION_COUNT = "conversation_count";
        public const string CONVERSATION_ID = "conversation_id";
        public const string CONVERSATION_NAME = "conversation_name";
        public const string CREATE_DATE = "create_date";
        /// <summary>
        /// Composite format string: string.Format(CUSTOM, 3) gives custom3, and CUSTOM_DESCRIPTION
        /// with 3 gives custom3_description. Used unformatted, the braces stay in the key.
        /// </summary>
        public const string CUSTOM = "custom{0}";
        public const string CUSTOM_DESCRIPTION = "custom{0}_description";
        /// <summary>
        /// Same text as FilingProfileMapping.DATABASE, so both classes name the key database.
        /// </summary>
        public const string DATABASE = "database";
        public const string DECLARED_DATE = "declared_date";
        public const string DEFAULT_SECURITY = "default_security";
        public const string DESCRIPTION = "description";
        public const string DOCUMENT_NUMBER = "document_number";
        public const string DUE_DATE = "due_date";
        public const string EDIT_DATE = "edit_date";
        public const string EDIT_PROFILE_DATE = "edit_profile_date";
        public const string EDIT_TIME = "edit_time";
        public const string EFFECTIVE_SECURITY = "effective_security";
        /// <summary>
        /// The email address keys are the bare words cc, from and to, with no email_ prefix.
        /// </summary>
        public const string EMAIL_CC = "cc";
        public const string EMAIL_FROM = "from";
        public const string EMAIL_TO = "to";
        public const string EMAIL_ATTACHMENTS = "attachments";
        /// <summary>
        /// ENABLED (enabled) and IS_ENABLED (is_enabled) are different keys; the same holds for
        /// LATEST and IS_LATEST.
        /// </summary>
        public const string ENABLED = "enabled";
        public const string EXTENSION = "extension";
        public const string FILE_CREATE_DATE = "file_create_date";
        public const string FILE_EDIT_DATE = "file_edit_date";
        public const string FOLDER_ID = "folder_id";
        public const string FOLDER_TYPE = "folder_type";
        public const string HAS_ATTACHMENT = "has_attachment";
        public const string HAS_SUBFOLDERS = "has_subfolders";
        public const string HAS_DOCUMENTS = "has_documents";
        public const string ID = "id";
        public const string IS_IN_USE = "is_in_use";
        public const string IN_USE_BY = "in_use_by";
        public const string IN_USE_BY_DESCRIPTION = "in_use_by_description";
        public const string INDEXABLE = "indexable";
        public const string IWL = "iwl";
        public const string IS_ARCHIVED = "is_archived";
        public const string IS_CHECKED_OUT = "is_checked_out";
        public const string IS_CONTAINER_SAVED_SEARCH = "is_container_saved_search";
        public const string IS_CONTENT_SAVED_SEARCH = "is_content_saved_search";
        public const string IS_DECLARED = "is_declared";
        public const string IS_ENABLED = "is_enabled";
        public const string IS_EXTERNAL = "is_external";
        public const string IS_EXTERNAL_AS_NORMAL = "is_external_as_normal";
        public const string IS_HIDDEN = "is_hidden";
        public const string IS_HIPAA = "is_hipaa";
        public const string IS_LATEST = "is_latest";
        public const string IS_MOST_RECENT_ACTIVITY = "is_most_recent_activity";
        public const string IS_RELATED = "is_related";
        public const string IS_RESTORABLE = "is_restorable";
        /// <summary>
        /// LASTUSER has the text last_user, which matches SearchParameterMapping.LAST_USER.
        /// </summary>
        public const string LASTUSER = "last_user";
        public const string LASTUSER_DESCRIPTION = "last_user_description";
        public const string LATEST = "latest";
        public const string LINKSITE_URL = "linksite_url";
        /// <summary>
        /// LOCATION and AUDIT_LOCATION share the text location, so a flat key lookup finds the same
        /// entry for both.
        /// </summary>
        public const string LOCATION = "location";
        public const string MSG_ID = "msg_id";
        public const string NAME = "name";
        public const string OPERATOR = "operator";
        public const string OPERATOR_DESCRIPTION = "operator_description";
        public const string PARENT_ID = "parent_id";
        public const string PATH = "path";
        public const string RETAIN_DAYS = "retain_days";
        public const string SIZE = "size";
        /// <summary>
        /// SUB_CLASS (sub_class) and SUBCLASS (subclass) are distinct texts, as are their
        /// _DESCRIPTION pairs; pick the one the data actually carries.
        /// </summary>
        public const string SUB_CLASS = "sub_class";
        public const string SUB_CLASS_DESCRIPTION = "sub_class_description";
        public const string SUBCLASS = "subclass";
        public const string SUBCLASS_DESCRIPTION = "subclass_description";
        public const string SUBJECT = "subject";
        public const string SUBTYPE = "subtype";
        public const string TARGET = "target";
        public const string TYPE = "type";
        public const string TYPE_DESCRIPTION = "type_description";
        public const string USER_TRUSTEES = "user_trustees";
        public const string GROUP_TRUSTEES = "group_trustees";
        public const string VERSION = "version";
        public const string VIEW_TYPE = "view_type";
        public const string WORKSPACE_ID = "workspace_id";
        public const string WORKSPACE_NAME = "workspace_name";
        public const string OWNER = "owner";
        public const string OWNER_DESCRIPTION = "owner_description";
        public const string RECEIVED_DATE = "received_date";
        public const string SENT_DATE = "sent_date";
        public const string DOC_TYPE = "doc_type";
        public const string CHECKOUT_PATH = "checkout_path";
        public const string CHECKOUT_LOCATION = "checkout_location";
        public const string CHECKOUT_COMMENTS = "checkout_comments";
        public const string CHECKOUT_DUE_DATE = "checkout_due_date";
        public const string CHECKOUT_DATE = "checkout_date";
        public const string RESERVED_DOC_NUM = "reserved_doc_num";
        public const string KEEP_LOCKED = "keep_locked";
        /// <summary>
        /// COMMENTS (comments) differs from COMMENT (comment) by one letter; they are separate
        /// keys.
        /// </summary>
        public const string COMMENTS = "comments";
        /// <summary>
        /// The text is inherit_profile_from_folder, which has a different word order from the
        /// constant name.
        /// </summary>
        public const string INHERIT_FOLDER_PROFILE = "inherit_profile_from_folder";
        /// <summary>
        /// AUDIT names the audit key, while the AUDIT_ constants after it use unprefixed texts such
        /// as activity_code and application.
        /// </summary>
        public const string AUDIT = "audit";
        public const string AUDIT_ACTIVITY_CODE = "activity_code";
        public const string AUDIT_APPLICATION = "application";
        public const string AUDIT_PAGES_PRINTED = "pages_printed";
        public const string AUDIT_LOCATION = "location";
        public const string AUDIT_DURATION = "duration";
        public const string FILE_PATH = "file_path";
        /// <summary>
        /// IS_VIRTUAL and VIRTUAL_ID are PascalCase (IsVirtual, VirtualID), so a case-sensitive
        /// match on isvirtual would not find them.
        /// </summary>
        public const string IS_VIRTUAL = "IsVirtual";
        public const string VIRTUAL_ID = "VirtualID";
        public const string WSTYPE = "wstype";
        public const string JSON_DATA = "data";
        public const string JSON_RESULTS = "results";
        public const string JSON_WARNINGS = "warnings";
        public const string JSON_ERROR = "error";
        public const string JSON_FIELD = "field";
        /// <summary>
        /// ADDITIONAL_PROPERTIES and REQUIRED_FIELDS use camelCase texts, unlike the snake_case
        /// keys around them.
        /// </summary>
        public const string ADDITIONAL_PROPERTIES = "additionalProperties";
        public const string REQUIRED_FIELDS = "requiredFields";
        public const string LABEL = "label";
        /// <summary>
        /// OUTPUT_DATA has the text output_data, which is distinct from the data of JSON_DATA.
        /// </summary>
        public const string OUTPUT_DATA = "output_data";
        public const string INTERNAL_ID = "internal_id";
        public const string CONTENT_TYPE = "content_type";
        public const string HASH = "hash";
        public const string CHECKSUM = "checksum";
    }
}
