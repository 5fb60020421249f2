namespace quareLin.Contracts
{

	/// <summary>
	/// GwTunnel: the live connection from an enrolled PlatformGateway instance to the cloud. The gateway initiates it, so the customer's firewall only opens outward. JSON-RPC over a single WebSocket; the socket is the connection's identity, so no session id travels with a call. Sent by platform to the gateway:
	///   ExecuteQuery(key, secret)
	///      reply: StreamItem :: Columns, [StreamItem :: Column, Data, [StreamItem :: Completed, [RowsAffected]] | [StreamItem :: Error, [QueryError, ErrorMessage]]]
	/// </summary>
	public interface IServiceTunnel
	{

		/// <summary>
		/// The reply is streamed as chunks in the order the summary lists, so a consumer reads the
		/// columns before any data and stops at either Completed or Error.
		/// </summary>
		System.Collections.Generic.IAsyncEnumerable<QueryChunk> ExecuteQueryAsync(string key, string secret, CancellationToken cancellationToken);

	}

	/// <summary>
	/// Explicit numbers keep these codes stable on the wire; a new member needs a fresh value above
	/// the last one.
	/// </summary>
	public enum QueryErrorCode
	{

		DataSourceUnknown = 1001,

		SecretInvalid = 1002,

		NotAllowed = 1003,

		ExecutionFailed = 1004,

		ResultTooLarge = 1005

	}

}
