/*
 * Selects how form fields are encoded into a request body.
 */
namespace BestHTTP.Forms
{
    public enum HTTPFormUsage
    {
        Automatic = 0,
        UrlEncoded = 1,
        Multipart = 2,
        RawJSon = 3,
        Unity = 4,
    }
}
