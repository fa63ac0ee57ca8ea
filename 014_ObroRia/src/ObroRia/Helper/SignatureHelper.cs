/*
 * Verifies a downloaded update archive against a detached RSA signature. CheckSignatureAsync
 * fetches the signature bytes from a URL, reads the whole archive from disk and passes both to
 * VerifySignature. VerifySignature builds an RSA key from the embedded PEM text through
 * DecodeX509PublicKey and DecodeX509Key, then checks a SHA-256 signature. The method returns true
 * only on success, and every failure path ends in an exception whose message is built from
 * SignatureErrorMessage.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using SOLVONIX;

namespace ObroRia.Helper
{
    internal static class SignatureHelper
    {
        /// <summary>
        /// The PEM key is parsed afresh by DecodeX509PublicKey on every verification.
        /// </summary>
        private const string PublicKey =
            @"-----BEGIN PUBLIC KEY-----
MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQC7o19HWIst2Bm8DCEwu53DArP8
Sh04heyX0AEruAzeRUUVvQZwD2e5lpNNzVh3f3H6uaPaAVob8OvS1k2HBLAKSnQh
W0fDr48V4gZH8s1mfktJeKMVKQ2fzMtDcppWem8x4dg2oJsZofaaBOZ01Nj2EBJi
YJvZGwvMEGJCapTPpwIDAQAB
-----END PUBLIC KEY-----";

        /// <summary>
        /// {0} receives a short Polish detail naming the failed step; the closing sentence asks
        /// whether to continue the update anyway.
        /// </summary>
        private const string SignatureErrorMessage = "Nie udało się zweryfikować podpisu cyfrowego pliku: {0}" +
                                           "\r\nPlik lub jego sygnatura mogły zostać zmodyfikowane, uszkodzone albo nie pochodzą od zaufanego wystawcy." +
                                           "\r\nZalecamy kontakt z producentem oprogramowania w celu wyjaśnienia problemu." +
                                           "\r\n\r\nJeśli mimo to chcesz kontynuować aktualizację, wybierz \"Tak\".";

        /// <summary>
        /// Returns true when the signature matches and otherwise throws, so callers must handle
        /// exceptions rather than a false result.
        /// </summary>
        public static async Task<bool> CheckSignatureAsync(string zipPath, string signatureUrl)
        {
            try
            {
                // Starts empty so the variable is defined when no download is attempted.
                byte[] signature = new byte[0];
                bool isSigantureFileDownloadedSuccessfully = true;

                // A missing or blank URL is handled the same way as a failed download.
                if (String.IsNullOrWhiteSpace(signatureUrl))
                    isSigantureFileDownloadedSuccessfully = false;
                else
                {
                    try {
                        using (var client = new HttpClient())
                        {
                            HttpResponseMessage response = await client.GetAsync(signatureUrl);

                            // The response body is used as the raw signature bytes.
                            signature = await response.Content.ReadAsByteArrayAsync();
                        }
                    } catch {
                        // Any exception during the request or the read only clears the flag, so
                        // the error raised after this block decides the outcome.
                        isSigantureFileDownloadedSuccessfully = false;
                    }
                }

                if (isSigantureFileDownloadedSuccessfully == false)
                    throw new Exception(String.Format(SignatureErrorMessage, "błąd pobierania sygnatury."));

                // The whole archive is loaded into memory and checked against the embedded key.
                if (VerifySignature(File.ReadAllBytes(zipPath), signature, PublicKey))
                    return true;
                throw new Exception(String.Format(SignatureErrorMessage, "błąd weryfikacji sygnatury."));
            }
            catch
            {
                // Any exception above, including the two thrown explicitly, is replaced here, so
                // callers see only this detail text.
                throw new Exception(String.Format(SignatureErrorMessage, "weryfikacja podpisu cyfrowego."));
            }
        }

        /// <summary>
        /// Uses PKCS#1 v1.5 with SHA-256 and returns false on a mismatch, while a malformed key
        /// makes the decoder throw.
        /// </summary>
        public static bool VerifySignature(byte[] data, byte[] signature, string publicKeyPem)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(DecodeX509PublicKey(publicKeyPem));
                return rsa.VerifyData(data, "SHA256", signature);
            }
        }

        private static RSAParameters DecodeX509PublicKey(string pem)
        {
            string publicKeyStart = "-----BEGIN PUBLIC KEY-----";
            string publicKeyEnd = "-----END PUBLIC KEY-----";

            // Removes the header, the footer and the line breaks so that only Base64 text remains.
            string cleanedKey = pem.Replace(publicKeyStart, "")
                                   .Replace(publicKeyEnd, "")
                                   .Replace("\r", "")
                                   .Replace("\n", "");

            byte[] decodedBytes = Convert.FromBase64String(cleanedKey);
            return DecodeX509Key(decodedBytes);
        }

        /// <summary>
        /// Walks a DER SubjectPublicKeyInfo by hand, accepting only long-form lengths of one or two
        /// bytes.
        /// </summary>
        private static RSAParameters DecodeX509Key(byte[] x509Key)
        {
            using (var stream = new MemoryStream(x509Key))
            using (var reader = new BinaryReader(stream))
            {
                ushort twobytes = 0;

                // ReadUInt16 is little-endian, so the bytes 0x30 0x81 (a SEQUENCE with a one-byte
                // length) arrive as 0x8130.
                twobytes = reader.ReadUInt16();
                if (twobytes == 0x8130) reader.ReadByte();
                else if (twobytes == 0x8230) reader.ReadInt16();
                else throw new Exception("Invalid X509 public key format.");

                // Skips 15 bytes, the RSA algorithm identifier, without checking their contents.
                reader.ReadBytes(15);

                twobytes = reader.ReadUInt16();
                if (twobytes == 0x8103) reader.ReadByte();
                else if (twobytes == 0x8203) reader.ReadInt16();
                else throw new Exception("Invalid X509 public key format.");

                // The BIT STRING's unused-bits byte must be zero.
                if (reader.ReadByte() != 0x00) throw new Exception("Invalid X509 public key format.");

                twobytes = reader.ReadUInt16();
                if (twobytes == 0x8130) reader.ReadByte();
                else if (twobytes == 0x8230) reader.ReadInt16();
                else throw new Exception("Invalid X509 public key format.");

                twobytes = reader.ReadUInt16();
                byte lowbyte = 0;
                byte highbyte = 0;

                if (twobytes == 0x8102) lowbyte = reader.ReadByte();
                else if (twobytes == 0x8202)
                {
                    highbyte = reader.ReadByte();
                    lowbyte = reader.ReadByte();
                }
                else throw new Exception("Invalid X509 public key format.");

                byte[] modulus;
                int modulusLength = 0;

                // For example, length bytes 0x01 0x01 give 257, and the sign byte trimmed below
                // leaves a 256-byte modulus.
                if (highbyte != 0) modulusLength = (highbyte * 256) + lowbyte;
                else modulusLength = lowbyte;

                modulus = reader.ReadBytes(modulusLength);

                // DER prefixes a zero byte when the top bit is set; RSAParameters expects it
                // removed.
                if (modulus[0] == 0x00)
                {
                    byte[] trimmedModulus = new byte[modulus.Length - 1];
                    Array.Copy(modulus, 1, trimmedModulus, 0, modulus.Length - 1);
                    modulus = trimmedModulus;
                }

                if (reader.ReadByte() != 0x02)
                    throw new Exception("Invalid X509 public key format.");

                // The exponent length is read as a single short-form byte.
                int exponentLength = reader.ReadByte();
                byte[] exponent = reader.ReadBytes(exponentLength);

                // Only the modulus and exponent are set, which is enough for verification.
                RSAParameters parameters = new RSAParameters();
                parameters.Modulus = modulus;
                parameters.Exponent = exponent;

                return parameters;
            }
        }
    }
}
