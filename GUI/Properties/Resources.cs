using System.Drawing;

namespace GUI.Properties
{
    /// <summary>
    /// Images of the Edit and Delete grid columns, embedded in GUI.exe from GUI/Resources.
    /// Both are blank (transparent) placeholders: the art is missing.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap edit
        {
            get { return LoadImage("edit.png"); }
        }

        internal static Bitmap delete
        {
            get { return LoadImage("delete.png"); }
        }

        private static Bitmap LoadImage(string fileName)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("GUI.Resources." + fileName));
        }
    }
}
