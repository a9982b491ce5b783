using System.IO;

namespace sw_fa_prod_selector_online.Common.Extend
{
    public static class FileHelper
    {
        public static bool CompressionFile(string file, string dir, string pwd)
        {
            return false;
        }

        public static string ExtractZip(string zip, string fileName, string pwd)
        {
            return string.Empty;
        }

        public static bool FileExistsWithBool(string path)
        {
            return File.Exists(path);
        }

        public static void FileDelete(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void ExtractDirectoryDelete(string root, string folderName)
        {
            string dir = Path.Combine(root, folderName);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
