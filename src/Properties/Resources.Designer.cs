namespace Wiegand_Monitor.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Properties/Resources.resx: the images of the format buttons.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Wiegand_Monitor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap record1
        {
            get { return (Bitmap)ResourceManager.GetObject("record1"); }
        }

        internal static Bitmap record2
        {
            get { return (Bitmap)ResourceManager.GetObject("record2"); }
        }

        internal static Bitmap record3
        {
            get { return (Bitmap)ResourceManager.GetObject("record3"); }
        }
    }
}
