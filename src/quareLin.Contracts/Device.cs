/*
 * Snake_case string codes for two outcomes: why a gateway replacement proof was refused, and why a
 * device enrollment request failed. They are only constants, and callers compare the strings they
 * receive against them.
 */
namespace quareLin.Contracts
{

	/// <summary>
	/// The reasons cover the proof's age, clock drift, the signature, ownership, the old
	/// certificate's state and reuse of a proof, with internal_error for anything else.
	/// </summary>
	public static class ReplacementRejectedReasons
	{

		public const string ExpiredProof = "expired_proof";

		public const string ClockSkew = "clock_skew";

		public const string InvalidSignature = "invalid_signature";

		public const string OwnerMismatch = "owner_mismatch";

		public const string OldCertificateInvalid = "old_certificate_invalid";

		public const string Revoked = "revoked";

		public const string AlreadyReplaced = "already_replaced";

		public const string Replayed = "replayed";

		public const string InternalError = "internal_error";

	}

	/// <summary>
	/// Several names match the OAuth device-flow polling errors, such as authorization_pending and
	/// slow_down.
	/// </summary>
	public static class DeviceEnrollErrors
	{

		public const string InvalidRequest = "invalid_request";

		public const string InvalidCsr = "invalid_csr";

		public const string InvalidReplacement = "invalid_replacement";

		public const string TooManyRequests = "too_many_requests";

		public const string TemporarilyUnavailable = "temporarily_unavailable";

		public const string AuthorizationPending = "authorization_pending";

		public const string SlowDown = "slow_down";

		public const string ExpiredToken = "expired_token";

		public const string AccessDenied = "access_denied";

		public const string InvalidCode = "invalid_code";

		public const string UnknownCode = "unknown_code";

		public const string AlreadyConfirmed = "already_confirmed";

		public const string TooManyAttempts = "too_many_attempts";

	}

}
