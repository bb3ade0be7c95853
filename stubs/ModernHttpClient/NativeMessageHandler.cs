// Stand-in for ModernHttpClient (NativeMessageHandler, TLSConfig, Pin): the platform's HTTP handler with
// certificate pinning. Requests go through the plain .NET HttpClientHandler. A server whose host name matches a pin
// with keys is accepted only when its certificate chain is otherwise valid and one certificate of the chain has a
// public key whose SHA-256 hash, written "sha256/<base64>", is among the pin's keys; hosts without a pin, or whose
// pin lists no keys, get the ordinary certificate check.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
        private readonly TLSConfig tlsConfig;

        /// <summary>
        /// The device has no captive-portal detection, so throwOnCaptiveNetwork changes nothing.
        /// Cookies are kept only when a cookie container is given.
        /// </summary>
        public NativeMessageHandler(bool throwOnCaptiveNetwork, TLSConfig tlsConfig, CookieContainer cookieContainer = null, IWebProxy proxy = null)
        {
            this.tlsConfig = tlsConfig;

            UseCookies = cookieContainer != null;
            if (cookieContainer != null)
            {
                CookieContainer = cookieContainer;
            }

            if (proxy != null)
            {
                Proxy = proxy;
                UseProxy = true;
            }

            ServerCertificateCustomValidationCallback = ValidateServerCertificate;
        }

        /// <summary>
        /// HttpClientHandler keeps no response cache, so responses are always fetched fresh
        /// whatever this is set to.
        /// </summary>
        public bool DisableCaching { get; set; }

        private bool ValidateServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                return false;
            }

            var pin = tlsConfig?.Pins?.FirstOrDefault(x => HostMatches(x.Hostname, request.RequestUri?.Host));
            if (pin?.PublicKeys == null || pin.PublicKeys.Length == 0)
            {
                return true;
            }

            var certificates = chain?.ChainElements.Select(x => x.Certificate).ToList() ?? new List<X509Certificate2>();
            if (certificates.Count == 0 && certificate != null)
            {
                certificates.Add(certificate);
            }

            return certificates.Any(x => pin.PublicKeys.Contains(GetPublicKeyHash(x)));
        }

        /// <summary>
        /// "*.example.com" matches any host ending in ".example.com"; other names match exactly,
        /// ignoring case.
        /// </summary>
        private static bool HostMatches(string pinnedHost, string host)
        {
            if (string.IsNullOrEmpty(pinnedHost) || string.IsNullOrEmpty(host))
            {
                return false;
            }

            if (pinnedHost.StartsWith("*.", StringComparison.Ordinal))
            {
                return host.EndsWith(pinnedHost.Substring(1), StringComparison.OrdinalIgnoreCase);
            }

            return string.Equals(pinnedHost, host, StringComparison.OrdinalIgnoreCase);
        }

        private static string GetPublicKeyHash(X509Certificate2 certificate)
        {
            return "sha256/" + Convert.ToBase64String(SHA256.HashData(certificate.PublicKey.ExportSubjectPublicKeyInfo()));
        }
    }

    public class TLSConfig
    {
        public List<Pin> Pins { get; set; }
    }

    public class Pin
    {
        public string Hostname { get; set; }

        public string[] PublicKeys { get; set; }
    }
}
