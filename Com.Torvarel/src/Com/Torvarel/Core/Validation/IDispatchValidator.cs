using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Torvarel.Core.Validation {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.torvarel.core.validation']/interface[@name='DispatchValidator']"
	[Register ("com/torvarel/core/validation/DispatchValidator", "", "Com.Torvarel.Core.Validation.IDispatchValidatorInvoker")]
	public partial interface IDispatchValidator : IJavaObject, IJavaPeerable {
	}
}
