// Stand-in for System.Drawing.Text.PrivateFontCollection: with Mono's libgdiplus (6.1, pango) a font of a private
// collection draws empty boxes and Font.Height throws FontFamilyNotFound, so a button that uses it cannot paint.
// This stand-in reads the family name of the file through the real collection and hands out the installed family of
// that name (the program's placeholder fonts are DejaVu Sans, installed with fonts-dejavu-core).
using System.Collections.Generic;

namespace System.Drawing.Text
{
    public sealed class PrivateFontCollection : IDisposable
    {
        private static readonly Type RealType = typeof(InstalledFontCollection).Assembly.GetType("System.Drawing.Text.PrivateFontCollection");
        private readonly List<string> names = new List<string>();

        public void AddFontFile(string filename)
        {
            using (var real = (IDisposable)Activator.CreateInstance(RealType))
            {
                try
                {
                    RealType.GetMethod("AddFontFile").Invoke(real, new object[] { filename });
                }
                catch (Reflection.TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                foreach (FontFamily family in (FontFamily[])RealType.GetProperty("Families").GetValue(real))
                    names.Add(family.Name);
            }
        }

        public FontFamily[] Families
        {
            get { return names.ConvertAll(name => new FontFamily(name)).ToArray(); }
        }

        public void Dispose()
        {
        }
    }
}
