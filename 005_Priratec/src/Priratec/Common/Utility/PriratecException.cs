/*
 * The project's own exception for a business rule broken by the caller; its message is the text
 * or "RCID=<resource key>" that the error display resolves (missing from the first commit).
 */
using System;

namespace Priratec.Common.Utility
{
    public class PriratecException : Exception
    {
        public PriratecException(string message) : base(message)
        {
        }
    }
}
