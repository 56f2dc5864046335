/*
 * Wraps a libSDWebImage.SDImageCache created by one of the two constructors, turning each NSString
 * argument into a string and each result back into an NSString. The size handler is packed into a
 * BlockLiteral on this method's stack frame, and only its address reaches the native cache. The
 * handle inside it is freed as soon as the native call returns.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;

namespace SDWebImage
{
	public unsafe class SDImageCache : NSObject {
		readonly libSDWebImage.SDImageCache native;

		[Export ("initWithNamespace:")]
		public SDImageCache (NSString ns)
		{
			// A null ns throws NullReferenceException here, so no cache is built.
			native = new libSDWebImage.SDImageCache (ns.ToString ());
		}

		[Export ("initWithNamespace:diskCacheDirectory:")]
		public SDImageCache (NSString fullNamespace, NSString directory)
		{
			native = new libSDWebImage.SDImageCache (fullNamespace.ToString (), directory.ToString ());
		}

		[Export ("calculateSizeWithCompletionBlock:")]
		public void CalculateSizeWithCompletionBlock (SDImageCacheCalculateSizeHandler completionBlock)
		{
			BlockLiteral block_completionBlock = new BlockLiteral ();
			if (completionBlock != null)
				block_completionBlock.SetupBlock (Trampolines.SDSDImageCacheCalculateSizeHandler.Handler, completionBlock);
			// A null handler sends IntPtr.Zero and skips setup and cleanup. Code that calls the
			// handler after return must take its own copy during the call, because the struct and
			// its handle die with this frame.
			native.CalculateSizeWithCompletionBlock (completionBlock == null ? IntPtr.Zero : (IntPtr) (&block_completionBlock));
			if (completionBlock != null)
				block_completionBlock.CleanupBlock ();
		}

		[Export ("cachePathForKey:inPath:")]
		public NSString CachePathForKeyinPath (NSString key, NSString path)
		{
			return new NSString (native.CachePathForKey (key.ToString (), path.ToString ()));
		}
	}
}
