/*
 * Holds a static byte array tagged with a Lua byte-buffer attribute.
 */
using ETModel;
using LuaInterface;
using Newtonsoft.Json;

public static class TestProtol
{   
  [LuaByteBufferAttribute]
    public static byte[] data;
}
