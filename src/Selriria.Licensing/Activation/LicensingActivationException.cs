/*
 * Exception that carries a numeric status code and a problem title alongside its message.
 */
using System;

namespace Selriria.Licensing.Activation;

public sealed class LicensingActivationException : Exception
{
    /// <summary>
    /// The message goes to the base Exception.
    /// </summary>
    public LicensingActivationException(int status, string title, string message)
        : base(message)
    {
        StatusCode = status;
        ProblemTitle = title;
    }

    public int StatusCode { get; }
    public string ProblemTitle { get; }
}
