// Stands in for Unity IAP receipt validation (UnityEngine.Purchasing.Security) and the generated
// GooglePlayTangle. There is no key here: every receipt is refused.
using System;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt { }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException() { }
        public IAPSecurityException(string message) : base(message) { }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("No store key: the receipt cannot be validated.");
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }
}
