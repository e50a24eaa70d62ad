/*
 * For each generated resource class and its resource base name, collects the public static string
 * properties and string-returning methods and requires a non-empty text for each name in the
 * embedded resources. Accessors and GetResourceString are left out.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace EduPack.Tests
{
    public class ResourceTests
    {
        [Theory]
        [InlineData(typeof(CESInstallUI.Core.Core), "CESInstallUI.Core.Resources.Core")]
        [InlineData(typeof(CESInstallUI.Core.Resources.Url), "CESInstallUI.Core.Resources.Url")]
        [InlineData(typeof(CESInstallUI.EduPack.Resource), "CESInstallUI.EduPack.Resources.Resource")]
        [InlineData(typeof(Melrezo.Web.RestClient.Strings), "Melrezo.Web.RestClient.Resources.Strings")]
        public void EveryKeyTheDesignerNamesHasAText(Type designer, string baseName)
        {
            // The designers' own lookups touch WPF, so the embedded resources are read directly.
            var resources = new ResourceManager(baseName, designer.Assembly);
            // IsSpecialName drops property accessors such as get_X, which would otherwise be
            // collected a second time as methods under a different name.
            var keys = designer.GetMembers(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m is PropertyInfo p && p.PropertyType == typeof(string) || m is MethodInfo method && method.ReturnType == typeof(string) && !method.IsSpecialName && method.Name != "GetResourceString")
                .Select(m => m.Name)
                .ToList();

            // An empty key list would let Assert.All pass without checking anything.
            Assert.NotEmpty(keys);
            // The key is passed as the failure message, so a failing run names the key without
            // text.
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(resources.GetString(key)), key));
        }
    }
}
