/*
 * Names three text encodings as enum values: Unicode, GBK and BIG5.
 */
namespace Priratec.Common.Utility
{
    public enum EncodeType
    {
        Unicode, GBK, BIG5
    }
}
