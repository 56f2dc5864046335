// Working replacement for libSDWebImage's SDImageCache (the native library can't run here): a memory cache and a disk folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MonoTouch.ObjCRuntime;
using MonoTouch.UIKit;

namespace libSDWebImage {
	unsafe class SDImageCache {
		internal static readonly SDImageCache Shared = new SDImageCache ("default");
		internal readonly Dictionary<string, UIImage> Memory = new Dictionary<string, UIImage> ();
		readonly string diskPath;

		public SDImageCache (string ns) : this (ns, Path.Combine (Path.GetTempPath (), "SDWebImage"))
		{
		}

		public SDImageCache (string fullNamespace, string directory)
		{
			diskPath = Path.Combine (directory, fullNamespace);
		}

		/// <summary>
		/// This stub counts and calls the block before returning, whereas libSDWebImage counts on
		/// its own queue and calls the block later on the main queue.
		/// </summary>
		public void CalculateSizeWithCompletionBlock (IntPtr completionBlock)
		{
			var files = Directory.Exists (diskPath) ? new DirectoryInfo (diskPath).GetFiles () : new FileInfo [0];
			if (completionBlock != IntPtr.Zero)
				((BlockLiteral *) completionBlock)->GetDelegateForBlock<Trampolines.DSDImageCacheCalculateSizeHandler> () (completionBlock, (uint) files.Length, (uint) files.Sum (f => f.Length));
		}

		public string CachePathForKey (string key, string path)
		{
			return Path.Combine (path, Convert.ToHexStringLower (MD5.HashData (Encoding.UTF8.GetBytes (key))));
		}

		internal byte [] DiskData (string key)
		{
			var path = CachePathForKey (key, diskPath);
			return File.Exists (path) ? File.ReadAllBytes (path) : null;
		}

		internal void Store (string key, UIImage image, bool toDisk)
		{
			Memory [key] = image;
			if (toDisk)
				File.WriteAllBytes (CachePathForKey (key, Directory.CreateDirectory (diskPath).FullName), image.Data.ToArray ());
		}
	}
}
