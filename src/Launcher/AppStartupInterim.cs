namespace Launcher
{
    /// <summary>
    /// Interim: until the program's start (app/AppStartup.cs with MainForm) comes into the build, this stands in for
    /// AppStartup.CloseSplash, which ActivationForm calls; there is no splash before then. Deleted when AppStartup joins.
    /// </summary>
    internal static class AppStartup
    {
        public static void CloseSplash()
        {
        }
    }
}
