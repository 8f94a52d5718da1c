/*
 * Byte-backed log levels, rising from All (0) up to None (5).
 */
namespace BestHTTP.Logger
{
    public enum Loglevels : byte
    {
        All = 0,
        Information = 1,
        Warning = 2,
        Error = 3,
        Exception = 4,
        None = 5,
    }
}
