namespace quareLin.Contracts
{

	/// <summary>
	/// GwControlError codes (application space, 2000+): cloud to gateway on the outbound tunnel.Numbering is global across services, not local to this interface.
	/// </summary>
	public static class GatewayControlErrorCodes
	{

		/// <summary>
		/// These values share one global numbering with the other error ranges, so a new code must
		/// not reuse a number from another class.
		/// </summary>
		public const int Revoked = 2001;

		public const int RenewalThrottled = 2002;

		public const int InvalidCsr = 2003;

		public const int RenewalFailed = 2004;

		public const int Blocked = 2005;

		public const int Unexpected = 2006;

		public const int RegistrationRequired = 2007;

		public const int Replaced = 2008;

	}

	/// <summary>
	/// GwAdminError codes (3000+): service to client on the local pipe.
	/// </summary>
	public static class ServiceAdminErrorCodes
	{

		public const int UnknownDataSource = 3001;

		public const int InvalidCertificate = 3002;

		public const int NotAllowed = 3003;

		public const int KeyScopeMismatch = 3004;

		public const int GatewayNotConnected = 3005;

		public const int UnknownBoldBiSite = 3006;

	}

	/// <summary>
	/// 2100–2199: BoldBI.Server errors.
	/// </summary>
	public static class BoldBiErrorCodes
	{

		/// <summary>
		/// Keep these codes inside 2100 to 2199 so they never collide with the control codes from
		/// 2001 or the admin codes from 3001.
		/// </summary>
		public const int NotConfigured = 2101;

		public const int TokenRejected = 2102;

		public const int OwnerMismatch = 2103;

		public const int NoEmail = 2104;

		public const int NotMember = 2105;

		public const int Unavailable = 2106;

		public const int InUse = 2107;

		public const int NotFound = 2108;

		public const int NameConflict = 2109;

		public const int Throttled = 2110;

		public const int Forbidden = 2111;

		/// <summary>
		/// API refusal that should not be treated as a transport outage.
		/// </summary>
		public const int Rejected = 2112;

	}

}
