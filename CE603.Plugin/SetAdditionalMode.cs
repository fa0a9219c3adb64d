/*
 * Delegate signature taking an Int32 index and a Boolean start flag.
 */
using System;

namespace CE603.Plugin
{
    public delegate void SetAdditionalMode(Int32 index, Boolean start);
}
