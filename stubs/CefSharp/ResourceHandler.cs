// Stand-in for CefSharp's resource and scheme handler types (ResourceHandler, IResourceHandler,
// ISchemeHandlerFactory, IRequest, IPostData, ICallback, IBrowser, IFrame, ...): the members that
// PrinoRix's handlers implement, set or read.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace CefSharp
{
    public interface IResourceHandler
    {
    }

    public abstract class ResourceHandler : IResourceHandler
    {
        /// <summary>The stand-in never disposes a handler, so autoDisposeStream has nothing to act on.</summary>
        protected ResourceHandler(string mimeType, Stream stream, bool autoDisposeStream = false)
        {
            MimeType = mimeType;
            Stream = stream;
        }

        public NameValueCollection Headers { get; } = new NameValueCollection();
        public long? ResponseLength { get; set; }
        public string MimeType { get; set; }
        public string Charset { get; set; }
        public Stream Stream { get; set; }
        public int StatusCode { get; set; }
        public string StatusText { get; set; }

        public abstract CefReturnValue ProcessRequestAsync(IRequest request, ICallback callback);
    }

    public interface ISchemeHandlerFactory
    {
        IResourceHandler Create(IBrowser browser, IFrame frame, string schemeName, IRequest request);
    }

    public interface IRequest
    {
        string Url { get; }
        string Method { get; }
        NameValueCollection Headers { get; }
        IPostData PostData { get; }
    }

    public interface IPostData
    {
        IList<IPostDataElement> Elements { get; }
    }

    public interface IPostDataElement
    {
        PostDataElementType Type { get; }
        byte[] Bytes { get; }
    }

    public enum PostDataElementType
    {
        Bytes,
        File
    }

    public interface ICallback
    {
        void Continue();
        void Cancel();
    }

    public enum CefReturnValue
    {
        Continue,
        ContinueAsync
    }

    public interface IBrowser
    {
    }

    public interface IFrame
    {
        string Url { get; }
    }
}
