// Stand-in for MonoTouch.ObjCRuntime (iOS host): blocks laid out as Objective-C's, invoked through their invoke pointer.
using System;
using System.Runtime.InteropServices;
using MonoTouch.Foundation;

namespace MonoTouch.ObjCRuntime {
	[StructLayout (LayoutKind.Sequential)]
	public unsafe struct BlockLiteral {
		public IntPtr isa;
		public int flags;
		public int reserved;
		public IntPtr invoke;
		public IntPtr block_descriptor;
		public IntPtr local_handle;
		public IntPtr global_handle;

		public void SetupBlock (Delegate trampoline, Delegate userDelegate)
		{
			// This stub sets only invoke and the local handle, leaving isa, flags and the
			// descriptor zero, whereas MonoTouch's SetupBlock fills them in.
			invoke = Marshal.GetFunctionPointerForDelegate (trampoline);
			local_handle = GCHandle.ToIntPtr (GCHandle.Alloc (userDelegate));
		}

		public void CleanupBlock ()
		{
			GCHandle.FromIntPtr (local_handle).Free ();
		}

		public T GetDelegateForBlock<T> ()
		{
			return Marshal.GetDelegateForFunctionPointer<T> (invoke);
		}

		// What _Block_copy does with MonoTouch's copy helper: a heap copy whose global_handle keeps the delegate.
		public static IntPtr Copy (IntPtr block)
		{
			var copy = (BlockLiteral *) Marshal.AllocHGlobal (sizeof (BlockLiteral));
			*copy = *(BlockLiteral *) block;
			copy->global_handle = GCHandle.ToIntPtr (GCHandle.Alloc (GCHandle.FromIntPtr (copy->local_handle).Target));
			return (IntPtr) copy;
		}
	}

	public static class Runtime {
		public static T GetNSObject<T> (IntPtr ptr) where T : NSObject
		{
			// This stub reads ptr as a GCHandle, unlike MonoTouch, which maps a native object
			// pointer.
			return ptr == IntPtr.Zero ? null : (T) GCHandle.FromIntPtr (ptr).Target;
		}
	}

	public class MonoPInvokeCallbackAttribute : Attribute {
		public MonoPInvokeCallbackAttribute (Type t)
		{
		}
	}

	public class BaseTypeAttribute : Attribute {
		public BaseTypeAttribute (Type t)
		{
		}
	}

	public class CategoryAttribute : Attribute {
	}
}
