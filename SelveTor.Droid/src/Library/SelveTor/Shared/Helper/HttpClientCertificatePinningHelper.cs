/*
 * Builds the HTTP message handler used for network calls, with TLS certificate pinning per host.
 * Each Pin ties a hostname, or a wildcard pattern covering its subdomains, to the sha256
 * public-key hashes that the certificate chain must match. Several hosts share the same key
 * constant. The handler is created with cookies turned off and response caching disabled.
 */
using ModernHttpClient;
using System.Collections.Generic;

namespace Library.SelveTor.Shared.Helper
{
    public static class HttpClientCertificatePinningHelper
    {
        /// <summary>
        /// Each pin is a base64 sha256 public-key hash with a "sha256/" prefix; if a server's key
        /// changes, the matching constant here must be updated or connections to that host fail.
        /// </summary>
        private const string SelveTorPublicKey = "sha256/du6FkDdMcVQ3u8prumAo6t3i3G27uMP2EOhR8R0at/U=";
        private const string ShopSelveTorPublicKey = "sha256/C5+lpZ7tcVwmwQIMcRtPbsQtWLABXhQzejna0wHFr8M=";
        private const string MosaicPublicKey = "sha256/gI1os/q0iEpflxrOfRBVDXqVoWN3Tz7Dav/7IT++THQ=";
        private const string EdmKeyDeliveryPublicKey = "sha256/i7WTqTvh0OioIruIfFR4kMPnBqrS2rdiVPl/s2uC/CY=";
        /// <summary>
        /// Same hash as SelveTorPublicKey, so both hosts accept one shared key.
        /// </summary>
        private const string InternationalDistServicePublicKey = "sha256/du6FkDdMcVQ3u8prumAo6t3i3G27uMP2EOhR8R0at/U=";

        private const string PennyBlackThumbnailPublicKey = "sha256//qK31kX7pz11PB7Jp4cMQOH3sMVh6Se5hb9xGGbjbyI=";

        /// <summary>
        /// A new handler and pin list are built on every call, so nothing is shared between
        /// callers.
        /// </summary>
        public static NativeMessageHandler GetMessageHandler(int timeoutSec = 25)
        {
            bool menableCookies = false;
            // A host that lists two keys, such as the www host, accepts a certificate that matches
            // either one, so two key sets can be served under one hostname.
            var handlerTls = new TLSConfig()
            {
                Pins = new List<Pin>()
                {
                    new Pin { Hostname = "www.carrier.example", PublicKeys = new string[] { SelveTorPublicKey, PennyBlackThumbnailPublicKey } },
                    new Pin { Hostname = "api.carrier-net.example", PublicKeys = new string[] { SelveTorPublicKey } },
                    new Pin { Hostname = "carriergroup.example", PublicKeys = new string[] { SelveTorPublicKey } },
                    new Pin { Hostname = "send.carrier.example", PublicKeys = new string[] { SelveTorPublicKey } },
                    new Pin { Hostname = "shop.carrier.example", PublicKeys = new string[] { ShopSelveTorPublicKey } },
                    new Pin { Hostname = "appgateway.docket.example", PublicKeys = new string[] { MosaicPublicKey } },
                    new Pin { Hostname = "distribution-services.example", PublicKeys = new string[] { InternationalDistServicePublicKey } },
                    new Pin { Hostname = "api-app.carrier.example", PublicKeys = new string[0] },
                    new Pin { Hostname = "tags.tiqcdn.com", PublicKeys = new string[0] },
                    new Pin { Hostname = "api.addressy.com", PublicKeys = new string[0] },
                    new Pin { Hostname = "*.production.platform.example", PublicKeys = new string[] { MosaicPublicKey } },
                    new Pin { Hostname = "*.keydelivery.northeurope.media.azure.net", PublicKeys = new string[] { EdmKeyDeliveryPublicKey } },
                    new Pin { Hostname = "*.keydelivery.westeurope.media.azure.net", PublicKeys = new string[] { EdmKeyDeliveryPublicKey } }
                }
            };
            return new NativeMessageHandler(
                                menableCookies, 
                                handlerTls
                                , null, null) { DisableCaching = true };
        }
    }
}
