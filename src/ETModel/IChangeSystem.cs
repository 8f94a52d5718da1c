/*
 * Pairs a Type accessor with Run taking an untyped object.
 */
using System;

namespace ETModel
{
    public interface IChangeSystem
    {
        Type Type();
        void Run(object o);
    }
}
