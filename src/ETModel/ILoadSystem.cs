/*
 * Declares a Type accessor and Run taking the object as object.
 */
using System;

namespace ETModel
{
    public interface ILoadSystem
    {
        Type Type();
        void Run(object o);
    }
}
