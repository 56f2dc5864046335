// Stand-in for MonoTouch.Foundation (iOS host): plain types, only the members the project calls.
using System;
using System.Runtime.InteropServices;

namespace MonoTouch.Foundation {
	public class NSObject {
		public IntPtr Handle { get; }

		public NSObject ()
		{
			// This stub's Handle is a weak GCHandle to the managed object, where MonoTouch's
			// Handle is a native Objective-C object pointer.
			Handle = GCHandle.ToIntPtr (GCHandle.Alloc (this, GCHandleType.Weak));
		}
	}

	public class NSString : NSObject {
		readonly string value;

		public NSString (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}

	public class NSUrl : NSObject {
		public string AbsoluteString { get; }

		public NSUrl (string urlString)
		{
			AbsoluteString = urlString;
		}
	}

	public class NSData : NSObject {
		readonly byte [] bytes;

		NSData (byte [] bytes)
		{
			this.bytes = bytes;
		}

		public static NSData FromArray (byte [] bytes)
		{
			return new NSData (bytes);
		}

		public byte [] ToArray ()
		{
			return bytes;
		}
	}

	public class NSError : NSObject {
		public string Domain { get; }
		public int Code { get; }

		public NSError (NSString domain, int code)
		{
			Domain = domain.ToString ();
			Code = code;
		}
	}

	public class NSDictionary : NSObject {
	}

	public class ExportAttribute : Attribute {
		public ExportAttribute (string selector)
		{
		}
	}

	public class PreserveAttribute : Attribute {
		public bool Conditional;
	}
}
