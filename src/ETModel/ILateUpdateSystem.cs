/*
 * Declares a Type accessor and Run on an untyped object.
 */
using System;

namespace ETModel
{
    public interface ILateUpdateSystem
    {
        Type Type();
        void Run(object o);
    }
}
