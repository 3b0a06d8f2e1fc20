/*
 * Three outcomes of a web request: success, no connection, or another failure.
 */
namespace ComponentOwl.Samples
{
    public enum WebRequestResult
    {
        Ok,
        NoInternetConnection,
        Other
    }
}
