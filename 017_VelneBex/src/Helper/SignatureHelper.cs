using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VelneBex.Helper {
	/// <summary>
	/// Helper do weryfikacji sygnatury cyfrowej pliku aktualizacji.
	/// Używa wbudowanej klasy RSACryptoServiceProvider – nie wymaga dodatkowych DLL-i.
	/// Klucz publiczny RSA jest wbudowany w kod programu.
	/// </summary>
	internal static class SignatureHelper {
		// Wbudowany klucz publiczny RSA (PEM, SubjectPublicKeyInfo/X.509)
		private const string PublicKey = @"-----BEGIN PUBLIC KEY-----
MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQC7o19HWIst2Bm8DCEwu53DArP8
Sh04heyX0AEruAzeRUUVvQZwD2e5lpNNzVh3f3H6uaPaAVob8OvS1k2HBLAKSnQh
W0fDr48V4gZH8s1mfktJeKMVKQ2fzMtDcppWem8x4dg2oJsZofaaBOZ01Nj2EBJi
YJvZGwvMEGJCapTPpwIDAQAB
-----END PUBLIC KEY-----";
		private const string SignatureErrorMessage = @"Nie udało się zweryfikować podpisu cyfrowego pliku: {0}
Plik lub jego sygnatura mogły zostać zmodyfikowane, uszkodzone albo nie pochodzą od zaufanego wystawcy.
Zalecamy kontakt z producentem oprogramowania w celu wyjaśnienia problemu.

Jeśli mimo to chcesz kontynuować aktualizację, wybierz ""Tak"".";

		/// <summary>
		/// Pobiera sygnaturę z podanego adresu i sprawdza nią plik.
		/// W razie błędu pyta użytkownika, czy kontynuować.
		/// </summary>
		public static async Task<bool> CheckSignatureAsync(string zipPath, string signatureUrl) {
			// Every failure path, including exceptions from reading the file or parsing the key,
			// ends in the same Yes/No prompt; Button2 makes No the default.
			try {
				// Pobranie sygnatury
				byte[] signature = new byte[0];
				bool isSigantureFileDownloadedSuccessfully = true;
				// A blank URL counts as a failed download, so the user is asked instead of
				// verification running.
				if(string.IsNullOrWhiteSpace(signatureUrl)) {
					isSigantureFileDownloadedSuccessfully = false;
				} else {
					try {
						using(var client = new HttpClient()) {
							var response = await client.GetAsync(signatureUrl);
							signature = await response.Content.ReadAsByteArrayAsync();
						}
					} catch {
						isSigantureFileDownloadedSuccessfully = false;
					}
				}
				if(!isSigantureFileDownloadedSuccessfully) {
					var message = string.Format(SignatureErrorMessage, "błąd pobierania sygnatury.");
					DialogResult result = MessageBox.Show(message, "Weryfikacja podpisu cyfrowego", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
					return result == DialogResult.Yes;
				}
				byte[] fileBytes = File.ReadAllBytes(zipPath);
				if(VerifySignature(fileBytes, signature, PublicKey)) {
					return true;
				} else {
					var message = string.Format(SignatureErrorMessage, "błąd weryfikacji sygnatury.");
					DialogResult result = MessageBox.Show(message, "Weryfikacja podpisu cyfrowego", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
					return result == DialogResult.Yes;
				}
			} catch(System.Exception ex) {
				var message = string.Format(SignatureErrorMessage, ex.Message);
				DialogResult result = MessageBox.Show(message, "Weryfikacja podpisu cyfrowego", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				return result == DialogResult.Yes;
			}
		}

		/// <summary>
		/// Weryfikuje podpis danych przy użyciu klucza publicznego RSA (PEM, X.509).
		/// </summary>
		public static bool VerifySignature(byte[] data, byte[] signature, string publicKeyPem) {
			using(var rsa = new RSACryptoServiceProvider()) {
				rsa.ImportParameters(DecodeX509PublicKey(publicKeyPem));
				// Używa SHA256.
				return rsa.VerifyData(data, "SHA256", signature);
			}
		}

		/// <summary>
		/// Dekoduje klucz publiczny RSA zakodowany jako PEM (X.509 SubjectPublicKeyInfo).
		/// </summary>
		private static RSAParameters DecodeX509PublicKey(string pem) {
			// Usunięcie nagłówków, stopek i znaków końca linii
			string header = "-----BEGIN PUBLIC KEY-----";
			string footer = "-----END PUBLIC KEY-----";
			// Only the header, footer and CR/LF are stripped; the rest must be valid Base64.
			string pemBody = pem.Replace(header, "").Replace(footer, "").Replace("\r", "").Replace("\n", "");
			byte[] x509Bytes = System.Convert.FromBase64String(pemBody);
			return DecodeX509Key(x509Bytes);
		}

		/// <summary>
		/// Dekoduje klucz RSA z formatu X.509 SubjectPublicKeyInfo DER na RSAParameters.
		/// </summary>
		private static RSAParameters DecodeX509Key(byte[] x509Key) {
			using(var ms = new MemoryStream(x509Key))
			using(var reader = new BinaryReader(ms)) {

				// SEQUENCE (outer)
				ushort totalLength = 0;
				// ReadUInt16 is little-endian, so 0x8130 is bytes 30 81: a SEQUENCE with one
				// length byte, while 0x8230 means two length bytes. Lengths are skipped, not
				// checked.
				totalLength = reader.ReadUInt16();
				if(totalLength == 0x8130) {
					reader.ReadByte(); // 0x30, short length
				} else if(totalLength == 0x8230) {
					reader.ReadInt16(); // 0x30, long length
				} else {
					throw new System.Exception("Invalid X509 public key format.");
				}

				// AlgorithmIdentifier SEQUENCE (skip)
				reader.ReadBytes(15); // skip OID, params

				// BIT STRING (outer)
				ushort bitStringTag = reader.ReadUInt16();
				if(bitStringTag == 0x8103) {
					reader.ReadByte(); // 0x03, short length
				} else if(bitStringTag == 0x8203) {
					reader.ReadInt16(); // 0x03, long length
				} else {
					throw new System.Exception("Invalid X509 public key format.");
				}
				// Leading zero byte in BIT STRING
				if(reader.ReadByte() != 0x00)
					throw new System.Exception("Invalid X509 public key format.");

				// RSAPublicKey SEQUENCE (inner)
				ushort seqTag = reader.ReadUInt16();
				if(seqTag == 0x8130) {
					reader.ReadByte();
				} else if(seqTag == 0x8230) {
					reader.ReadInt16();
				} else {
					throw new System.Exception("Invalid X509 public key format.");
				}

				// Modulus INTEGER
				ushort modulusTag = reader.ReadUInt16();
				byte modulusLengthFirstByte = 0;
				byte modulusLengthSecondByte = 0;
				// Two-byte lengths are big-endian: bytes 01 01 give 257, and a single byte 0x81
				// gives 129.
				if(modulusTag == 0x8102) {
					modulusLengthFirstByte = reader.ReadByte();
				} else if(modulusTag == 0x8202) {
					modulusLengthSecondByte = reader.ReadByte();
					modulusLengthFirstByte = reader.ReadByte();
				} else {
					throw new System.Exception("Invalid X509 public key format.");
				}

				byte[] modulus = null;
				int modulusLength = 0;
				if(modulusLengthSecondByte != 0) {
					modulusLength = (modulusLengthSecondByte * 256) + modulusLengthFirstByte;
				} else {
					modulusLength = modulusLengthFirstByte;
				}
				modulus = reader.ReadBytes(modulusLength);
				// DER adds a 0x00 when the top bit is set to keep the integer positive;
				// RSAParameters wants the bare unsigned bytes, so 129 bytes become 128.
				if(modulus[0] == 0) { // leading zero
					var newModulus = new byte[modulus.Length - 1];
					System.Array.Copy(modulus, 1, newModulus, 0, modulus.Length - 1);
					modulus = newModulus;
				}

				// Exponent INTEGER
				if(reader.ReadByte() != 0x02)
					throw new System.Exception("Invalid X509 public key format.");
				// Only a one-byte short-form length is read, so the exponent must be under 128
				// bytes.
				int exponentLength = reader.ReadByte();
				byte[] exponent = reader.ReadBytes(exponentLength);

				RSAParameters rsaParams = new RSAParameters();
				rsaParams.Modulus = modulus;
				rsaParams.Exponent = exponent;
				return rsaParams;
			}
		}
	}
}
