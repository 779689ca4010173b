// Inflating reader that StreamCopy copies from: SharpZipLib's inflater stream with an owner setter.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Session
{
	public class DecompressorInputStream : InflaterInputStream
	{
		public DecompressorInputStream(Stream baseInputStream) : base(baseInputStream)
		{
		}

		public void SetIsStreamOwner(bool isStreamOwner)
		{
			IsStreamOwner = isStreamOwner;
		}
	}
}
