/*
 * Small holder types that store their constructor arguments in readonly fields and do nothing
 * else: a key field with its kind, a flag for whether a licence is private, and a random source
 * paired with a size.
 */
using System.Security.Cryptography;

namespace App
{
    /// <summary>
    /// Public is the only member, so every KeyComponent's Type is Public.
    /// </summary>
    internal enum KeyComponentType
    {
        Public
    }

    /// <summary>
    /// One field of a key, such as an RSA exponent or modulus.
    /// </summary>
    internal class KeyComponent
    {
        internal readonly KeyComponentType Type;
        internal readonly byte[] Data;

        internal KeyComponent(KeyComponentType type, byte[] data)
        {
            Type = type;
            Data = data;
        }
    }

    internal class LicenseBase
    {
        internal readonly bool IsPrivate;

        internal LicenseBase(bool isPrivate)
        {
            IsPrivate = isPrivate;
        }
    }

    internal class SeededGenerator
    {
        internal readonly RNGCryptoServiceProvider Random;
        internal readonly int Size;

        internal SeededGenerator(RNGCryptoServiceProvider random, int size)
        {
            Random = random;
            Size = size;
        }
    }
}
