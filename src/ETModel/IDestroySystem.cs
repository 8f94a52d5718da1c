/*
 * Same shape as the other systems: Type accessor plus Run(object).
 */
using System;

namespace ETModel
{
    public interface IDestroySystem
    {
        Type Type();
        void Run(object o);
    }
}
