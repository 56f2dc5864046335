// Working replacement for libSDWebImage's SDWebImageManager: memory, then disk, then a download over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using MonoTouch.Foundation;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;
using SDWebImage;

namespace libSDWebImage {
	unsafe class SDWebImageManager {
		internal static readonly SDWebImageManager Shared = new SDWebImageManager ();
		static readonly HttpClient client = new HttpClient ();
		readonly SDImageCache imageCache = SDImageCache.Shared;
		readonly HashSet<string> failedURLs = new HashSet<string> ();
		IntPtr cacheKeyFilter;

		public void SetCacheKeyFilter (IntPtr block)
		{
			cacheKeyFilter = block == IntPtr.Zero ? IntPtr.Zero : BlockLiteral.Copy (block);
		}

		public SDWebImageOperation DownloadImageWithURL (NSUrl url, SDWebImageOptions options, IntPtr progressBlock, IntPtr completedBlock)
		{
			var image = Load (url, options, progressBlock, out var error, out var cacheType);
			if (completedBlock != IntPtr.Zero)
				((BlockLiteral *) completedBlock)->GetDelegateForBlock<Trampolines.DSDWebImageCompletionWithFinishedHandler> () (completedBlock, image?.Handle ?? IntPtr.Zero, error?.Handle ?? IntPtr.Zero, cacheType, true, url.Handle);
			// libSDWebImage returns an operation that may still be running and can be cancelled;
			// this stub has already finished all the work and returns an empty operation.
			return new SDWebImageOperation ();
		}

		internal UIImage Load (NSUrl url, SDWebImageOptions options, IntPtr progressBlock, out NSError error, out SDImageCacheType cacheType)
		{
			var key = cacheKeyFilter == IntPtr.Zero ? url.AbsoluteString : Runtime.GetNSObject<NSString> (((BlockLiteral *) cacheKeyFilter)->GetDelegateForBlock<Trampolines.DSDWebImageManagerCacheKeyFilterHandler> () (cacheKeyFilter, url.Handle)).ToString ();
			error = null;
			cacheType = SDImageCacheType.Memory;
			if (imageCache.Memory.TryGetValue (key, out var image))
				return image;
			cacheType = SDImageCacheType.Disk;
			var data = imageCache.DiskData (key);
			if (data == null) {
				cacheType = SDImageCacheType.None;
				if (failedURLs.Contains (url.AbsoluteString) && !options.HasFlag (SDWebImageOptions.RetryFailed)) {
					error = new NSError (new NSString ("NSURLErrorDomain"), -1100);
					return null;
				}
				data = Download (url, progressBlock, out error);
				if (data == null) {
					failedURLs.Add (url.AbsoluteString);
					return null;
				}
			}
			image = ScaledImageForKey (key, UIImage.LoadFromData (NSData.FromArray (data), 1));
			imageCache.Store (key, image, cacheType == SDImageCacheType.None && !options.HasFlag (SDWebImageOptions.CacheMemoryOnly));
			return image;
		}

		static byte [] Download (NSUrl url, IntPtr progressBlock, out NSError error)
		{
			error = null;
			try {
				using var response = client.Send (new HttpRequestMessage (HttpMethod.Get, url.AbsoluteString), HttpCompletionOption.ResponseHeadersRead);
				if ((int) response.StatusCode >= 400) {
					error = new NSError (new NSString ("NSURLErrorDomain"), (int) response.StatusCode);
					return null;
				}
				var expected = (int) (response.Content.Headers.ContentLength ?? -1);
				var stream = response.Content.ReadAsStream ();
				var data = new MemoryStream ();
				var buffer = new byte [16384];
				for (int n; (n = stream.Read (buffer)) > 0;) {
					data.Write (buffer, 0, n);
					if (progressBlock != IntPtr.Zero)
						((BlockLiteral *) progressBlock)->GetDelegateForBlock<Trampolines.DSDWebImageDownloaderProgressHandler> () (progressBlock, (int) data.Length, expected);
				}
				return data.ToArray ();
			} catch (HttpRequestException) {
				error = new NSError (new NSString ("NSURLErrorDomain"), -1004);
				return null;
			}
		}

		public UIImage ScaledImageForKey (string key, UIImage image)
		{
			var scale = key.Contains ("@2x.") ? 2 : key.Contains ("@3x.") ? 3 : 1;
			return UIImage.LoadFromData (image.Data, scale);
		}
	}
}
