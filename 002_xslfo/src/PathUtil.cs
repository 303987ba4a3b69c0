/*
 * Static helpers for file paths. They get the current directory with a trailing slash, tell a URI
 * from a file path, make a name absolute, take the directory part of a path, read the drive letter
 * and test whether a file exists. GetSearchPaths builds its folder list once under a lock, and
 * every later caller gets the same list.
 */
using System;
using System.IO;
using System.Reflection;

/**
* This is a utility class for file/directory paths
*/
class PathUtil
{
    /// <summary>
    /// Built on the first GetSearchPaths call and returned as is after that.
    /// </summary>
    private static ObjectList searchPaths;

    private PathUtil()
    {
    }

    /**
     * gets the current process user directory
     * @return current directory name
     */
    public static String GetCurrentDirectoryPath()
    {
        String shortPath = Directory.GetCurrentDirectory();
        // Directory.GetCurrentDirectory returns no trailing separator, so on Windows "C:\work"
        // becomes "C:\work/".
        if (!shortPath.EndsWith("/"))
        {
            shortPath = shortPath + "/";
        }
        return shortPath;
    }

    public static String GetCurrentDirectory()
    {
        return GetCurrentDirectoryPath();
    }

    /**
     * determines whether the name is an absolute URI with a scheme (http:, file:, ...) rather than a file path
     */
    public static Boolean IsURI(String name)
    {
        Uri uri;
        if (name == null || !Uri.TryCreate(name, UriKind.Absolute, out uri))
        {
            return false;
        }
        return !uri.IsFile || name.StartsWith("file:");
    }

    /**
     * converts a file path into a file: URI
     */
    public static String AsURI(String name)
    {
        return new Uri(Path.GetFullPath(name)).AbsoluteUri;
    }

    /**
     * converts the given filename into a fully-qualified form of the filename
     */
    public static String ResolveFilePath(String name)
    {
        // Rooted names are returned unchanged, including "\a" without a drive on Windows.
        if (IsRootedPath(name))
        {
            return name;
        }
        String shortPath = GetCurrentDirectoryPath();
        if (!shortPath.EndsWith("/") && !shortPath.EndsWith("\\"))
        {
            shortPath = shortPath + "/";
        }
        shortPath = shortPath + name;
        return shortPath;
    }

    public static String GetDirectoryPath(String path)
    {
        if (path == null)
        {
            return null;
        }
        // Keeps everything up to and including the last "/" or "\", then turns backslashes into
        // slashes. "C:\work\a.fo" gives "C:/work/", and a name with no separator gives "".
        int slash = path.LastIndexOf("/");
        int backslash = path.LastIndexOf("\\");
        int last = Math.Max(slash, backslash);
        path = path.Substring(0, last + 1);
        path = path.Replace('\\', '/');
        return path;
    }

    /**
     * gets the drive-portion current directory path (only for Windows file systems)
     * @return the driveletter of the current path, or empty string if this os does not support it
     */
    public static String GetCurrentDrive()
    {
        String path = GetCurrentDirectoryPath();
        // "C:/work/" gives "C:"; a path without a colon in second place gives "".
        if (path != null && path.Length > 1 && path[1] == ':')
        {
            return path.Substring(0, 2);
        }
        return "";
    }

    /**
     * determines whether the named file is a fully qualified filename
     */
    public static Boolean IsRootedPath(String name)
    {
        return Path.IsPathRooted(name);
    }

    /**
     * determines whether the named file exists
     */
    public static Boolean FileExists(String name)
    {
        return File.Exists(name);
    }

    /**
     * gets the folders to search: those of the loaded assemblies, the current directory and the system directory
     * @return folder paths
     */
    public static ObjectList GetSearchPaths()
    {
        // The lock makes concurrent first callers build the list only once.
        lock (syncRoot)
        {
            if (searchPaths == null)
            {
                searchPaths = new ObjectList();
                Assembly asm = null;
                String path = null;
                try
                {
                    // Folders are added in this order: this class's assembly, the calling
                    // assembly, the entry assembly, the executing assembly, the current directory
                    // and the system directory. Contains checks skip duplicates.
                    asm = Assembly.GetAssembly(typeof(PathUtil));
                    if (asm != null)
                    {
                        path = asm.Location;
                        // An assembly loaded from memory has an empty Location, which FileInfo
                        // rejects. The catch skips that folder and lets the later sources still
                        // run.
                        if (path != null)
                        {
                            FileInfo file = new FileInfo(path);
                            String folder = file.DirectoryName;
                            searchPaths._1(folder);
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    // GetCallingAssembly gives the assembly of the method that called
                    // GetSearchPaths.
                    asm = Assembly.GetCallingAssembly();
                    if (asm != null)
                    {
                        path = asm.Location;
                        if (path != null)
                        {
                            FileInfo file = new FileInfo(path);
                            String folder = file.DirectoryName;
                            if (!searchPaths.Contains(folder))
                            {
                                searchPaths._1(folder);
                            }

                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    asm = Assembly.GetEntryAssembly();
                    if (asm != null)
                    {
                        path = asm.Location;
                        if (path != null)
                        {
                            FileInfo file = new FileInfo(path);
                            String folder = file.DirectoryName;
                            if (!searchPaths.Contains(folder))
                            {
                                searchPaths._1(folder);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    asm = Assembly.GetExecutingAssembly();
                    if (asm != null)
                    {
                        path = asm.Location;
                        if (path != null)
                        {
                            FileInfo file = new FileInfo(path);
                            String folder = file.DirectoryName;
                            if (!searchPaths.Contains(folder))
                            {
                                searchPaths._1(folder);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    path = Environment.CurrentDirectory;
                    if (path != null)
                    {
                        String folder = path;
                        if (!searchPaths.Contains(folder))
                        {
                            searchPaths._1(folder);
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

                try
                {
                    path = Environment.SystemDirectory;
                    if (path != null)
                    {
                        String folder = path;
                        if (!searchPaths.Contains(folder))
                        {
                            searchPaths._1(folder);
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore
                }

            }
        }
        return searchPaths;
    }

    /// <summary>
    /// Private zero-length array used only as the lock object.
    /// </summary>
    private static byte[] syncRoot = new byte[0];
}
