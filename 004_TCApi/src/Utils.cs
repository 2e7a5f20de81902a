using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using Microsoft.Win32;
using System.Security.Principal;
using System.Runtime.InteropServices;

using System.Timers;

namespace TCApi
{
    public class ThinclientStatus
    {
        public bool isBusy;

        public ThinclientStatus()
        {
            this.isBusy = false;
        }
    }

    public class Util
    {
        [DllImport("Netapi32.dll")]
        public static extern int NetApiBufferFree(IntPtr Buffer);
        public static string programFiles;

        public static string TemplateFolderPath
        {
            get
            {
                string fullPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Quasavia\\Deskpool\\Scripts\\Standard\\");
                return fullPath;

            }
        }

        /// <summary>
        /// Deskpool product version
        /// </summary>
        public static string ProductVersion
        {
            get
            {

                return System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;

            }
        }

        /// <summary>
        /// Retrieve error message
        /// </summary>
        /// <param name="result">Command line exit code</param>
        /// <returns>error message</returns>
        public static string getErrorMessage(int result)
        {
            // Maps exit codes of the domain join commands to messages; codes not listed come back
            // as their decimal text, and 0 gives an empty string.
            switch (result)
            {
                case 0:
                    return string.Empty;
                case 1:
                    return "Unknown exception";
                case 5:
                    return "Access denied";
                case 87:
                    return "The parameter is incorrect";
                case 110:
                    return "The system cannot open the specified object";
                case 1323:
                    return "Unable to update the password or username is not in upm format";
                case 1326:
                    return "Unknown username or bad password";
                case 1355:
                    return "The specified domain either does not exist or could not be contacted";
                case 2224:
                    return "Error on OU";
                case 2691:
                    return "The machine is already joined to the domain";
                case 2692:
                    return "The machine is not currently joined to a domain";
                default:
                    return result.ToString();
            }

        }

        /// <summary>
        /// Generate st string of random character a-z and numbers
        /// </summary>
        /// <param name="length">desired length</param>
        /// <returns>random string of the specified length</returns>
        public static string generateRandomStr(int length)
        {
            // The string has 32 hex digits once dashes go, so it only uses 0-9 and a-f, not the
            // full a-z range.
            string guid = Guid.NewGuid().ToString().ToLower();

            //remove dashes
            guid = guid.Replace("-", "");

            //expand guid length if it is less than the required length
            while (guid.Length < length)
            {
                // Doubling repeats the same digits, so for length 40 the last 8 characters copy
                // the first 8; a length of 0 gives an empty string and a negative length throws.
                guid += guid;
            }
            //return a sub sting
            return guid.Substring(0, length);
        }

        /// <summary>
        /// Get Environment Variabe
        /// </summary>
        /// <param name="variableName"></param>
        /// <returns></returns>
        public static string getEnvironmentVariable(string variableName)
        {
            return Environment.GetEnvironmentVariable(variableName);
        }

        /// <summary>
        /// check if the file is found
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool isFileFound(string fileName)
        {
            bool result = false;

            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    result = System.IO.File.Exists(fileName);
                }
            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }

