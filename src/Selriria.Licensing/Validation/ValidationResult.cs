/*
 * Outcome of a license check: either valid with a License and an optional drift flag, or invalid
 * with a reason code.
 */
namespace Selriria.Licensing.Validation
{
    public sealed class ValidationResult
    {
        public bool IsValid { get; }
        public string? Reason { get; }
        public bool DriftWarning { get; }
        public License? License { get; }

        private ValidationResult(bool ok, string? reason, bool drift, License? lic)
        { IsValid = ok; Reason = reason; DriftWarning = drift; License = lic; }

        /// <summary>
        /// drift defaults to false when the caller omits it.
        /// </summary>
        public static ValidationResult Ok(License lic, bool drift = false) => new(true, null, drift, lic);
        /// <summary>
        /// Failures always carry a null License and no drift warning, so callers must test IsValid
        /// before reading License.
        /// </summary>
        public static ValidationResult Fail(string reason) => new(false, reason, false, null);
    }
}
