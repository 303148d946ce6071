/*
 * Holds a key component and a key size next to the random source and size given to
 * SeededGenerator; both are set once at construction.
 */
using System.Security.Cryptography;

namespace App
{
	class LicenseKeyGenerator : SeededGenerator
	{
		private readonly KeyComponent component;
		private readonly int keySize;

		internal LicenseKeyGenerator(KeyComponent component,
			RNGCryptoServiceProvider random, int size,
			int keySize) :
				base(random, size)
		{
			this.component = component;
			this.keySize = keySize;
		}

		internal KeyComponent Component
		{
			get { return component; }
		}

		internal int KeySize
		{
			get { return keySize; }
		}
	}
}
