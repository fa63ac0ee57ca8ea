/*
 * Thin subclass that builds the inherited HTTP client from this Context.
 */
using System;
using BrariVio;
using IAIHTTP2.IAI;

namespace IAIHTTP.IAI {
    public class IAIHTTPClient: IAIHTTPClient2, IDisposable {

        public IAIHTTPClient(Context context) : base(context) {}

    }

}
