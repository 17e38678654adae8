/*
 * Command-line lookup: sets a Resource to the LCID given first, prints its culture name, then
 * reports each further identifier as an image with its size, as text, or as not found; fewer than
 * two arguments exit with code 2.
 */
using System;
using System.Drawing;
using OSIsoft.PIDataLink.Resources;

namespace Lookup
{
    // Usage: Lookup.exe <LCID> <identifier> [<identifier> ...]
    // Prints the culture name, then the text or image found for each identifier.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: Lookup.exe <LCID> <identifier> [<identifier> ...]");
                return 2;
            }

            IResource resource = new Resource();
            resource.InitClassMembers(int.Parse(args[0]));
            Console.WriteLine(resource.GetCultureName());

            for (int i = 1; i < args.Length; i++)
            {
                object found = resource.pidl_getImage(args[i]);
                Image image = found as Image;
                // Icon needs its own check because it does not derive from Image.
                Icon icon = found as Icon;

                // Text is read only when the image lookup returns a non-null object other than an
                // Image or Icon.
                if (found == null)
                    Console.WriteLine("{0}: not found", args[i]);
                else if (image != null)
                    Console.WriteLine("{0}: {1} {2}x{3}", args[i], image.GetType().Name, image.Width, image.Height);
                else if (icon != null)
                    Console.WriteLine("{0}: {1} {2}x{3}", args[i], icon.GetType().Name, icon.Width, icon.Height);
                else
                    Console.WriteLine("{0}: {1}", args[i], resource.pidl_getresstring(args[i]));
            }

            return 0;
        }
    }
}
