/*
 * Requires a Type accessor and Run on an untyped object.
 */
using System;

namespace ETModel
{
    public interface IStartSystem
    {
        Type Type();
        void Run(object o);
    }
}
