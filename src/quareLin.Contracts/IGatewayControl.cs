/*
 * Operations for renewing a certificate from a CSR, checking access, and working with BoldBI sites
 * and data sources. Every BoldBI call takes an access token, and all of them except listing also
 * name a tenant.
 */
namespace quareLin.Contracts
{

	public interface IGatewayControl
	{

		Task<string> RenewCertificateAsync(string csrPem, CancellationToken cancellationToken);

		Task<IReadOnlyList<BoldBiSite>> ListBoldBiSitesAsync(string accessToken, CancellationToken cancellationToken);

		Task<string> CreateBoldBiDataSourceAsync(string accessToken, string tenant, BoldBiDataSource dataSource, CancellationToken cancellationToken);

		Task RenameBoldBiDataSourceAsync(string accessToken, string tenant, string boldBiId, BoldBiDataSource dataSource, CancellationToken cancellationToken);

		Task DeleteBoldBiDataSourceAsync(string accessToken, string tenant, string boldBiId, CancellationToken cancellationToken);

		Task CheckAccessAsync(CancellationToken cancellationToken);

	}

}
