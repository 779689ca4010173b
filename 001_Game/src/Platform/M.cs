/*
 * Zip input stream of ZipArchiver: SharpZipLib's reader whose entry getter b returns the entry as o.s.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Platform
{
    public class M : ZipInputStream
    {
        public M(Stream baseInputStream) : base(baseInputStream)
        {
        }

        // Next entry of the archive, or null at its end; the stream then reads that entry's data.
        public o.s b()
        {
            ZipEntry entry = GetNextEntry();
            if (entry == null)
            {
                return null;
            }
            o.s result = new o.s(entry.Name);
            result.A(entry.DateTime);
            return result;
        }
    }
}
