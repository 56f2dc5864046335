using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace SDWebImage
{
	// typedef void (^SDImageCacheCalculateSizeHandler)(NSUInteger fileCount, NSUInteger totalSize);
	public delegate void SDImageCacheCalculateSizeHandler (uint fileCount, uint totalSize);

	// typedef void (^SDWebImageNoParamsHandler)();
	public delegate void SDWebImageNoParamsHandler ();

	// typedef void (^SDWebImageCheckCacheCompletionHandler)(BOOL);
	public delegate void SDWebImageCheckCacheCompletionHandler (bool isInCache);

	// typedef void (^SDWebImageDownloaderProgressHandler)(NSInteger receivedSize, NSInteger expectedSize);
	public delegate void SDWebImageDownloaderProgressHandler (int receivedSize, int expectedSize);

	// typedef void (^SDWebImageDownloaderCompletedHandler)(UIImage * image, NSData * data, NSError * error, BOOL finished);
	public delegate void SDWebImageDownloaderCompletedHandler (UIImage image, NSData data, NSError error, bool finished);

	// typedef NSDictionary * (^SDWebImageDownloaderHeadersFilterHandler)(NSURL * url, NSDictionary * headers);
	public delegate NSDictionary SDWebImageDownloaderHeadersFilterHandler (NSUrl url, NSDictionary headers);

	// typedef void (^SDWebImageCompletionWithFinishedHandler)(UIImage * image, NSError * error, SDImageCacheType cacheType, BOOL finished, NSURL * imageUrl);
	public delegate void SDWebImageCompletionWithFinishedHandler (UIImage image, NSError error, SDImageCacheType cacheType, bool finished, NSUrl imageUrl);

	// typedef NSString * (^SDWebImageManagerCacheKeyFilterHandler)(NSURL * url);
	public delegate NSString SDWebImageManagerCacheKeyFilterHandler (NSUrl url);

	// typedef void (^SDWebImagePrefetcherProgressHandler)(NSUInteger finishedCount, NSUInteger totalCount);
	public delegate void SDWebImagePrefetcherProgressHandler (uint finishedCount, uint totalCount);

	// typedef void (^SDWebImagePrefetcherCompletionHandler)(NSUInteger finishedCount, NSUInteger skippedCount);
	public delegate void SDWebImagePrefetcherCompletionHandler (uint finishedCount, uint skippedCount);

	// typedef void (^SDWebImageCompletionHandler)(UIImage * image, NSError * error, SDImageCacheType cacheType, NSURL * imageUrl);
	public delegate void SDWebImageCompletionHandler (UIImage image, NSError error, SDImageCacheType cacheType, NSUrl imageUrl);

	/// <summary>
	/// None = 0, Disk = 1, Memory = 2: the order fixes these values, so reordering changes what
	/// completion handlers receive. None means the image was just downloaded.
	/// </summary>
	public enum SDImageCacheType {
		None,
		Disk,
		Memory
	}

	/// <summary>
	/// Each value is a single bit, so options combine with |; 1 &lt;&lt; 1 is left unassigned.
	/// </summary>
	[Flags]
	public enum SDWebImageOptions : uint {
		/// <summary>
		/// Without this flag, a URL that failed once gets an error and no new request.
		/// </summary>
		RetryFailed = 1 << 0,
		/// <summary>
		/// A downloaded image is kept in memory only and is not written to the disk folder.
		/// </summary>
		CacheMemoryOnly = 1 << 2
	}

	public class SDWebImageOperation : NSObject {
	}
}
