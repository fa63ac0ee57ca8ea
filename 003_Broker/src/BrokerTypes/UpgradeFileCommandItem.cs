/*
 * One file as a relative path plus its full contents.
 */
using System.IO;
namespace Broker.BrokerTypes
{
    public class UpgradeFileCommandItem
    {
        public string FileName { get; set; }

        public byte[] FileContents { get; set; }

        public UpgradeFileCommandItem()
        {

        }

        public UpgradeFileCommandItem(string filePath, string baseDir)
        {
            // "C:\app\bin\x.dll" with base "C:\app" gives "bin\x.dll". Replace removes every
            // occurrence of baseDir, not only the prefix.
            this.FileName = filePath.Replace(baseDir, "").TrimStart('\\');
            this.FileContents = System.IO.File.ReadAllBytes(filePath);
        }
    }
}
