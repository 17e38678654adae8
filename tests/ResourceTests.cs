/*
 * Tests Resource through IResource with xUnit: text and image lookup, locale choice, fallback to
 * the neutral table, null for unknown identifiers and errors for an unknown LCID. One test writes
 * an Italian satellite assembly beside the library first; another checks every property of the
 * generated typed class against the two lookups.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using Xunit;
using TypedResources = OSIsoft.PIDataLink.Resources.Properties.Resources;

namespace OSIsoft.PIDataLink.Resources.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void TextLookupGivesTheNeutralText()
        {
            IResource resource = new Resource(1033);

            // The raw text comes back with its \n and its unformatted {0} placeholder.
            Assert.Equal("An error occurred while retrieving the notification by GUID.\nError Message: <{0}>",
                resource.pidl_getresstring("ErrorRetrievingNotificationByGUID"));
        }

        [Fact]
        public void ImageLookupGivesBitmapsAndTheIcon()
        {
            IResource resource = new Resource();

            Bitmap bitmap = Assert.IsType<Bitmap>(resource.pidl_getImage("About"));
            Assert.Equal(new Size(16, 16), bitmap.Size);
            // PILogo is stored as an Icon rather than a Bitmap, so callers must test the type of
            // the returned object.
            Assert.IsType<Icon>(resource.pidl_getImage("PILogo"));
        }

        [Fact]
        public void LocaleIsChosenByConstructorAndInitClassMembers()
        {
            IResource resource = new Resource();
            Assert.Equal("en", resource.GetCultureName());

            // InitClassMembers switches the locale of an existing instance, here from the default
            // en to fr.
            resource.InitClassMembers(1036);
            Assert.Equal("fr", resource.GetCultureName());

            Assert.Equal("de", new Resource(1031).GetCultureName());
        }

        [Fact]
        public void LocaleWithoutItsOwnTableFallsBackToNeutralText()
        {
            IResource resource = new Resource(1031);

            // German has no table of its own, so both text and image come from the neutral
            // resources.
            Assert.Equal("Access (Read) to PI not enabled", resource.pidl_getresstring("ACCESS_NOT_ENABLED"));
            Assert.IsType<Bitmap>(resource.pidl_getImage("About"));
        }

        [Fact]
        public void LocaleWithItsOwnTableGivesItsOwnTextAndImage()
        {
            // Writes an Italian satellite table beside the library: its own text and a 32x32 About.
            AssemblyName name = typeof(Resource).Assembly.GetName();
            name.CultureInfo = new CultureInfo("it");
            // The satellite must sit in a subfolder named after the culture next to the library so
            // the resource manager's probing finds it.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(Resource).Assembly.Location), "it")).FullName;
            string file = name.Name + ".resources.dll";
            AssemblyBuilder satellite = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
            IResourceWriter writer = satellite.DefineDynamicModule(file, file)
                .DefineResource("OSIsoft.PIDataLink.Resources.Properties.Resources.it.resources", "", ResourceAttributes.Public);
            writer.AddResource("ACCESS_NOT_ENABLED", "Accesso (lettura) a PI non abilitato");
            writer.AddResource("About", new Bitmap(32, 32));
            satellite.Save(file);

            IResource resource = new Resource(1040);

            Assert.Equal("Accesso (lettura) a PI non abilitato", resource.pidl_getresstring("ACCESS_NOT_ENABLED"));
            // 32x32 rather than the neutral 16x16 shows the image came from the satellite.
            Assert.Equal(new Size(32, 32), Assert.IsType<Bitmap>(resource.pidl_getImage("About")).Size);
        }

        [Fact]
        public void UnknownIdentifierGivesNull()
        {
            IResource resource = new Resource();

            Assert.Null(resource.pidl_getresstring("NO_SUCH_IDENTIFIER"));
            Assert.Null(resource.pidl_getImage("NO_SUCH_IDENTIFIER"));
        }

        [Fact]
        public void ChineseGivesItsParentCultureName()
        {
            string name = new Resource(2052).GetCultureName();

            Assert.NotEqual("zh", name);
            // The expected name is taken from CultureInfo's own parent of 2052 rather than fixed,
            // and must not be the bare zh.
            Assert.Equal(new CultureInfo(2052).Parent.Name, name);
        }

        [Fact]
        public void InvalidLcidThrowsCultureNotFound()
        {
            Assert.Throws<CultureNotFoundException>(() => new Resource(99999));
            Assert.Throws<CultureNotFoundException>(() => new Resource().InitClassMembers(99999));
        }

        [Fact]
        public void EveryTypedPropertyResolvesAsTheLookupsDo()
        {
            IResource resource = new Resource();
            // ResourceManager and Culture are dropped because they are not resource entries.
            PropertyInfo[] properties = typeof(TypedResources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToArray();

            // These counts pin the size of the table: adding or removing a string, bitmap or icon
            // entry changes them.
            Assert.Equal(773, properties.Count(p => p.PropertyType == typeof(string)));
            Assert.Equal(35, properties.Count(p => p.PropertyType == typeof(Bitmap)));
            Assert.Equal(1, properties.Count(p => p.PropertyType == typeof(Icon)));
            foreach (PropertyInfo property in properties)
            {
                object value = property.GetValue(null);
                Assert.IsType(property.PropertyType, value);
                // Strings must match the lookup exactly; images are compared only by type.
                if (value is string)
                    Assert.Equal(value, resource.pidl_getresstring(property.Name));
                else
                    Assert.IsType(property.PropertyType, resource.pidl_getImage(property.Name));
            }
        }

        [Fact]
        public void TypedCultureOverrideFallsBackToNeutralText()
        {
            TypedResources.Culture = new CultureInfo(1031);
            try
            {
                Assert.Equal("Access (Read) to PI not enabled", TypedResources.ACCESS_NOT_ENABLED);
            }
            finally
            {
                // Culture is static and shared, so resetting it to null in finally keeps a failed
                // assertion from leaving German set for other tests.
                TypedResources.Culture = null;
            }
        }
    }
}
