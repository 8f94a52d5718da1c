/*
 * Exposes only a Type accessor and declares no Run method.
 */
using System;

namespace ETModel
{
    public interface IAwakeSystem
    {
        Type Type();
    }
}
