/*
 * Delegate type for a native callback receiving a raw buffer and length.
 */
using System;

namespace ETModel
{
    public delegate int kcp_output(IntPtr buf, int len, IntPtr kcp, IntPtr user);
}
