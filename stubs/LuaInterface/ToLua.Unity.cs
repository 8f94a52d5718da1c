// Stand-in for ToLua's handling of engine values: a destroyed engine object reaches Lua as nil,
// a Color as a table {r, g, b, a}.
using System;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    public static partial class ToLua
    {
        static partial void PushUnity(IntPtr L, object o, ref bool done)
        {
            if (o is UnityEngine.Object u && u == null)
            {
                K(L).PushNil();
                done = true;
            }
            else if (o is UnityEngine.Color c)
            {
                KLua l = K(L);
                // The table gets no metatable, unlike ToLua, which builds it through the Lua-side
                // Color class, so Lua sees no Color methods.
                l.CreateTable(0, 4);
                l.PushNumber(c.r); l.SetField(-2, "r");
                l.PushNumber(c.g); l.SetField(-2, "g");
                l.PushNumber(c.b); l.SetField(-2, "b");
                l.PushNumber(c.a); l.SetField(-2, "a");
                done = true;
            }
        }

        public static UnityEngine.Color ToColor(IntPtr L, int pos)
        {
            KLua l = K(L);
            if (l.Type(pos) != KType.Table) return (UnityEngine.Color)CheckObject(L, pos, typeof(UnityEngine.Color));
            float[] v = new float[4];
            string[] keys = { "r", "g", "b", "a" };
            for (int i = 0; i < 4; i++)
            {
                l.GetField(pos, keys[i]);
                v[i] = (float)(l.ToNumberX(-1) ?? (i == 3 ? 1 : 0));
                l.Pop(1);
            }
            return new UnityEngine.Color(v[0], v[1], v[2], v[3]);
        }
    }
}
