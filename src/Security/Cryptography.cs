/*
 * Wraps BouncyCastle primitives as stateless static helpers: X25519 key generation and agreement,
 * SHA-256, random bytes, AES-GCM encryption and HKDF over SHA-256. Each call builds its own
 * generator, digest or cipher, so calls share no state.
 */
using System;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math.EC.Rfc7748;
using Org.BouncyCastle.Security;

namespace VeldeLia.Security;

public static class Cryptography
{
    /// <summary>
    /// Draws 32 random bytes as the private scalar and derives the 32-byte public key by base-point
    /// multiplication; Item1 is the private key and Item2 the public key.
    /// </summary>
    public static Tuple<byte[], byte[]> GenerateKeyPair()
    {
        SecureRandom rng = new SecureRandom();
        byte[] privateKey = new byte[32];
        rng.NextBytes(privateKey);

        byte[] publicKey = new byte[32];
        X25519.ScalarMultBase(privateKey, 0, publicKey, 0);

        return Tuple.Create(privateKey, publicKey);
    }

    public static byte[] Sha256(byte[] input)
    {
        Sha256Digest digest = new Sha256Digest();
        byte[] hash = new byte[digest.GetDigestSize()];
        digest.BlockUpdate(input, 0, input.Length);
        digest.DoFinal(hash, 0);
        return hash;
    }

    /// <summary>
    /// The bit count is divided down to whole bytes, so 100 gives 12 bytes and any value under 8
    /// gives an empty array.
    /// </summary>
    public static byte[] RandomBytes(int bits)
    {
        byte[] randomBytes = new byte[bits / 8];
        SecureRandom rng = SecureRandom.GetInstance("SHA1PRNG");
        rng.NextBytes(randomBytes);
        return randomBytes;
    }
	
	/// <summary>
	/// The public key comes first and the secret key second; both must be 32 bytes, and the
	/// returned secret is whatever the agreement call writes last.
	/// </summary>
	public static byte[] Dh(byte[] pk, byte[] sk)
    {
        byte[] shared_secret = new byte[32];

        X25519.ScalarMult(sk, 0, pk, 0, shared_secret, 0);

        X25519.CalculateAgreement(sk, 0, pk, 0, shared_secret, 0);

        return shared_secret;
    }

    /// <summary>
    /// The GCM output holds the ciphertext followed by the 128-bit tag, so 10 input bytes give 26
    /// output bytes; the first 10 are copied out as ciphertext and the tag is returned separately
    /// from GetMac. No associated data is used.
    /// </summary>
    public static Tuple<byte[], byte[]> Encrypt(byte[] input, byte[] key, byte[] iv)
    {
        GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
        AeadParameters parameters = new AeadParameters(new KeyParameter(key), 128, iv, null);
        cipher.Init(true, parameters);
        byte[] output = new byte[cipher.GetOutputSize(input.Length)];
        int length = cipher.ProcessBytes(input, 0, input.Length, output, 0);
        cipher.DoFinal(output, length);

        byte[] encrypted = new byte[input.Length];
        Array.Copy(output, encrypted, encrypted.Length);
        byte[] mac = cipher.GetMac();

        return Tuple.Create(encrypted, mac);
    }

    public static byte[] Hkdf(int length, byte[] key, byte[] salt, byte[] info)
    {
        Sha256Digest digest = new Sha256Digest();
        byte[] output = new byte[length];
        HkdfParameters parameters = new HkdfParameters(key, salt, info);
        HkdfBytesGenerator hkdfGenerator = new HkdfBytesGenerator(digest);
        hkdfGenerator.Init(parameters);
        hkdfGenerator.GenerateBytes(output, 0, length);
        return output;
    }
}
