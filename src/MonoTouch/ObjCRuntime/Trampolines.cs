using System;
using System.Runtime.InteropServices;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.ObjCRuntime {
	unsafe static partial class Trampolines {
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_copy")]
		private extern static IntPtr _Block_copy (IntPtr ptr);
	
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_release")]
		private extern static void _Block_release (IntPtr ptr);
	
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDImageCacheCalculateSizeHandler (IntPtr block, uint fileCount, uint totalSize);
		internal static partial class SDSDImageCacheCalculateSizeHandler {
			static DSDImageCacheCalculateSizeHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDImageCacheCalculateSizeHandler Handler = Invoke;
		}
		
		internal partial class NIDSDImageCacheCalculateSizeHandler {
			IntPtr blockPtr;
			DSDImageCacheCalculateSizeHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDImageCacheCalculateSizeHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDImageCacheCalculateSizeHandler Create (IntPtr block)
			{
				return new SDWebImage.SDImageCacheCalculateSizeHandler (new NIDSDImageCacheCalculateSizeHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (uint fileCount, uint totalSize)
			{
				invoker (this.blockPtr, fileCount, totalSize);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageNoParamsHandler (IntPtr block);
		internal static partial class SDSDWebImageNoParamsHandler {
			static DSDWebImageNoParamsHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageNoParamsHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageNoParamsHandler {
			IntPtr blockPtr;
			DSDWebImageNoParamsHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageNoParamsHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageNoParamsHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageNoParamsHandler (new NIDSDWebImageNoParamsHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke ()
			{
				invoker (this.blockPtr);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCheckCacheCompletionHandler (IntPtr block, bool isInCache);
		internal static partial class SDSDWebImageCheckCacheCompletionHandler {
			static DSDWebImageCheckCacheCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCheckCacheCompletionHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageCheckCacheCompletionHandler {
			IntPtr blockPtr;
			DSDWebImageCheckCacheCompletionHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageCheckCacheCompletionHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageCheckCacheCompletionHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageCheckCacheCompletionHandler (new NIDSDWebImageCheckCacheCompletionHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (bool isInCache)
			{
				invoker (this.blockPtr, isInCache);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageDownloaderProgressHandler (IntPtr block, int receivedSize, int expectedSize);
		internal static partial class SDSDWebImageDownloaderProgressHandler {
			static DSDWebImageDownloaderProgressHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderProgressHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageDownloaderProgressHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderProgressHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageDownloaderProgressHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageDownloaderProgressHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageDownloaderProgressHandler (new NIDSDWebImageDownloaderProgressHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (int receivedSize, int expectedSize)
			{
				invoker (this.blockPtr, receivedSize, expectedSize);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageDownloaderCompletedHandler (IntPtr block, IntPtr image, IntPtr data, IntPtr error, bool finished);
		internal static partial class SDSDWebImageDownloaderCompletedHandler {
			static DSDWebImageDownloaderCompletedHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderCompletedHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageDownloaderCompletedHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderCompletedHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageDownloaderCompletedHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageDownloaderCompletedHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageDownloaderCompletedHandler (new NIDSDWebImageDownloaderCompletedHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (UIImage image, NSData data, NSError error, bool finished)
			{
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, data == null ? IntPtr.Zero : data.Handle, error == null ? IntPtr.Zero : error.Handle, finished);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate IntPtr DSDWebImageDownloaderHeadersFilterHandler (IntPtr block, IntPtr url, IntPtr headers);
		internal static partial class SDSDWebImageDownloaderHeadersFilterHandler {
			static DSDWebImageDownloaderHeadersFilterHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderHeadersFilterHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageDownloaderHeadersFilterHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderHeadersFilterHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageDownloaderHeadersFilterHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageDownloaderHeadersFilterHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageDownloaderHeadersFilterHandler (new NIDSDWebImageDownloaderHeadersFilterHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			NSDictionary Invoke (NSUrl url, NSDictionary headers)
			{
				var __ret = Runtime.GetNSObject<NSDictionary> (invoker (this.blockPtr, url == null ? IntPtr.Zero : url.Handle, headers == null ? IntPtr.Zero : headers.Handle));
				return __ret;
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCompletionWithFinishedHandler (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, bool finished, IntPtr imageUrl);
		internal static partial class SDSDWebImageCompletionWithFinishedHandler {
			static DSDWebImageCompletionWithFinishedHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCompletionWithFinishedHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageCompletionWithFinishedHandler {
			IntPtr blockPtr;
			DSDWebImageCompletionWithFinishedHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageCompletionWithFinishedHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageCompletionWithFinishedHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageCompletionWithFinishedHandler (new NIDSDWebImageCompletionWithFinishedHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (UIImage image, NSError error, SDWebImage.SDImageCacheType cacheType, bool finished, NSUrl imageUrl)
			{
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, error == null ? IntPtr.Zero : error.Handle, cacheType, finished, imageUrl == null ? IntPtr.Zero : imageUrl.Handle);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate IntPtr DSDWebImageManagerCacheKeyFilterHandler (IntPtr block, IntPtr url);
		internal static partial class SDSDWebImageManagerCacheKeyFilterHandler {
			static DSDWebImageManagerCacheKeyFilterHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageManagerCacheKeyFilterHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageManagerCacheKeyFilterHandler {
			IntPtr blockPtr;
			DSDWebImageManagerCacheKeyFilterHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageManagerCacheKeyFilterHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageManagerCacheKeyFilterHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageManagerCacheKeyFilterHandler (new NIDSDWebImageManagerCacheKeyFilterHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			NSString Invoke (NSUrl url)
			{
				var __ret = Runtime.GetNSObject<NSString> (invoker (this.blockPtr, url == null ? IntPtr.Zero : url.Handle));
				return __ret;
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImagePrefetcherProgressHandler (IntPtr block, uint finishedCount, uint totalCount);
		internal static partial class SDSDWebImagePrefetcherProgressHandler {
			static DSDWebImagePrefetcherProgressHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImagePrefetcherProgressHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImagePrefetcherProgressHandler {
			IntPtr blockPtr;
			DSDWebImagePrefetcherProgressHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImagePrefetcherProgressHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImagePrefetcherProgressHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImagePrefetcherProgressHandler (new NIDSDWebImagePrefetcherProgressHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (uint finishedCount, uint totalCount)
			{
				invoker (this.blockPtr, finishedCount, totalCount);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImagePrefetcherCompletionHandler (IntPtr block, uint finishedCount, uint skippedCount);
		internal static partial class SDSDWebImagePrefetcherCompletionHandler {
			static DSDWebImagePrefetcherCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImagePrefetcherCompletionHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImagePrefetcherCompletionHandler {
			IntPtr blockPtr;
			DSDWebImagePrefetcherCompletionHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImagePrefetcherCompletionHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImagePrefetcherCompletionHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImagePrefetcherCompletionHandler (new NIDSDWebImagePrefetcherCompletionHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (uint finishedCount, uint skippedCount)
			{
				invoker (this.blockPtr, finishedCount, skippedCount);
			}
		}

		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCompletionHandler (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, IntPtr imageUrl);
		internal static partial class SDSDWebImageCompletionHandler {
			static DSDWebImageCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCompletionHandler Handler = Invoke;
		}
		
		internal partial class NIDSDWebImageCompletionHandler {
			IntPtr blockPtr;
			DSDWebImageCompletionHandler invoker;
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageCompletionHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageCompletionHandler Create (IntPtr block)
			{
				return new SDWebImage.SDWebImageCompletionHandler (new NIDSDWebImageCompletionHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (UIImage image, NSError error, SDWebImage.SDImageCacheType cacheType, NSUrl imageUrl)
			{
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, error == null ? IntPtr.Zero : error.Handle, cacheType, imageUrl == null ? IntPtr.Zero : imageUrl.Handle);
			}
		}
	}
}
