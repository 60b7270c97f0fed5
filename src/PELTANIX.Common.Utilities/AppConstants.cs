namespace PELTANIX.Common.Utilities
{
    /// <summary>
    /// The application constants/settings
    /// </summary>
    public class AppConstants
    {
        /// <summary>The application instance identifier key</summary>
        public const string APP_INSTANCE_KEY = "TENANTCODE";
        /// <summary>The Namespace of the data contracts to be used in the Service Contracts of the 
        /// WCF Services.</summary>
        public const string PELTANIX_NAMESPACE = @"http://www.datacontracts.example";

        /// <summary>The PELTANIX System session prefix</summary>
        public const string PELTANIX_SESSION_PREFIX = "PELTANIX_";

        // Session keys -------------------------------------------------------------------------
        /// <summary>The session key for storing user identifier in session</summary>
        public const string SESSIONKEY_USERID = PELTANIX_SESSION_PREFIX + "USERID";
        /// <summary>The session key for storing username in session</summary>
        public const string SESSIONKEY_USERNAME = PELTANIX_SESSION_PREFIX + "USERNAME";
        /// <summary>The session key for storing user's role in session</summary>
        public const string SESSIONKEY_USERROLEID = PELTANIX_SESSION_PREFIX + "USERROLEID";
        /// <summary>The session key for storing user's role name in session</summary>
        public const string SESSIONKEY_USERROLENAME = PELTANIX_SESSION_PREFIX + "USERROLENAME";
        /// <summary>The session key for storing user's role code in session</summary>
        public const string SESSIONKEY_USERROLECODE = PELTANIX_SESSION_PREFIX + "USERROLECODE";
        /// <summary>The session key for storing tenant code in session</summary>
        public const string SESSIONKEY_TENANTCODE = PELTANIX_SESSION_PREFIX + "TENANTCODE";
        /// <summary>The session key for storing multitenant code in session</summary>
        public const string SESSIONKEY_MULTITENANTCODE = PELTANIX_SESSION_PREFIX + "MULTITENANTCODE";
        /// <summary>The session key for storing logged username in session</summary>
        public const string SESSIONKEY_LOGGEDINUSERNAME = PELTANIX_SESSION_PREFIX + "LOGGEDINUSERNAME";
        /// <summary>The session key for storing selected language code in session</summary>
        public const string SESSIONKEY_CULTURECODE = PELTANIX_SESSION_PREFIX + "CULTURECODE";
        /// <summary>The session key for storing Can Configure UI privilege in session</summary>
        public const string SESSIONKEY_HASCONFIGUREUIPRIVILEGE = PELTANIX_SESSION_PREFIX + "HASCONFIGUREUIPRIVILEGE";
        /// <summary>The session key for storing Module Key in session</summary>
        public const string SESSIONKEY_MODULEKEY = PELTANIX_SESSION_PREFIX + "MODULEKEY";       
        /// <summary>
        /// This key has no PELTANIX_ prefix, unlike the keys above, so the session entry is named
        /// exactly "CompanyCode". Renaming it changes the key under which the value is stored, and
        /// values already written under the old name are no longer found. All members here are
        /// const, so their values are copied into referencing assemblies at compile time. A change
        /// takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string SESSION_COMPANYCODE = "CompanyCode";

        /// <summary>Salt key for Antiforgery token</summary>
        public const string ANTIFORGERYTOKEN_SALTVALUE = @"ANTIFORGERY_SALT_PLACEHOLDER";

        /// <summary>The UDE type main page</summary>
        public const string UDE_MAINPAGE = "MAINPAGE";
        /// <summary>The UDE type details page</summary>
        public const string UDE_DETAILSPAGE = "DETAILSPAGE";
        /// <summary>The UDE type details in page</summary>
        public const string UDE_INPAGE = "INPAGE";

        /// <summary>The session key for storing logged-in entity in session</summary>
        public const string SESSION_LOGGEDINENTITYID = PELTANIX_SESSION_PREFIX + "LOGGEDINENTITYID";
        /// <summary>The session key for storing logged-in entity type in session</summary>
        public const string SESSION_LOGGEDINENTITYTYPEID = PELTANIX_SESSION_PREFIX + "LOGGEDINENTITYTYPEID";
        /// <summary>The session key for storing distribution in session</summary>
        public const string SESSION_DISTRIBUTIONID = PELTANIX_SESSION_PREFIX + "DISTRIBUTIONID";
        /// <summary>The session key for storing distribution code in session</summary>
        public const string SESSION_DISTRIBUTIONCODE = "SESSION_DISTRIBUTIONCODE";
        /// <summary>The session key for storing logged-in entity role in session</summary>
        public const string SESSION_LOGGEDINENTITYROLEID = "SESSION_LOGGEDINENTITYROLEID";
        /// <summary>The session key for storing logged-in entity role name in session</summary>
        public const string SESSION_LOGGEDINENTITYROLENAME = "SESSION_LOGGEDINENTITYROLENAME";
        /// <summary>The session key for storing performance logging guid in session</summary>
        public const string SESSION_PERFORMANCELOGGINGGUID = "SESSION_PERFORMANCELOGGINGGUID";

        /// <summary>The evopdf converter LicenseKey</summary>
        public const string EVOPDFCONVERTER_LICENSEKEY = @"EVOPDF_LICENSE_KEY_PLACEHOLDER";
    }
}
