namespace quareLin.Contracts
{

	/// <summary>
	/// IGwAdmin: gateway management over a named pipe (client to service, local). The client passes an access token only with the calls that reach BoldBI through the service (RefreshBoldBiSites, ProvisionBoldBi, RenameInBoldBi, RemoveFromBoldBi). Pipe name via GatewayServiceNames.AdminPipeName. Sent to the gateway:
	///   GetStatus() -> (status)
	///   CreateCsr() -> (csrPem)
	///   CompleteEnrollment(gatewayId, certificatePem)
	///   CreateReplacementProof(csrPem) -> (proof)
	///   ListDataSources()
	///      -> [::DataSource]
	///   GetDataSourceDefinition(id) -> (definitionXml)
	///   GetSecret(id) -> (secret)  deliver to a customer credential vault, never the cloud
	///   SaveDataSource(id?, name, description, definitionXml) -> (saved, id?, key?, error?)
	///   DeleteDataSource(id)
	///   Preview(id) -> (columns, rows)
	///   RotateSecret(id)
	/// </summary>
	public interface IServiceAdmin
	{

		/// <summary>
		/// Every call runs over the local pipe, and a single message may not exceed
		/// AdminPipeMaxMessageBytes.
		/// </summary>
		Task<ServiceStatus> GetStatusAsync(CancellationToken cancellationToken);

		Task<string> CreateCsrAsync(CancellationToken cancellationToken);

		Task CompleteEnrollmentAsync(string gatewayId, string certificatePem, CancellationToken cancellationToken);

		/// <summary>
		/// The proof signed here lets a new registration take over from this gateway; the cloud may
		/// reject it with one of the ReplacementRejectedReasons.
		/// </summary>
		Task<GatewayReplacement> CreateReplacementProofAsync(string csrPem, CancellationToken cancellationToken);

		Task MarkPublishedDataSourcesForUpdateAsync(CancellationToken cancellationToken);

		Task<IReadOnlyList<DataSourceInfo>> ListDataSourcesAsync(CancellationToken cancellationToken);

		Task<string> GetDataSourceDefinitionAsync(int id, CancellationToken cancellationToken);

		/// <summary>
		/// The returned secret is meant for a customer credential vault and must never be sent to
		/// the cloud.
		/// </summary>
		Task<string> GetSecretAsync(int id, CancellationToken cancellationToken);

		/// <summary>
		/// A null Id in the request creates a new data source, and a set Id updates the existing
		/// one.
		/// </summary>
		Task<SaveDataSourceResult> SaveDataSourceAsync(SaveDataSourceRequest request, CancellationToken cancellationToken);

		Task DeleteDataSourceAsync(int id, CancellationToken cancellationToken);

		Task<PreviewResult> PreviewAsync(int id, CancellationToken cancellationToken);

		Task RotateSecretAsync(int id, CancellationToken cancellationToken);

		/// <summary>
		/// Unlike GetBoldBiSitesAsync, this call takes an access token and goes through the service
		/// to BoldBI to reload the site list.
		/// </summary>
		Task<IReadOnlyList<BoldBiSiteState>> RefreshBoldBiSitesAsync(string accessToken, CancellationToken cancellationToken);

		Task<IReadOnlyList<BoldBiSiteState>> GetBoldBiSitesAsync(CancellationToken cancellationToken);

		Task SetBoldBiSyncAsync(string tenant, bool enabled, CancellationToken cancellationToken);

		Task<IReadOnlyList<BoldBiLink>> GetBoldBiLinksAsync(CancellationToken cancellationToken);

		Task<BoldBiLink> ProvisionBoldBiAsync(int dataSourceId, string tenant, string accessToken, CancellationToken cancellationToken);

		Task RenameInBoldBiAsync(int dataSourceId, string tenant, string accessToken, CancellationToken cancellationToken);

		/// <summary>
		/// When forgetOnly is true the call is expected to drop only the local link, without
		/// deleting the data source in BoldBI.
		/// </summary>
		Task RemoveFromBoldBiAsync(int dataSourceId, string tenant, string accessToken, bool forgetOnly, CancellationToken cancellationToken);

	}

	public static class GatewayServiceNames
	{

		public const string ServiceName = "selririaGateway";

		public const string AdminPipeName = "selririaGateway.admin";

		/// <summary>
		/// 16 * 1024 * 1024 = 16,777,216 bytes, the cap on a single pipe message, which also limits
		/// the size of Preview results.
		/// </summary>
		public const int AdminPipeMaxMessageBytes = 16 * 1024 * 1024;

	}

}
