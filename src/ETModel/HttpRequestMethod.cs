/*
 * Holds the GET and POST method names as string constants.
 */
using UnityEngine;

namespace ETModel
{
    public static class HttpRequestMethod
    {
        public const string GET = "GET";
        public const string POST = "POST";
    }
}
