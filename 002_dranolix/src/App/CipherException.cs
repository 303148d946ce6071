/*
 * Exception type carrying only a message, for cipher-related errors.
 */
using System;

namespace App
{
    internal class CipherException : Exception
    {
        public CipherException(string message) : base(message)
        {
        }
    }
}
