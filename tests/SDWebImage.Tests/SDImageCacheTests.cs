/*
 * Checks how SDImageCache sizes its disk folder: a folder that does not exist yet counts as zero
 * files, and equal keys map to one hashed file path.
 */
using System.IO;
using MonoTouch.Foundation;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace SDWebImage.Tests
{
	public class SDImageCacheTests {
		/// <summary>
		/// The tuple is filled only because the cache calls the block before returning; nothing
		/// here waits.
		/// </summary>
		internal static (uint, uint) Size (SDImageCache cache)
		{
			(uint, uint) size = default;
			cache.CalculateSizeWithCompletionBlock ((fileCount, totalSize) => size = (fileCount, totalSize));
			return size;
		}

		[Fact]
		public void CountsTheFilesAtTheCachePathsOfItsDiskFolder ()
		{
			var directory = Directory.CreateTempSubdirectory ().FullName;
			var cache = new SDImageCache (new NSString ("ns"), new NSString (directory));
			Assert.Equal ((0u, 0u), Size (cache));

			var folder = new NSString (Directory.CreateDirectory (Path.Combine (directory, "ns")).FullName);
			foreach (var key in new [] { "a", "bb", "a" })
				File.WriteAllText (cache.CachePathForKeyinPath (new NSString (key), folder).ToString (), key);
			// Writing "a" twice hits the same hashed path, so this gives 2 files of 1 + 2 = 3
			// bytes.
			Assert.Equal ((2u, 3u), Size (cache));
		}
	}
}
