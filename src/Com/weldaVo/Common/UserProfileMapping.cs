/*
 * Holds the string keys for user record fields. ID, USER_ID and USERID are three distinct texts
 * (id, user_id, userid), and SSID is ssid, not the sid used in FilingProfileMapping.
 */
namespace Com.weldaVo.Common
{
    internal class UserProfileMapping
    {
        public const string DISTINGUISHED_NAME = "distinguished_name";
        public const string FULL_NAME = "full_name";
        public const string EMAIL = "email";
        public const string ID = "id";
        public const string IS_EXTERNAL = "is_external";
        public const string LOCATION = "location";
        public const string PHONE = "phone";
        public const string PREFERRED_DB = "preferred_database";
        public const string SYNC_ID = "sync_id";
        public const string USER_DOMAIN = "user_domain";
        public const string USER_ID = "user_id";
        public const string USER_NOS = "user_nos";
        public const string USERID = "userid";
        public const string SSID = "ssid";
    }
}
