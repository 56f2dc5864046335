/*
 * Drives SDWebImageManager against ImageServer and checks where each image comes from: the network
 * first, then memory. It also covers the failed-URL rule, disk storage unless CacheMemoryOnly is
 * set, the cache key filter and scale parsing. Download can return the completion's arguments
 * because the block runs before DownloadImageWithURL returns. Every test uses paths from NewPath,
 * since the cache behind the manager outlives each test and the disk folder outlives each run.
 */
using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace SDWebImage.Tests
{
	public class SDWebImageManagerTests {
		readonly SDWebImageManager manager = new SDWebImageManager ();

		(UIImage image, NSError error, SDImageCacheType cacheType) Download (string path, SDWebImageOptions options = 0, SDWebImageDownloaderProgressHandler progress = null)
		{
			(UIImage, NSError, SDImageCacheType) result = default;
			var url = ImageServer.Url (path);
			// Every completion should report finished and hand back the very NSUrl that was
			// requested.
			SDWebImageCompletionWithFinishedHandler completed = (image, error, cacheType, finished, imageUrl) => {
				Assert.True (finished);
				Assert.Same (url, imageUrl);
				result = (image, error, cacheType);
			};
			if (progress == null)
				manager.DownloadImageWithURL (url, options, completed);
			else
				manager.DownloadImageWithURL (url, options, progress, completed);
			// If the block never ran, this is still the default tuple.
			return result;
		}

		[Fact]
		public void DownloadsWithProgressThenAnswersFromMemory ()
		{
			var path = ImageServer.NewPath ();
			var progress = (0, 0);
			var first = Download (path, 0, (receivedSize, expectedSize) => progress = (receivedSize, expectedSize));
			var length = ImageServer.Bytes (path).Length;
			Assert.Equal (ImageServer.Bytes (path), first.image.Data.ToArray ());
			Assert.Null (first.error);
			Assert.Equal (SDImageCacheType.None, first.cacheType);
			// A path body is far shorter than the 16384-byte read buffer, so one progress call
			// reports the whole length against the Content-Length header.
			Assert.Equal ((length, length), progress);

			var again = Download (path);
			// A memory hit hands back the stored UIImage instance itself, not a new one.
			Assert.Same (first.image, again.image);
			Assert.Equal (SDImageCacheType.Memory, again.cacheType);
			Assert.Equal (1, ImageServer.Requests (path));
		}

		[Fact]
		public void AFailedURLIsFetchedAgainOnlyWithRetryFailed ()
		{
			var path = ImageServer.NewPath ("/404");
			var first = Download (path);
			Assert.Null (first.image);
			Assert.Equal (("NSURLErrorDomain", 404), (first.error.Domain, first.error.Code));

			// The recorded failure is answered without going to the server, so the request count
			// stays 1 until RetryFailed is used below.
			Assert.NotNull (Download (path).error);
			Assert.Equal (1, ImageServer.Requests (path));
			Download (path, SDWebImageOptions.RetryFailed);
			Assert.Equal (2, ImageServer.Requests (path));
		}

		[Fact]
		public void StoresOnDiskUnlessCacheMemoryOnly ()
		{
			var cache = new SDImageCache (new NSString ("default"));
			// The counts are relative, since the default folder may already hold files from other
			// tests and earlier runs.
			var files = SDImageCacheTests.Size (cache).Item1;
			Download (ImageServer.NewPath ());
			Assert.Equal (files + 1, SDImageCacheTests.Size (cache).Item1);
			// CacheMemoryOnly keeps this image out of the folder, so the count stays at files + 1.
			Download (ImageServer.NewPath (), SDWebImageOptions.CacheMemoryOnly);
			Assert.Equal (files + 1, SDImageCacheTests.Size (cache).Item1);
		}

		[Fact]
		public void TheCacheKeyFilterIsKeptAndGivesTheKey ()
		{
			// The filter drops the query, so "path?a" and "path?b" share one cache key.
			manager.SetCacheKeyFilter (url => new NSString (url.AbsoluteString.Split ('?') [0]));
			var path = ImageServer.NewPath ();
			var first = Download (path + "?a");
			// Collecting here checks that the manager kept its own copy of the filter block rather
			// than relying on the delegate passed in.
			GC.Collect ();
			GC.WaitForPendingFinalizers ();
			var second = Download (path + "?b");
			Assert.Same (first.image, second.image);
			Assert.Equal (SDImageCacheType.Memory, second.cacheType);
			// The "?b" URL maps to the key stored by "?a", so it comes from memory and the server
			// never sees it.
			Assert.Equal (0, ImageServer.Requests (path + "?b"));
		}

		[Fact]
		public void ScaledImageForKeyimageTakesTheScaleFromTheKey ()
		{
			var image = UIImage.LoadFromData (NSData.FromArray (new byte [1]), 1);
			Assert.Equal (2, manager.ScaledImageForKeyimage (new NSString ("a@2x.png"), image).Scale);
			Assert.Equal (3, manager.ScaledImageForKeyimage (new NSString ("a@3x.png"), image).Scale);
			// Without a dot after the marker, neither pattern matches, so the scale stays 1.
			Assert.Equal (1, manager.ScaledImageForKeyimage (new NSString ("a@2x"), image).Scale);
		}
	}
}
