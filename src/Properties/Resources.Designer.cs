namespace PowerAmpDemoNS.Properties
{
    /// <summary>
    /// Strongly typed access to the pictures in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("PowerAmpDemoNS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Capture
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("Capture");
            }
        }
    }
}
