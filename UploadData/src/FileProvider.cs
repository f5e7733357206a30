/*
 * Lists and deletes files in one folder, whose path starts at a fixed default and can be replaced
 * through FolderPath. GetFileNames returns paths that include the folder, which DeleteFile accepts
 * as they are.
 */
using System.IO;

namespace UploadData
{
    class FileProvider
    {
        private string folderPath = @"D:\ObvoVio\ExceFiles";

        //========public methods============
        public FileProvider()
        {
        }
       
        //========internal methods============
        internal string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        internal string[] GetFileNames()
        {
            return Directory.GetFiles(folderPath);
        }

        internal void DeleteFile(string fileName)
        {
            File.Delete(fileName);
        }
    }
}
