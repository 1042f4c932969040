/*
 * Embeds a form into the Windows desktop behind the icons, then answers questions about focus and
 * clicks for that host window. Attach finds Progman, messages it, and searches the top-level
 * windows for the WorkerW to use. It makes the form a child of that WorkerW, sizes it to one
 * screen and returns the WorkerW handle. That handle is what IsDesktopForeground and
 * IsEmptyDesktop take as their wallpaper argument. IsEmptyDesktop combines the window under a
 * point, its class name and, for the icon list view, the accessibility role at that point.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Accessibility;

namespace SchoolApp;

internal static class DesktopShell
{
    [DllImport("user32.dll")]
    private static extern bool EnumWindows(EnumWindowsProc proc, IntPtr param);
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    internal static extern IntPtr FindWindow(string cls, string? title);
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    internal static extern IntPtr FindWindowEx(IntPtr parent, IntPtr after, string cls, string? title);
    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr SetParent(IntPtr child, IntPtr parent);
    [DllImport("user32.dll")]
    internal static extern IntPtr GetParent(IntPtr window);
    [DllImport("user32.dll")]
    internal static extern bool IsWindow(IntPtr window);
    [DllImport("user32.dll")]
    internal static extern IntPtr GetForegroundWindow();
    [DllImport("user32.dll")]
    private static extern IntPtr GetAncestor(IntPtr window, uint flags);
    [DllImport("user32.dll")]
    private static extern IntPtr SendMessageTimeout(IntPtr hwnd, uint msg, IntPtr w, IntPtr l, uint flags, uint timeout, out IntPtr result);
    [DllImport("user32.dll", EntryPoint = "GetWindowLongW")]
    private static extern int GetWindowLong(IntPtr hwnd, int index);
    [DllImport("user32.dll", EntryPoint = "SetWindowLongW")]
    private static extern int SetWindowLong(IntPtr hwnd, int index, int value);
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hwnd, IntPtr after, int x, int y, int w, int h, uint flags);
    [DllImport("user32.dll")]
    private static extern int MapWindowPoints(IntPtr from, IntPtr to, ref Point point, uint count);
    [DllImport("user32.dll")]
    private static extern IntPtr WindowFromPoint(Point point);
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetClassName(IntPtr window, StringBuilder name, int max);
    [DllImport("user32.dll")]
    internal static extern short GetAsyncKeyState(int key);
    [DllImport("oleacc.dll")]
    private static extern int AccessibleObjectFromPoint(Point point, [MarshalAs(UnmanagedType.Interface)] out IAccessible accessible, [MarshalAs(UnmanagedType.Struct)] out object child);
    /// <summary>
    /// Callback for EnumWindows; returning false stops the enumeration early.
    /// </summary>
    internal delegate bool EnumWindowsProc(IntPtr window, IntPtr param);

    // Keep widget on the interactive desktop layer while preserving taskbar/other shell behavior.
    internal static IntPtr Attach(Form form, Screen screen)
    {
        var progman = FindWindow("Progman", null);
        if (progman == IntPtr.Zero) throw new InvalidOperationException("Windows desktop is unavailable.");
        // The call waits at most 1000 ms, so an unresponsive shell cannot stall attachment; its
        // result is ignored.
        SendMessageTimeout(progman, 0x052C, IntPtr.Zero, IntPtr.Zero, 0x0002, 1000, out _);
        IntPtr worker = IntPtr.Zero;
        // When a top-level window hosts SHELLDLL_DefView, the WorkerW that follows it among the
        // top-level windows is taken, and the callback then returns false to end the scan.
        EnumWindows((top, _) =>
        {
            if (FindWindowEx(top, IntPtr.Zero, "SHELLDLL_DefView", null) != IntPtr.Zero)
                worker = FindWindowEx(IntPtr.Zero, top, "WorkerW", null);
            return worker == IntPtr.Zero;
        }, IntPtr.Zero);
        // Fallback: a WorkerW nested directly under Progman.
        if (worker == IntPtr.Zero) worker = FindWindowEx(progman, IntPtr.Zero, "WorkerW", null);
        if (worker == IntPtr.Zero) throw new InvalidOperationException("Windows did not provide a wallpaper surface. Open the timetable preview from the tray instead.");
        // Clearing the popup style and setting the child style lets the form behave as a child of
        // the WorkerW, with coordinates relative to it.
        const int popup = unchecked((int)0x80000000), child = 0x40000000, showNoActivate = 0x0050, styleIndex = -16;
        var style = GetWindowLong(form.Handle, styleIndex);
        SetWindowLong(form.Handle, styleIndex, (style & ~popup) | child);
        SetParent(form.Handle, worker);
        // SetParent's return value is not checked, so success is confirmed by reading the parent
        // back.
        if (GetParent(form.Handle) != worker) throw new InvalidOperationException("Unable to attach timetable to desktop.");
        var location = screen.Bounds.Location;
        // Screen bounds are in screen coordinates and must become WorkerW client coordinates. For
        // example, if the WorkerW origin sits at screen (-1920, 0), a screen at (0, 0) maps to
        // (1920, 0).
        _ = MapWindowPoints(IntPtr.Zero, worker, ref location, 1);
        SetWindowPos(form.Handle, IntPtr.Zero, location.X, location.Y, screen.Bounds.Width, screen.Bounds.Height, showNoActivate);
        return worker;
    }
    internal static bool IsForeground(IntPtr window)
    {
        var foreground = GetForegroundWindow();
        // True when either ancestor lookup of the foreground window yields the given window.
        return GetAncestor(foreground, 2) == window || GetAncestor(foreground, 3) == window;
    }
    internal static bool IsDesktopForeground(IntPtr wallpaper)
    {
        var foreground = GetForegroundWindow();
        // Walks up the parent chain, so focus on the wallpaper or on any window inside it counts.
        for (var owner = foreground; owner != IntPtr.Zero; owner = GetParent(owner))
            if (owner == wallpaper) return true;
        var className = new StringBuilder(128);
        _ = GetClassName(foreground, className, className.Capacity);
        var name = className.ToString();
        // Otherwise the foreground window counts as desktop only by one of these shell class
        // names.
        return name is "Progman" or "WorkerW" or "SHELLDLL_DefView" or "SysListView32";
    }

    // Empty SysListView32/shell body is different from an icon row/cell, so it stays clickable.
    internal static bool IsEmptyDesktop(Point point, IntPtr wallpaper)
    {
        var window = WindowFromPoint(point);
        var className = new StringBuilder(128);
        _ = GetClassName(window, className, className.Capacity);
        var name = className.ToString();
        // A point over the wallpaper or any of its descendants counts as empty desktop, whatever
        // its class.
        for (var current = window; current != IntPtr.Zero; current = GetParent(current)) if (current == wallpaper) return true;
        if (name is not ("SysListView32" or "SHELLDLL_DefView" or "WorkerW" or "Progman")) return false;
        // Progman, WorkerW and SHELLDLL_DefView hits are empty; only the list view needs the finer
        // check by role.
        if (name != "SysListView32") return true;
        IAccessible? accessible = null;
        try
        {
            // A nonzero HRESULT means no accessible object, so the point is treated as occupied.
            if (AccessibleObjectFromPoint(point, out accessible, out var child) != 0) return false;
            var role = Convert.ToInt32(accessible.get_accRole(child));
            // Only these three role values count as empty; any other role returns false.
            return role is 9 or 10 or 33;
        }
        catch
        {
            // Any COM or conversion failure is treated as not empty.
            return false;
        }
        finally
        {
            // Releases the COM wrapper immediately rather than waiting for finalization.
            if (accessible is not null && Marshal.IsComObject(accessible)) Marshal.ReleaseComObject(accessible);
        }
    }
}
