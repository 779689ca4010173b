/*
 * Zip output stream of ZipArchiver: SharpZipLib's writer with the level setter A(int), the entry
 * starter A(entry) and the finisher A().
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Platform
{
    public class n : ZipOutputStream
    {
        public n(Stream baseOutputStream) : base(baseOutputStream)
        {
        }

        public void A(int level)
        {
            SetLevel(level);
        }

        public void A(ZipEntry entry)
        {
            PutNextEntry(entry);
        }

        public void A()
        {
            Finish();
        }
    }
}
