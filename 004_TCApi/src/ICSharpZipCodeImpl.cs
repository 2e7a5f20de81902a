/*
 * Packs and unpacks zip, tar and tar.gz archives with SharpZipLib. All three packing methods
 * change the process-wide current directory while they run and restore it in finally, so other
 * threads see the changed directory meanwhile. The unpacking methods resolve each entry's target
 * through IsInsideFolder and skip or reject entries whose path would leave the destination. The
 * zip methods report failure as a message string, with an empty string meaning success; the tar
 * methods return a boolean, and some let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;

namespace TCApi
{
    /// <summary>
    /// Zip/tar.gz using SharpZipLib
    /// </summary>
    public class ICSharpZipCodeImpl
    {
        /// <summary>
        /// Pack directory to Zip
        /// </summary>
        /// <param name="sourceFilePath">sourece directory</param>
        /// <param name="destinationZipFilePath">dest path</param>
        /// <returns></returns>
        public static string PackZipArchive(string strBasePath, string folderToZip, string Zipedfiledname, int CompressionLevel, string password, string comment)
        {
            // Saved so that finally can put the working directory back on every exit path,
            // including the early return below.
            string preDir = Environment.CurrentDirectory;
            FileStream zipFile = null;
            try
            {                
                    /////////////////////////
                    //不支持重名文件夹以及包含子目录的目录

                    Regex regex = new Regex(@"^(([a-zA-Z]:)|(\\{2}\w+)\$?)(\\(\w[\w   ]*.*))");

                    // The target must look like an absolute drive or UNC path; relative targets
                    // are refused and left as they are.
                    if (!regex.Match(Zipedfiledname).Success)
                    {
                        // Returned before anything is touched. For example, "D:\out\a.zip" and
                        // "\\server\share\a.zip" pass the pattern above.
                        return "压缩文件的路径有误!";
                    }

                    // From here on, relative names resolve inside the folder being zipped; because
                    // the target passed the pattern, it still points where the caller meant.
                    Environment.CurrentDirectory = Path.Combine(strBasePath, folderToZip);
                    // Only top-level files of folderToZip are zipped; entry names are relative
                    // because the ".\" prefix is stripped.
                    string[] filenames = Directory.GetFiles(@".\");

                    // The prefix ".\" is two characters, so Remove(0, 2) turns ".\a.txt" into
                    // "a.txt", the entry name used below.
                    for (int i = 0; i < filenames.Length; i++)
                        filenames[i] = filenames[i].Remove(0, 2);

                    // Create truncates an existing file, so no bytes of an older archive remain.
                    zipFile = File.Open(Zipedfiledname, FileMode.Create);
                    // Password and level are set before the first PutNextEntry so every entry is
                    // written with them; the comment belongs to the whole archive.
                    ZipOutputStream s = new ZipOutputStream(zipFile);
                    if (password != null && password.Length > 0)
                    {
                        s.Password = password;
                    }
                    if (comment != null && comment.Length > 0)
                    {
                        s.SetComment(comment);
                    }
                    // SharpZipLib levels run from 0 (stored) to 9 (best compression).
                    s.SetLevel(CompressionLevel);
                    foreach (string file in filenames)
                    {
                        // Using GetFileName makes the result compatible with XP
                        // as the resulting path is not absolute.
                        FileStream fs = File.OpenRead(file);
                        if (!regex.Match(Zipedfiledname).Success)
                        {
                            File.Delete(Zipedfiledname);
                            return "压缩文件目标路径不存在!";
                        }
                        // Each file is read whole into memory, so memory use follows the size of
                        // the largest file; the file length also becomes the entry size.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        ZipEntry entry = new ZipEntry(file);
                        // Entries carry the packing time, not the file's own modification time.
                        entry.DateTime = DateTime.Now;

                        // set Size, because the information
                        // about the size should be stored in the header
                        // if it is not set it is automatically written in the footer.
                        entry.Size = fs.Length;
                        fs.Close();

                        // PutNextEntry writes the local header with the size set above, then Write
                        // puts the data into that entry.
                        s.PutNextEntry(entry);

                        s.Write(buffer, 0, buffer.Length);
                    }
                    // Finish writes the central directory, without which the zip cannot be read.
                    s.Finish();
                    s.Close();               
            }
            catch (Exception ex)
            {
                // On any failure the partial archive is closed and deleted and the exception text
                // is returned; success returns an empty string.
                if (zipFile != null)
                {
                    zipFile.Dispose();
                }
                File.Delete(Zipedfiledname);

                return ex.Message;
            }
            finally
            {
                //恢复到原始状态
                Environment.CurrentDirectory = preDir;
            }


            return "";
        }

        /// <summary>
        /// UnPack Zip File 
        /// </summary>
        /// <param name="zipfilename">zip file</param>
        /// <param name="UnZipDir">unpack dir</param>
        /// <returns></returns>
        public static string UnPackZipArchive(string zipfilename, string UnZipDir, string password)
        {
            // Failures come back as message text; an empty string means every entry was handled.
            if (!File.Exists(zipfilename))
            {
                return "待解压文件路径不存在!";
            }

            //先删除 unzip 文件夹
            if (Directory.Exists(UnZipDir))
            {
                // Any existing UnZipDir is removed with all its contents before extraction, so old
                // files never mix with new ones. This happens even if the archive later proves
                // unreadable.
                DirectoryInfo di = new DirectoryInfo(UnZipDir);
                FileInfo[] fis = di.GetFiles();
                for (int i = 0; i < fis.Length; i++)
                {
                    fis[i].Delete();
                }
                Directory.Delete(UnZipDir, true);
            }

            //开始解压 ZIP 文件
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipfilename));
            // The archive was opened outside the try below, so a failure to open it reaches the
            // caller as an exception rather than a message. The password must be set before the
            // first GetNextEntry.
            if (password != null && password.Length > 0)
            {
                s.Password = password;
            }
            FileStream streamWriter = null;
            try
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // The folder is created only once an entry has been read, so an archive with
                    // no entries leaves no UnZipDir behind.
                    if (!Directory.Exists(UnZipDir))
                    {
                        Directory.CreateDirectory(UnZipDir);
                    }

                    string directoryName = UnZipDir;
                    string pathToZip = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // Colons in an entry's folder part become $, so an entry named "C:\data\a.txt"
                    // lands under UnZipDir\C$\data instead of on drive C.
                    pathToZip = pathToZip.Replace(":", "$");
                    directoryName = directoryName + "\\" + pathToZip;
                    pathToZip = (pathToZip == "" ? "" : pathToZip + "\\") + fileName;
                    // Runs on the joined path after the colon change. An entry such as "..\x.txt"
                    // resolves outside UnZipDir and is skipped, and the loop goes on with the next
                    // entry.
                    if (!IsInsideFolder(UnZipDir, directoryName + "\\" + fileName))
                    {
                        continue;
                    }
                    Directory.CreateDirectory(directoryName);
                    // A name ending in a separator has an empty file name; such directory entries
                    // only create the folder above.
                    if (fileName != String.Empty)
                    {
                        streamWriter = File.Create(directoryName + "\\" + fileName);

                        // Data is copied in 2048-byte chunks until Read returns 0, which marks the
                        // end of the current entry, not of the archive.
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                streamWriter.Close();
                                break;
                            }
                        }
                    }
                }
                s.Close();
            }
            catch (Exception ex)
            {
                // Only the file being written when the error happened is closed; files already
                // finished stay on disk.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                return ex.Message;
            }
            finally
            {
                // Closes the archive on the error path as well as the normal one.
                s.Close();
            }
            return "";
        }

        /// <summary>
        /// Make tar.gz file
        /// </summary>
        /// <remarks>
        /// 请尽量采用绝对路径创建压缩包，调用方不需要处理当前目录切换的问题
        /// 
        /// 因为Linux文件路径大小写敏感，所以传入的 directoryName 和 strFilePath必须大小写一致
        /// 
        /// 函数中含有目录切换，非常不安全，且存在BUG，没修复。
        /// 原作者已修复，但项目中不敢引入修复后的代码，以免对已用功能的代码造成影响，
        /// 因为用到，所以优先选用绝对路径打包的方案，减少对已用功能代码的影响。
        /// </remarks>
        /// <param name="strBasePath">基础目录，也就是，压缩时，文件或目录的名称是以这个路径下文件路径为基础进行的，一般输入绝对路径</param>
        /// <param name="strSourceFolderName">要压缩的文件夹相对于 strBasePath 的相对路径</param>
        /// <param name="strDestFileName">压缩包名称绝对路径</param>
        /// <returns></returns>
        public static bool PackTarGzArchive(string strBasePath, string strSourceFolderName, string strDestFileName)
        {
            string preDir = Environment.CurrentDirectory;
            Stream outStream = null;
            try
            {
                #region 参数检查
                // Returns false without touching anything when either name is null or empty, or
                // when the base folder or the source folder under it does not exist.
                if (!(!string.IsNullOrEmpty(strBasePath)
                    && !string.IsNullOrEmpty(strSourceFolderName)
                    && Directory.Exists(strBasePath))
                    || !Directory.Exists(Path.Combine(strBasePath, strSourceFolderName))
                    )
                {
                    return false;
                }
                #endregion

                // Relative paths resolve against strBasePath while packing; an absolute
                // strDestFileName, as the remarks ask, is not affected by the switch.
                Environment.CurrentDirectory = strBasePath;
                string sourceDirectory = Path.Combine(strBasePath, strSourceFolderName);
                string destinationName = strDestFileName;
                // Create truncates a longer existing file.
                outStream = new FileStream(destinationName, FileMode.Create);
                // Tar records pass through gzip before reaching the file, producing a single
                // .tar.gz stream.
                Stream gzoStream = new GZipOutputStream(outStream);
                // The tar block factor: each record is 20 blocks of 512 bytes.
                TarArchive tarArchive = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(gzoStream, 20/*blockFactor*/);

                // Package the sourceDirectory into ".tar.gz"

                TarEntry tarEntry = TarEntry.CreateEntryFromFile(sourceDirectory);
                // The second argument makes WriteEntry recurse, so the whole folder tree goes into
                // the archive.
                tarArchive.WriteEntry(tarEntry, true);
                if (tarArchive != null)
                    tarArchive.Close();
                outStream.Close();
                gzoStream.Close();
            }
            catch (Exception ex)
            {
                // On failure the output file is closed but left in place, and false is returned
                // after logging.
                if (outStream != null)
                {
                    outStream.Close();
                }
                Util.log(ex.ToString());
                return false;
            }
            finally
            {
                //恢复上一个执行目录
                Environment.CurrentDirectory = preDir;
            }
            return true;
        }

        /// <summary>
        /// Unpack tar.gz archive
        /// </summary>
        public static bool UnPackTarGzArchive(string strArchiveName, string strDestFolder)
        {
            // The archive file is closed on success and on failure; an exception propagates to
            // the caller.
            Stream inStream = File.OpenRead(strArchiveName);
            try
            {
                // The input is read through a gzip decoder, so it must be gzip-compressed tar
                // data.
                Stream gzipStream = new GZipInputStream(inStream);

                TarArchive tarArchive = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateInputTarArchive(gzipStream);
                // As in the other extractors, no entry is written outside strDestFolder: one whose
                // path would leave it stops the extraction before it is written.
                tarArchive.ProgressMessageEvent += delegate (TarArchive archive, TarEntry entry, string message)
                {
                    // Path.Combine keeps an absolute entry name as it is, so a name like "C:\x" is
                    // checked as its own full path and rejected.
                    if (!IsInsideFolder(strDestFolder, Path.Combine(strDestFolder, entry.Name)))
                    {
                        throw new TarException("Entry outside the destination folder: " + entry.Name);
                    }
                };
                // Files extracted before a rejected entry remain in strDestFolder.
                tarArchive.ExtractContents(strDestFolder);
                tarArchive.Close();

                gzipStream.Close();
            }
            finally
            {
                inStream.Close();
            }

            // Returns true whenever no exception escaped; this method never returns false.
            return true;
        }



        /// <summary>
        /// Make Tar file
        /// </summary>
        /// <remarks>
        /// 请尽量采用绝对路径创建压缩包，调用方不需要处理当前目录切换的问题
        /// 
        /// 因为Linux文件路径大小写敏感，所以传入的 directoryName 和 strFilePath必须大小写一致
        /// 
        /// 函数中含有目录切换，非常不安全，且存在BUG，没修复。
        /// 原作者已修复，但项目中不敢引入修复后的代码，以免对已用功能的代码造成影响，
        /// 因为用到，所以优先选用绝对路径打包的方案，减少对已用功能代码的影响。
        /// </remarks>
        /// <param name="strBasePath">基础目录，也就是，压缩时，文件或目录的名称是以这个路径下文件路径为基础进行的，一般输入绝对路径</param>
        /// <param name="strSourceFolderName">要压缩的文件夹相对于 strBasePath 的相对路径</param>
        /// <returns></returns>
        public static bool PackTarArchive(string strBasePath, string strSourceFolderName)
        {
            #region 参数检查
            // Same argument check as PackTarGzArchive.
            if (!(!string.IsNullOrEmpty(strBasePath)
                && !string.IsNullOrEmpty(strSourceFolderName)
                && Directory.Exists(strBasePath))
                || !Directory.Exists(Path.Combine(strBasePath, strSourceFolderName))
                )
            {
                return false;
            }
            #endregion
            // The working directory is changed for the packing and put back in finally.
            string preDir = Environment.CurrentDirectory;
            // There is no catch, so an error after the directory switch reaches the caller once
            // finally has restored the working directory.
            try
            {
                Environment.CurrentDirectory = strBasePath;
                string sourceDirectory = Path.Combine(strBasePath, strSourceFolderName);
                // The archive is written next to the source folder as "<folder>.tar"; Create
                // truncates an older, larger one.
                string destinationName = Path.Combine(strBasePath, strSourceFolderName + ".tar");
                Stream outStream = new FileStream(destinationName, FileMode.Create);
                // Written without compression, using the same 20-block records as the tar.gz
                // packer.
                TarArchive tarArchive = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(outStream, 20/*blockFactor*/);

                TarEntry tarEntry = TarEntry.CreateEntryFromFile(sourceDirectory);
                // Recursive as in PackTarGzArchive. The .tar is created beside the folder under
                // strBasePath, so it is not inside the tree being packed.
                tarArchive.WriteEntry(tarEntry, true);
                if (tarArchive != null)
                {
                    tarArchive.Close();
                }
                outStream.Close();
            }
            finally
            {
                Environment.CurrentDirectory = preDir;
            }
            return true;
        }

        /// <summary>
        /// 解压 Tar文件。
        /// </summary>
        /// <param name="strFilePath">outputDir</param>
        /// <param name="strUnpackDir"></param>
        /// <returns></returns>
        /// <remarks>
        /// uncompress *.tar
        /// </remarks>
        public static bool UnPackTarArchive(string strFilePath, string strUnpackDir)
        {
            // Returns false for a missing archive or any exception, and true once every entry has
            // been read.
            FileStream fs = null;
            FileStream streamWriter = null;
            try
            {
                if (!File.Exists(strFilePath))
                {
                    return false;
                }
                // Paths below are joined by string concatenation, so the folder is normalized to
                // backslashes with one trailing backslash: "D:/out" becomes "D:\out\", and an
                // entry "a/b.txt" then yields "D:\out\a/b.txt".
                strUnpackDir = strUnpackDir.Replace("/", "\\");
                if (!strUnpackDir.EndsWith("\\"))
                {
                    strUnpackDir += "\\";
                }
                if (!Directory.Exists(strUnpackDir))
                {
                    Directory.CreateDirectory(strUnpackDir);
                }
                // FileShare.ReadWrite allows the archive to be opened while another handle still
                // has it open for writing.
                fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                TarInputStream tarIn = new TarInputStream(fs);
                TarEntry tarEntry;
                while ((tarEntry = tarIn.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(tarEntry.Name);
                    string fileName = Path.GetFileName(tarEntry.Name);
                    // Entries that resolve outside the folder are skipped; GetNextEntry then moves
                    // past their data.
                    if (!IsInsideFolder(strUnpackDir, strUnpackDir + tarEntry.Name))
                    {
                        continue;
                    }
                    // Each entry's folder is created before its file, so archives without separate
                    // directory entries still extract.
                    if (directoryName != String.Empty)
                        Directory.CreateDirectory(strUnpackDir + directoryName);
                    if (fileName != String.Empty)
                    {
                        streamWriter = File.Create(strUnpackDir + tarEntry.Name);
                        // Read returns 0 at the end of the current entry's data, which ends this
                        // copy loop.
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = tarIn.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                }
                tarIn.Close();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                // Any failure returns false; the archive and an entry's open output file are closed.
                if (fs != null)
                {
                    fs.Close();
                }
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                return false;
            }
        }

        /// <summary>
        /// Tells whether path, after GetFullPath resolves relative parts and "..", lies strictly
        /// below baseDir; a relative baseDir resolves against the current working directory. The
        /// added separator stops siblings from passing: with baseDir "C:\out", "C:\outside\a" fails
        /// the prefix "C:\out\", and so does "C:\out" itself. Case is ignored, as in Windows paths.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }







    }
}
