// Replacement for the Cinar.Zip library, which no registry serves: only the member the client
// calls, handing the work on to SharpZipLib.
using ICSharpCode.SharpZipLib.Zip;

namespace Cinar.Zip
{
    public static class ZipUtility
    {
        /// <summary>
        /// Writes, overwriting, a zip at outPathname of every file under folderName, sub-folders
        /// included, named relative to folderName; encrypted when a password is given.
        /// </summary>
        public static void CreateSample(string outPathname, string password, string folderName)
        {
            new FastZip { Password = password }.CreateZip(outPathname, folderName, true, null);
        }
    }
}
