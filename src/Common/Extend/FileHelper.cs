/*
 * Zips and unzips files with SharpZipLib under a password, plus small file and folder removal
 * helpers. CompressionFile packs a whole folder into a zip beside that folder. ExtractZip pulls
 * one named entry into a folder under the plug-in's temporary directory, named after the zip.
 * ExtractDirectoryDelete can later remove such a folder recursively. None of these methods holds
 * state between calls.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using sw_fa_prod_selector_online.Model.Enumable;

namespace sw_fa_prod_selector_online.Common.Extend
{
    public static class FileHelper
    {
        /// <summary>
        /// Zips the folder dir, which holds the downloaded file, into dir + ".zip" with the password.
        /// </summary>
        public static bool CompressionFile(string file, string dir, string pwd)
        {
            // Only this file's existence is checked; what gets zipped is everything under dir.
            if (!File.Exists(file))
            {
                return false;
            }
            // Trimming the trailing separator makes folder.Length + 1 strip exactly the folder and
            // one separator from each path. It also puts ".zip" beside the folder rather than
            // inside it. For example, "C:\m\A\sub\x.prt" becomes entry "sub/x.prt", because
            // CleanName turns backslashes into forward slashes.
            string folder = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar);
            // File.Create overwrites an existing zip of the same name.
            using (var zip = new ZipOutputStream(File.Create(folder + ".zip")) { Password = pwd })
            {
                foreach (string path in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    zip.PutNextEntry(new ZipEntry(ZipEntry.CleanName(path.Substring(folder.Length + 1))));
                    using (FileStream source = File.OpenRead(path))
                    {
                        source.CopyTo(zip);
                    }
                    zip.CloseEntry();
                }
            }
            return true;
        }

        /// <summary>
        /// Takes the named file out of the zip into the temporary folder; answers its path.
        /// </summary>
        public static string ExtractZip(string zip, string fileName, string pwd)
        {
            using (var archive = new ZipFile(zip) { Password = pwd })
            {
                // A name absent from the archive answers an empty string instead of throwing.
                ZipEntry entry = archive.GetEntry(fileName);
                if (entry == null)
                {
                    return string.Empty;
                }
                // For example, zip "D:\c\abc.zip" with fileName "p.prt" gives <program
                // path>\<ModelFloderType.临时目录 name>\abc\p.prt. A file already there is
                // overwritten.
                string target = Path.Combine(new ProgramPathHelper().GetProgramPath(), ModelFloderType.临时目录.ToString(), Path.GetFileNameWithoutExtension(zip), fileName);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (Stream source = archive.GetInputStream(entry))
                using (FileStream output = File.Create(target))
                {
                    source.CopyTo(output);
                }
                return target;
            }
        }

        public static bool FileExistsWithBool(string path)
        {
            return File.Exists(path);
        }

        public static void FileDelete(string path)
        {
            // An absent file is a no-op.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void ExtractDirectoryDelete(string root, string folderName)
        {
            string dir = Path.Combine(root, folderName);
            // Deletes the folder and all it contains; an absent folder is a no-op.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
