/*
 * Returns the font data embedded in the assembly. Each property access reads the manifest resource
 * again into a new byte array, and all three properties read the same resource name.
 */
using System.IO;
using System.Reflection;

namespace ValdaLor.Sources
{
    /// <summary>
    /// فونت‌های برنامه در منابع (به جای فونت‌های اصلی یک فونت آزاد: DejaVu Sans)
    /// </summary>
    internal static class MainResource
    {
        public static byte[] YekanFontData { get { return Read("Fonts.B_Yekan.ttf"); } }
        public static byte[] YekanEnFontData { get { return Read("Fonts.B_Yekan.ttf"); } }
        public static byte[] B_Koodak { get { return Read("Fonts.B_Yekan.ttf"); } }

        private static byte[] Read(string name)
        {
            // GetManifestResourceStream returns null when no resource has that name, and the
            // CopyTo call then throws.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
