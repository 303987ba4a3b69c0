/*
 * Loads image bytes from five kinds of source: a URI fetched through WebRequest with credentials
 * looked up per URL from the render context, an assembly manifest resource, a named image held by
 * the current PdfDocument and addressed by a data URL, a local file, and a relative URI resolved
 * against a base. Every loader reads the whole content into one byte array through ReadAllBytes.
 * The resource and data-URL loaders log a warning and return null on bad input. Web and file
 * failures reach the caller as exceptions.
 */
using System;
using System.IO;
using System.Net;
using xslfo.utils.security;
using xslfo.collections;
using torbera.env.extensions.graphics;

internal class ImageLoader2
{
    private const string ImageDataPrefix = "data:application/ibex-image,";

    /// <summary>
    /// Copies the stream in 10 KB chunks until Read returns 0, so it also works for network streams
    /// whose length is not known. It does not close the input.
    /// </summary>
    private byte[] ReadAllBytes(Stream input)
    {
        MemoryStream output = new MemoryStream();
        byte[] buffer = new byte[10 * 1024];
        int read = 0;
        read = input.Read(buffer, 0, 10 * 1024);
        while (read > 0)
        {
            output.Write(buffer, 0, read);
            read = input.Read(buffer, 0, 10 * 1024);
        }
        return output.ToArray();
    }

    private WebRequest CreateRequest(Credentials credentials, Uri uri)
    {
        WebRequest request = WebRequest.Create(uri);
        // The base WebRequest.Timeout throws NotImplementedException when a request type does not
        // override it, so the request is then returned without a timeout.
        try
        {
            request.Timeout = xslfo.UserAgent.WebRequestTimeout;
        }
        catch (NotImplementedException)
        {
            global::torbera.logging.Logger.getLogger().info("unable to set webrequest timeout");
        }
        try
        {
            request.PreAuthenticate = true;
            // With no credentials the request uses CredentialCache.DefaultCredentials. Otherwise a
            // NetworkCredential is built, and a null userName is first replaced with "" on the
            // caller's own Credentials object.
            if (credentials == null)
            {
                global::torbera.logging.Logger.getLogger().info("accessing " + uri.ToString() + " using default network credentials");
                request.Credentials = CredentialCache.DefaultCredentials;
            }
            else
            {
                if (credentials.userName == null)
                {
                    credentials.userName = "";
                }
                global::torbera.logging.Logger.getLogger().info("accessing " + uri.ToString() + " using username " + credentials.userName);
                request.Credentials = new NetworkCredential(credentials.userName, credentials.password, credentials.domain);
            }
        }
        catch (Exception ex)
        {
            // Credential setup failures are only logged, and the request is still returned and
            // used.
            global::torbera.logging.Logger.getLogger().info("unable to set webrequest credentials: " + ex.Message);
        }
        return request;
    }

    public byte[] LoadFromUri(RenderContext context, string url)
    {
        Uri uri = new Uri(url);
        global::torbera.logging.Logger.getLogger().info("Loading image file from uri:" + url);
        // The credentials may be null, and CreateRequest then falls back to the default network
        // credentials.
        Credentials credentials = context.duv(url);
        WebRequest request = this.CreateRequest(credentials, uri);
        // Exceptions from GetResponse, or from new Uri on a malformed url, propagate to the
        // caller.
        WebResponse response = request.GetResponse();
        Stream stream = response.GetResponseStream();
        byte[] data = this.ReadAllBytes(stream);
        response.Close();
        return data;
    }

    public byte[] LoadFromResource(string source)
    {
        byte[] data = null;
        // Only the length of _664.bfp is checked, not the content. The resource name is whatever
        // follows the first _664.bfp.Length characters, so the source must hold at least one
        // character more.
        if (source.Length < _664.bfp.Length + 1)
        {
            global::torbera.logging.Logger.getLogger().warning("image source '" + source + "' is not valid");
        }
        else
        {

            string resourceName = source.Substring(_664.bfp.Length);
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // GetManifestResourceStream returns null when the executing assembly has no resource
            // of that name, and the method then returns null.
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream == null)
            {
                global::torbera.logging.Logger.getLogger().warning("cannot find image for '" + source + "'");
            }
            else
            {
                stream.Position = 0;
                data = this.ReadAllBytes(stream);
                stream.Close();
            }
        }
        return data;
    }

    public byte[] LoadFromDataUrl(RenderContext context, string url)
    {
        byte[] data = null;
        // The key is whatever follows ImageDataPrefix, trimmed. A bare prefix or a wrong prefix
        // returns null with a warning.
        if (!url.StartsWith(ImageDataPrefix))
        {
            global::torbera.logging.Logger.getLogger().warning("the url " + url + " is invalid, data urls must start with " + ImageDataPrefix);
            return null;
        }
        if (url.Length == ImageDataPrefix.Length)
        {
            global::torbera.logging.Logger.getLogger().warning("the url " + url + " is invalid, data urls must start with " + ImageDataPrefix + " followed by the image key");
            return null;
        }
        string key = url.Substring(ImageDataPrefix.Length);
        if (key != null)
        {
            key = key.Trim();
        }
        global::torbera.logging.Logger.getLogger().info("looking for image with key " + key);
        DocumentBase document = context.dtp();
        // Only a PdfDocument can supply named images. For any other document type the method
        // returns null without logging.
        if (document is PdfDocument) {
            PdfDocument pdf = (PdfDocument)document;
            data = pdf.GetNamedImage(key);
            if (data == null)
            {
                global::torbera.logging.Logger.getLogger().info("failed to find image [" + key + "]");
            }
        }
        return data;
    }

    public byte[] LoadFromFile(RenderContext context, string path)
    {
        byte[] data = null;
        // FileMode.Open makes a missing file throw to the caller, and the using block disposes the
        // stream.
        using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
            data = this.ReadAllBytes(stream);
            stream.Close();
        }
        return data;
    }

    private byte[] Download(Uri uri)
    {
        byte[] data = null;
        // Passing null credentials makes downloads of resolved relative URIs use the default
        // network credentials.
        WebRequest request = this.CreateRequest(null, uri);
        WebResponse response = request.GetResponse();
        using (Stream stream = response.GetResponseStream())
        {
            data = this.ReadAllBytes(stream);
        }
        response.Close();
        return data;
    }

    public byte[] LoadFromRelativeUri(ObjectList visited, string baseUri, string relative)
    {
        // When ConfigFlags.IsNullOrEmpty accepts baseUri, the method returns null and records
        // nothing in visited.
        if(ConfigFlags.IsNullOrEmpty(baseUri))
        {
            return null;
        }
        FileUriBuilder builder = new FileUriBuilder(baseUri);
        Uri uri = builder.ResolveRelative(relative);
        // The resolved URI is added to visited before the download, so it is recorded even if the
        // download throws.
        visited.Add(uri.ToString());
        return this.Download(uri);
    }
}
