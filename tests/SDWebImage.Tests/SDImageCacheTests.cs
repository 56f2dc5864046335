using System;
using System.IO;
using MonoTouch.Foundation;
using SDWebImage;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace SDWebImage.Tests
{
	public class SDImageCacheTests {
		static (uint, uint) Size (SDImageCache cache)
		{
			(uint, uint) size = (99, 99);
			cache.CalculateSizeWithCompletionBlock ((fileCount, totalSize) => size = (fileCount, totalSize));
			return size;
		}

		[Fact]
		public void CalculateSizeCountsTheFilesOfTheDiskFolder ()
		{
			var directory = Directory.CreateTempSubdirectory ().FullName;
			var cache = new SDImageCache (new NSString ("ns"), new NSString (directory));
			Assert.Equal ((0u, 0u), Size (cache));

			var folder = Directory.CreateDirectory (Path.Combine (directory, "ns")).FullName;
			File.WriteAllBytes (cache.CachePathForKeyinPath (new NSString ("a"), new NSString (folder)).ToString (), new byte [3]);
			File.WriteAllBytes (cache.CachePathForKeyinPath (new NSString ("b"), new NSString (folder)).ToString (), new byte [4]);
			Assert.Equal ((2u, 7u), Size (cache));
		}

		[Fact]
		public void CachePathForKeyinPathGivesOnePathAKeyInsideThePath ()
		{
			var cache = new SDImageCache (new NSString ("ns"));
			var path = new NSString ("/cache");
			var a = cache.CachePathForKeyinPath (new NSString ("a"), path).ToString ();
			var b = cache.CachePathForKeyinPath (new NSString ("b"), path).ToString ();
			Assert.Equal (a, cache.CachePathForKeyinPath (new NSString ("a"), path).ToString ());
			Assert.NotEqual (a, b);
			Assert.Equal ("/cache", Path.GetDirectoryName (a));
			Assert.Equal ("/cache", Path.GetDirectoryName (b));
		}
	}
}
