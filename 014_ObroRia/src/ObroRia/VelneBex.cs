/*
 * Checks an update server for a newer build of whichever product executable sits in the install
 * directory, and can back that directory up and install a downloaded update over it.
 * IdentifyProduct finds the product executable and reads its version and beta flag, and every
 * public entry point starts there. The check path builds a query URL, fetches JSON and compares
 * versions. The install path runs in this order: download, verify the signature, stop processes
 * and services, confirm files are writable, extract, set permissions, then restart what it
 * stopped. Progress text goes out through the static OnUpdateProgress event, and the license key
 * read from disk is cached in a static field.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Net;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Globalization;
using System.Configuration;
using System.Threading.Tasks;
using System.Security.Authentication;
using System.Net.Security;
using SOLVONIX;
using ObroRia.Model;
using ObroRia.Helper;

namespace ObroRia
{
    public class VelneBex
    {
        /// <summary>
        /// Format slots are {0} product name, {1} current version, {2} executable timestamp and {3}
        /// license key. UpdateServerUrl may swap the host prefix before formatting.
        /// </summary>
        static string updateUrl = "https://updates.example/check.php?product={0}&currentVersion={1}&ts={2}&key={3}";
        static string updateUrl_beta =  "https://updates.example/check-beta.php?product={0}&currentVersion={1}&ts={2}&key={3}";
        /// <summary>
        /// Raised with a null sender for every progress and warning message. With no subscribers
        /// the messages are dropped.
        /// </summary>
        public static event EventHandler<string> OnUpdateProgress;

        /// <summary>
        /// Cache for GetProductKey. It stays null while license.txt is missing or unreadable, so
        /// every later access tries to read the file again.
        /// </summary>
        static string _product_key = null;
        /// <summary>
        /// Goes through GetProductKey on every read, so the first successful read of the file fills
        /// the cache.
        /// </summary>
        static string product_key { get { return GetProductKey(); } }

        /// <summary>
        /// Identifies the product, picks the beta or stable endpoint from the product's own beta
        /// flag, and returns the server's details for that single channel. Here the timestamp is
        /// formatted as "yyyy-MM-dd HH:mm:ss" and escaped, and a null timestamp becomes an empty
        /// string.
        /// </summary>
        public static async Task<UpdateDetails> CheckForUpdateAsync(string root_dir)
        {
            SolvonixProduct product = null;
            if (root_dir == null)
                root_dir = GetRootDir();
            string url;

            // Identyfikuj bieżący produkt
            try
            {
                product = IdentifyProduct(root_dir);
            }
            catch (Exception ex)
            {
                // Every identification failure is rewrapped with a prefixed message, and the
                // original is kept as the inner exception.
                throw new Exception("Nie udało się zidentyfikować produktu: " + ex.Message, ex);
            }

            string updateProductUrl = UpdateServerUrl(product.is_beta ? updateUrl_beta : updateUrl);
            url = String.Format(updateProductUrl,
                Uri.EscapeDataString(product.name.ToString("G")),
                Uri.EscapeDataString(product.current_version.ToString()),
                Uri.EscapeDataString(product.ts?.ToString("yyyy-MM-dd HH:mm:ss") ?? ""),
                (product_key ?? "")
            );

            return await GetUpdateDetailsForProductAsync(product, url);
        }

        [Obsolete("Use CheckForUpdateAsync instead")]
        public static UpdateDetails CheckForUpdates(string root_dir)
        {
            // Blocks the caller until the async check finishes. GetAwaiter().GetResult() rethrows
            // the original exception instead of an AggregateException.
            return CheckForUpdateAsync(root_dir).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Shared by both check methods. It downloads the JSON, deserializes it into UpdateDetails
        /// and sets IsNewVersion by comparing the server version with the installed one.
        /// </summary>
        private static async Task<UpdateDetails> GetUpdateDetailsForProductAsync(SolvonixProduct product, string url)
        {
            // Sets the process-wide protocol for every later ServicePointManager-based request,
            // not only this one.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            try
            {
                string result = null;

                using (WebClient client = new WebClient())
                {
                    result = await client.DownloadStringTaskAsync(new Uri(url));
                }

                UpdateDetails details = JsonConvert.DeserializeObject<UpdateDetails>(result);
                // JsonConvert returns null for a body such as "null", so that case is turned into
                // an explicit error.
                if (details == null)
                    throw new Exception("Nie udało się zdeserializować odpowiedzi serwera");

                try
                {
                    // A null or malformed version string makes the Version constructor throw, and
                    // the inner catch wraps that error. Example: installed 1.2.0 against server
                    // 1.3.0 gives CompareTo -1, so IsNewVersion is true. An equal version gives 0,
                    // so it is false.
                    int cmp = product.current_version.CompareTo(new Version(details.version));
                    details.IsNewVersion = cmp < 0;
                    return details;
                }
                catch (Exception ex)
                {
                    throw new Exception("Wystąpił błąd podczas procesowania informacji o aktualizacji: '" + ex.Message + "'", ex);
                }
            }
            catch (Exception ex)
            {
                // Handles a TLS handshake failure, which arrives as an exception whose inner
                // exception is exactly AuthenticationException. The message then carries both
                // texts, but no inner exception is attached. Every other failure, including ones
                // thrown inside the try, is wrapped again with the download-problem prefix.
                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(AuthenticationException))
                    throw new Exception("Nie można ustanowić bezpiecznego połączenia z serwerem aktualizacji: '" + ex.Message + "'\r\n'" + ex.InnerException.Message + "'");
                throw new Exception("Wystąpił problem podczas pobierania informacji o aktualizacji: '" + ex.Message + "'", ex);
            }
        }
 
        /// <summary>
        /// Pobiera informacje o ew. aktualizacja dla bieżącego produktu 
        /// </summary>
        /// <param name="root_dir">Katalog z produktem</param>
        public static async Task<UpdateResult> CheckForUpdatesAsync(string root_dir = null) {
            // An empty string also falls back to GetRootDir here, while the other entry points
            // test only for null.
            if (string.IsNullOrEmpty(root_dir))
                root_dir = GetRootDir();

            var ret = new UpdateResult();
            SolvonixProduct product;
            string url;

            // Identyfikuj bieżący produkt
            try
            {
                product = IdentifyProduct(root_dir);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się zidentyfikować produktu: " + ex.Message, ex);
            }

            // Zbuduj adres do zapytania o aktualizację
            string updateProductUrl = UpdateServerUrl(product.is_beta ? updateUrl_beta : updateUrl);
            // Unlike CheckForUpdateAsync, the timestamp goes into the query through
            // String.Format's default DateTime formatting, without escaping. A null timestamp
            // formats as empty.
            url = String.Format(updateProductUrl, 
                Uri.EscapeDataString(product.name.ToString("G")), 
                Uri.EscapeDataString(product.current_version.ToString()),
                product.ts,
                (product_key ?? "")
            );

            // Pobierz informacje o aktualizacji produktu
            ret.UpdateDetails = await GetUpdateDetailsForProductAsync(product, url);

            // Pobierz też informację o wersji beta wskazywanej przez "nightly" build, jeżeli bieżąca wersja nie jest betą
            if (!product.is_beta)
            {
                // Always queries the beta endpoint, whatever the product's own channel, so a
                // stable installation can learn about a newer beta.
                url = String.Format(UpdateServerUrl(updateUrl_beta), 
                    Uri.EscapeDataString(product.name.ToString("G")), 
                    Uri.EscapeDataString(product.current_version.ToString()),
                    product.ts,
                    (product_key ?? "")
                );

                try
                {
                    var details = await GetUpdateDetailsForProductAsync(product, url);
                    // Keeps the beta answer only when its download URL contains "/beta/". A null
                    // downloadUrl throws here, and the empty catch below turns that into a null
                    // result.
                    if (details != null && !details.downloadUrl.Contains("/beta/"))
                        details = null;
                    // Any failure on this secondary query is swallowed and leaves
                    // UpdateDetailsBetaVersion null, so it never fails the main check.
                    ret.UpdateDetailsBetaVersion = details;
                }
                catch { }
            }

            return ret;
        }

        /// <summary>
        /// Ustawienie UpdateServerUrl (appSettings) zastępuje adres serwera aktualizacji; puste zostawia wbudowany.
        /// Plik wskazany przez APP_CONFIG_FILE ma pierwszeństwo, jak w BrariVio.Settings.
        /// </summary>
        private static string UpdateServerUrl(string url)
        {
            // The AppDomain's APP_CONFIG_FILE entry, when set, selects a mapped configuration
            // file. Otherwise the executable's own configuration is opened.
            string config_file = (string)AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");
            var config = String.IsNullOrEmpty(config_file)
                ? ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)
                : ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap() { ExeConfigFilename = config_file }, ConfigurationUserLevel.None);
            string server = config.AppSettings.Settings["UpdateServerUrl"]?.Value;
            // A trailing slash on the setting is trimmed so that the rest of the URL keeps a
            // single slash after the replaced host prefix.
            return String.IsNullOrEmpty(server) ? url : url.Replace("https://updates.example", server.TrimEnd('/'));
        }

        /// <summary>
        /// The entry assembly's directory, or its parent when the updater runs from a copy in a
        /// ".VelneBexTemp-" subfolder. Example: &lt;install&gt;\.VelneBexTemp-1 resolves to
        /// &lt;install&gt;.
        /// </summary>
        private static string GetRootDir()
        {
            string assembly_dir = GetAssemblyDir();

            if (assembly_dir.Contains(".VelneBexTemp-"))
                // Jesteśmy w katalogu tymczasowym updatera, typowo wywołanym przez WfSync.
                // Produkt zainstalowany powinien być w katalogu nadrzędnym.
                assembly_dir = Directory.GetParent(assembly_dir).FullName;

            return assembly_dir;
        }

        /// <summary>
        /// Reads license.txt beside the entry assembly. Text longer than 50 characters is used
        /// as-is. Shorter text is Base64-decoded and XOR-decrypted. Any error, such as bad Base64
        /// or an IO failure, is swallowed and leaves the key null.
        /// </summary>
        private static string GetProductKey()
        {
            if (_product_key != null)
                return _product_key;

            string DefaultXorKey = "XOR_KEY_PLACEHOLDER";

            try
            {
                string key_path = Path.Combine(GetAssemblyDir(), "license.txt");
                if (File.Exists(key_path))
                {
                    var key = File.ReadAllText(key_path).Trim();

                    if (key.Length > 50)
                        _product_key = key;
                    else
                        _product_key = Base64_DecodeAndXorDecrypt(key);
                }
            }
            catch { }

            return _product_key;

            // Local function that decodes Base64 to UTF-8 text and then XORs it, using the
            // enclosing default key unless another key is passed.
            string Base64_DecodeAndXorDecrypt(string value, string XorKey = null)
            {
                if (XorKey == null)
                    XorKey = DefaultXorKey;
                value = Encoding.UTF8.GetString(Convert.FromBase64String(value));
                value = XorString(value, XorKey);
                return value;
            }

            // Each character is XORed with the key character at the same index modulo the key
            // length. Example: with a 3-character key, input index 4 uses key index 1.
            string XorString(string input, string xor_key)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < input.Length; i++)
                    sb.Append((char)(input[i] ^ xor_key[i % xor_key.Length]));
                return sb.ToString();
            }
        }

        private static void Progress(string message)
        {
            OnUpdateProgress?.Invoke(null, message);
        }

        /// <summary>
        /// Used both as the backup folder name under the install root and as the prefix of each
        /// backup zip's file name.
        /// </summary>
        static string SolvonixUpdateBackup = "SolvonixUpdateBackup";

        /// <summary>
        /// Pobiera ścieżkę do katalogu kopii automatycznej
        /// </summary>
        /// <param name="root_dir">Katalog z produktem</param>
        /// <returns>Ścieżka do katalogu kopii automatycznej</returns>
        public static string GetBackupDir(string root_dir = null)
        {
            if (root_dir == null)
                root_dir = GetRootDir();

            return Path.Combine(root_dir, SolvonixUpdateBackup);
        }

        /// <summary>
        /// Pobiera datę ostatniej kopii automatycznej
        /// </summary>
        /// <returns>Data ostatniej kopii automatycznej lub null jeżeli brak kopii</returns>
        public static DateTime? GetLastBackupDate()
        {
            DateTime? last_backup = null;
            string backup_dir = GetBackupDir(GetAssemblyDir());

            if (Directory.Exists(backup_dir))
            {
                foreach (string file in Directory.EnumerateFiles(backup_dir, SolvonixUpdateBackup + "-*.zip", SearchOption.TopDirectoryOnly).ToArray())
                {
                    DateTime file_creation = File.GetCreationTime(file);
                    // Skips any file older than the current best, so after the loop last_backup
                    // holds the maximum creation time.
                    if (last_backup != null && last_backup > file_creation)
                        continue;

                    last_backup = file_creation;
                }
            }

            return last_backup;
        }

        /// <summary>
        /// Tworzy kopię zapasową produktu
        /// </summary>
        /// <param name="root_dir">Katalog z produktem</param>
        /// <returns>Ścieżka do stworzonej kopii zapasowej</returns>
        public static string CreateBackup(string root_dir = null)
        {
            Progress("Wykonywanie kopii zapasowej...");

            if (root_dir == null)
                root_dir = GetAssemblyDir();
            string backup_dir = GetBackupDir(root_dir);

            // The trailing backslash makes MakeRelativeUri treat the root as a directory. Example:
            // root C:\P and file C:\P\sub\a b.dll give "sub/a%20b.dll", which unescapes to "sub/a
            // b.dll".
            Uri uriReference = new Uri(root_dir + "\\");
            // The name is unique only to the second. FileMode.CreateNew below throws if two
            // backups start within the same second.
            string zipFileName = Path.Combine(backup_dir, $"{SolvonixUpdateBackup}-{DateTime.Now:yyyy-MM-dd HHmmss}.zip");
            string log_archive_dir = Path.Combine(root_dir, "log-archive");
            string updater_temp_prefix = Path.Combine(root_dir, ".VelneBexTemp-");

            // Identyfikuj bieżący produkt
            try
            {
                // The result is discarded. This call only enforces that root_dir holds a
                // recognised product executable before any archiving starts.
                IdentifyProduct(root_dir);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się zidentyfikować produktu: " + ex.Message, ex);
            }

            Progress("Kompresowanie...");

            try
            {
                if (!Directory.Exists(backup_dir))
                    Directory.CreateDirectory(backup_dir);

                // Ignorujemy katalogi VelneBexTemp-
                string[] directories = Directory.EnumerateFiles(root_dir, "*.*", SearchOption.AllDirectories).ToArray();
                using (var fs = new FileStream(zipFileName, FileMode.CreateNew))
                using (var zip = new ZipArchive(fs, ZipArchiveMode.Create)) {
                    // All four tests are case-insensitive prefix or suffix checks on full paths.
                    // Excluding backup_dir keeps earlier backups out of each new archive.
                    foreach (string directory in directories)
                        if (
                            // Nie utrwalaj katalogu z archiwami
                            !directory.StartsWith(log_archive_dir, true, CultureInfo.InvariantCulture) &&
                            // Nie utrwalaj katalogów tymczasowych VelneBex
                            !directory.StartsWith(updater_temp_prefix, true, CultureInfo.InvariantCulture) &&
                            // Nie pliki logowania
                            !directory.EndsWith(".log.txt", true, CultureInfo.InvariantCulture) &&
                            // Nie pliki katalogu backup
                            !directory.StartsWith(backup_dir, true, CultureInfo.InvariantCulture) )
                        {
                            Uri fileReference = uriReference.MakeRelativeUri(new Uri(directory));
                            zip.CreateEntryFromFile(directory, Uri.UnescapeDataString(fileReference.ToString()).Trim('"'));
                        }
                }

                Progress("Kopia zapasowa ukończona. Plik kopii: " + zipFileName);
            }
            catch (Exception ex)
            {
                throw new Exception("Kopia zapasowana została przerwana z powodu błędu: " + ex.Message, ex);
            }

            return zipFileName;
        }

        /// <summary>
        /// Pobiera zaktualizowane pliki
        /// </summary>
        /// <param name="updateDetails">Informacja o dostępnej aktualizacji</param>
        /// <param name="root_dir">Katalog z produktem</param>
        /// <returns>True jeżeli operacja powiodła się</returns>
        public static async Task<bool> GetUpdate(UpdateDetails updateDetails, string root_dir, Func<bool> signature_error_callback)
        {
            if (root_dir == null)
                root_dir = GetAssemblyDir();
            // These start empty and hold only what was actually stopped, so the finally block
            // restarts nothing that was not running.
            IEnumerable<SolvonixProduct.ProductProcess> processes_to_restart = new SolvonixProduct.ProductProcess[] { };
            IEnumerable<string> services_to_restart = new string[] { };
            SolvonixProduct product;

            // Identyfikuj bieżący produkt
            try
            {
                product = IdentifyProduct(root_dir);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się zidentyfikować produktu: " + ex.Message, ex);
            }

            Progress("Pobieranie aktualizacji...");

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var tmp_zip = Path.GetTempFileName();
            // The download and the signature check both happen before anything is stopped, so a
            // failure here leaves the product running.
            await DownloadFileAsync(updateDetails, tmp_zip);

            bool continueUpdate = true;
            try
            {
                await SignatureHelper.CheckSignatureAsync(tmp_zip, updateDetails.signatureUrl);
            }
            catch (Exception ex)
            {
                // On a signature failure, a callback decides whether to install anyway. Without a
                // callback the failure is rethrown as an exception.
                if (signature_error_callback != null)
                    continueUpdate = signature_error_callback();
                else
                    throw new Exception("Weryfikacja podpisu cyfrowego nie powiodła się: " + ex.Message, ex);
            }

            if (!continueUpdate)
                return false;
            

            try
            {
                // The "?.Any() == true" form treats a null array like an empty one. The helper
                // tools listed here are stopped but never restarted.
                if (product.processes_to_stop?.Any() == true)
                    StopProcessess(product.processes_to_stop);
                if (product.services_to_stop?.Any() == true)
                    StopServices(product.services_to_stop);

                // Processes and services are stopped in this order. If one of these stops throws,
                // the helper has already restarted what it stopped itself, and the lists here stay
                // empty.
                if(product.processes_to_restart?.Any() == true)
                    processes_to_restart = StopProcessess(product.processes_to_restart);
                if (product.services_to_restart?.Any() == true)
                    services_to_restart = StopServices(product.services_to_restart);

                Progress("Wypakowywanie archiwum...");
                // Sprawdź czy wszystkie pliki są zapisywalne przed procedura rozpakowywania plików
                using (var zip = ZipFile.OpenRead(tmp_zip))
                {
                    // Every target file is checked before any is overwritten, so a locked file
                    // aborts the update before a partial extraction.
                    CheckFilesAreWritable(zip, root_dir);
                    ExtractZip(zip, root_dir);
                }

                // Runs after every successful extraction. A failure here becomes a warning and
                // does not fail the update.
                SetFilePermissions(root_dir);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Aktualizacja została przerwana z powodu błędu: " + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the product's services and processes
                // come back even when extraction throws. Services start before processes.
                if (services_to_restart.Any()) StartServices(services_to_restart);
                if (processes_to_restart.Any()) StartProcesses(processes_to_restart);
            }
        }

        /// <summary>
        /// Writes a temporary batch file into dir and runs it with the quoted directory as %1. The
        /// batch calls icacls to grant full control, inherited by files and subfolders and applied
        /// recursively, to the group under both its localized and English names, so whichever name
        /// exists on the machine applies.
        /// </summary>
        private static void SetFilePermissions(string dir)
        {
            Progress("Ustawianie uprawnień do plików...");
            try
            {
                string script_path = Path.Combine(dir, "after-install.cmd");
                File.WriteAllText(script_path, 
                    "@echo off\r\n" +
                    "icacls %1 /grant Wszyscy:(OI)(CI)F /T\r\n" +
                    "icacls %1 /grant Everyone:(OI)(CI)F /T\r\n");
                Process pgm = Process.Start(new ProcessStartInfo()
                {
                    FileName = script_path,
                    Arguments = "\"" + dir + "\"",
                    WorkingDirectory = dir,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                });
                // Waits for the script to finish before deleting it. Any exception, including a
                // failure to start the script, only produces a warning.
                pgm.WaitForExit();
                File.Delete(script_path);
            }
            catch (Exception ex)
            {
                Progress("OSTRZEŻENIE: Stosowanie uprawnień plików nie powiodło się: " + ex.Message);
            }
        }

        /// <summary>
        /// Entries with an empty Name are directory entries whose FullName ends in a slash, so they
        /// are skipped. Parent folders are created on demand and existing files are overwritten.
        /// </summary>
        private static void ExtractZip(ZipArchive zip, string dir)
        {

            foreach (var entry in zip.Entries)
            {
                var path = GetEntryPath(dir, entry);
                string destDirPath = Path.GetDirectoryName(path);
                if (!String.IsNullOrEmpty(entry.Name))
                {
                    if (!Directory.Exists(destDirPath))
                        Directory.CreateDirectory(destDirPath);
                    if (!String.IsNullOrEmpty(entry.Name))
                        entry.ExtractToFile(path, true);
                }
            }
        }

        /// <summary>
        /// Gathers every problem file before throwing, so the user sees the full list in one
        /// message. GetEntryPath sits outside the try, so a bad entry path throws at once instead
        /// of being listed.
        /// </summary>
        private static void CheckFilesAreWritable(ZipArchive zip, string dir)
        {
            var locked_files = new List<string>();
            foreach (var entry in zip.Entries)
            {
                if (!String.IsNullOrEmpty(entry.Name))
                {

                    var path = GetEntryPath(dir, entry);
                    try
                    {
                        // Only existing files are tested, since new files cannot be locked. Errors
                        // other than the lock test, such as access denied from File.Open, are
                        // caught below and listed with their own message.
                        if (File.Exists(path) && !Directory.Exists(path) && IsFileLocked(path))
                            throw new Exception("Plik jest zablokowany");
                    }
                    catch (Exception ex)
                    {
                        locked_files.Add(path + ": " + ex.Message);
                    }
                }
            }
            if (locked_files.Any())
                throw new Exception("Nie można uzyskać dostępu do plików:\r\n\t" + String.Join("\r\n\t", locked_files) + ".\r\nZamknij wszystkie procesy skojarzone z produktem.");
        }

        /// <summary>
        /// Resolves an entry against dir and rejects any result outside it. Example: entry "..\x"
        /// under C:\P resolves to C:\x and throws. The appended separator stops C:\P from
        /// prefix-matching C:\P2.
        /// </summary>
        private static string GetEntryPath(string dir, ZipArchiveEntry entry)
        {
            string base_dir = Path.GetFullPath(dir);
            if (!base_dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                base_dir += Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(Path.Combine(base_dir, entry.FullName));
            if (!path.StartsWith(base_dir, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Nieprawidłowa ścieżka pliku w archiwum: '" + entry.FullName + "'");
            return path;
        }

        private static bool IsFileLocked(string filePath)
        {
            try
            {
                // File.Open with only a mode asks for read-write access with no sharing, so any
                // other open handle makes it fail.
                using (File.Open(filePath, FileMode.Open)) { }
            }
            catch (IOException e)
            {
                // Keeps only the low 16 bits of the HRESULT. Example: 0x80070020 masks to 0x20,
                // which is 32. Any other IOException counts as not locked.
                int errorCode = Marshal.GetHRForException(e) & ((1 << 16) - 1);

                return errorCode == 32 || errorCode == 33;
            }

            return false;
        }

        /// <summary>
        /// Kills each listed image and returns only those that were running. If a kill throws, the
        /// processes already killed are restarted before the exception is rethrown.
        /// </summary>
        private static IEnumerable<SolvonixProduct.ProductProcess> StopProcessess(SolvonixProduct.ProductProcess[] processes_to_restart)
        {
            List<SolvonixProduct.ProductProcess> list = new List<SolvonixProduct.ProductProcess>();
            Progress("Zatrzymywanie procesów: " + String.Join<SolvonixProduct.ProductProcess>(", ", processes_to_restart));
            try
            {
                foreach (SolvonixProduct.ProductProcess process in processes_to_restart)
                    if (KillProcess(process.image_name))
                        list.Add(process);
            }
            catch
            {
                if (list.Any()) StartProcesses(list);
                throw;
            }

            return list;
        }

        /// <summary>
        /// Same contract as the process overload. It returns the services that were actually
        /// stopped and restarts them if a later stop throws.
        /// </summary>
        private static IEnumerable<string> StopServices(string[] services_to_stop)
        {
            List<string> list = new List<string>();
            Progress("Zatrzymywanie usług: " + String.Join(", ", services_to_stop));
            try
            {
                foreach (string service_name in services_to_stop)
                    if (KillService(service_name))
                        list.Add(service_name);
            }
            catch
            {
                if (list.Any()) StartServices(list);
                throw;
            }

            return list;
        }

        /// <summary>
        /// StartService catches its own errors, so one failing service does not prevent the rest
        /// from starting.
        /// </summary>
        private static void StartServices(IEnumerable<string> services_to_start)
        {
            Progress("Uruchamianie usług: " + String.Join(", ", services_to_start));
            foreach (string service_name in services_to_start)
                StartService(service_name);
        }

        private static void StartProcesses(IEnumerable<SolvonixProduct.ProductProcess> processes_to_start)
        {
            Progress("Uruchamianie procesów: " + String.Join(", ", processes_to_start));
            foreach (SolvonixProduct.ProductProcess process in processes_to_start)
                StartProcess(process);
        }

        /// <summary>
        /// Uses only the file name from process.path and starts it from GetRootDir. Example: a path
        /// under &lt;install&gt;\.VelneBexTemp-1\App.exe relaunches &lt;install&gt;\App.exe.
        /// </summary>
        private static void StartProcess(SolvonixProduct.ProductProcess process)
        {
            try
            {
                string path = Path.Combine(GetRootDir(), Path.GetFileName(process.path));
                Process pgm = new Process();
                pgm.StartInfo = new ProcessStartInfo();
                pgm.StartInfo.FileName = path;
                pgm.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
                pgm.Start();
            }
            catch (Exception ex)
            {
                Progress("OSTRZEŻENIE: Uruchamianie procesu '" + process.path + "' nie powiodło się: " + ex.Message);
            }
        }

        private static void StartService(string service_name)
        {
            try
            {
                using (ServiceController service = new ServiceController())
                {
                    service.ServiceName = service_name;

                    // Starts the service only when its status reports Stopped. WaitForStatus has
                    // no timeout and blocks until the service is running.
                    if (service.Status.HasFlag(ServiceControllerStatus.Stopped))
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running);
                    }
                }
            }
            catch (Exception ex)
            {
                Progress("OSTRZEŻENIE: Uruchamianie usługi '" + service_name + "' nie powiodło się: " + ex.Message);
            }
        }

        /// <summary>
        /// Overload for the helper tools. It does not track what it stopped, and a KillProcess
        /// exception propagates to GetUpdate.
        /// </summary>
        private static void StopProcessess(string[] processes_to_stop)
        {
            Progress("Zatrzymywanie procesów: " + String.Join(", ", processes_to_stop));
            foreach (string process_name in processes_to_stop)
                KillProcess(process_name);
        }

        /// <summary>
        /// The name must include ".exe". Lookup uses the name without the extension, and matches
        /// are confirmed by a case-insensitive comparison. Example: "LogViewer.exe" looks up
        /// "LogViewer" and compares "LogViewer.exe". It returns true when any match was killed.
        /// </summary>
        private static bool KillProcess(string process_name)
        {
            try
            {
                bool found = false;
                Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(process_name));

                foreach (var process in processes)
                {
                    if (String.Compare(process.ProcessName + ".exe", process_name, true) == 0)
                    {
                        // Waits for each process to exit so that its files are released before
                        // extraction.
                        process.Kill();
                        process.WaitForExit();
                        found = true;
                    }
                }

                return found;
            }
            catch (Exception ex)
            {
                throw new Exception("Zatrzymywanie procesu '" + process_name + "' nie powiodło się: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Stops every running service whose name matches case-insensitively and waits for each to
        /// report Stopped. It returns whether any was stopped, and any failure is rewrapped with
        /// the service name.
        /// </summary>
        private static bool KillService(string service_name)
        {
            bool found = false;
            try
            {
                // Pobierz wszystkie usługi o podanej nazwie
                foreach (var service in ServiceController.GetServices().Where(s => String.Compare(s.ServiceName, service_name, true) == 0))
                {
                    if (service.Status.HasFlag(ServiceControllerStatus.Running))
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped);
                        found = true;
                    }
                }

                return found;
            }
            catch (Exception ex)
            {
                throw new Exception("Zatrzymywanie usługi '" + service_name + "' nie powiodło się: " + ex.Message, ex);
            }
            finally {
                // Upewnij się, że plik exe nie jest uruchomiony po zatrzymaniu usługi
                foreach(var process in Process.GetProcessesByName(service_name))
                {
                    try
                    {
                        process.Kill();
                    }
                    catch { }
                    finally
                    {
                        found = true;
                    }
                }

            }
        }

        /// <summary>
        /// Writes the package into the file created by Path.GetTempFileName, overwriting it. TLS
        /// failures are reported the same way as in the update check.
        /// </summary>
        private static async Task DownloadFileAsync(UpdateDetails updateDetails, string tmp_zip)
        {
            try
            {

                using (WebClient client = new WebClient())
                {
                    await client.DownloadFileTaskAsync(new Uri(updateDetails.downloadUrl), tmp_zip);
                    return;
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(AuthenticationException))
                    throw new Exception("Nie można ustanowić bezpiecznego połączenia z serwerem aktualizacji: '" + ex.Message + "'\r\n'" + ex.InnerException.Message + "'");
                throw new Exception("Wystąpił problem podczas pobierania aktualizacji: '" + ex.Message + "'", ex);
            }

        }

        /// <summary>
        /// Tries the ProductName values in declaration order and picks the first whose
        /// "&lt;name&gt;.exe" exists in root_dir. It throws when none is found.
        /// </summary>
        public static SolvonixProduct IdentifyProduct(string root_dir)
        {
            if (root_dir == null)
                root_dir = GetAssemblyDir();

            foreach (ProductName product in Enum.GetValues(typeof(ProductName)))
            {
                string executable = Path.Combine(root_dir, String.Format("{0:G}.exe", product));
                if (File.Exists(executable))
                    return GetProductInfo(product, executable);
            }

            throw new Exception("Nie udało się pobrać informacji o produkcie. Czy uruchamiasz Aktualizatora z właściwego katalogu?");
        }

        /// <summary>
        /// Reads the file version, last-write time and beta flag from the executable, then fills in
        /// the processes and services to restart for each product. Process paths use the entry
        /// assembly's directory, but StartProcess keeps only their file names.
        /// </summary>
        private static SolvonixProduct GetProductInfo(ProductName product_name, string path)
        {
            Version version = null;
            DateTime? ts = null;
            string exe_dir = GetAssemblyDir();
            bool is_beta = false;

            try
            {
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(path);
                ts = File.GetLastWriteTime(path);
                string strFileVersion = fileVersion.FileVersion;
                // Beta requires the LegalTrademarks field to be exactly "Beta". Anything else,
                // including null, means a stable build.
                is_beta = fileVersion.LegalTrademarks == "Beta";
                // Version.Parse throws on a missing or non-numeric FileVersion, and that error is
                // wrapped with the version-read message.
                version = Version.Parse(strFileVersion);
            }
            catch (Exception ex)
            {
                throw new Exception("Nie udało się pobrać informacji o wersji produktu: '" + ex.Message + "'", ex);
            }

            SolvonixProduct product = new SolvonixProduct()
            {
                current_version = version,
                fix_dir_permissions = true,
                processes_to_stop = new string[] { "DiagTool.exe", "APWDiagTool.exe", "LogViewer.exe" },
                is_beta = is_beta,
                ts = ts
            };

            // Each case lists the processes and services to restart. Any enum value without a case
            // falls to the default branch and fails identification.
            switch (product_name)
            {
                case ProductName.SubSync2:
                    product.name = ProductName.SubSync2;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] {
                        new SolvonixProduct.ProductProcess(ProductName.SubSync2.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.SubSync2.ToString("G") + ".exe")),
                        new SolvonixProduct.ProductProcess("UserConsole.exe", Path.Combine(exe_dir, "UserConsole.exe")) };
                    product.services_to_restart = new string[] { "SubSyncService" };
                    break;

                case ProductName.WfSync:
                    product.name = ProductName.WfSync;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] { 
                        new SolvonixProduct.ProductProcess(ProductName.WfSync.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.WfSync.ToString("G") + ".exe")),
                        new SolvonixProduct.ProductProcess("UserConsole.exe", Path.Combine(exe_dir, "UserConsole.exe")) };
                    product.services_to_restart = new string[] { ProductName.WfSync.ToString("G") + "Service" };
                    break;

                // This product has no service to restart, so services_to_restart stays unset and
                // GetUpdate's null check skips it.
                case ProductName.SymSync:
                    product.name = ProductName.SymSync;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] { 
                        new SolvonixProduct.ProductProcess(ProductName.SymSync.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.SymSync.ToString("G") + ".exe")) };
                    break;

                case ProductName.SymSyncPro:
                    product.name = ProductName.SymSyncPro;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] {
                        new SolvonixProduct.ProductProcess(ProductName.SymSyncPro.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.SymSyncPro.ToString("G") + ".exe")),
                        new SolvonixProduct.ProductProcess("UserConsole.exe", Path.Combine(exe_dir, "UserConsole.exe")) };
                    product.services_to_restart = new string[] { ProductName.SymSyncPro.ToString("G") + "Service" };
                    break;

                case ProductName.AllegroPriceWars:
                    product.name = ProductName.AllegroPriceWars;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] { 
                        new SolvonixProduct.ProductProcess(ProductName.AllegroPriceWars.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.AllegroPriceWars.ToString("G") + ".exe"))};
                    product.services_to_restart = new string[] { "APWService" };
                    break;

                case ProductName.PriceWizard:
                    product.name = ProductName.PriceWizard;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] {
                        new SolvonixProduct.ProductProcess(ProductName.PriceWizard.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.PriceWizard.ToString("G") + ".exe")) };
                    product.services_to_restart = new string[] { ProductName.PriceWizard.ToString("G") + "Service" };
                    break;

                case ProductName.OpSync:
                    product.name = ProductName.OpSync;
                    product.processes_to_restart = new SolvonixProduct.ProductProcess[] {
                        new SolvonixProduct.ProductProcess(ProductName.OpSync.ToString("G") + ".exe", Path.Combine(exe_dir, ProductName.OpSync.ToString("G") + ".exe")),
                        new SolvonixProduct.ProductProcess("UserConsole.exe", Path.Combine(exe_dir, "UserConsole.exe")) };
                    product.services_to_restart = new string[] { ProductName.OpSync.ToString("G") + "Service" };
                    break;

                default:
                    throw new Exception(String.Format("Nie udało się pobrać informacji o produkcie '{0:G}'", product_name));
            }

            return product;
        }

        /// <summary>
        /// Uses the entry assembly, so paths follow the process's main executable, not the assembly
        /// that contains this class.
        /// </summary>
        static string GetAssemblyLocation() { return Assembly.GetEntryAssembly().Location; }
        static string GetAssemblyDir() { return Path.GetDirectoryName(GetAssemblyLocation()); }
    }
}
