/*
 * Requires a Type accessor and Run taking an object.
 */
using System;

namespace ETModel
{
    public interface IUpdateSystem
    {
        Type Type();
        void Run(object o);
    }
}
