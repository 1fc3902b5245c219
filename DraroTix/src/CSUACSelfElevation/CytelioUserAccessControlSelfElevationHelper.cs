/*
 * Declares Windows security-token structures and enums for native interop: impersonation level,
 * SID with attributes, elevation flag, integrity label and elevation type.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace CSUACSelfElevation
{
    internal enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation
    }

    internal struct SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }
    internal struct TOKEN_ELEVATION
    {
        public Int32 TokenIsElevated;
    }

    internal struct TOKEN_MANDATORY_LABEL
    {
        public SID_AND_ATTRIBUTES Label;
    }

    internal enum TOKEN_ELEVATION_TYPE
    {
        /// <summary>
        /// Starting at 1 makes Full equal 2 and Limited equal 3.
        /// </summary>
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull,
        TokenElevationTypeLimited
    }
}
