/*
 * Delegate signature with a single Boolean flag and no return value.
 */
using System;

namespace CE603.Plugin
{
    public delegate void SetCalibrateAngle(Boolean start);
}
