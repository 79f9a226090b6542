using System;
using System.IO;
using System.Linq;
using System.Reflection;
using weldaVo.Utilities;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// Loads a UI plug-in's replacement for one of the library's forms from the assembly named by
    /// "UIPluginPath" in the client's settings.
    /// </summary>
    public static class WUIPluginLoader
    {
        private const string CLIENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\";

        /// <summary>
        /// A new instance of the plug-in's first public concrete type that implements T; null
        /// when no plug-in is configured or it holds none.
        /// </summary>
        public static T Load<T>() where T : class
        {
            string path = RegistryHandler.GetStringValue(CLIENT_KEY, "UIPluginPath", "");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }

            Type type = Assembly.LoadFrom(path).GetExportedTypes()
                .FirstOrDefault(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t));
            return type == null ? null : (T)Activator.CreateInstance(type);
        }
    }
}
