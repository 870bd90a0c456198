/*
 * Fills a new array of the requested length with bytes from the platform's cryptographic random
 * number generator.
 */
namespace LanvoDor.CryptoService.Common
{
    using System.Security.Cryptography;

    internal class RandomGenerator
    {
        public static byte[] GenerateRandomNumber(int length)
        {
            using (var randomNumberGenerator = new RNGCryptoServiceProvider())
            {
                // A length of 0 gives an empty array, and a negative length throws
                // OverflowException here.
                var randomNumber = new byte[length];

                randomNumberGenerator.GetBytes(randomNumber);

                return randomNumber;
            }
        }
    }
}
