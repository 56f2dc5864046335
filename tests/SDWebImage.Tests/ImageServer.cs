/*
 * Runs a loopback HTTP server for the tests, started by the static constructor the first time any
 * member is used and answered from one background thread for the life of the process. Tests build
 * URLs with Url, compare bodies with Bytes, and read Requests to tell whether a load went to the
 * network or was answered from a cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MonoTouch.Foundation;

namespace SDWebImage.Tests
{
	// Serves the bytes of each path on 127.0.0.1 (paths under /404 answer 404) and counts the requests for each.
	static class ImageServer {
		static readonly HttpListener listener = new HttpListener ();
		static readonly ConcurrentDictionary<string, int> requests = new ConcurrentDictionary<string, int> ();
		static readonly string root;

		static ImageServer ()
		{
			// Binding port 0 makes the system pick a free port, which is read and then released so
			// the HttpListener can claim it.
			var probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			root = "http://127.0.0.1:" + ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop ();
			listener.Prefixes.Add (root + "/");
			listener.Start ();
			new Thread (() => {
				while (true) {
					var context = listener.GetContext ();
					// RawUrl keeps the query string, so "/x?a" and "/x?b" are counted as different
					// paths, which the cache key filter test depends on.
					var path = context.Request.RawUrl;
					// The count is updated before the response is sent, so it already includes a
					// request by the time the client has the body.
					requests.AddOrUpdate (path, 1, (_, n) => n + 1);
					if (path.StartsWith ("/404/"))
						context.Response.StatusCode = 404;
					context.Response.Close (Bytes (path), false);
				}
			}) { IsBackground = true }.Start ();
		}

		public static byte [] Bytes (string path)
		{
			return Encoding.UTF8.GetBytes (path);
		}

		// A path that no earlier run can have left in the disk cache.
		public static string NewPath (string folder = "")
		{
			return folder + "/" + Guid.NewGuid ().ToString ("N");
		}

		public static NSUrl Url (string path)
		{
			return new NSUrl (root + path);
		}

		public static int Requests (string path)
		{
			return requests.GetValueOrDefault (path);
		}
	}
}
