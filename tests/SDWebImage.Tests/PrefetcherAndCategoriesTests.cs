/*
 * Tests the prefetcher and the UIImageView and UIButton loading methods against ImageServer. The
 * manager behind them keeps one shared memory cache and failed-URL list. Once one test has loaded
 * the served path, every later load of it, in any test, comes from memory. A 404 path never yields
 * an image, so the placeholder is what remains.
 */
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using Xunit;

namespace SDWebImage.Tests
{
	public class PrefetcherAndCategoriesTests {
		/// <summary>
		/// This is static, so all tests in the class share one served path, and whichever test runs
		/// first makes its single request; that is why the prefetch test can expect exactly 1
		/// request.
		/// </summary>
		static readonly string served = ImageServer.NewPath ();
		/// <summary>
		/// These are instance fields, so each test gets its own 404 path that no earlier test has
		/// marked as failed.
		/// </summary>
		readonly NSUrl servedUrl = ImageServer.Url (served), missingUrl = ImageServer.Url (ImageServer.NewPath ("/404"));
		/// <summary>
		/// A one-byte image unlike any server body, so Assert.Same can show that the placeholder
		/// object itself was left in place.
		/// </summary>
		readonly UIImage placeholder = UIImage.LoadFromData (NSData.FromArray (new byte [1]), 1);

		void AssertServed (UIImage image)
		{
			Assert.Equal (ImageServer.Bytes (served), image.Data.ToArray ());
		}

		[Fact]
		public void PrefetchURLsFetchesEachAndCountsTheFailed ()
		{
			var progress = (0u, 0u);
			var completion = (0u, 0u);
			// The served path and a new path both load and the 404 path fails, so the last
			// progress call is (3, 3) and the completion reports 3 finished with 1 skipped.
			new SDWebImagePrefetcher ().PrefetchURLs (new NSObject [] { servedUrl, ImageServer.Url (ImageServer.NewPath ()), missingUrl }, (finishedCount, totalCount) => progress = (finishedCount, totalCount), (finishedCount, skippedCount) => completion = (finishedCount, skippedCount));
			Assert.Equal ((3u, 3u), progress);
			Assert.Equal ((3u, 1u), completion);

			SDImageCacheType cached = SDImageCacheType.None;
			// A fresh manager still reads the shared memory cache, so the prefetched image is
			// reported as a memory hit without another request.
			new SDWebImageManager ().DownloadImageWithURL (servedUrl, 0, (image, error, cacheType, finished, imageUrl) => cached = cacheType);
			Assert.Equal (SDImageCacheType.Memory, cached);
			Assert.Equal (1, ImageServer.Requests (served));
		}

		[Fact]
		public void UIImageViewSetsTheServedImageOrKeepsThePlaceholder ()
		{
			var view = new UIImageView ();
			view.setImageWithURLPlaceholderImage (servedUrl, placeholder);
			AssertServed (view.Image);
			// The 404 load gives no image, so the placeholder that was set first is never
			// replaced.
			view.setImageWithURLPlaceholderImage (missingUrl, placeholder);
			Assert.Same (placeholder, view.Image);

			UIImage completed = null;
			view = new UIImageView ();
			view.setImageWithURLCompleted (servedUrl, (image, error, cacheType, imageUrl) => completed = image);
			AssertServed (completed);
			Assert.Same (completed, view.Image);

			view = new UIImageView ();
			// The served image is already in memory here, so RetryFailed changes nothing; this
			// checks only that the options overload still sets the image.
			view.setImageWithURLOptions (servedUrl, SDWebImageOptions.RetryFailed);
			AssertServed (view.Image);
		}

		[Fact]
		public void UIButtonSetsTheImageForTheStateOnly ()
		{
			var button = new UIButton ();
			UIImage completed = null;
			button.setImageWithURLForStateCompleted (servedUrl, UIControlState.Selected, (image, error, cacheType, imageUrl) => completed = image);
			AssertServed (completed);
			Assert.Same (completed, button.ImageForState (UIControlState.Selected));
			// Only the Selected state was given an image, so Normal stays null until the last call
			// below.
			Assert.Null (button.ImageForState (UIControlState.Normal));

			button.setImageWithURLForStatePlaceholderImage (missingUrl, UIControlState.Highlighted, placeholder);
			Assert.Same (placeholder, button.ImageForState (UIControlState.Highlighted));

			button.setImageWithURLForStateOptions (servedUrl, UIControlState.Normal, 0);
			AssertServed (button.ImageForState (UIControlState.Normal));
		}
	}
}
