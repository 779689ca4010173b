/*
 * A zip entry of ZipArchiver: SharpZipLib's entry with the time setter A and the name getter j.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace o
{
    public class s : ZipEntry
    {
        public s(string name) : base(name)
        {
        }

        public void A(DateTime time)
        {
            DateTime = time;
        }

        public string j()
        {
            return Name;
        }
    }
}
