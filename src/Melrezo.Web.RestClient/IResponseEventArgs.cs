namespace Melrezo.Web.RestClient
{
    /// <summary>
    /// Result of one completed request, as passed to RequestCompleted.
    /// </summary>
    public interface IResponseEventArgs<out T>
    {
        /// <summary>
        /// Deserialized response value
        /// </summary>
        T Value { get; }

        /// <summary>
        /// Error message on failure.  Empty if successful.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// True if the request was dismissed by the server due to an authentication problem
        /// </summary>
        bool Unauthorized { get; }
    }
}
