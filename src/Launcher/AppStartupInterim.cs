namespace Launcher
{
    /// <summary>
    /// Interim: until the program's start (app/AppStartup.cs with MainForm) comes into the build, this stands in for
    /// AppStartup.CloseSplash, which ActivationForm calls (there is no splash before then), and AppStartup.MainWindow,
    /// the MDI parent that list screens give the screens they open (none yet: they open on their own).
    /// Deleted when AppStartup joins.
    /// </summary>
    internal static class AppStartup
    {
        public static System.Windows.Forms.Form MainWindow;

        public static void CloseSplash()
        {
        }

        /// <summary>
        /// MainSettingsForm calls MainWindow.SetBackground() when it closes; until MainForm joins, this paints the saved
        /// background colour on the main window's MDI area, as MainForm.SetBackground does.
        /// </summary>
        public static void SetBackground(this System.Windows.Forms.Form window)
        {
            if (window == null) return;
            foreach (System.Windows.Forms.Control c in window.Controls)
                if (c is System.Windows.Forms.MdiClient) c.BackColor = ValdaLor.Code.Utils.DisplayData.BackgroundColor;
        }
    }
}
