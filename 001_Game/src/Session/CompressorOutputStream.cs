// Deflating writer that StreamCopy copies into: SharpZipLib's deflater stream at a level, with an owner setter.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Session
{
	public class CompressorOutputStream : DeflaterOutputStream
	{
		public CompressorOutputStream(Stream baseOutputStream, int level) : base(baseOutputStream, new Deflater(level))
		{
		}

		public void SetIsStreamOwner(bool isStreamOwner)
		{
			IsStreamOwner = isStreamOwner;
		}
	}
}
