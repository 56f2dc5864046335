/*
 * Bridges native blocks and managed delegates in both directions for each callback type the
 * image-loading binding uses. Each callback has three parts. An unmanaged delegate type gives the
 * native invoke signature, with the block pointer first. A static class exposes Handler, a
 * native-callable entry that finds the managed delegate stored in a BlockLiteral through a
 * GCHandle and calls it. An instance class wraps a block handed in from native code so managed
 * code can call it as an ordinary delegate. A wrapped block is copied with _Block_copy when its
 * wrapper is built and released in the wrapper's finalizer, so the block lives as long as the
 * delegate returned by Create.
 */
using System;
using System.Runtime.InteropServices;
using MonoTouch.Foundation;
using MonoTouch.UIKit;

namespace MonoTouch.ObjCRuntime {
	unsafe static partial class Trampolines {
		/// <summary>
		/// Blocks runtime entry point. It returns a block that outlives the caller's frame, by
		/// copying a stack block to the heap or adding a reference to one already there. Each call
		/// here is balanced by one _Block_release in a finalizer below.
		/// </summary>
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_copy")]
		private extern static IntPtr _Block_copy (IntPtr ptr);
	
		/// <summary>
		/// Drops the reference taken by _Block_copy. It is called only from the wrappers'
		/// finalizers, once per wrapper.
		/// </summary>
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="_Block_release")]
		private extern static void _Block_release (IntPtr ptr);
	
		/// <summary>
		/// Shape of the native invoke function: the block itself comes first, then the callback's
		/// own arguments. Cdecl matches the plain C convention that block invoke functions use.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDImageCacheCalculateSizeHandler (IntPtr block, uint fileCount, uint totalSize);
		internal static partial class SDSDImageCacheCalculateSizeHandler {
			static DSDImageCacheCalculateSizeHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDImageCacheCalculateSizeHandler Handler = Invoke;
			
			/// <summary>
			/// MonoPInvokeCallback lets the ahead-of-time compiler emit a native-callable entry for
			/// this static method. Handler points at it, so native code can be given one fixed
			/// function pointer for every block of this type.
			/// </summary>
			[MonoPInvokeCallback (typeof (DSDImageCacheCalculateSizeHandler))]
			static unsafe void Invoke (IntPtr block, uint fileCount, uint totalSize)
			{
				// The pointer native code passes here is the BlockLiteral that managed code filled
				// in, so its fields carry the GCHandles leading back to the managed delegate.
				var descriptor = (BlockLiteral *) block;
				// A non-zero global_handle wins; otherwise local_handle is used. Whichever is
				// chosen must hold a delegate of exactly this type, or the cast throws
				// InvalidCastException.
				var del = (SDWebImage.SDImageCacheCalculateSizeHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// A handle whose target is null makes the call a silent no-op instead of throwing.
				if (del != null)
					del (fileCount, totalSize);
			}
		}
		
		internal partial class NIDSDImageCacheCalculateSizeHandler {
			/// <summary>
			/// The copy made by _Block_copy. It is passed as the first argument on every call and
			/// released by the finalizer.
			/// </summary>
			IntPtr blockPtr;
			/// <summary>
			/// Managed delegate over the block's native invoke function, built once in the
			/// constructor and reused for every call.
			/// </summary>
			DSDImageCacheCalculateSizeHandler invoker;
		
			public unsafe NIDSDImageCacheCalculateSizeHandler (BlockLiteral *block)
			{
				// The block is copied first so it stays valid after the native caller's frame
				// ends. A stack block could otherwise be gone by the time managed code calls the
				// returned delegate.
				blockPtr = _Block_copy ((IntPtr) block);
				// The invoke function is read from the block as passed in; a copied block keeps
				// the same invoke function, so this invoker can be called with blockPtr.
				invoker = block->GetDelegateForBlock<DSDImageCacheCalculateSizeHandler> ();
			}
		
			/// <summary>
			/// Runs once the wrapper is unreachable. Because the delegate from Create holds this
			/// instance as its target, that happens only after the delegate itself is collected.
			/// </summary>
			[Preserve (Conditional=true)]
			~NIDSDImageCacheCalculateSizeHandler ()
			{
				_Block_release (blockPtr);
			}
			
			/// <summary>
			/// Used when native code hands a block to managed code: it wraps the block and returns
			/// a delegate bound to the wrapper's Invoke. Preserve(Conditional=true) keeps the
			/// member through linking whenever its class is kept.
			/// </summary>
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDImageCacheCalculateSizeHandler Create (IntPtr block)
			{
				return new SDWebImage.SDImageCacheCalculateSizeHandler (new NIDSDImageCacheCalculateSizeHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke (uint fileCount, uint totalSize)
			{
				// Arguments pass through unchanged after the copied block. For example, fileCount
				// 3 and totalSize 4096 reach the native invoke as (blockPtr, 3, 4096).
				invoker (this.blockPtr, fileCount, totalSize);
			}
		}

		/// <summary>
		/// The block takes no arguments of its own, so the native invoke function receives only the
		/// block pointer.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageNoParamsHandler (IntPtr block);
		internal static partial class SDSDWebImageNoParamsHandler {
			static DSDWebImageNoParamsHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageNoParamsHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageNoParamsHandler))]
			static unsafe void Invoke (IntPtr block)
			{
				var descriptor = (BlockLiteral *) block;
				// The same lookup as the other static classes: global_handle if non-zero, else
				// local_handle, then a cast to the managed handler type.
				var del = (SDWebImage.SDWebImageNoParamsHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				if (del != null)
					del ();
			}
		}
		
		internal partial class NIDSDWebImageNoParamsHandler {
			IntPtr blockPtr;
			DSDWebImageNoParamsHandler invoker;
		
			public unsafe NIDSDWebImageNoParamsHandler (BlockLiteral *block)
			{
				// Takes this wrapper's own reference to the block, so its native owner can let go
				// of it while the returned delegate is still held.
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageNoParamsHandler> ();
			}
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageNoParamsHandler ()
			{
				_Block_release (blockPtr);
			}
			
			[Preserve (Conditional=true)]
			public static unsafe SDWebImage.SDWebImageNoParamsHandler Create (IntPtr block)
			{
				// The new wrapper is reachable only through the delegate returned here. Once that
				// delegate is dropped, the finalizer can release the block.
				return new SDWebImage.SDWebImageNoParamsHandler (new NIDSDWebImageNoParamsHandler ((BlockLiteral *) block).Invoke);
			}
			
			[Preserve (Conditional=true)]
			void Invoke ()
			{
				// Passes only the copied block pointer, the single argument the invoke function
				// expects.
				invoker (this.blockPtr);
			}
		}

		/// <summary>
		/// Signature for a block that takes one boolean argument after the block pointer.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCheckCacheCompletionHandler (IntPtr block, bool isInCache);
		internal static partial class SDSDWebImageCheckCacheCompletionHandler {
			static DSDWebImageCheckCacheCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCheckCacheCompletionHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageCheckCacheCompletionHandler))]
			static unsafe void Invoke (IntPtr block, bool isInCache)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageCheckCacheCompletionHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// isInCache reaches the managed delegate unchanged.
				if (del != null)
					del (isInCache);
			}
		}
		
		internal partial class NIDSDWebImageCheckCacheCompletionHandler {
			IntPtr blockPtr;
			DSDWebImageCheckCacheCompletionHandler invoker;
		
			public unsafe NIDSDWebImageCheckCacheCompletionHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				// GetDelegateForBlock turns the block's invoke pointer into a delegate of the
				// unmanaged type named here. That parameter list must agree with the native
				// block's own.
				invoker = block->GetDelegateForBlock<DSDWebImageCheckCacheCompletionHandler> ();
			}
		
			[Preserve (Conditional=true)]
			~NIDSDWebImageCheckCacheCompletionHandler ()
			{
				// Balances the _Block_copy in the constructor, so the block's reference count
				// returns to where it was before wrapping.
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

		/// <summary>
		/// Progress sizes are signed ints here, while the prefetcher callbacks further down use
		/// uint counts.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageDownloaderProgressHandler (IntPtr block, int receivedSize, int expectedSize);
		internal static partial class SDSDWebImageDownloaderProgressHandler {
			static DSDWebImageDownloaderProgressHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderProgressHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageDownloaderProgressHandler))]
			static unsafe void Invoke (IntPtr block, int receivedSize, int expectedSize)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageDownloaderProgressHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// For example, receivedSize 512 and expectedSize 2048 arrive at the managed
				// delegate as (512, 2048); no scaling or clamping happens here.
				if (del != null)
					del (receivedSize, expectedSize);
			}
		}
		
		internal partial class NIDSDWebImageDownloaderProgressHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderProgressHandler invoker;
		
			public unsafe NIDSDWebImageDownloaderProgressHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageDownloaderProgressHandler> ();
			}
		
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
				// The two sizes are forwarded after blockPtr in the same order as the unmanaged
				// delegate declares them.
				invoker (this.blockPtr, receivedSize, expectedSize);
			}
		}

		/// <summary>
		/// Object parameters cross as raw handles: image, data and error are Objective-C object
		/// pointers, and any of them may be zero.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageDownloaderCompletedHandler (IntPtr block, IntPtr image, IntPtr data, IntPtr error, bool finished);
		internal static partial class SDSDWebImageDownloaderCompletedHandler {
			static DSDWebImageDownloaderCompletedHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderCompletedHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageDownloaderCompletedHandler))]
			static unsafe void Invoke (IntPtr block, IntPtr image, IntPtr data, IntPtr error, bool finished)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageDownloaderCompletedHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// Each handle is wrapped with Runtime.GetNSObject, typed to the class the managed
				// delegate expects. finished is passed through as is.
				if (del != null)
					del (Runtime.GetNSObject<UIImage> (image), Runtime.GetNSObject<NSData> (data), Runtime.GetNSObject<NSError> (error), finished);
			}
		}
		
		internal partial class NIDSDWebImageDownloaderCompletedHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderCompletedHandler invoker;
		
			public unsafe NIDSDWebImageDownloaderCompletedHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageDownloaderCompletedHandler> ();
			}
		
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
				// Each managed argument becomes IntPtr.Zero when null and its Handle otherwise, so
				// native code receives nil for missing objects.
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, data == null ? IntPtr.Zero : data.Handle, error == null ? IntPtr.Zero : error.Handle, finished);
			}
		}

		/// <summary>
		/// Unlike most callbacks here, this one returns a value: a dictionary handle going back to
		/// native code.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate IntPtr DSDWebImageDownloaderHeadersFilterHandler (IntPtr block, IntPtr url, IntPtr headers);
		internal static partial class SDSDWebImageDownloaderHeadersFilterHandler {
			static DSDWebImageDownloaderHeadersFilterHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageDownloaderHeadersFilterHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageDownloaderHeadersFilterHandler))]
			static unsafe IntPtr Invoke (IntPtr block, IntPtr url, IntPtr headers)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageDownloaderHeadersFilterHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// url and headers are wrapped as NSUrl and NSDictionary before the managed
				// delegate runs.
				var retval = del (Runtime.GetNSObject<NSUrl> (url), Runtime.GetNSObject<NSDictionary> (headers));
				// A null result goes back as IntPtr.Zero, which native code sees as nil; otherwise
				// the returned dictionary's Handle is passed back.
				return retval == null ? IntPtr.Zero : retval.Handle;
			}
		}
		
		internal partial class NIDSDWebImageDownloaderHeadersFilterHandler {
			IntPtr blockPtr;
			DSDWebImageDownloaderHeadersFilterHandler invoker;
		
			public unsafe NIDSDWebImageDownloaderHeadersFilterHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageDownloaderHeadersFilterHandler> ();
			}
		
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
				// The handle returned by the native block is wrapped as an NSDictionary for the
				// managed caller. The outbound url and headers become IntPtr.Zero when null.
				var __ret = Runtime.GetNSObject<NSDictionary> (invoker (this.blockPtr, url == null ? IntPtr.Zero : url.Handle, headers == null ? IntPtr.Zero : headers.Handle));
				return __ret;
			}
		}

		/// <summary>
		/// The cache type enum crosses by value with no conversion, beside three object handles and
		/// a boolean.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCompletionWithFinishedHandler (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, bool finished, IntPtr imageUrl);
		internal static partial class SDSDWebImageCompletionWithFinishedHandler {
			static DSDWebImageCompletionWithFinishedHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCompletionWithFinishedHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageCompletionWithFinishedHandler))]
			static unsafe void Invoke (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, bool finished, IntPtr imageUrl)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageCompletionWithFinishedHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// image, error and imageUrl are each wrapped through GetNSObject; cacheType and
				// finished are forwarded untouched.
				if (del != null)
					del (Runtime.GetNSObject<UIImage> (image), Runtime.GetNSObject<NSError> (error), cacheType, finished, Runtime.GetNSObject<NSUrl> (imageUrl));
			}
		}
		
		internal partial class NIDSDWebImageCompletionWithFinishedHandler {
			IntPtr blockPtr;
			DSDWebImageCompletionWithFinishedHandler invoker;
		
			public unsafe NIDSDWebImageCompletionWithFinishedHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageCompletionWithFinishedHandler> ();
			}
		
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
				// The argument order must match the unmanaged delegate: image, error, cacheType,
				// finished, imageUrl. Swapping two handles would pass objects to the wrong
				// parameters without any error.
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, error == null ? IntPtr.Zero : error.Handle, cacheType, finished, imageUrl == null ? IntPtr.Zero : imageUrl.Handle);
			}
		}

		/// <summary>
		/// Maps a URL handle to a string handle that native code receives as the block's result.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate IntPtr DSDWebImageManagerCacheKeyFilterHandler (IntPtr block, IntPtr url);
		internal static partial class SDSDWebImageManagerCacheKeyFilterHandler {
			static DSDWebImageManagerCacheKeyFilterHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageManagerCacheKeyFilterHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageManagerCacheKeyFilterHandler))]
			static unsafe IntPtr Invoke (IntPtr block, IntPtr url)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageManagerCacheKeyFilterHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// The URL handle is wrapped as NSUrl. The returned object's Handle goes back to
				// native code, or IntPtr.Zero for a null result.
				var retval = del (Runtime.GetNSObject<NSUrl> (url));
				return retval == null ? IntPtr.Zero : retval.Handle;
			}
		}
		
		internal partial class NIDSDWebImageManagerCacheKeyFilterHandler {
			IntPtr blockPtr;
			DSDWebImageManagerCacheKeyFilterHandler invoker;
		
			public unsafe NIDSDWebImageManagerCacheKeyFilterHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageManagerCacheKeyFilterHandler> ();
			}
		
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
				// The handle returned by the native block is wrapped as NSString; a null url goes
				// out as IntPtr.Zero.
				var __ret = Runtime.GetNSObject<NSString> (invoker (this.blockPtr, url == null ? IntPtr.Zero : url.Handle));
				return __ret;
			}
		}

		/// <summary>
		/// Counts here are unsigned, matching the prefetcher's progress block.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImagePrefetcherProgressHandler (IntPtr block, uint finishedCount, uint totalCount);
		internal static partial class SDSDWebImagePrefetcherProgressHandler {
			static DSDWebImagePrefetcherProgressHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImagePrefetcherProgressHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImagePrefetcherProgressHandler))]
			static unsafe void Invoke (IntPtr block, uint finishedCount, uint totalCount)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImagePrefetcherProgressHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// For example, finishedCount 4 with totalCount 10 reaches the managed delegate as
				// (4, 10).
				if (del != null)
					del (finishedCount, totalCount);
			}
		}
		
		internal partial class NIDSDWebImagePrefetcherProgressHandler {
			IntPtr blockPtr;
			DSDWebImagePrefetcherProgressHandler invoker;
		
			public unsafe NIDSDWebImagePrefetcherProgressHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				// The invoker's parameter list must match this block's native signature: two uint
				// counts after the block pointer.
				invoker = block->GetDelegateForBlock<DSDWebImagePrefetcherProgressHandler> ();
			}
		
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
				// Forwards both counts after the copied block, so the native block sees the same
				// numbers the managed caller passed.
				invoker (this.blockPtr, finishedCount, totalCount);
			}
		}

		/// <summary>
		/// Same shape as the prefetcher progress signature, but the second count is a skipped count
		/// rather than a total.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImagePrefetcherCompletionHandler (IntPtr block, uint finishedCount, uint skippedCount);
		internal static partial class SDSDWebImagePrefetcherCompletionHandler {
			static DSDWebImagePrefetcherCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImagePrefetcherCompletionHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImagePrefetcherCompletionHandler))]
			static unsafe void Invoke (IntPtr block, uint finishedCount, uint skippedCount)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImagePrefetcherCompletionHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// finishedCount and skippedCount pass through unchanged, in that order.
				if (del != null)
					del (finishedCount, skippedCount);
			}
		}
		
		internal partial class NIDSDWebImagePrefetcherCompletionHandler {
			IntPtr blockPtr;
			DSDWebImagePrefetcherCompletionHandler invoker;
		
			public unsafe NIDSDWebImagePrefetcherCompletionHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImagePrefetcherCompletionHandler> ();
			}
		
			[Preserve (Conditional=true)]
			~NIDSDWebImagePrefetcherCompletionHandler ()
			{
				// Releases the copy taken when the wrapper was built; until then, the native block
				// stays alive for the wrapper's Invoke.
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

		/// <summary>
		/// Same as the completion-with-finished signature without the finished flag: image, error,
		/// cache type and URL.
		/// </summary>
		[UnmanagedFunctionPointer (CallingConvention.Cdecl)]
		internal delegate void DSDWebImageCompletionHandler (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, IntPtr imageUrl);
		internal static partial class SDSDWebImageCompletionHandler {
			static DSDWebImageCompletionHandler callback;
			/* disable warning: System.NotSupportedException: Cannot marshal a delegate created at runtime */
			internal static readonly DSDWebImageCompletionHandler Handler = Invoke;
			
			[MonoPInvokeCallback (typeof (DSDWebImageCompletionHandler))]
			static unsafe void Invoke (IntPtr block, IntPtr image, IntPtr error, SDWebImage.SDImageCacheType cacheType, IntPtr imageUrl)
			{
				var descriptor = (BlockLiteral *) block;
				var del = (SDWebImage.SDWebImageCompletionHandler) (descriptor->global_handle != IntPtr.Zero ? GCHandle.FromIntPtr (descriptor->global_handle).Target : GCHandle.FromIntPtr (descriptor->local_handle).Target);
				// Each object handle is wrapped through GetNSObject before the call, and cacheType
				// is forwarded as is.
				if (del != null)
					del (Runtime.GetNSObject<UIImage> (image), Runtime.GetNSObject<NSError> (error), cacheType, Runtime.GetNSObject<NSUrl> (imageUrl));
			}
		}
		
		internal partial class NIDSDWebImageCompletionHandler {
			IntPtr blockPtr;
			DSDWebImageCompletionHandler invoker;
		
			public unsafe NIDSDWebImageCompletionHandler (BlockLiteral *block)
			{
				blockPtr = _Block_copy ((IntPtr) block);
				invoker = block->GetDelegateForBlock<DSDWebImageCompletionHandler> ();
			}
		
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
				// null managed objects become IntPtr.Zero and the rest become their Handle, in the
				// order the unmanaged delegate declares.
				invoker (this.blockPtr, image == null ? IntPtr.Zero : image.Handle, error == null ? IntPtr.Zero : error.Handle, cacheType, imageUrl == null ? IntPtr.Zero : imageUrl.Handle);
			}
		}
	}
}
