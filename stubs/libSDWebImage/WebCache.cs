// Working replacement for libSDWebImage's UIImageView (WebCache) and UIButton (WebCache) categories: they load through the shared manager.
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;
using SDWebImage;

namespace libSDWebImage {
	static unsafe class WebCache {
		public static void SetImageWithURL (UIImageView view, NSUrl url, UIImage placeholder, SDWebImageOptions options, IntPtr completedBlock)
		{
			SetImage (image => view.Image = image, url, placeholder, options, completedBlock);
		}

		public static void SetImageWithURL (UIButton button, NSUrl url, UIControlState state, UIImage placeholder, SDWebImageOptions options, IntPtr completedBlock)
		{
			SetImage (image => button.SetImage (image, state), url, placeholder, options, completedBlock);
		}

		static void SetImage (Action<UIImage> set, NSUrl url, UIImage placeholder, SDWebImageOptions options, IntPtr completedBlock)
		{
			if (placeholder != null)
				set (placeholder);
			// The load finishes before this returns, so the placeholder is replaced at once;
			// libSDWebImage shows it while loading in the background.
			var image = SDWebImageManager.Shared.Load (url, options, IntPtr.Zero, out var error, out var cacheType);
			if (image != null)
				set (image);
			if (completedBlock != IntPtr.Zero)
				((BlockLiteral *) completedBlock)->GetDelegateForBlock<Trampolines.DSDWebImageCompletionHandler> () (completedBlock, image?.Handle ?? IntPtr.Zero, error?.Handle ?? IntPtr.Zero, cacheType, url.Handle);
		}
	}
}
