// Working replacement for libSDWebImage's SDWebImagePrefetcher: fetches each URL through the shared manager.
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;

namespace libSDWebImage {
	unsafe class SDWebImagePrefetcher {
		public void PrefetchURLs (NSObject [] urls, IntPtr progressBlock, IntPtr completionBlock)
		{
			uint finished = 0, skipped = 0;
			// The URLs load one after another before the method returns, whereas libSDWebImage
			// prefetches several concurrently.
			foreach (NSUrl url in urls) {
				if (SDWebImageManager.Shared.Load (url, 0, IntPtr.Zero, out _, out _) == null)
					skipped++;
				finished++;
				if (progressBlock != IntPtr.Zero)
					((BlockLiteral *) progressBlock)->GetDelegateForBlock<Trampolines.DSDWebImagePrefetcherProgressHandler> () (progressBlock, finished, (uint) urls.Length);
			}
			if (completionBlock != IntPtr.Zero)
				((BlockLiteral *) completionBlock)->GetDelegateForBlock<Trampolines.DSDWebImagePrefetcherCompletionHandler> () (completionBlock, finished, skipped);
		}
	}
}
