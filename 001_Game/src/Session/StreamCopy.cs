/*
 * Moves data between two streams. The three-argument Copy reads source through a decompressing
 * wrapper into destination. The four-argument Copy writes source through a compressing wrapper at
 * the given level. Both reject null streams and copy with a 4096-byte buffer.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Session
{
	public static class StreamCopy
	{
		public static void Copy(Stream source, Stream destination, bool isStreamOwner)
		{
			if (source == null || destination == null)
			{
				throw new Exception(Localization.StringTable.CachedText1773());
			}
			try
			{
				using (InflaterInputStream input = new InflaterInputStream(source))
				{
					input.IsStreamOwner = isStreamOwner;
					StreamUtils.Copy(input, destination, new byte[4096]);
				}
			}
			finally
			{
				// Runs after the wrapper is disposed, and even if the copy throws, so destination
				// is closed last.
				if (isStreamOwner)
				{
					destination.Close();
				}
			}
		}

		public static void Copy(Stream source, Stream destination, bool isStreamOwner, int level)
		{
			if (source == null || destination == null)
			{
				throw new Exception(Localization.StringTable.CachedText1773());
			}
			try
			{
				using (DeflaterOutputStream output = new DeflaterOutputStream(destination, new Deflater(level)))
				{
					output.IsStreamOwner = isStreamOwner;
					StreamUtils.Copy(source, output, new byte[4096]);
				}
			}
			finally
			{
				// Mirrors the other overload: here source is the stream left outside the wrapper.
				if (isStreamOwner)
				{
					source.Close();
				}
			}
		}
	}
}
