/*
 * HTTP transport built on SocketTransportation. The constructor hands the byte-array delegate to
 * the base class, while SendMessageTo and both Connect overloads throw an Exception on every call.
 */
using System;
using System.Net;

namespace NetDataLib
{
    public class HttpTransportation : SocketTransportation
    {
        public HttpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate) :
                base(aByteArrayFromDelegate)
        {
        }

        public override long SendMessageTo(byte[] aBuffer, Uri aUri)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int Connect(System.Uri aUri, IPAddress aLocalEndpoint)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override int Connect(System.Uri aUri)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
