/*
 * Packs files and folders into zip archives and unpacks archives with SharpZipLib. The compress
 * overloads work out an archive name and a base directory from the first path, and WriteArchive
 * then gathers files, recursing into folders through CollectFiles, and writes one entry per file,
 * named relative to that base. The extract methods choose an output folder from the archive path,
 * skip any entry whose resolved path falls outside that folder, and copy the rest in chunks. The
 * path parts are built from localized strings ResourceString124, ResourceString28 and
 * GetString3417.
 */
using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace Combat.Effects
{
    public class ZipArchiver
    {
        /// <summary>
        /// Only decides which string ExtractEntry cuts the archive path at to find the output
        /// folder; it has no effect on compression.
        /// </summary>
        public enum ArchiveMode
        {
            Nested = 0,
            Flat
        }

        public void Compress(params string[] fileOrDirectory)
        {
            // The default compression level is 6; SetLevel accepts levels from 0 to 9.
            this.CompressAtLevel(6, fileOrDirectory);
        }
        public void CompressAtLevel(int compressLevel, params string[] fileOrDirectory)
        {
            if (fileOrDirectory == null)
            {
                return;
            }

            if (fileOrDirectory.Length < 1)
            {
                return;
            }

            // The archive path is built from the first path: a trailing ResourceString124 is cut
            // off (exactly one character is removed), then GetString3417 is appended.
            string ZIPNAME = fileOrDirectory[0];

            if (ZIPNAME.EndsWith(Localization.StringTable.ResourceString124()))
            {
                ZIPNAME = ZIPNAME.Substring(0, ZIPNAME.Length - 1);
            }

            ZIPNAME += Localization.StringTable.GetString3417();

            this.CompressToPath(ZIPNAME, compressLevel, fileOrDirectory);
        }

        public void CompressToPath(string zipFile, int compressLevel, params string[] fileOrDirectory)
        {
            if (fileOrDirectory == null)
            {
                return;
            }

            if (fileOrDirectory.Length < 1)
            {
                return;
            }

            // The base directory is the first path up to its last ResourceString124. That string
            // must occur after trimming, or LastIndexOf returns -1 and Substring throws.
            string BASEDIR = fileOrDirectory[0];

            if (BASEDIR.EndsWith(Localization.StringTable.ResourceString124()))
            {
                BASEDIR = BASEDIR.Substring(0, BASEDIR.Length - 1);
            }

            BASEDIR = BASEDIR.Substring(0, BASEDIR.LastIndexOf(Localization.StringTable.ResourceString124()));
            this.WriteArchive(zipFile, BASEDIR, compressLevel, fileOrDirectory);
        }

        public void WriteArchive(string zipFile, string baseDir, int compressLevel, params string[] fileOrDirectory)
        {
            // Paths that are neither existing files nor directories are skipped without notice;
            // folders are expanded recursively.
            ArrayList destFile = new ArrayList();

            if (fileOrDirectory != null)
            {
                for (int i = 0; i < fileOrDirectory.Length; ++i)
                {
                    if (File.Exists(fileOrDirectory[i]))
                    {
                        destFile.Add(fileOrDirectory[i]);
                    }
                    else if (Directory.Exists(fileOrDirectory[i]))
                    {
                        this.CollectFiles(fileOrDirectory[i], destFile);
                    }
                }
            }

            // When nothing is collected, no archive file is created or overwritten.
            if (destFile.Count < 1)
            {
                return;
            }

            ZipOutputStream s = new ZipOutputStream(File.Create(zipFile));
            s.SetLevel(compressLevel);

            for (int i = 0; i < destFile.Count; ++i)
            {
                string fName = destFile[i].ToString();

                FileStream fs = null;

                try
                {
                    // A file that cannot be opened is skipped, and the archive is still written
                    // with the remaining files.
                    fs = File.OpenRead(fName);
                }
                catch
                {
                    continue;
                }

                try
                {
                    // Each file is read whole into memory before its entry is written.
                    byte[] b = new byte[fs.Length];
                    fs.Read(b, 0, b.Length);
                    // Only a leading base directory is removed. A leading separator is then
                    // stripped so entries are relative.
                    string fileName = (baseDir.Length > 0 && fName.StartsWith(baseDir, StringComparison.Ordinal)) ? fName.Substring(baseDir.Length) : fName;

                    if (fileName.StartsWith(Localization.StringTable.ResourceString124()))
                    {
                        fileName = fileName.Substring(1);
                    }

                    ZipEntry entry = new ZipEntry(fileName);
                    // Every entry gets the current time, not the file's own timestamp.
                    entry.DateTime = System.DateTime.Now;
                    fs.Close();
                    s.PutNextEntry(entry);
                    s.Write(b, 0, b.Length);
                }
                catch
                {
                }
                finally
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            // Finish writes the zip central directory; the archive is incomplete without it.
            s.Finish();
            s.Close();
        }

        public void CompressFolder(string dirToZip)
        {
            if (dirToZip == null)
            {
                return;
            }

            string DIR_TO_ZIP = dirToZip;

            if (DIR_TO_ZIP.EndsWith(Localization.StringTable.ResourceString124()))
            {
                DIR_TO_ZIP = DIR_TO_ZIP.Substring(0, DIR_TO_ZIP.Length - 1);
            }

            // The archive is named after the folder's last path segment and placed inside the
            // folder itself, so it sits among the files being compressed.
            string ZIPNAME = DIR_TO_ZIP.Substring(DIR_TO_ZIP.LastIndexOf(Localization.StringTable.ResourceString124()) + 1) + Localization.StringTable.GetString3417();

            DIR_TO_ZIP = DIR_TO_ZIP + Localization.StringTable.ResourceString124() + ZIPNAME;

            this.CompressToPath(DIR_TO_ZIP, 6, new string[] { dirToZip });
        }

        public void CompressFolderAtLevel(string dirToZip, int compressLevel)
        {
            if (dirToZip == null)
            {
                return;
            }

            string DIR_TO_ZIP = dirToZip;

            if (DIR_TO_ZIP.EndsWith(Localization.StringTable.ResourceString124()))
            {
                DIR_TO_ZIP = DIR_TO_ZIP.Substring(0, DIR_TO_ZIP.Length - 1);
            }

            // Unlike CompressFolder, the archive goes next to the folder: the folder path plus
            // GetString3417.
            DIR_TO_ZIP += Localization.StringTable.GetString3417();

            this.CompressToPath(DIR_TO_ZIP, compressLevel, new string[] { dirToZip });
        }

        /// <summary>
        /// Depth first: a folder's own files are added before those of its subfolders.
        /// </summary>
        private void CollectFiles(string baseDir, ArrayList destFile)
        {
            string[] tempDestFile = Directory.GetFiles(baseDir);

            for (int i = 0; i < tempDestFile.Length; ++i)
            {
                destFile.Add(tempDestFile[i]);
            }

            string[] tempDestDir = Directory.GetDirectories(baseDir);

            for (int i = 0; i < tempDestDir.Length; ++i)
            {
                this.CollectFiles(tempDestDir[i], destFile);
            }
        }

        public void ExtractEntry(ArchiveMode encoding, string pathZipInfo)
        {
            string strDIR_OUT = string.Empty;
            // Flat cuts the archive path at its last ResourceString28, and Nested at its last
            // ResourceString124. If the string is absent, Substring receives -1 and throws.
            if (encoding == ArchiveMode.Flat)
            {
                strDIR_OUT = pathZipInfo.Substring(0, pathZipInfo.LastIndexOf(Localization.StringTable.ResourceString28()));
            }
            else
            {
                strDIR_OUT = pathZipInfo.Substring(0, pathZipInfo.LastIndexOf(Localization.StringTable.ResourceString124()));
            }
            if (!string.IsNullOrEmpty(strDIR_OUT) && !Directory.Exists(strDIR_OUT))
            {
                Directory.CreateDirectory(strDIR_OUT);
            }

            // The root gets a trailing ResourceString124 and is made absolute, so the prefix test
            // compares whole folder names.
            string strDirOutRoot = strDIR_OUT.EndsWith(Localization.StringTable.ResourceString124())
                ? strDIR_OUT
                : strDIR_OUT + Localization.StringTable.ResourceString124();
            string strFullDirOut = Path.GetFullPath(strDirOutRoot);

            using (ZipInputStream objZIPInputStream = new ZipInputStream(File.OpenRead(pathZipInfo)))
            {
                ZipEntry objZipEntry;
                while ((objZipEntry = objZIPInputStream.GetNextEntry()) != null)
                {
                    string strFile_name = objZipEntry.Name;

                    if (!string.IsNullOrEmpty(strFile_name))
                    {
                        if (strDIR_OUT.EndsWith(Localization.StringTable.ResourceString124()))
                        {
                            strFile_name = strDIR_OUT + strFile_name;
                        }
                        else
                        {
                            strFile_name = strDIR_OUT + Localization.StringTable.ResourceString124() + strFile_name;
                        }

                        // Entries with rooted names, or whose full path does not start with the
                        // output root, are skipped, so nothing is written outside the output
                        // folder.
                        if (Path.IsPathRooted(objZipEntry.Name) ||
                            !Path.GetFullPath(strFile_name).StartsWith(strFullDirOut, StringComparison.Ordinal))
                        {
                            continue;
                        }

                        string strFolderName = Path.GetDirectoryName(strFile_name);
                        if (!string.IsNullOrEmpty(strFolderName) && !Directory.Exists(strFolderName))
                        {
                            Directory.CreateDirectory(strFolderName);
                        }

                        string strFileName = Path.GetFileName(strFile_name);

                        // Entries with no file name part only cause their folders to be created.
                        if (!string.IsNullOrEmpty(strFileName))
                        {
                            using (FileStream objStreamWriter = File.Create(strFile_name))
                            {
                                // The entry is copied in 2048-byte chunks until Read returns 0,
                                // which marks the end of the current entry.
                                int size = 2048;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    size = objZIPInputStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        objStreamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                objStreamWriter.Flush();
                                objStreamWriter.Close();
                            }
                        }
                    }
                }
                objZIPInputStream.Close();
            }
        }

        /// <summary>
        /// Archives are extracted one after another; an exception in one stops the rest.
        /// </summary>
        public void ExtractAll(ArchiveMode encoding, params string[] zipFile)
        {
            for (int i = 0; i < zipFile.Length; ++i)
            {
                ExtractEntry(encoding, zipFile[i]);
            }
        }

        public void Extract(params string[] zipFile)
        {
            // Extract always uses Flat mode.
            this.ExtractAll(ArchiveMode.Flat, zipFile);
        }
    }
}
