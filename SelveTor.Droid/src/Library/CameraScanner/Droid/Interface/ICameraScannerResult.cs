/*
 * Callback contract through which a scanned barcode string is delivered.
 */
using System;

namespace Library.CameraScanner.Droid.Interface
{
    public interface ICameraScannerResult
    {
        void BarcodeResult(String barcode);
    }
}
