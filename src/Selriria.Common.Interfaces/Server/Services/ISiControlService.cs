/*
 * Server-side injectable contract that runs controls, queries and actions. It also creates and
 * edits queries, controls, workspaces, scenes and interfaces, manages users, roles and
 * permissions, and imports and exports plugins. Most members return an untyped object, so callers
 * must know the concrete shape each one produces. Nearly every call takes a language string and
 * many take a timeout, passed per call rather than held as service state.
 */
namespace Selriria.Common.Interfaces.Server.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Selriria.Common.Interfaces.DI;
    using Selriria.Common.Interfaces.Dto;
    using Selriria.Common.Interfaces.Model;

    public interface ISiControlService : ISiInject
    {
        /// <summary>
        /// Returns a string rather than an object, unlike most lookups here.
        /// </summary>
        string ExecuteControl(int controlId, string language);

        /// <summary>
        /// maxResults and the optional mappings mirror ISiQueryable.Execute, but this call has no
        /// resultCount or timeout argument.
        /// </summary>
        object ExecuteQuery(
            int queryId,
            string language,
            bool maxResults,
            SiFilterParameter[] filterParameters,
            SiQueryParameterMapping[] queryParameterMappings = null
        );

        /// <summary>
        /// Asynchronous twin of ExecuteQuery with identical parameters; the mappings default to
        /// null here too.
        /// </summary>
        Task<object> ExecuteQueryAsync(
            int queryId,
            string language,
            bool maxResults,
            SiFilterParameter[] filterParameters,
            SiQueryParameterMapping[] queryParameterMappings = null
        );

        /// <summary>
        /// The definition lookups take only an id and a language, with no timeout.
        /// </summary>
        object GetQueryDefinition(int queryId, string language);

        object GetFilterDefinitions(int controlId, string language);

        /// <summary>
        /// CreateQuery and CreateControl return a string, while CreateAction and CreateWorkspace
        /// return an int.
        /// </summary>
        string CreateQuery(string queryString, string name, int connectorId, int pluginId, int timeout);

        /// <summary>
        /// childId, parentId and the two column names carry parent/child linking by id, whereas
        /// ISiControl holds the linked controls themselves.
        /// </summary>
        string CreateControl(string controlType, string name, int connectorId, int queryId, int pluginId, int childId, string parentColumn, string childColumn, int parentId, string queryString);

        /// <summary>
        /// GetActionDefinition and GetControlActions also need a user and a session id, unlike most
        /// lookups here.
        /// </summary>
        object GetActionDefinition(int actionId, string language, string user, string sessionId);

        /// <summary>
        /// Action inputs travel as SiFilterParameter values, the same type used for query filters.
        /// </summary>
        object ExecuteAction(int actionid, string language, int timeout, SiFilterParameter[] actionParameters);

        object GetControlActions(int controlId, string language, string user, string sessionId);

        object GetControlChilds(int controlId, string language);

        int CreateAction(string name, string actionPath, int connectorId, int pluginId, int timeout);

        object GetSettingsForControl(int controlId, int timeout, string language);

        int CreateWorkspace(string name, int parentId, int controlId, int pluginId, int iconId, int timeout);

        /// <summary>
        /// GetQuery and GetConnector take only an id, with no language or timeout.
        /// </summary>
        object GetQuery(int queryId);

        object GetConnector(int connectorId);

        object GetSetting(string path, int timeout, string language);

        /// <summary>
        /// Locates the setting by a string guid and a path, and carries value and type as strings,
        /// as SettingDto does.
        /// </summary>
        object WriteSetting(string guid, string name, string category, string subcategory, string path, string value, string type, int timeout, string language, int pluginId);

        object GetControlInfo(int controlId, string language, int timeout);

        /// <summary>
        /// The entry writes return an int. DeleteEntry and UpdateEntry address a row by integer key
        /// and InsertEntry by parameters alone, matching ISiControl's Deleted and Inserted
        /// delegates.
        /// </summary>
        int DeleteEntry(int queryId, int keyId, string language, int timeout);

        int UpdateEntry(int queryId, int keyId, SiFilterParameter[] parameters, string language, int timeout);

        int InsertEntry(int queryId, SiFilterParameter[] parameters, string language, int timeout);

        object GetNavigationsForControl(int controlId, string language, int timeout);

        object GetControlSchemaRelations(int controlId, string language, int timeout);

        object GetQueryParameterMappings(int parent, int child, string language, int timeout);

        object GetQueryParameters(int query, string language, int timeout);

        object GetReportDefinition(int reportId, string language, int timeout);

        object GetControlActionRelation(int controlId, string language, int timeout);

        object GetIcon(int iconId, string language, int timeout);

        object GetControlActionRelationParameters(int controlActionRelationId, string language, int timeout);

        /// <summary>
        /// Layout is scoped by user id and workstation in addition to the control.
        /// </summary>
        object GetControlLayout(int controlId, string userId, string workstation, string language, int timeout);

        /// <summary>
        /// User and role calls begin with username, language and timeout, followed by the account
        /// or role being changed. CreateUser, SetUser and CreateRole return object; the others
        /// return bool.
        /// </summary>
        object GetUser(string username, string language, int timeout);

        /// <summary>
        /// Takes every profile field in one call. This includes an isActive flag, a userLanguage
        /// separate from the request language, and a password.
        /// </summary>
        object SetUser(string username, string language, int timeout, string firstname, string middlename, string lastname, string title, string salutation, string telephone, string email, string website, bool isActive, string userLanguage, string description, string password);

        object CreateUser(string username, string language, int timeout, string createUser, string createPassword);

        bool UpdateUser(string username, string language, int timeout, string createUser, string newUser, string createPassword);

        bool DeleteUser(string username, string language, int timeout, string createUser);

        bool ResetPassword(string username, string language, int timeout, string createUser, string createPassword);

        bool ChangePassword(string username, string language, int timeout, string createUser, string createPassword, string newPassword, string newPasswordRepeat);

        object CreateRole(string username, string language, int timeout, string role);

        bool UpdateRole(string username, string language, int timeout, string role, string newRole);

        bool DeleteRole(string username, string language, int timeout, string role);

        bool AssignRoleUser(string username, string language, int timeout, string role, string assignUser);

        bool RemoveRoleUser(string username, string language, int timeout, string role, string assignUser);

        /// <summary>
        /// Permission calls come in Allow/Deny pairs for workspaces, actions and plugins. Each
        /// takes a role string and an integer id.
        /// </summary>
        bool AllowWorkspace(string username, string language, int timeout, string role, int workspace);

        bool DenyWorkspace(string username, string language, int timeout, string role, int workspace);

        bool AllowAction(string username, string language, int timeout, string role, int action);

        bool DenyAction(string username, string language, int timeout, string role, int action);

        bool AllowPlugin(string username, string language, int timeout, string role, int plugin);

        bool DenyPlugin(string username, string language, int timeout, string role, int plugin);

        string ExecuteSql(string username, string language, int timeout, string sql, int connectorId);

        /// <summary>
        /// Scene calls are addressed differently. CreateScene takes a plugin and a name, and
        /// UpdateScene takes an id with desktop and mobile models as in SceneDto. The Razor and
        /// desktop-model getters take a scene OID.
        /// </summary>
        string CreateScene(int plugin, string name, string language, int timeout);

        string UpdateScene(int id, string desktopModel, string mobileModel, string language, int timeout);

        /// <summary>
        /// One of the few typed results here; the nullable pluginId lets callers omit a plugin.
        /// </summary>
        List<Dto.DataLayer.SceneSummaryDto> GetScenes(int? pluginId);

        /// <summary>
        /// Returns the desktop model (XAML) for a scene by OID.
        /// </summary>
        string GetSceneDesktopModel(int sceneOid);

        /// <summary>
        /// Returns the Razor source code for a scene by OID.
        /// </summary>
        string GetSceneRazor(int sceneOid);

        /// <summary>
        /// Compiles, validates, and saves a Razor scene model by OID.
        /// </summary>
        string UpdateSceneRazor(int sceneOid, string razorSource, string sceneFormat);

        /// <summary>
        /// pluginGuid is optional; a defaultValue travels with the fullName lookup key.
        /// </summary>
        string GetTranslation(string fullName, string defaultValue, string language, int timeout, string pluginGuid = null);

        object GetControlReportRelation(int controlId, string language, int timeout);

        /// <summary>
        /// One signature carries a delete flag, a nullable id and a guid, alongside the report and
        /// control keys.
        /// </summary>
        object UpdateControlReportRelation(bool delete, int? id, string guid, int reportId, int controlId, string reportKey, string controlKey, string language, int timeout);

        object SetPushToken(string device, string user, string token, bool active, string language, int timeout);

        object GetCoreQueryConfig(string enumValue, string language, int timeout);

        object ExportPlugin(int pluginId, bool withReferences, string language, int timeout);

        /// <summary>
        /// The parameter is named _override because override is a C# keyword.
        /// </summary>
        object ImportPlugin(string name, bool forceImport, bool _override, string data, string language, int timeout);

        object ExportPluginPackage(int pluginId, bool withReferences, string dllBasePath, string language, int timeout);

        /// <summary>
        /// A second overload adds updateExisting before language, so positional callers must match
        /// the exact argument order.
        /// </summary>
        object ImportPluginPackage(byte[] packageData, bool forceImport, bool _override, string extractDllsTo, bool notifyClients, string language, int timeout);

        /// <summary>
        /// The extra updateExisting flag is the only difference from the shorter overload above.
        /// </summary>
        object ImportPluginPackage(byte[] packageData, bool forceImport, bool _override, string extractDllsTo, bool notifyClients, bool updateExisting, string language, int timeout);

        object DownloadPlugin(string pluginName, string clientVersion, string language, int timeout);

        /// <summary>
        /// Client plugins arrive as a sequence of string key/value pairs.
        /// </summary>
        object SyncPlugins(IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> clientPlugins, string language, int timeout);

        object FetchTrendData(int trendOverviewId, string language, int timeout);

        /// <summary>
        /// Access queries take the role as a string roleId.
        /// </summary>
        object QueryWorkspaceControlAccess(int workspaceId, string roleId, string language, int timeout);

        object QueryControlActionAccess(int controlId, string roleId, string language, int timeout);

        object GetControlContext(int controlId, string language, int timeout);

        /// <summary>
        /// CreateInterface takes an integer type code and a plugin, and RemoveInterface takes only
        /// an id. Neither takes language or timeout.
        /// </summary>
        object CreateInterface(int type, int plugin, string name);

        object RemoveInterface(int id);

        /// <summary>
        /// Fetches a proto-contract schema for a query using virtual columns
        /// only — no SQL/OData execution. Raw element properties may be lost.
        /// Cached per queryId (cleared on cache reload).
        /// </summary>
        Dto.SiSchemaDto FetchSchemaForQuery(int queryId, int timeout, bool maxResults = false);
    }
}
