/*
 * Looks up localized strings and objects in the assembly's embedded resources for a culture chosen
 * by a Windows locale ID. Each constructor and InitClassMembers set the locale, the culture and
 * the resource manager, and every lookup passes that culture so that missing entries fall back
 * through parent cultures.
 */
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;


namespace OSIsoft.PIDataLink.Resources
{
    [ClassInterface(ClassInterfaceType.None)]
    public class Resource : IResource
    {
        private int m_LCID;
        private CultureInfo ci;
        private ResourceManager rm;

        public Resource()
        {
            this.m_LCID = 1033;
            this.ci = new CultureInfo(this.m_LCID);
            this.rm = new ResourceManager("OSIsoft.PIDataLink.Resources.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        public Resource(int LCID)
        {
            this.m_LCID = LCID;
            this.ci = new CultureInfo(this.m_LCID);
            this.rm = new ResourceManager("OSIsoft.PIDataLink.Resources.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// An unsupported LCID makes the CultureInfo constructor throw after m_LCID has already
        /// changed.
        /// </summary>
        public void InitClassMembers(int LCID)
        {
            this.m_LCID = LCID;
            this.ci = new CultureInfo(this.m_LCID);
            this.rm = new ResourceManager("OSIsoft.PIDataLink.Resources.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        public string GetCultureName()
        {

            string cultureName = this.ci.TwoLetterISOLanguageName;

            // For Chinese the parent culture's full name is returned instead of the bare "zh"
            // code.
            if (cultureName == "zh")
                cultureName = this.ci.Parent.Name;

            return cultureName;

        }

        public string pidl_getresstring(string resID)
        {
            // Returns null when resID is found in neither this culture nor its fallbacks.
            return this.rm.GetString(resID, this.ci);
        }

        public object pidl_getImage(string resID)
        {
            return this.rm.GetObject(resID, this.ci);
        }
    }
}
