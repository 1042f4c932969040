// Stand-in for the Windows installer that an update downloads and starts, which this machine lacks:
// it records that it ran, with its arguments, in installer.log beside the app's own logs, and exits.
using System;
using System.IO;

var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SchoolApp");
Directory.CreateDirectory(folder);
File.AppendAllText(Path.Combine(folder, "installer.log"),
    $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] Installer stand-in ran with: {string.Join(" ", args)}{Environment.NewLine}");
