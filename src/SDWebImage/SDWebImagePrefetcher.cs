/*
 * Hands a URL array and two optional handlers to one libSDWebImage.SDWebImagePrefetcher per
 * instance. Each handler travels as the address of a stack BlockLiteral whose handle is freed when
 * the native call returns.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;

namespace SDWebImage
{
	public unsafe class SDWebImagePrefetcher : NSObject {
		readonly libSDWebImage.SDWebImagePrefetcher native = new libSDWebImage.SDWebImagePrefetcher ();

		[Export ("prefetchURLs:progress:completed:")]
		public void PrefetchURLs (NSObject [] urls, SDWebImagePrefetcherProgressHandler progressBlock, SDWebImagePrefetcherCompletionHandler completionBlock)
		{
			BlockLiteral block_progressBlock = new BlockLiteral ();
			if (progressBlock != null)
				block_progressBlock.SetupBlock (Trampolines.SDSDWebImagePrefetcherProgressHandler.Handler, progressBlock);
			BlockLiteral block_completionBlock = new BlockLiteral ();
			if (completionBlock != null)
				block_completionBlock.SetupBlock (Trampolines.SDSDWebImagePrefetcherCompletionHandler.Handler, completionBlock);
			// The urls array is passed as is. Each handler becomes either IntPtr.Zero or a pointer
			// into this frame, so it must be copied if it is used after return.
			native.PrefetchURLs (urls, progressBlock == null ? IntPtr.Zero : (IntPtr) (&block_progressBlock), completionBlock == null ? IntPtr.Zero : (IntPtr) (&block_completionBlock));
			if (progressBlock != null)
				block_progressBlock.CleanupBlock ();
			if (completionBlock != null)
				block_completionBlock.CleanupBlock ();
		}
	}
}
