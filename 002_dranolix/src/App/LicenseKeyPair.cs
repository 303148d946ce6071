/*
 * Holds an exponent and a modulus key component and reads or writes length-prefixed byte fields.
 * WriteField and ReadField share one layout: a two-byte length from BitConverter, in the machine's
 * byte order, followed by the field bytes. Each call moves the caller's offset past the field it
 * handled. ParseKeyPair reads two such fields in a row and wraps them as public components of a
 * non-private pair.
 */
using System;

namespace App
{
	class LicenseKeyPair : LicenseBase
	{
		internal readonly KeyComponent ExponentPart;
		internal readonly KeyComponent ModulusPart;

		internal LicenseKeyPair(Boolean isPrivate,
			KeyComponent exponentPart,
				KeyComponent modulusPart)
			: base(isPrivate)
		{
			this.ExponentPart = exponentPart;
			this.ModulusPart = modulusPart;

		}

		internal KeyComponent Exponent
		{
			get { return ExponentPart; }
		}

		internal KeyComponent Modulus
		{
			get { return ModulusPart; }
		}

		internal static int WriteField(Byte[] field, Byte[] buffer,
			int offset)
		{
			Byte[] lengthBytes = new Byte[2];
			lengthBytes = BitConverter.GetBytes((Int16) field.Length);
			lengthBytes.CopyTo(buffer, offset);
			offset += 2;
			field.CopyTo(buffer,
				offset);
			offset += field.Length;
			return offset;
		}

		internal static Byte[] ReadField(Byte[] buffer,
			ref int offset)
		{
			Int16 length = BitConverter.ToInt16(buffer,
				offset);
			offset = offset + 2;
			Byte[] field = new Byte[length];
			Array.Copy(buffer, offset, field,
				0, length);
			offset = offset + length;
			return field;
		}

		internal static LicenseKeyPair ParseKeyPair(Byte[] data)
		{
			// The first three bytes of the data are skipped, so the first length prefix is read at
			// offset 3.
			var offset = 3;
			var mac = ReadField(data, ref offset);
			var sign = ReadField(data, ref offset);
			return new LicenseKeyPair(false,
				new KeyComponent(KeyComponentType.Public, mac),
				new KeyComponent(KeyComponentType.Public, sign));
		}
	}
}
