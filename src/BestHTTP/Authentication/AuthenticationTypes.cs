/*
 * Names the HTTP authentication schemes: Basic, Digest, or Unknown when none applies.
 */
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown = 0,
        Basic = 1,
        Digest = 2,
    }
}
