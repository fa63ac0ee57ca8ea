/*
 * Checks for product updates and installs them after relaunching itself elevated. Unless the
 * elevated mark is on the command line, the constructor copies the executable and two libraries
 * into a new temporary directory, starts that copy with elevation and ends this process; errors
 * are kept and shown on Load. Load asks ObroRia.VelneBex for stable and beta update details, and
 * the answer decides which buttons and description view appear. Update, repair and beta all go
 * through RunUpdateAsync, which asks about a backup, downloads with a signature prompt callback,
 * then counts down to exit or restores the buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Principal;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Net.Http.Headers;
using System.Diagnostics;

namespace VelneBex
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// CSS inserted into the head of the HTML release notes before the browser control shows
		/// them.
		/// </summary>
		private const string CustomCssStyles = @"
            body {
                font-family: 'Segoe UI', Arial, sans-serif;
                font-size: 10pt;
            }
        ";

		/// <summary>
		/// Set when the elevation relaunch throws in the constructor; Load shows its message and
		/// exits with -1.
		/// </summary>
		private Exception elevated_exception = null;
		private ObroRia.Model.UpdateDetails updateDetails = null;
		private ObroRia.Model.UpdateDetails updateDetails_beta = null;
		bool autostart = false;
		
		private int seconds_autoclose = 5;

		/// <summary>
		/// True when the update has HTML release notes; RunUpdateAsync then swaps the browser back
		/// to the text box so progress lines are visible.
		/// </summary>
		private bool _isHtmlDescriptionExist;

		public MainForm()
		{
			InitializeComponent();
			SetupIcon();

			// Runs before elevation, so each start removes temporary copies left by earlier
			// relaunches.
			TryCleanUpDir();

			try
			{
				string[] args_array = Environment.GetCommandLineArgs();
				if (args_array.Contains(Program.elevated_mark) == false)
				{
					// On success this does not return: it starts the elevated copy and exits, so
					// the non-elevated instance never shows its window.
					ElevateAppFromTemp();
				}
				else
				{
					// The autostart flag is only read in the elevated instance; it gets there
					// because the relaunch passes the original arguments along.
					autostart = args_array.Contains(Program.autostart_mark);
				}
			}
			catch (Exception e)
			{
				elevated_exception = e;
			}

			// Library progress messages may arrive off the UI thread, so the handler marshals
			// through Invoke.
			ObroRia.VelneBex.OnUpdateProgress += VelneBex_OnUpdateProgress;
		}

		private void SetupIcon()
		{
			var cwd = Path.GetDirectoryName(Application.ExecutablePath);
			var price_wizard_exe_path = Path.Combine(cwd, "PriceWizard.exe");
			// Switches to the alternative icon resource only when PriceWizard.exe sits beside the
			// executable.
			if (File.Exists(price_wizard_exe_path))
			{
				this.Icon = VelneBex.Properties.Resources.solvonix;
			}
		}

		private void VelneBex_OnUpdateProgress(object sender, string ea)
		{
			this.Invoke((Action)(() =>
			{
				textBoxDescription.AppendText("\r\n" + ea);
			}));
		}

		private async void MainForm_Load(object sender, EventArgs e)
		{
			if (elevated_exception != null)
			{
				MessageBox.Show(this, elevated_exception.Message, "Błąd");
				Environment.Exit(-1);
			}

			// The check must finish before CheckForUpdatesCompleted reads updateDetails and
			// updateDetails_beta.
			await CheckForUpdatesAsync();
			CheckForUpdatesCompleted();
		}

		private void CheckForUpdatesCompleted()
		{
			this.Invoke((Action)(async () =>
			{
				progressBar1.Visible = false;

				// Null means the check failed or returned nothing; the header and text set by
				// CheckForUpdatesAsync stay.
				if (updateDetails == null)
					return;

				if (updateDetails.IsNewVersion)
				{
					labelHeader.Text = "Dostępna nowa wersja " + updateDetails.version + "!";
					// Setting Text raises TextChanged, which shows the text box, so the HTML
					// branch below has to hide it again afterwards.
					textBoxDescription.Text = "Szczegóły aktualizacji:\r\n" + updateDetails.desc;

					_isHtmlDescriptionExist = !string.IsNullOrWhiteSpace(updateDetails.descriptionHtml);

					if (!_isHtmlDescriptionExist)
					{
						webBrowserDescription.Visible = false;
						textBoxDescription.Visible = true;

					}
					else
					{
						updateDetails.descriptionHtml = VelneBex.Helper.HtmlHelper.AddCssToHtmlHead(updateDetails.descriptionHtml, CustomCssStyles);
						webBrowserDescription.Visible = true;
						textBoxDescription.Visible = false;
						webBrowserDescription.DocumentText = updateDetails.descriptionHtml;
						webBrowserDescription.Navigating += new WebBrowserNavigatingEventHandler(webBrowserDescription_Navigating);
					}
					buttonUpdate.Enabled = true;

					if (autostart)
					{
						// With the autostart flag the update starts without a click, still passing
						// through the backup and antivirus dialogs.
						await RunUpdateAsync();
					}
				}
				else
				{
					labelHeader.Text = "Twoja wersja " + updateDetails.version + " jest aktualna.";
					textBoxDescription.Text = "Aktualizacja Twojego programu nie jest wymagana.";
					buttonUpdate.Enabled = false;
					buttonRepair.Visible = true;
				}

				// The beta button depends only on the beta details, and its caption gets the beta
				// version appended.
				if (updateDetails_beta != null && updateDetails_beta.IsNewVersion)
				{
					buttonGetBeta.Visible = true;
					buttonGetBeta.Text += $" {updateDetails_beta.version}";
				}
			}));
		}

		/// <summary>
		/// Every navigation in the control is cancelled; only absolute http, https and mailto links
		/// are handed to the shell, other schemes do nothing.
		/// </summary>
		private void webBrowserDescription_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			var uri = e.Url;
			if (uri != null && uri.IsAbsoluteUri &&
				(uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
			{
				var url = uri.AbsoluteUri;
				var sInfo = new ProcessStartInfo(url) { UseShellExecute = true };
				Process.Start(sInfo);
			}

			e.Cancel = true;
		}

		private async Task CheckForUpdatesAsync()
		{
			this.Invoke((Action)(() =>
			{
				labelHeader.Text = "Sprawdzanie aktualizacji...";
				textBoxDescription.Text = "";
				buttonRepair.Visible = false;
				buttonUpdate.Enabled = false;
				progressBar1.Visible = true;
			}));

			try
			{
				ObroRia.Model.UpdateResult result = await ObroRia.VelneBex.CheckForUpdatesAsync();
				// A null result leaves both details null, which is then handled like a failed
				// check.
				updateDetails = result?.UpdateDetails;
				updateDetails_beta = result?.UpdateDetailsBetaVersion;
			}
			catch (Exception e)
			{
				// On failure updateDetails keeps its previous value, null on the first check.
				this.Invoke((Action)(() =>
				{
					labelHeader.Text = "Sprawdzanie aktualizacji nie powiodło się";
					textBoxDescription.Text = e.Message;
				}));
			}
		}

		private static void ElevateAppFromTemp()
		{
			// The list starts with the executable path, so the relaunched copy receives it among
			// its arguments.
			var args = Environment.GetCommandLineArgs().ToList();
			if (args.Contains(Program.elevated_mark))
			{
				// If the mark is already present this is the relaunched process, so it throws
				// instead of relaunching again.
				throw new Exception("Podniesienie uprawnień aplikacji nie powiodło się. Proszę uruchomić aplikację z uprawnieniami administracyjnymi.");
			}

			args.Add(Program.elevated_mark);

			// Keys are file names beside the executable, values the names they get in the
			// temporary directory, so the second file is copied under another name.
			var files = new Dictionary<string, string>()
			{
				{ "ObroRia.dll", "ObroRia.dll" },
				{ "Newtonsoft.Json-ns20.dl_", "Newtonsoft.Json.DLL" },
			};

			// First group of a new GUID, eight hex characters, giving each launch its own
			// directory name.
			var unique_key = Guid.NewGuid().ToString().Split('-').First();

			var assemblyFile = Assembly.GetEntryAssembly().Location;
			var assemblyTempFile = MakeTempPath(assemblyFile, assemblyFile, unique_key);
			File.Copy(assemblyFile, assemblyTempFile, true);

			foreach (KeyValuePair<string, string> pair in files)
			{
				var original_file_name = Path.Combine(GetCwd(), pair.Key);
				var dest_file_name = MakeTempPath(original_file_name, pair.Value, unique_key);
				File.Copy(original_file_name, dest_file_name, true);
			}

			// The runas verb makes Windows ask for elevation; after a 1 s pause this instance
			// exits with code 1.
			RunAsElevated(@assemblyTempFile, string.Join(" ", args));

			Thread.Sleep(1000);
			Environment.Exit(1);
		}

		private static String MakeTempPath(string original_file_name, string dest_file_name, string unique_key)
		{
			// For example original "D:\App\x.exe", dest "y.dll" and key "1a2b3c4d" give
			// "D:\App\.VelneBexTemp-1a2b3c4d\y.dll"; the directory is created on first use and
			// reused for the other files.
			var path = Path.Combine(Path.GetDirectoryName(original_file_name), ".VelneBexTemp-" + unique_key);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return Path.Combine(path, Path.GetFileName(dest_file_name));
		}

		private static void TryCleanUpDir()
		{
			try
			{
				string cwd = GetCwd();
				if (string.IsNullOrWhiteSpace(cwd) || !Directory.Exists(cwd))
				{
					return;
				}

				string searchPattern = ".VelneBexTemp-*";

				// Only directories directly under the executable's directory are matched; each
				// delete failure, such as a copy still in use, is ignored separately.
				string[] directories = Directory.GetDirectories(cwd, searchPattern, SearchOption.TopDirectoryOnly);

				foreach (var directory in directories)
				{
					try
					{
						if (Directory.Exists(directory))
						{
							Directory.Delete(directory, recursive: true);
						}
					}
					catch
					{
						// ignored
					}
				}
			}
			catch
			{
				// ignored
			}
		}

		private static string GetCwd()
		{
			return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
		}

		private static Process RunAsElevated(string path, string args = "", bool UseShellExecute = true)
		{
			// Output redirection is requested only when shell execute is off, since redirection
			// needs UseShellExecute false.
			return Process.Start(new ProcessStartInfo(path)
			{
				UseShellExecute = UseShellExecute,
				Verb = "runas",
				Arguments = args,
				RedirectStandardError = !UseShellExecute,
				RedirectStandardOutput = !UseShellExecute,
			});
		}

		private async void buttonUpdate_Click(object sender, EventArgs e)
		{
			await RunUpdateAsync();
		}

		private async void buttonRepair_Click(object sender, EventArgs e)
		{
			await RunUpdateAsync();
		}

		private async Task RunUpdateAsync()
		{
			await RunUpdateAsync(false);
		}

		private async Task RunUpdateAsync(bool beta)
		{
			// Yes backs up first, No continues without a backup, Cancel stops before anything
			// else.
			var createBackup = MessageBox.Show(this, "Zalecane jest wykonanie kopii zapasowej plików przed aktualizacją.\r\nCzy wykonać kopię zapasową teraz?", "Kopia zapasowa", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
			var update = new UpdateParams()
			{
				update_details = beta ? updateDetails_beta : updateDetails,
				create_backup = createBackup == DialogResult.Yes,
			};

			if (createBackup == DialogResult.Cancel)
				return;

			// The chosen details must exist; otherwise it returns silently after the backup
			// question.
			if (beta)
			{
				if (updateDetails_beta == null)
					return;
			}
			else
			{
				if (updateDetails == null)
					return;
			}

			var res = MessageBox.Show(this, "Na czas wykonywania aktualizacji zalecamy wyłączenie oprogramowania antywirusowego, w szczególności firm COMODO i AVAST.\r\nOprogramowanie to może spowodować przerwanie lub częściowe wycofanie aktualizacji.\r\nKliknij OK aby kontynuować lub Anuluj aby przerwać", "Program antywirusowy", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
			if (res != DialogResult.OK)
				return;

			var res2 = await RunUpdateAsync(update);

			RunUpdateCompleted(res2);
		}

		private void RunUpdateCompleted(bool updateResult)
		{
			// In autostart mode the form closes whatever the outcome. On success the buttons are
			// disabled and a countdown starts; on failure update is re-enabled for a new version,
			// otherwise repair is offered again.
			this.Invoke((Action)(() =>
			{
				if (autostart)
				{
					this.Close();
					return;
				}

				progressBar1.Visible = false;

				if (updateResult)
				{
					buttonUpdate.Enabled = false;
					buttonRepair.Enabled = false;
					buttonGetBeta.Enabled = false;
					labelHeader.Text = "Aktualizacja zakończona!"; ;
					labelHeader.ForeColor = System.Drawing.Color.DarkGreen;

					DelayedClose();
				}
				else
				{
					if (updateDetails.IsNewVersion)
					{
						buttonUpdate.Enabled = true;
					}
					else
					{
						buttonUpdate.Enabled = false;
						buttonRepair.Visible = true;
						buttonRepair.Enabled = true;
					}
				}
			}));
		}

		private async Task<bool> RunUpdateAsync(UpdateParams update)
		{
			this.Invoke((Action)(() =>
			{
				textBoxDescription.Text = "Pobieranie aktualizacji " + update.update_details.version;
				buttonRepair.Enabled = false;
				buttonUpdate.Enabled = false;
				buttonGetBeta.Enabled = false;
				progressBar1.Visible = true;

				if (_isHtmlDescriptionExist)
				{
					webBrowserDescription.Visible = false;
					textBoxDescription.Visible = true;
				}
			}));

			string appPath = GetCwd();
			// When running from a temporary copy the update targets its parent, e.g.
			// "D:\App\.VelneBexTemp-1a2b3c4d" becomes "D:\App".
			if (appPath.Contains(".VelneBexTemp-"))
			{
				appPath = Path.GetFullPath(Path.Combine(appPath, ".."));
			}

			try
			{
				if (update.create_backup)
				{
					// The backup runs before the download; an exception here skips the update and
					// lands in the catch below.
					ObroRia.VelneBex.CreateBackup(appPath);
				}

				// The callback asks the user on the UI thread about a signature that could not be
				// verified. The default button is No and _result starts as Abort, so only an
				// explicit Yes returns true.
				bool res = await ObroRia.VelneBex.GetUpdate(update.update_details, appPath, () =>
				{
					DialogResult _result = DialogResult.Abort;

					this.Invoke((Action)(() =>
					{
						_result = MessageBox.Show(
							this,
							"Nie udało się zweryfikować podpisu cyfrowego pliku aktualizacji.\r\nPlik lub jego sygnatura mogły zostać zmodyfikowane, uszkodzone albo nie pochodzą od zaufanego wystawcy.\r\nZalecamy kontakt z producentem oprogramowania w celu wyjaśnienia problemu.\r\n\r\nJeśli mimo to chcesz kontynuować aktualizację, wybierz \"Tak\".",
							"Weryfikacja podpisu cyfrowego",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button2);
					}));

					return _result == DialogResult.Yes;
				});

				// False from GetUpdate is reported as an aborted update and passed on unchanged to
				// the caller.
				if (!res)
					VelneBex_OnUpdateProgress(this, "Przerwano aktualizację.");
				else
					VelneBex_OnUpdateProgress(this, "Aktualizacja zakończona pomyślnie!");

				return res;
			}
			catch (Exception e)
			{
				// Exceptions end as false, so RunUpdateCompleted restores the buttons.
				this.Invoke((Action)(() =>
				{
					textBoxDescription.AppendText("Aktualizacja nie powiodła się: " + e.Message);
					VelneBex_OnUpdateProgress(this, "Aktualizacja zakończona błędem");
				}));
				return false; ;
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs ea)
		{
			// Runs whenever the form closes, including Application.Exit from the countdown and the
			// autostart close.
			TryCleanUpDirAfterExit();
		}

		private static void TryCleanUpDirAfterExit()
		{
			try
			{
				// The script waits 3 seconds, then force-deletes VelneBex_*.exe in the
				// executable's directory, giving this process time to exit first; it runs hidden
				// and failures are ignored.
				string script_path = Path.GetTempFileName() + ".cmd";
				File.WriteAllText(script_path, "@echo off\r\ntimeout 3\r\ndel VelneBex_*.exe /f\r\n");
				Process p = new Process();
				p.StartInfo = new ProcessStartInfo();
				p.StartInfo.WorkingDirectory = GetCwd();
				p.StartInfo.CreateNoWindow = true;
				p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				p.StartInfo.FileName = script_path;
				p.Start();
			}
			catch
			{
				// ignored
			}
		}

		private void DelayedClose()
		{
			seconds_autoclose = 5;
			buttonUpdate.Text = $"Zamykanie za {seconds_autoclose} ...";

			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 1000;
			t.Tick += T_Tick;
			t.Start();
		}

		private void T_Tick(object sender, EventArgs e)
		{
			// Starting from 5, the ticks show 4, 3, 2, 1 and the fifth tick, about 5 s after the
			// start, exits the application.
			seconds_autoclose--;
			if (seconds_autoclose <= 0)
			{
				Application.Exit();
			}
			else
			{
				this.BeginInvoke((Action) (() =>
				{
					buttonUpdate.Text = $"Zamykanie za {seconds_autoclose} ...";
				}));
			}
		}

		private async void buttonGetBeta_Click(object sender, EventArgs e)
		{
			const string message = "Wersja 'Beta' jest wersją rozwojową produktu. Może zawierać ona funkcjonalności, które nie znajdą się w wersji finalnej, lub błędy które będą sukcesywnie usuwane." +
				"\r\nWykaz zmian:\r\n" + "{DES}" +
				"\r\nCzy kontynuować instalację?";
			// The {DES} placeholder is replaced by the beta change list before the confirmation is
			// shown.
			var res = MessageBox.Show(this, message.Replace("{DES}", updateDetails_beta.desc), "Potwierdzenie", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (res == DialogResult.OK)
			{
				await RunUpdateAsync(true);
			}
		}

		private void textBoxDescription_TextChanged(object sender, EventArgs e)
		{
			// Any text change, including appended progress lines, brings the text box into view.
			textBoxDescription.Visible = true;
		}
	}

	/// <summary>
	/// Carries the chosen update details and the backup choice from the dialogs to the download
	/// step.
	/// </summary>
	internal class UpdateParams
	{
		public ObroRia.Model.UpdateDetails update_details { get; set; }
		public bool create_backup { get; set; }
	}
}
