/*
 * Two environments, Develop 0 and Online 1, with LuaCallCS applied.
 */
using UnityEngine;
using Brivolio;

namespace ETModel
{
    [LuaCallCS]
    public enum EM_Environment
    {
        Develop = 0,
        Online = 1,
    }
}
