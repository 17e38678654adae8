/*
 * Declares an interface whose members return a culture name, and a string or object for each
 * resource ID.
 */
using System.Resources;

namespace OSIsoft.PIDataLink.Resources
{
    public interface IResource
    {
        void InitClassMembers(int LCID);
        string GetCultureName();
        string pidl_getresstring(string resID);
        object pidl_getImage(string resID);
    }
}
