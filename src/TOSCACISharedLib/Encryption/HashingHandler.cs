/*
 * Both methods go through Create, so Hash and GetHashType agree on the algorithm for any given
 * name. Hash returns upper-case hex with no separators; SHA256 gives 64 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Encryption
{
    /// <summary>
    /// Hashes the credentials sent to the Remote Execution Service. An unknown or empty algorithm name means SHA256.
    /// </summary>
    public static class HashingHandler
    {
        public static string Hash(string value, string algorithmName)
        {
            using (var algorithm = Create(algorithmName))
            {
                // A null value is hashed as the empty string.
                var hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                // BitConverter writes bytes as "AB-01-…"; removing the dashes leaves plain
                // upper-case hex.
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }

        public static Type GetHashType(string algorithmName)
        {
            using (var algorithm = Create(algorithmName))
            {
                // The algorithm is disposed; only its type is returned.
                return algorithm.GetType();
            }
        }

        private static HashAlgorithm Create(string algorithmName)
        {
            // When HashAlgorithm.Create returns null for a name, SHA256 is used, just as for a
            // null or empty name.
            return (string.IsNullOrEmpty(algorithmName) ? null : HashAlgorithm.Create(algorithmName)) ?? SHA256.Create();
        }
    }
}
