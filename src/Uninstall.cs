/*
 * Confirms the uninstall unless silent, checks that Update.exe and current\Snapsave.exe sit beside
 * this launcher, then starts Update.exe in uninstall mode without waiting for it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
internal static class Uninstall {
    private const string Title = "卸载秒存 Snapsave";
    [STAThread]
    private static int Main(string[] args) {
        Application.EnableVisualStyles();
        // Silent mode needs this flag as the only argument; any extra argument brings the dialogs
        // back.
        bool silent = args.Length == 1 && args[0] == "--silent";
        // The No button is the default, and declining returns 0, the same as success.
        if (!silent && MessageBox.Show("确定卸载秒存吗？用户设置和授权会保留。", Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return 0;
        try {
            string root = Path.GetDirectoryName(Application.ExecutablePath);
            string update = Path.Combine(root, "Update.exe");
            if (!File.Exists(update) || !File.Exists(Path.Combine(root, "current", "Snapsave.exe"))) throw new IOException("请从秒存的安装文件夹运行卸载程序。");
            ProcessStartInfo info = new ProcessStartInfo(update, silent ? "--uninstall --silent" : "--uninstall");
            info.UseShellExecute = false;
            // Runs from the parent of the install folder, one level above root.
            info.WorkingDirectory = Path.GetDirectoryName(root);
            // Only the start is awaited, so 0 means the tool launched, not that removal finished.
            using (Process.Start(info)) {}
            return 0;
        } catch (Exception ex) {
            if (!silent) MessageBox.Show(ex.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
