using System;
using System.IO;
using weldaVo.iwObjects;
using weldaVo.Utilities;

namespace FolderInfo
{
    /// <summary>
    /// FolderInfo &lt;rest host url&gt; &lt;folder json file&gt;: lists the server in the registry,
    /// builds the folder from the file and prints what the library finds out about it.
    /// </summary>
    internal static class Program
    {
        private const string SERVERS_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\Servers\\";
        private const string SERVER_NAME = "FolderInfo";

        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: FolderInfo <rest host url> <folder json file>");
                return 2;
            }

            RegistryHandler.SetStringValue(SERVERS_KEY, SERVER_NAME, args[0]);
            var folder = new WFolder(File.ReadAllText(args[1]), args[0]) { ServerName = SERVER_NAME };

            Console.WriteLine($"Name:      {folder.Name}");
            Console.WriteLine($"ID:        {folder.ID}");
            Console.WriteLine($"WSType:    {folder.WSType}");
            Console.WriteLine($"HttpLink:  {folder.HttpLink}");
            Console.WriteLine($"FullPath:  {folder.FullPath}");
            Console.WriteLine($"Workspace: {folder.Workspace?.Name}");
            Console.WriteLine($"Footer:    {WOptionsSettings.Footer.FontName} {WOptionsSettings.Footer.FontSize} {WOptionsSettings.Footer.Alignment}");
            Console.WriteLine(WFolder.GetJsonRepresentation(folder));
            return 0;
        }
    }
}
