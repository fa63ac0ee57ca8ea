/*
 * Holds the settings for one product: installed version, services and processes to stop or
 * restart, and flags for beta status and directory permissions.
 */
using System;

namespace SOLVONIX
{
    public class SolvonixProduct
    {
        public ProductName name { get; set; }

        public Version current_version;
        public string[] services_to_stop { get; set; }
        public string[] processes_to_stop { get; set; }
        public ProductProcess[] processes_to_restart { get; set; }
        public string[] services_to_restart { get; set; }
        /// <summary>
        /// The F format writes an enum value as its member name, so Foo gives Foo.exe.
        /// </summary>
        public string executable_name { get { return String.Format("{0:F}.exe", name); } }
        public bool fix_dir_permissions { get; set; }
        public bool is_beta { get; set; }
        public DateTime? ts { get; set; }

        public class ProductProcess
        {
            public ProductProcess(string image_name, string path)
            {
                this.image_name = image_name;
                this.path = path;
            }
            public string image_name { get; set; }
            public string path { get; set; }

            /// <summary>
            /// Yields only the image name, so the path is dropped when a process is printed.
            /// </summary>
            public override string ToString()
            {
                return image_name;
            }
        }
    }
}
