/*
 * Writes a temperature-unit flag to a fixed config file under /Documents and copies picture files
 * into /Documents/Photos under fresh names, through one lazily created instance.
 * copyFileToDocuments checks that the source exists and creates the photo folder if needed. It
 * names the copy with getNewFileNameByPath, which keeps the source's extension. It then replaces
 * any file already at that name and streams the bytes across, returning the new path or null. The
 * name helpers work only on the path string and never touch the file system.
 */
using System;
using System.IO;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Memory;
using Sce.PlayStation.Core.Threading;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
    public class IOUtil
    {
        private IOUtil()
        { }
        const string DEFAULT_CONFIG_FILE_PATH = "/Documents/config_sheshidu_file.jalberia";
        const string DEFAULT_DISPLAY_SHESHI_OR_HUASHI_KEY = "isSheShiDu:";
        //设置壁纸图片的保存文件夹
        public const string PHOTO_SAVE_DIR = "/Documents/Photos";
        private static IOUtil _instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards; with the
        /// constructor private, this is the only way to get one.
        /// </summary>
        public static IOUtil getInstance()
        {
            if (null == _instance)
            {
                _instance = new IOUtil();
            }
            return _instance;
        }

        /**
         * 保存配置文件信息
         * @isSheShiDu 如果为true则认为是摄氏度
         * @return 保存是否成功
         */

        public bool SaveConfigInfo(bool isSheShiDu = true)
        {
            // Becomes true only if Open and Write finish; a failure in either throws out of the
            // method instead of returning false.
            bool savedRes = false;
            using (FileStream fs = File.Open(DEFAULT_CONFIG_FILE_PATH, FileMode.OpenOrCreate))
            {
                // true writes the UTF-8 text "isSheShiDu:1" and false writes "isSheShiDu:0", with
                // no line ending after it.
                String writerInfo = isSheShiDu ? 1 + "" : 0 + "";
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(DEFAULT_DISPLAY_SHESHI_OR_HUASHI_KEY + writerInfo);
                fs.Write(bytes, 0, bytes.Length);
                savedRes = true;
            }
            return savedRes;
        }

        /**
         * 拷贝文件到Document 目录下面
         * @param path photo file path
         * @return new path in documents
         *
         * */
        public string copyFileToDocuments(string path)
        {
            // Stays null when path is null or empty or names no existing file, so callers must
            // check the result.
            string newFilePathInDoc = null;
            if(!string.IsNullOrEmpty(path) && File.Exists(path)){
                using (FileStream fromFile = File.Open(path,  FileMode.Open)) {
                    string newName = getNewFileNameByPath(path);
                    if(!Directory.Exists(PHOTO_SAVE_DIR)){
                        Directory.CreateDirectory(PHOTO_SAVE_DIR);
                    }
                    newFilePathInDoc = PHOTO_SAVE_DIR + "/" + newName;

                    // A GUID name makes a clash unlikely; deleting any match first means the copy
                    // starts from an empty file.
                    if(File.Exists(newFilePathInDoc)){
                        File.Delete(newFilePathInDoc);
                    }

                    using (FileStream toStream = File.Open(newFilePathInDoc, FileMode.Create)) {
                        long bufferLen = 2048;
                        byte[] buffer = new byte[bufferLen];
                        int len=0;

                        // Read returns 0 at end of stream, which ends the loop, and only len bytes
                        // are written, so a short last chunk carries no stale buffer bytes: a
                        // 5000-byte file reads 2048, 2048, 904, then 0.
                        while((len = fromFile.Read(buffer, 0, (int)bufferLen)) > 0){
                            toStream.Write(buffer, 0, len);
                            toStream.Flush();
                        }
                            // Disposal at the end of each using block closes the streams as well,
                            // so these calls just close them earlier.
                            toStream.Close();
                        }

                        fromFile.Close();

                        }
            }

            return newFilePathInDoc;
        }



        /**
         * 通过路径获得新的文件名称
         * @param path
         * @return 新名称
         * */
        private string getNewFileNameByPath(string path)
        {
            string newFileName = null;
            if(!string.IsNullOrEmpty(path)){
                // Only a dot after the last slash starts the file's extension.
                int lastIndexOf = path.LastIndexOf(".") > path.LastIndexOf("/") ? path.LastIndexOf(".") : -1;
                // "/a/b.photo.jpg" gives ".jpg"; for "/a.b/c" the dot comes before the last slash,
                // so the suffix is "".
                string  fileSuffix = -1 == lastIndexOf ? "" : path.Substring(lastIndexOf, (path.Length - lastIndexOf));
                string guid = Guid.NewGuid().ToString();
                // The name is the GUID text in 8-4-4-4-12 hex form followed by the suffix, so
                // every call gives a different name for the same path.
                newFileName = guid + fileSuffix;
            }
            return newFileName;
        }

        /**
         * 通过路径获得原始文件名称
         * @param path
         * @return 原始名称
         * */
        private string getOriginalFileNameByPath(string path)
        {
            // Null or empty input returns null.
            string newFileName = null;
            if(!string.IsNullOrEmpty(path)){
                // "/a/b.jpg" gives "b.jpg"; a path with no slash comes back whole.
                int lastIndexOf = path.LastIndexOf("/") + 1;
                newFileName = path.Substring(lastIndexOf,( path.Length - lastIndexOf));

             }
            return newFileName;
        }

        private string getPhotoSaveDir()
        {
            return PHOTO_SAVE_DIR;
        }
    }
}
