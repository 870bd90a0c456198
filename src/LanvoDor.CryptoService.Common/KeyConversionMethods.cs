/*
 * Converts RSA keys between .NET RSAParameters and BouncyCastle key objects, and between a public
 * key and PEM text. The PEM helpers go through the public-key converters in both directions, and
 * each converter runs CheckPublicKey first. The private-key converter serves PfxBuilder's key
 * decryption and pads each field to the length RSAParameters expects.
 */
namespace LanvoDor.CryptoService.Common
{
    using Org.BouncyCastle.Crypto;

    using Org.BouncyCastle.Crypto.Parameters;

    using Org.BouncyCastle.Math;

    using System;

    using System.IO;

    using System.Security.Cryptography;
    using Org.BouncyCastle.OpenSsl;

    public static class KeyConversionMethods
    {
        /// <summary>
        /// The output is PEM text, with BEGIN/END lines around the Base64 body; this is the same
        /// format PublicKeyFromBase64 reads.
        /// </summary>
        public static string PublicKeyToBase64(this RSAParameters publicKey)
        {
            var pemKeyParameters = publicKey.PublicKeyRSAPArameterToRSAKeyParameter();

            using (var stringwriter = new StringWriter())
            {
                PemWriter pemWriter = new PemWriter(stringwriter);
                
                pemWriter.WriteObject(pemKeyParameters);

                return stringwriter.ToString();
            }
        }

        public static RSAParameters PublicKeyFromBase64(this string publicKeyString)
        {
            // Validate runs outside the try, so null or empty input throws ArgumentNullException
            // and not FormatException.
            publicKeyString.Validate(nameof(publicKeyString));

            try
            {
                using (var stringreader = new StringReader(publicKeyString))
                {
                    PemReader pemReader = new PemReader(stringreader);

                    // Text with no PEM block makes ReadObject return null; the casts pass the null
                    // on, CheckPublicKey throws, and the catch turns that into a FormatException.
                    // A PEM object of another type fails a cast and ends the same way.
                    AsymmetricKeyParameter asymmetricKeyParameter = (AsymmetricKeyParameter)pemReader.ReadObject();

                    var key = (RsaKeyParameters)asymmetricKeyParameter;

                    return key.PublicKeyRSAKeyParametersToRSAParameters();
                }
            }
            catch (Exception err)
            {
                throw new FormatException(ErrorMessages.BASE64_PUBLICKEY_STRINGERROR, err);
            }
        }

        public static RsaKeyParameters PublicKeyRSAPArameterToRSAKeyParameter(this RSAParameters publicKey)
        {
            publicKey.CheckPublicKey();

            // Sign 1 reads the bytes as an unsigned big-endian number, so a modulus whose top bit
            // is set stays positive.
            BigInteger modulus = new BigInteger(1, publicKey.Modulus);
            BigInteger exponent = new BigInteger(publicKey.Exponent);

            return new RsaKeyParameters(false, modulus, exponent);
        }

        public static RSAParameters PublicKeyRSAKeyParametersToRSAParameters(this RsaKeyParameters publicKey)
        {
            publicKey.CheckPublicKey();

            // ToByteArrayUnsigned drops the leading zero sign byte, which gives the minimal
            // big-endian form that RSAParameters uses.
            return new RSAParameters
            {
                Modulus = publicKey.Modulus.ToByteArrayUnsigned(),
                Exponent = publicKey.Exponent.ToByteArrayUnsigned()
            };
        }

        public static RSAParameters RsaPrivateCrtKeyParametersToRSAParameters(this RsaPrivateCrtKeyParameters privStruct)
        {
            privStruct.ValidateNull(nameof(RsaPrivateCrtKeyParameters));

            RSAParameters rsaParams = new RSAParameters();

            rsaParams.Modulus = privStruct.Modulus.ToByteArrayUnsigned();
            rsaParams.Exponent = privStruct.PublicExponent.ToByteArrayUnsigned();
            rsaParams.P = privStruct.P.ToByteArrayUnsigned();
            rsaParams.Q = privStruct.Q.ToByteArrayUnsigned();
            // RSAParameters needs D to be as long as the modulus, and DP, DQ and InverseQ to be as
            // long as P and Q. The BigInteger forms are shorter when their leading bytes are zero,
            // so these fields are left-padded.
            rsaParams.D = ConvertRSAParametersField(privStruct.Exponent, rsaParams.Modulus.Length);
            rsaParams.DP = ConvertRSAParametersField(privStruct.DP, rsaParams.P.Length);
            rsaParams.DQ = ConvertRSAParametersField(privStruct.DQ, rsaParams.Q.Length);
            rsaParams.InverseQ = ConvertRSAParametersField(privStruct.QInv, rsaParams.Q.Length);

            return rsaParams;
        }

        private static byte[] ConvertRSAParametersField(BigInteger n, int size)
        {
            byte[] bs = n.ToByteArrayUnsigned();

            if (bs.Length == size)
                return bs;

            if (bs.Length > size)
                throw new ArgumentException("Specified size too small", "size");

            // Zeros fill the front. For example, a 255-byte value with size 256 is copied to
            // offset 1, which leaves one leading zero byte and the same number.
            byte[] padded = new byte[size];

            Array.Copy(bs, 0, padded, size - bs.Length, bs.Length);

            return padded;
        }
    }
}