            return result;
        }


        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="programName">Full path of the command</param>
        /// <param name="args">Arguments</param>
        /// <returns></returns>
        public static int createProcess(string programName, string args)
        {
            int result = 1;

            Util.log("Command: " + programName + args);

            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = programName;
            start.Arguments = args;

            try
            {

                

                using (Process process = Process.Start(start))
                {
                    process.WaitForExit();

                    result = process.ExitCode;
                }


            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Determine if a value in a registry specified key exist
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <param name="property">Value name</param>
        /// <returns></returns>
        public static bool registryDwordExist(string rootPath, string property)
        {
            bool result = false;

            try
            {
                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    // OpenSubKey returns null for a missing key; the following GetValue then
                    // throws and the catch logs it, so a missing key reads as false.
                    currentKey = currentKey.OpenSubKey(rootPath);

                    object registryValue = currentKey.GetValue(property);
                    currentKey.Close();

                    result = (registryValue != null);

                }
            }
            catch(Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }

            return result;

        }

        /// <summary>
        /// read registry of a given location
        /// </summary>
        /// <param name="rootPath">path</param>
        /// <param name="property">property</param>
        /// <returns>registry content</returns>
        public static string readRegistry(string rootPath, string property)
        {
            object result = ""; // empty string

            try
            {
                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    // A missing key makes GetValue throw; the empty catch turns that into an empty
                    // string, same as a missing value.
                    currentKey = currentKey.OpenSubKey(rootPath);

                    result = currentKey.GetValue(property);
                    currentKey.Close();

                }
            }
            catch (Exception)
            {
            }

            // Non-string values come back through ToString, so a DWORD reads as its decimal text
            // and a multi-string as the array type name.
            return result == null ? "" : result.ToString();
        }

        /// <summary>
        /// Reads the registry sub keys under the specified registry path
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <returns>list of sub keys</returns>
        public static string[] readRegistrySubkeys(string rootPath)
        {
            string[] result = null;

            try
            {
                if (rootPath != null && rootPath.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    currentKey = currentKey.OpenSubKey(rootPath);

                    // Returns null, not an empty array, when the path is empty or the key cannot
                    // be opened.
                    result = currentKey.GetSubKeyNames();
                    currentKey.Close();

                }
            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Create a registry under the specified path
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <param name="property">Value name</param>
        /// <param name="value">Value</param>
        /// <returns>true if the value is successfully set</returns>
        public static bool createRegistry(string rootPath, string property, string value)
        {
            bool result = false;

            try
            {

                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    // CreateSubKey opens the key for writing and creates it if missing, so setting
                    // a value also creates the path.
                    currentKey = currentKey.CreateSubKey(rootPath);

                    try
                    {

                        if (currentKey != null)
                        {

                            // With no kind given, the registry type follows the .NET type of
                            // value, which is always a string here.
                            currentKey.SetValue(property, value);

                            result = true;

                            currentKey.Close();
                        }


                    }
                    catch (Exception ex)
                    {
                        currentKey.Close();

                        Util.log(ex.Message);
                        Util.log(ex.StackTrace);
                    }
                }

            }
            catch (Exception ex)
            {
                Util.log(ex.StackTrace);
            }
            return result;

        }

        /// <summary>
        /// Update registry property with string value
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <param name="property">Value name</param>
        /// <param name="value">Value</param>
        /// <returns>true if the value is successfully set</returns>
        public static bool updateRegistryString(string rootPath, string property, string value)
        {
            bool result = false;

            try
            {

                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    currentKey = currentKey.CreateSubKey(rootPath);

                    try
                    {

                        if (currentKey != null)
                        {

                            currentKey.SetValue(property, value, RegistryValueKind.String);

                            result = true;

                            currentKey.Close();
                        }


                    }
                    catch (Exception ex)
                    {

                        Util.log(ex.Message);
                        Util.log(ex.StackTrace);
                    }
                }

            }
            catch (Exception ex)
            {
                Util.log(ex.StackTrace);
            }
            return result;

        }

        /// <summary>
        /// Update registry property with int value
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <param name="property">Value name</param>
        /// <param name="value">Value</param>
        /// <returns>true if the value is successfully set</returns>
        public static bool updateRegistryDWord(string rootPath, string property, int value)
        {
            bool result = false;

            try
            {

                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    currentKey = currentKey.CreateSubKey(rootPath);

                    try
                    {

                        if (currentKey != null)
                        {

                            currentKey.SetValue(property, value, RegistryValueKind.DWord);

                            result = true;

                            currentKey.Close();
                        }


                    }
                    catch (Exception ex)
                    {

                        Util.log(ex.Message);
                        Util.log(ex.StackTrace);
                    }
                }

            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }
            return result;

        }

        /// <summary>
        /// Delete registry value
        /// </summary>
        /// <param name="rootPath">Registry path</param>
        /// <param name="property">Value name</param>
        /// <returns>return true if successful</returns>
        public static bool deleteRegistry(string rootPath, string property)
        {
            bool result = false;
            try
            {
                if (rootPath != null && rootPath.Length > 0 && property != null && property.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    // The key gets created even when only a value is being deleted, so a missing
                    // path is left behind as an empty key.
                    currentKey = currentKey.CreateSubKey(rootPath);

                    try
                    {
                        if (currentKey != null)
                        {

                            // DeleteValue throws when the value is absent; that is logged and the
                            // method returns false.
                            currentKey.DeleteValue(property);
                            result = true;
                            currentKey.Close();

                        }


                    }
                    catch (Exception ex1)
                    {
                        Util.log("Delete registry value " + rootPath + property + ex1.Message);

                    }
                }

            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }
            return result;


        }

        public static bool deleteRegistrySubTree(string rootPath)
        {
            bool result = false;
            try
            {
                if (rootPath != null && rootPath.Length > 0)
                {
                    RegistryKey currentKey = Registry.LocalMachine;

                    try
                    {
                        if (currentKey != null)
                        {

                            // rootPath is relative to HKEY_LOCAL_MACHINE and the whole tree under
                            // it is removed; a missing key throws and gives false.
                            currentKey.DeleteSubKeyTree(rootPath);
                            result = true;
                            // Closing a predefined root key such as LocalMachine has no effect on
                            // later use of Registry.LocalMachine.
                            currentKey.Close();

                        }


                    }
                    catch (Exception ex1)
                    {
                        Util.log(ex1.Message);
                        Util.log(ex1.StackTrace);
                    }
                }

            }
            catch (Exception ex)
            {
                Util.log(ex.Message);
                Util.log(ex.StackTrace);
            }
            return result;


        }




        /// <summary>
        /// Writes debug message to master log file (where the agent is located)
        /// </summary>
        /// <param name="message">Message format string</param>
        /// <param name="args">Objects to be inserted into the string</param>
        public static void logMessageToFile(string message, params object[] args)
        {

            // message is a composite format string, so literal braces in it must be doubled or
            // Format throws.
            Util.log(string.Format(message, args));

        }


        /// <summary>
        /// Log to file. Should be used for debugging only.
        /// </summary>
        /// <param name="message">input message</param>
        public static void log(string message)
        {

            try
            {

                // The log sits beside the running assembly's base directory, not the working
                // directory, so changes of CurrentDirectory do not move it.
                string filePath = Environment.ExpandEnvironmentVariables(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tcm.log"));
                
                // Each entry is the general date-time, the message, then a period before the
                // newline.
                string logContent = String.Format("{0:G}: {1}.{2}",
 

                    DateTime.Now,
                    message,
                    Environment.NewLine);

                // Any failure, such as no write access, is swallowed so logging never throws to
                // the caller.
                File.AppendAllText(filePath, logContent);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Write message to a file
        /// </summary>
        /// <param name="location">location</param>
        /// <param name="fileName">file name</param>
        /// <param name="contents">contents to be written</param>
        /// <returns>true if successful</returns>
        public static bool writeToFile(string location, string fileName, string contents)
        {
            Util.log("Location:" + location + fileName);
            bool result = false;
            // Empty contents are refused, so this cannot be used to write or truncate a file to
            // zero length.
            if (location != null && location.Length > 0 && fileName != null && fileName.Length > 0 && contents != null && contents.Length > 0)
            {
                try
                {
                    // Paths are joined by plain concatenation, so location must end with a
                    // separator.
                    File.WriteAllText(location + fileName, contents);
                    result = true;

                }
                catch (Exception ex)
                {

                    Util.log(ex.StackTrace);


                }
            }
            return result;
        }

        /// <summary>
        /// Read file from a given location
        /// </summary>
        /// <param name="fileLocation">file location</param>
        /// <returns>string containing the content of the file</returns>
        public static string readFile(string fileLocation)
        {
            string result = null;
            if (fileLocation != null && fileLocation.Length > 0)
            {
                if (File.Exists(fileLocation))
                {
                    Util.log("File found: " + fileLocation);

                    using (StreamReader fileStreamer = new StreamReader(fileLocation))
                    {

                        try
                        {


                            result = fileStreamer.ReadToEnd();

                        }
                        catch (Exception ex)
                        {
                            Util.log("File read error on file " + fileLocation + ex.StackTrace);
                            //do nothing on file exception
                        }

                        // Null is returned both when the file is missing and when reading fails.
                        return result;

                    }

                }
                else
                {
                    Util.log("File not found on the specified location");
                }
            }
            return result;
        }


        /// <summary>
        /// Copy folder and it's content
        /// </summary>
        /// <param name="sourceDir">source folder</param>
        /// <param name="targetDir">destination folder</param>
        /// <returns>true if suceessfful, otherwise return false</returns>
        public static bool copyFolder(string sourceDir, string targetDir)
        {
            bool result = false;
            if (Directory.Exists(sourceDir))
            {

                // Only files directly inside sourceDir are copied; subfolders are not recursed
                // into.
                string[] sourceFiles = Directory.GetFiles(sourceDir);

                try
                {
                    if (!Directory.Exists(targetDir))
                    {
                        Directory.CreateDirectory(targetDir);
                    }

                    foreach (string currentFile in sourceFiles)
                    {
                        var fileName = Path.GetFileName(currentFile);
                        var destFile = Path.Combine(targetDir, fileName);
                        // Existing files of the same name in targetDir are overwritten.
                        File.Copy(currentFile, destFile, true);  //True is for Overwriting Files

                    }
                    result = true;
                    return result;
                }
                catch (Exception ex)
                {
                    Util.log(ex.Message);
                    Util.log(ex.StackTrace);
                    Util.log("Error on copy folder " + ex.StackTrace);
                    return result;

                }




            }
            else
            {
                Util.log("Source path does not exist!");

                return result;

            }
        }

        /// <summary>
        /// Format custom path of the script
        /// </summary>
        /// <returns>Full path of the scipt</returns>
        public static string getCustomFolderPath()
        {

            // These paths use the ProgramFiles variable, which a 32-bit process on 64-bit Windows
            // sees as the x86 folder, and return an empty string if it is unset.
            string programFilesPath = Util.getEnvironmentVariable("ProgramFiles");
            // full path of the script
            string fullPath = "";

            if (!string.IsNullOrEmpty(programFilesPath))
            {
                // The trailing backslash lets callers append a file name directly.
                fullPath = programFilesPath + @"\Jieyun\Deskpool\Scripts\Custom\";

            }

            return fullPath;

        }
        /// <summary>
        /// Get standard folder path
        /// </summary>
        /// <returns>Standard folder path</returns>

        public static string getStandardFolderPath()
        {
            string programFilesPath = getEnvironmentVariable("ProgramFiles");
            // full path of the script
            string fullPath = "";

            if (!string.IsNullOrEmpty(programFilesPath))
            {
                fullPath = programFilesPath + @"\Jieyun\Deskpool\Scripts\Standard\";

            }

            return fullPath;
        }

        /// <summary>
        /// Format sysprep path
        /// </summary>
        /// <returns>Path of the sysprep</returns>
        public static string getPrepareFolderPath()
        {
            //get program files path
            string programFilesPath = Util.getEnvironmentVariable("ProgramFiles");
            string fullPath = "";
            if (!string.IsNullOrEmpty(programFilesPath))
            {
                fullPath = programFilesPath + @"\Jieyun\Deskpool\Prepare\sysprep\";
            }
            //return concatenated string

            return fullPath;
        }

        public static string getDirectRDPFolderPath()
        {
            //get program files path
            string programFilesPath = Util.getEnvironmentVariable("ProgramFiles");
            string fullPath = "";
            if (!string.IsNullOrEmpty(programFilesPath))
            {
                fullPath = programFilesPath + @"\Jieyun\Deskpool\Prepare\";
            }
            //return concatenated string

            return fullPath;
        }

        /// <summary>
        /// Get prefix from XP custom unattended answer file if possible, otherwise return the default prefix (base image host name)
        /// </summary>
        /// <param name="defaultPrefix">Default Prefix</param>
        /// <returns>Windows XP desktop name prefix</returns>
        public static string getXPDesktopPrefix(string defaultPrefix)
        {

            string downloadLocation = Util.getCustomFolderPath();
            //Default resulting prefix of the XP desktop
            string result = defaultPrefix;

            if (!string.IsNullOrEmpty(downloadLocation))
            {
                string fileToRead = downloadLocation + "SysPrepWinXp.template.inf";

                //Check if the file exist
                if (File.Exists(fileToRead))
                {
                    Util.log("Fount custom answer file template");
                    //create the file stereamer
                    using (StreamReader fileStreamer = new StreamReader(fileToRead))
                    {

                        string line;
                        try
                        {

                            //extract the OrgName property in template file
                            while ((line = fileStreamer.ReadLine()) != null)
                            {

                                //Determine if the line contains 'OrgName'.
                                if (Regex.IsMatch(line, "orgname", RegexOptions.IgnoreCase))
                                {


                                    // Only the part between the first and second equals sign is
                                    // kept, so "OrgName = \"Acme\"" gives Acme once trimmed.
                                    string[] orgName = Regex.Split(line, "=");

                                    if (orgName.Length > 1)
                                    {
                                        result = orgName[1];

                                        // Quotes and whitespace are trimmed so a quoted INF value
                                        // comes out bare.
                                        result = result.Trim(new char[] { ' ', '\t', '\n', '\x0B', '\f', '\r', '"' });
                                        break;
                                    }


                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            Util.log("File read error on file " + fileToRead + ex.StackTrace);
                            //do nothing on file exception
                            result = defaultPrefix;
                        }

                        // If the file exists but has no matching line, defaultPrefix is returned.
                        return result;

                    }
                }
                else
                {
                    result = defaultPrefix;
                }
            }
            return result;
        }

        /// <summary>
        /// Get  prefix from W7 custom unattended answer file if possible, otherwise return the default prefix (base image host name)
        /// </summary>
        /// <param name="defaultPrefix">Default Prefix</param>
        /// <returns>Windows 7 desktop name prefix</returns>
        public static string getWin7DesktopPrefix(string defaultPrefix)
        {

            string downloadLocation = Util.getCustomFolderPath();

            //Default resulting prefix of the W7 desktop
            string result = defaultPrefix;

            if (!string.IsNullOrEmpty(downloadLocation))
            {
                string fileToRead = downloadLocation + "sysPrepWin7.template.xml";

                //Check if the file exist
                if (File.Exists(fileToRead))
                {
                    Util.log(fileToRead + " exist");
                    //create the file stereamer
                    using (StreamReader fileStreamer = new StreamReader(fileToRead))
                    {

                        string line;
                        try
                        {

                            //extract the OrgName property in template file
                            while ((line = fileStreamer.ReadLine()) != null)
                            {

                                //Determine if the line contains the keyword.
                                if (Regex.IsMatch(line, "RegisteredOrganization", RegexOptions.IgnoreCase))
                                {

                                    // Takes the text after the first '>' and before the next '<',
                                    // so a one-line element gives its inner text.
                                    string[] orgName = Regex.Split(line, ">");

                                    if (orgName != null && orgName.Length > 1 && !string.IsNullOrEmpty(orgName[1]))
                                    {
                                        orgName = Regex.Split(orgName[1], "<");
                                        if (orgName != null && orgName.Length > 0)
                                        {
                                            // A matching line with no text after the first '>' is
                                            // skipped and the search goes on.
                                            result = orgName[0];
                                            //remove all white space characters
                                            result = result.Trim(new char[] { ' ', '\t', '\n', '\x0B', '\f', '\r', '"' });
                                            break;
                                        }

                                    }


                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Util.log("File read error on file " + fileToRead + ex.StackTrace);
                            //do nothing on file exception
                            result = defaultPrefix;
                        }

                        return result;

                    }
                }
                else
                {
                    result = defaultPrefix;
                }
            }
            return result;
        }


    }
}
