/*
 * Checks at most once that this assembly's file on disk still matches its strong name signature,
 * and throws if it does not. It decrypts an RSA public key from an embedded resource and imports
 * it into a shared static provider. It then hashes the PE image while leaving out the checksum,
 * the security directory entry and the signature bytes. Finally it verifies the signature stored
 * in the file against that hash.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace App.Integrity
{
	internal partial class FieldDelegateBinder
	{
		// Decryption key and IV for the embedded public key resource.
		private static readonly byte[] ResourceKey = new byte[32];
		private static readonly byte[] ResourceIV = new byte[16];

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void VerifyAndLoadPayload()
		{
			// The provider is assigned before any early return below, so every call after the
			// first one returns here, even when the first call stopped early.
			if (rsaProvider != null)
			{
				return;
			}

			Initialize();
			SetMachineKeyStore(true);
			rsaProvider = new RSACryptoServiceProvider();

			string assemblyPath = (string)GetAssemblyLocation(typeof(FieldDelegateBinder).Assembly);
			// A null or empty location ends the check quietly instead of reporting tampering.
			if (assemblyPath == null)
			{
				return;
			}
			if (GetStringLength(assemblyPath) == 0)
			{
				return;
			}

			HashAlgorithm hashAlgorithm = null;
			string hashOid = null;
			try
			{
				hashAlgorithm = (HashAlgorithm)CreateHashAlgorithm();
				hashOid = (string)MapNameToOid("SHA1");
				if (!FileExists(assemblyPath))
				{
					return;
				}
			}
			catch
			{
				// If setting up the hash fails or the file is missing, the method returns without
				// raising.
				return;
			}

			bool tampered = false;

			// Load the public key from the encrypted resource.
			try
			{
				BinaryStreamReader resourceReader = new BinaryStreamReader((Stream)GetManifestResourceStream(resourceAssembly, "SkSG2TiMg8wCKdViUq.ochf4FNqIK8Xq8NgAh"));
				SetPosition(GetBaseStream(resourceReader), 0L);
				byte[] encryptedKey = (byte[])ReadResourceBytes(resourceReader, (int)GetLength(GetBaseStream(resourceReader)));

				byte[] key = ResourceKey;
				byte[] iv = ResourceIV;

				SymmetricAlgorithm cipher = (SymmetricAlgorithm)CreateSymmetricAlgorithm();
				SetCipherMode(cipher, CipherMode.CBC);
				ICryptoTransform transform = (ICryptoTransform)CreateTransform(cipher, key, iv);
				Stream output = (Stream)CreateMemoryStream();
				CryptoStream cryptoStream = new CryptoStream(output, transform, CryptoStreamMode.Write);
				WriteStream(cryptoStream, encryptedKey, 0, encryptedKey.Length);
				// FlushFinalBlock writes the last padded CBC block into output; without it,
				// StreamToArray would return truncated key text.
				FlushFinalBlock(cryptoStream);
				ImportKey(rsaProvider, GetString(GetEncoding(), StreamToArray(output)));
				CloseStream(output);
				CloseStream(cryptoStream);
				CloseReader(resourceReader);
			}
			catch
			{
				// A missing resource, bad padding or an unimportable key are all treated as
				// tampering.
				tampered = true;
			}

			if (!tampered)
			{
				// Hash the image, skipping the checksum, the security directory and the strong name signature.
				try
				{
					using (FileStream fileStream = new FileStream(assemblyPath, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						BinaryReader reader = new BinaryReader(fileStream);
						byte[] buffer = new byte[65536];

						// Bytes 0 to 151 are hashed as they are; the next ushort is the optional
						// header magic, and 523 selects the larger PE32+ layout.
						HashStreamBytes(hashAlgorithm, fileStream, 152u, buffer);
						bool isPe32 = !(ReadUInt16(reader) == 523);
						int optionalHeaderSize = isPe32 ? 96 : 112;

						SetPosition(fileStream, 152L);
						ReadStream(fileStream, buffer, 0, optionalHeaderSize);
						buffer[64] = 0;
						buffer[65] = 0;
						buffer[66] = 0;
						buffer[67] = 0;
						TransformBlock(hashAlgorithm, buffer, 0, optionalHeaderSize);

						// These 128 bytes are the 16 eight-byte data directory entries, which
						// start at 152 + 96 = 248 for PE32.
						ReadStream(fileStream, buffer, 0, 128);
						buffer[32] = 0;
						buffer[33] = 0;
						buffer[34] = 0;
						buffer[35] = 0;
						buffer[36] = 0;
						buffer[37] = 0;
						buffer[38] = 0;
						buffer[39] = 0;
						TransformBlock(hashAlgorithm, buffer, 0, 128);

						long sectionTableOffset = GetPosition(fileStream);
						// Offset 134 holds the section count, read here before the 40-byte section
						// headers are hashed.
						SetPosition(fileStream, 134L);
						int sectionCount = ReadUInt16(reader);
						SetPosition(fileStream, sectionTableOffset);
						HashStreamBytes(hashAlgorithm, fileStream, (uint)(sectionCount * 40), buffer);
						long sectionDataStart = GetPosition(fileStream);

						// This is data directory entry 14: 248 + 14 * 8 = 360 for PE32, and 376
						// for PE32+.
						SetPosition(fileStream, isPe32 ? 360L : 376L);
						uint cliHeaderRva = ReadUInt322(reader);
						uint cliHeaderOffset = ForwardUInt32(cliHeaderRva, sectionCount, sectionTableOffset, reader);
						// The signature RVA and size are read 32 bytes into the CLI header, after
						// mapping that header to a file offset.
						SetPosition(fileStream, cliHeaderOffset + 32u);
						uint signatureRva = ReadUInt322(reader);
						uint signatureSize = ReadUInt322(reader);
						long signatureStart = ForwardUInt32(signatureRva, sectionCount, sectionTableOffset, reader);
						long signatureEnd = signatureStart + signatureSize;

						SetPosition(fileStream, sectionDataStart);
						for (int sectionIndex = 0; sectionIndex < sectionCount; sectionIndex++)
						{
							SetPosition(fileStream, sectionTableOffset + sectionIndex * 40 + 16L);
							uint remaining = ReadUInt322(reader);
							uint rawDataOffset = ReadUInt322(reader);
							SetPosition(fileStream, rawDataOffset);

							while (remaining > 0u)
							{
								long position = GetPosition(fileStream);
								// For example, with remaining 1000 at position 100 and a signature
								// at 300 to 428, 200 bytes are hashed, 128 are skipped, and the
								// last 672 are hashed.
								if (signatureStart <= position && position < signatureEnd)
								{
									uint skip = (uint)(signatureEnd - position);
									if (skip >= remaining)
									{
										break;
									}
									remaining -= skip;
									SetPosition(fileStream, GetPosition(fileStream) + skip);
								}
								else if (position < signatureEnd)
								{
									uint chunk = (uint)MinLong(signatureStart - position, remaining);
									HashStreamBytes(hashAlgorithm, fileStream, chunk, buffer);
									remaining -= chunk;
								}
								else
								{
									HashStreamBytes(hashAlgorithm, fileStream, remaining, buffer);
									break;
								}
							}
						}

						// The empty final block closes the hash so that GetHashValue can return
						// it.
						TransformHashBlock(hashAlgorithm, new byte[0], 0, 0);
						SetPosition(fileStream, signatureStart);
						byte[] signature = (byte[])ReadBytes2(reader, (int)signatureSize);
						// The signature's byte order is reversed before it is checked against the
						// SHA1 hash.
						ReverseArray(signature);
						tampered = !VerifyRsaHash(rsaProvider, GetHashValue(hashAlgorithm), hashOid, signature);
					}
				}
				catch
				{
					tampered = true;
				}
			}

			if (tampered)
			{
				throw new Exception((string)ConcatStrings(GetAssemblyNameValue(GetAssemblyName(typeof(FieldDelegateBinder).Assembly)), " is tampered."));
			}
		}
	}
}
