using System;
using MonoTouch.Foundation;
using MonoTouch.UIKit;
using MonoTouch.ObjCRuntime;

namespace SDWebImage
{
	// @interface SDImageCache : NSObject
	[BaseType (typeof(NSObject))]
	interface SDImageCache {
		// -(void)calculateSizeWithCompletionBlock:(SDImageCacheCalculateSizeHandler)completionBlock;
		[Export ("calculateSizeWithCompletionBlock:")]
		void CalculateSizeWithCompletionBlock (SDImageCacheCalculateSizeHandler completionBlock);

		// -(id)initWithNamespace:(NSString *)ns;
		[Export ("initWithNamespace:")]
		IntPtr Constructor (NSString ns);

		// -(id)initWithNamespace:(NSString *)fullNamespace diskCacheDirectory:(NSString *)directory;
		[Export ("initWithNamespace:diskCacheDirectory:")]
		IntPtr Constructor (NSString fullNamespace, NSString directory);

		// -(NSString *)cachePathForKey:(NSString *)key inPath:(NSString *)path;
		[Export ("cachePathForKey:inPath:")]
		NSString CachePathForKeyinPath (NSString key, NSString path);
	}

	// @interface SDWebImageManager : NSObject
	[BaseType (typeof(NSObject))]
	interface SDWebImageManager {
		// -(id<SDWebImageOperation>)downloadImageWithURL:(NSURL *)url options:(SDWebImageOptions)options completed:(SDWebImageCompletionWithFinishedHandler)completedBlock;
		[Export ("downloadImageWithURL:options:completed:")]
		SDWebImageOperation DownloadImageWithURL (NSUrl url, SDWebImageOptions options, SDWebImageCompletionWithFinishedHandler completedBlock);

		// -(id<SDWebImageOperation>)downloadImageWithURL:(NSURL *)url options:(SDWebImageOptions)options progress:(SDWebImageDownloaderProgressHandler)progressBlock completed:(SDWebImageCompletionWithFinishedHandler)completedBlock;
		[Export ("downloadImageWithURL:options:progress:completed:")]
		SDWebImageOperation DownloadImageWithURL (NSUrl url, SDWebImageOptions options, SDWebImageDownloaderProgressHandler progressBlock, SDWebImageCompletionWithFinishedHandler completedBlock);

		// -(UIImage *)scaledImageForKey:(NSString *)key image:(UIImage *)image;
		[Export ("scaledImageForKey:image:")]
		UIImage ScaledImageForKeyimage (NSString key, UIImage image);

		// -(void)setCacheKeyFilter:(SDWebImageManagerCacheKeyFilterHandler)cacheKeyFilter;
		[Export ("setCacheKeyFilter:")]
		void SetCacheKeyFilter (SDWebImageManagerCacheKeyFilterHandler cacheKeyFilter);
	}

	// @interface SDWebImagePrefetcher : NSObject
	[BaseType (typeof(NSObject))]
	interface SDWebImagePrefetcher {
		// -(void)prefetchURLs:(NSArray *)urls progress:(SDWebImagePrefetcherProgressHandler)progressBlock completed:(SDWebImagePrefetcherCompletionHandler)completionBlock;
		[Export ("prefetchURLs:progress:completed:")]
		void PrefetchURLs (NSObject[] urls, SDWebImagePrefetcherProgressHandler progressBlock, SDWebImagePrefetcherCompletionHandler completionBlock);
	}

	// @interface UIImageView (WebCache)
	[BaseType (typeof(UIImageView))]
	[Category]
	interface UIImageView_WebCache {
		// -(void)setImageWithURL:(NSURL *)url completed:(SDWebImageCompletionHandler)completedBlock;
		[Export ("setImageWithURL:completed:")]
		void setImageWithURLCompleted (NSUrl url, SDWebImageCompletionHandler completedBlock);

		// -(void)setImageWithURL:(NSURL *)url options:(SDWebImageOptions)options;
		[Export ("setImageWithURL:options:")]
		void setImageWithURLOptions (NSUrl url, SDWebImageOptions options);

		// -(void)setImageWithURL:(NSURL *)url placeholderImage:(UIImage *)placeholder;
		[Export ("setImageWithURL:placeholderImage:")]
		void setImageWithURLPlaceholderImage (NSUrl url, UIImage placeholder);
	}

	// @interface UIButton (WebCache)
	[BaseType (typeof(UIButton))]
	[Category]
	interface UIButton_WebCache {
		// -(void)setImageWithURL:(NSURL *)url forState:(UIControlState)state completed:(SDWebImageCompletionHandler)completedBlock;
		[Export ("setImageWithURL:forState:completed:")]
		void setImageWithURLForStateCompleted (NSUrl url, UIControlState state, SDWebImageCompletionHandler completedBlock);

		// -(void)setImageWithURL:(NSURL *)url forState:(UIControlState)state options:(SDWebImageOptions)options;
		[Export ("setImageWithURL:forState:options:")]
		void setImageWithURLForStateOptions (NSUrl url, UIControlState state, SDWebImageOptions options);

		// -(void)setImageWithURL:(NSURL *)url forState:(UIControlState)state placeholderImage:(UIImage *)placeholder;
		[Export ("setImageWithURL:forState:placeholderImage:")]
		void setImageWithURLForStatePlaceholderImage (NSUrl url, UIControlState state, UIImage placeholder);
	}
}
