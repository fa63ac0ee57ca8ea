/*
 * Shows the date of the last backup and runs a new backup on request. The constructor reads the
 * date and the backup directory from ObroRia.VelneBex. The button runs CreateBackup on a
 * BackgroundWorker while the form is disabled and a marquee bar shows. The completion handler
 * re-enables the form, reports success or the error and rescans, so the label and link show the
 * new backup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace VelneBex
{
    public partial class BackupManagerForm : Form
    {
        public BackupManagerForm()
        {
            InitializeComponent();
            ScanBackupDirectory();
        }

        /// <summary>
        /// With no recorded date the label keeps its designer text. The link is shown and clickable
        /// only when the backup directory is non-null and exists on disk.
        /// </summary>
        private void ScanBackupDirectory()
        {
            var lastBackupDate = ObroRia.VelneBex.GetLastBackupDate();
            if (lastBackupDate.HasValue)
            {
                label1.Text = string.Format("Data ostatniej kopii zapasowej: {0}", lastBackupDate);
            }

            string backup_dir = ObroRia.VelneBex.GetBackupDir();
            linkLabel1.Enabled = backup_dir != null && Directory.Exists(backup_dir);
            linkLabel1.Visible = linkLabel1.Enabled;
        }

        private void BackupManagerForm_Load(object sender, EventArgs ea)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs ea)
        {
            try
            {
                Process.Start(ObroRia.VelneBex.GetBackupDir());
            }
            catch (Exception e)
            {
                // Any exception from starting the directory path, including a null path, ends here
                // rather than escaping the handler.
                ErrorBox(e);
            }
        }

        private void ErrorBox(Exception e)
        {
            MessageBox.Show(this, e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            var bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += Bw_backup_DoWork;
            bw.RunWorkerCompleted += Bw_backup_RunWorkerCompleted;
            // Disabling the whole form blocks further clicks until the completion handler
            // re-enables it.
            this.Enabled = false;
            progressBar1.Visible = true;
            bw.RunWorkerAsync();
        }

        private void Bw_backup_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs ea)
        {
            this.Invoke((Action)(() =>
            {
                progressBar1.Visible = false;
                this.Enabled = true;

                // An exception thrown by CreateBackup in DoWork is caught by BackgroundWorker and
                // arrives here as ea.Error.
                if(ea.Error == null)
                {
                    MessageBox.Show(this, "Kopia zapasowa wykonana pomyślnie");
                }
                else
                {
                    ErrorBox(ea.Error);
                }

                ScanBackupDirectory();
            }));
        }

        private void Bw_backup_DoWork(object sender, System.ComponentModel.DoWorkEventArgs ea)
        {
            ObroRia.VelneBex.CreateBackup();
        }
    }
}
