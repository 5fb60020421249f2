/*
 * Records that the admin pipe carries for listing, saving and previewing data sources, plus fixed
 * status sentences. They hold data only, and each is a positional sealed record, so equality
 * compares member values.
 */
namespace quareLin.Contracts
{
	public sealed record DataSourceInfo(int Id, string Name, string Description, string Key, DateTimeOffset Created, DateTimeOffset Modified);

	public sealed record SaveDataSourceRequest(int? Id, string Name, string Description, string DefinitionXml);

	public sealed record SaveDataSourceResult(bool Saved, int? Id, string? Key, string? Error);

	/// <summary>
	/// Rows hold one object?[] per row, so any cell may be null.
	/// </summary>
	public sealed record PreviewResult(IReadOnlyList<QueryColumn> Columns, IReadOnlyList<object?[]> Rows);

	/// <summary>
	/// These are plain sentences rather than codes, so matching on them ties callers to the exact
	/// wording and punctuation.
	/// </summary>
	public static class TunnelStatus
	{

		public const string NotEnrolled = "Not enrolled.";

		public const string Connecting = "Connecting…";

		public const string ConnectionClosed = "Connection closed.";

		public const string ServiceStopped = "Service stopped.";

		public const string Blocked = "Blocked in your selriria BI account.";

		public const string RegisterAgain = "Blocked earlier in your selriria BI account – register this gateway again.";

		public const string Replaced = "This gateway was replaced by a newer registration. Register again to use it.";

		public const string KeyScopeMismatch = "KeyScope changed – data cannot be decrypted.";

	}

}
