/*
 * Adds UIButton extension methods that load an image from a URL for a control state through
 * libSDWebImage.WebCache. Each overload fills the unused arguments with defaults: a null
 * placeholder, options 0 and a zero block pointer.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;

namespace SDWebImage
{
	public static unsafe class UIButton_WebCache {
		[Export ("setImageWithURL:forState:completed:")]
		public static void setImageWithURLForStateCompleted (this UIButton This, NSUrl url, UIControlState state, SDWebImageCompletionHandler completedBlock)
		{
			BlockLiteral block_completedBlock = new BlockLiteral ();
			if (completedBlock != null)
				block_completedBlock.SetupBlock (Trampolines.SDSDWebImageCompletionHandler.Handler, completedBlock);
			// Completion is the only argument given, so placeholder is null and options is 0. The
			// block is cleaned up once SetImageWithURL returns.
			libSDWebImage.WebCache.SetImageWithURL (This, url, state, null, 0, completedBlock == null ? IntPtr.Zero : (IntPtr) (&block_completedBlock));
			if (completedBlock != null)
				block_completedBlock.CleanupBlock ();
		}

		[Export ("setImageWithURL:forState:options:")]
		public static void setImageWithURLForStateOptions (this UIButton This, NSUrl url, UIControlState state, SDWebImageOptions options)
		{
			// No completion handler here, so the block pointer is IntPtr.Zero and no BlockLiteral
			// is needed.
			libSDWebImage.WebCache.SetImageWithURL (This, url, state, null, options, IntPtr.Zero);
		}

		[Export ("setImageWithURL:forState:placeholderImage:")]
		public static void setImageWithURLForStatePlaceholderImage (this UIButton This, NSUrl url, UIControlState state, UIImage placeholder)
		{
			// Options default to 0 when only a placeholder is given.
			libSDWebImage.WebCache.SetImageWithURL (This, url, state, placeholder, 0, IntPtr.Zero);
		}
	}
}
