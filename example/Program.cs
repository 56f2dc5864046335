/*
 * Downloads each URL given on the command line through an SDWebImageManager, printing progress and
 * then either the image's byte count, scale and cache source or the error domain and code, and
 * ends with the default disk cache's totals.
 */
using System;
using MonoTouch.Foundation;
using SDWebImage;

// The libSDWebImage replacement is synchronous: each call runs its blocks before it returns.
var manager = new SDWebImageManager ();
foreach (var arg in args) {
	manager.DownloadImageWithURL (new NSUrl (arg), 0, (receivedSize, expectedSize) => Console.WriteLine ($"{arg}: {receivedSize} of {expectedSize} bytes"), (image, error, cacheType, finished, imageUrl) => {
		if (error != null)
			Console.WriteLine ($"{imageUrl.AbsoluteString}: error {error.Domain} {error.Code}");
		else
			Console.WriteLine ($"{imageUrl.AbsoluteString}: {image.Data.ToArray ().Length} bytes, scale {image.Scale}, cache {cacheType}");
	});
}
// This runs after the loop, so its counts include images that the downloads above wrote to the
// default disk folder.
new SDImageCache (new NSString ("default")).CalculateSizeWithCompletionBlock ((fileCount, totalSize) => Console.WriteLine ($"default cache: {fileCount} files, {totalSize} bytes"));
