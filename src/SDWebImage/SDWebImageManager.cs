/*
 * Forwards download requests, image scaling and the cache-key filter to one
 * libSDWebImage.SDWebImageManager per instance. Each handler is wrapped in a BlockLiteral on the
 * stack, set up before the native call and cleaned up right after it. Only the block's address, or
 * IntPtr.Zero for a null handler, crosses over.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;

namespace SDWebImage
{
	public unsafe class SDWebImageManager : NSObject {
		readonly libSDWebImage.SDWebImageManager native = new libSDWebImage.SDWebImageManager ();

		[Export ("downloadImageWithURL:options:completed:")]
		public SDWebImageOperation DownloadImageWithURL (NSUrl url, SDWebImageOptions options, SDWebImageCompletionWithFinishedHandler completedBlock)
		{
			// Delegates to the four-argument overload with no progress handler, so the native side
			// receives IntPtr.Zero for progress.
			return DownloadImageWithURL (url, options, null, completedBlock);
		}

		[Export ("downloadImageWithURL:options:progress:completed:")]
		public SDWebImageOperation DownloadImageWithURL (NSUrl url, SDWebImageOptions options, SDWebImageDownloaderProgressHandler progressBlock, SDWebImageCompletionWithFinishedHandler completedBlock)
		{
			// The two blocks are independent: either, both or neither may be set up, depending on
			// which handlers are non-null.
			BlockLiteral block_progressBlock = new BlockLiteral ();
			if (progressBlock != null)
				block_progressBlock.SetupBlock (Trampolines.SDSDWebImageDownloaderProgressHandler.Handler, progressBlock);
			BlockLiteral block_completedBlock = new BlockLiteral ();
			if (completedBlock != null)
				block_completedBlock.SetupBlock (Trampolines.SDSDWebImageCompletionWithFinishedHandler.Handler, completedBlock);
			// The operation is captured before cleanup, so freeing the handles does not affect the
			// returned value. Handlers run after this point work only if the native side copied
			// their blocks during this call.
			var ret = native.DownloadImageWithURL (url, options, progressBlock == null ? IntPtr.Zero : (IntPtr) (&block_progressBlock), completedBlock == null ? IntPtr.Zero : (IntPtr) (&block_completedBlock));
			if (progressBlock != null)
				block_progressBlock.CleanupBlock ();
			if (completedBlock != null)
				block_completedBlock.CleanupBlock ();
			return ret;
		}

		[Export ("scaledImageForKey:image:")]
		public UIImage ScaledImageForKeyimage (NSString key, UIImage image)
		{
			// Only the key is converted to a string; the image is passed through unchanged.
			return native.ScaledImageForKey (key.ToString (), image);
		}

		[Export ("setCacheKeyFilter:")]
		public void SetCacheKeyFilter (SDWebImageManagerCacheKeyFilterHandler cacheKeyFilter)
		{
			BlockLiteral block_cacheKeyFilter = new BlockLiteral ();
			if (cacheKeyFilter != null)
				block_cacheKeyFilter.SetupBlock (Trampolines.SDSDWebImageManagerCacheKeyFilterHandler.Handler, cacheKeyFilter);
			// Passing null clears the filter by sending IntPtr.Zero. A filter that is kept must be
			// copied during this call, since its handle is freed on return.
			native.SetCacheKeyFilter (cacheKeyFilter == null ? IntPtr.Zero : (IntPtr) (&block_cacheKeyFilter));
			if (cacheKeyFilter != null)
				block_cacheKeyFilter.CleanupBlock ();
		}
	}
}
