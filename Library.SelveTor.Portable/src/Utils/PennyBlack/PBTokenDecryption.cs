/*
 * Decrypts an encrypted JWT and reads a claim from the result. Decrypt builds an RSA private key
 * from the JSON Web Key text returned by StringObfHelper.DeObf. It attaches a custom crypto
 * provider so that RSA-OAEP-256 key unwrapping runs through BouncyCastle, then hands the token to
 * DecryptToken. DecryptToken runs JwtSecurityTokenHandler validation to decrypt it and returns the
 * inner token's raw text, from which GetKid can read the content key identifier claim.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.AppCenter.Analytics;
using Microsoft.IdentityModel.Tokens;
using Library.SelveTor.Portable.Models;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Library.SelveTor.Portable.Utils.PennyBlack
{
    public static class PBTokenDecryption
    {
        /// <summary>
        /// Payload claim name that GetKid reads.
        /// </summary>
        private const string contentKeyIdentifierName = "urn:microsoft:azure:mediaservices:contentkeyidentifier";

        public static string Decrypt(string token)
        {
            // The JWK fields are base64url text, and each is decoded into the matching
            // RSAParameters member, including the private parts that decryption needs.
            var jsonWebKey =
                new JsonWebKey(StringObfHelper.DeObf(PBMediaPlayerKey.GetKey()));
            var parameters = new RSAParameters
            {
                Modulus = WebEncoders.Base64UrlDecode(jsonWebKey.N),
                Exponent = WebEncoders.Base64UrlDecode(jsonWebKey.E),
                D = WebEncoders.Base64UrlDecode(jsonWebKey.D),
                P = WebEncoders.Base64UrlDecode(jsonWebKey.P),
                Q = WebEncoders.Base64UrlDecode(jsonWebKey.Q),
                DP = WebEncoders.Base64UrlDecode(jsonWebKey.DP),
                DQ = WebEncoders.Base64UrlDecode(jsonWebKey.DQ),
                InverseQ = WebEncoders.Base64UrlDecode(jsonWebKey.QI)
            };

            var securityKey = new RsaSecurityKey(parameters);
            // Registering the provider routes the handler's key unwrapping for this key through
            // RsaOaep256CryptoProvider.
            securityKey.CryptoProviderFactory.CustomCryptoProvider = new RsaOaep256CryptoProvider();

            // Building the key and parsing the token happen outside the try, so a malformed key or
            // token throws to the caller. Only failures inside DecryptToken are tracked and turned
            // into an empty string.
            var jwt = new JwtSecurityToken(token);
            
            try
            {
                var decryptToken = DecryptToken(jwt, null, securityKey);
                return decryptToken;
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(PBTokenDecryption), ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// ValidateToken uses TokenDecryptionKey to decrypt the outer token, and the raw text of
        /// the decrypted inner JWT is returned. The signingKey argument goes straight into
        /// IssuerSigningKey.
        /// </summary>
        public static string DecryptToken(JwtSecurityToken jwtSecurityToken, Microsoft.IdentityModel.Tokens.SecurityKey signingKey, Microsoft.IdentityModel.Tokens.SecurityKey rsaPrivateKey)
        {
            var validator = new JwtSecurityTokenHandler();

            var validationParameters = new TokenValidationParameters
            {
                IssuerSigningKey = signingKey,
                TokenDecryptionKey = rsaPrivateKey,
                ValidateAudience = false,
                ValidateIssuer = false,
                ValidateLifetime = false,
                SignatureValidator = (string token, TokenValidationParameters parameters) =>
                    new JwtSecurityToken(token)
            };

            // Validates the security token and ignores token signing since there is no signing key
            validator.ValidateToken(jwtSecurityToken.RawData, validationParameters, out var tokenOutput);
            var output = (JwtSecurityToken)tokenOutput;
            // The input must be an encrypted token. For a plain JWT, InnerToken is null and this
            // line throws.
            var innerVal = output.InnerToken.RawData;
            return innerVal;
        }

        /// <summary>
        /// Returns the claim as text when the input is a readable JWT that carries it. Blank or
        /// unreadable input, or a token without the claim, gives null.
        /// </summary>
        public static string GetKid(string decryptedBearerToken)
        {
            if (!string.IsNullOrWhiteSpace(decryptedBearerToken))
            {
                var jwtHandler = new JwtSecurityTokenHandler();

                if (jwtHandler != null && jwtHandler.CanReadToken(decryptedBearerToken))
                {
                    var jsonToken = jwtHandler.ReadJwtToken(decryptedBearerToken);

                    if (jsonToken?.Payload != null && jsonToken.Payload.ContainsKey(contentKeyIdentifierName))
                    {
                        return jsonToken.Payload[contentKeyIdentifierName].ToString();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Answers only for the "RSA-OAEP-256" algorithm, and builds a key wrap provider for it.
        /// </summary>
        public class RsaOaep256CryptoProvider : ICryptoProvider
        {
            public object Create(string algorithm, params object[] args)
            {
                // args[0] is taken as the key and args[1] as the unwrap flag. A shorter array or
                // other types throw here.
                return new RsaOaep256KeyWrapProvider((SecurityKey)args[0], (bool)args[1]);
            }

            public bool IsSupportedAlgorithm(string algorithm, params object[] args) =>
                algorithm == "RSA-OAEP-256";

            public void Release(object cryptoInstance)
            {

            }
        }

        /// <summary>
        /// Unwraps a content encryption key with RSA-OAEP, using SHA-256 for both the digest and
        /// MGF1, through a BouncyCastle cipher built from the .NET RSA parameters.
        /// </summary>
        public class RsaOaep256KeyWrapProvider : KeyWrapProvider
        {
            private readonly RsaSecurityKey _rsaKey;
            private readonly IBufferedCipher _rsa;
            public RsaOaep256KeyWrapProvider(SecurityKey key, bool willUnwap)
            {
                if (key == null)
                {
                    throw new ArgumentNullException(nameof(key));
                }

                _rsaKey = key as RsaSecurityKey ?? throw new ArgumentException("Invalid RSA Key");

                _rsa = CipherUtilities.GetCipher("RSA/NONE/OAEPWITHSHA256ANDMGF1WITHSHA256PADDING");
                // Passing false puts the cipher in decrypt mode with the private key.
                _rsa.Init(false, DotNetUtilities.GetRsaKeyPair(_rsaKey.Parameters).Private);
            }

            public override string Algorithm => "RSA-OAEP-256";
            public override string Context { get; set; }
            public override SecurityKey Key => _rsaKey;

            /// <summary>
            /// The block size is the key's modulus length in bytes, so with a 2048-bit key a
            /// 256-byte wrapped key is one chunk.
            /// </summary>
            public override byte[] UnwrapKey(byte[] keyBytes)
            {
                return ApplyCipher(keyBytes, _rsa, _rsa.GetBlockSize());
            }

            public override byte[] WrapKey(byte[] keyBytes)
            {
                return null;
            }

            protected override void Dispose(bool disposing)
            {
            }

            /// <summary>
            /// Reads the data one block at a time and decrypts each chunk with its own DoFinal,
            /// then joins the outputs. For example, 512 bytes with a 256-byte block take two
            /// DoFinal calls, and a short final chunk is passed with its real length.
            /// </summary>
            private byte[] ApplyCipher(byte[] data, IBufferedCipher cipher, int blockSize)
            {
                var stream = new System.IO.MemoryStream(data);

                var result = new List<byte>();

                int length;
                var buffer = new byte[blockSize];

                while ((length = stream.Read(buffer, 0, blockSize)) > 0)
                {
                    var partialResult = cipher.DoFinal(buffer, 0, length);
                    result.AddRange(partialResult);
                }

                return result.ToArray();
            }
        }
    }
}
