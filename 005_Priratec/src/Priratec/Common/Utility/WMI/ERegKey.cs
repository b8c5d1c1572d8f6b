/*
 * Names the six Windows registry root keys as enum values.
 */
namespace Priratec.Common.Utility.WMI
{
    public enum ERegKey
    {
        HKEY_CLASSES_ROOT,
        HKEY_CURRENT_USER,
        HKEY_LOCAL_MACHINE,
        HKEY_CURRENT_CONFIG,
        HKEY_USERS,
        HKEY_DYN_DATA
    }
}
