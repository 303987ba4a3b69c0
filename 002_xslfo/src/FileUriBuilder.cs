/*
 * Builds URIs relative to the directory of a given location. The constructor resolves a relative
 * path against the current directory, cuts it after the last slash and wraps it in a UriBuilder.
 * ResolveRelative then sets the file scheme, trims the path back to a directory and appends the
 * given name.
 */
using System;

class FileUriBuilder
{
    private UriBuilder builder;
    private String location = null;

    public FileUriBuilder(String value)
    {
        location = value;
        if (!PathUtil.IsRootedPath(location) && !PathUtil.IsURI(location))
        {
            location = PathUtil.ResolveFilePath(location);
        }
        // For example, "docs/a.fo" under the current directory "C:\work" becomes
        // "C:\work/docs/a.fo" and then "C:/work/docs/".
        location = PathUtil.GetDirectoryPath(location);
        builder = new UriBuilder(location);
    }

    public void EnsureFileScheme()
    {
        if (location != null && !location.StartsWith("http"))
        {
            builder.Scheme = "file";
        }
    }

    public void TrimToDirectory()
    {
        String path = builder.Path;
        // Removes one character at a time, or "%20" or "%252" as a unit, until the path ends with
        // "/". For example, "/a/b%20" becomes "/a/b", then "/a/".
        while (path != null && (path.Length > 0 && !path.EndsWith("/")))
        {
            if (path.EndsWith("%252"))
            {
                builder.Path = path.Substring(0, path.Length - "%252".Length);
            }
            else if (path.EndsWith("%20"))
            {
                builder.Path = path.Substring(0, path.Length - "%20".Length);
            }
            else
            {
                builder.Path = path.Substring(0, path.Length - 1);
            }
            path = builder.Path;
        }
    }

    public Uri GetUri()
    {
        return builder.Uri;
    }

    public Uri ResolveRelative(String f)
    {
        EnsureFileScheme();
        TrimToDirectory();
        f = f.Replace("\\", "/");
        builder.Path = builder.Path + f;
        Uri p = builder.Uri;
        return p;
    }

}
