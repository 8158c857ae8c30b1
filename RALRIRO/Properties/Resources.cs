namespace RALRIRO.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>The images the designer code takes from the project's resources (Resources.resx).</summary>
    internal static class Resources
    {
        static readonly ResourceManager resourceMan = new ResourceManager("RALRIRO.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap right { get { return (Bitmap)resourceMan.GetObject("right"); } }
        internal static Bitmap Current { get { return (Bitmap)resourceMan.GetObject("Current"); } }
        internal static Bitmap warning2 { get { return (Bitmap)resourceMan.GetObject("warning2"); } }
    }
}
