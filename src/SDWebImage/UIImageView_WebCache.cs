/*
 * Adds UIImageView extension methods that mirror the button ones without a control state. Each
 * sends one user choice to libSDWebImage.WebCache.SetImageWithURL and fills the rest with a null
 * placeholder, options 0 or a zero block pointer.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;

namespace SDWebImage
{
	public static unsafe class UIImageView_WebCache {
		[Export ("setImageWithURL:completed:")]
		public static void setImageWithURLCompleted (this UIImageView This, NSUrl url, SDWebImageCompletionHandler completedBlock)
		{
			BlockLiteral block_completedBlock = new BlockLiteral ();
			if (completedBlock != null)
				block_completedBlock.SetupBlock (Trampolines.SDSDWebImageCompletionHandler.Handler, completedBlock);
			// A null completedBlock sends IntPtr.Zero. Otherwise the stack block's handle is valid
			// only until SetImageWithURL returns.
			libSDWebImage.WebCache.SetImageWithURL (This, url, null, 0, completedBlock == null ? IntPtr.Zero : (IntPtr) (&block_completedBlock));
			if (completedBlock != null)
				block_completedBlock.CleanupBlock ();
		}

		[Export ("setImageWithURL:options:")]
		public static void setImageWithURLOptions (this UIImageView This, NSUrl url, SDWebImageOptions options)
		{
			// With options only, the placeholder is null and there is no completion block.
			libSDWebImage.WebCache.SetImageWithURL (This, url, null, options, IntPtr.Zero);
		}

		[Export ("setImageWithURL:placeholderImage:")]
		public static void setImageWithURLPlaceholderImage (this UIImageView This, NSUrl url, UIImage placeholder)
		{
			libSDWebImage.WebCache.SetImageWithURL (This, url, placeholder, 0, IntPtr.Zero);
		}
	}
}
