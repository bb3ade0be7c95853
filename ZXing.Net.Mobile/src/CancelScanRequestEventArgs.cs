/*
 * Event data carrying a mutable Cancel flag that starts out false.
 */
using System;

namespace ZXing.Net.Mobile
{
    public class CancelScanRequestEventArgs : EventArgs
    {
        public CancelScanRequestEventArgs() => Cancel = false;

        public bool Cancel { get; set; }
    }
}
