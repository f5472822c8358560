// Stand-in for Unity IAP receipt validation (UnityEngine.Purchasing.Security); not the real service.
using System;

namespace UnityEngine.Purchasing.Security {
	public interface IPurchaseReceipt {
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class IAPSecurityException : Exception {
		public IAPSecurityException(string message) : base(message) { }
	}

	public class InvalidSignatureException : IAPSecurityException {
		public InvalidSignatureException(string message) : base(message) { }
	}

	// Holds no keys, so no receipt's signature can be checked and every receipt is refused.
	public class CrossPlatformValidator {
		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
		public IPurchaseReceipt[] Validate(string unityIAPReceipt) {
			throw new InvalidSignatureException("no key to check the receipt's signature");
		}
	}

	public static class GooglePlayTangle {
		public static byte[] Data() { return new byte[0]; }
	}

	public static class AppleTangle {
		public static byte[] Data() { return new byte[0]; }
	}
}
