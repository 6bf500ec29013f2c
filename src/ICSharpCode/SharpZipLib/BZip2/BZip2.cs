/*
 * Static helpers that copy a whole stream through SharpZipLib's BZip2 input or output stream in
 * 4096-byte chunks. isStreamOwner decides whether the caller's streams are closed: the wrapper's
 * IsStreamOwner covers the stream it wraps, and the finally block closes the other, even if
 * copying throws.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;

namespace ICSharpCode.SharpZipLib.BZip2
{
    public static class BZip2
    {
        /// <summary>
        /// Null streams raise a plain Exception. The compressed input is closed when the wrapper is
        /// disposed, if isStreamOwner is set.
        /// </summary>
        public static void Decompress(Stream inStream, Stream outStream, bool isStreamOwner)
        {
            if (inStream == null || outStream == null)
            {
                throw new Exception("Null Stream");
            }

            try
            {
                using (BZip2InputStream bzipInput = new BZip2InputStream(inStream))
                {
                    bzipInput.IsStreamOwner = isStreamOwner;
                    StreamUtils.Copy(bzipInput, outStream, new byte[4096]);
                }
            }
            finally
            {
                if (isStreamOwner)
                {
                    outStream.Close();
                }
            }
        }

        /// <summary>
        /// level goes to the BZip2OutputStream constructor. Disposing the wrapper completes the
        /// compressed output before the finally block runs.
        /// </summary>
        public static void Compress(Stream inStream, Stream outStream, bool isStreamOwner, int level)
        {
            if (inStream == null || outStream == null)
            {
                throw new Exception("Null Stream");
            }

            try
            {
                using (BZip2OutputStream bzipOutput = new BZip2OutputStream(outStream, level))
                {
                    bzipOutput.IsStreamOwner = isStreamOwner;
                    StreamUtils.Copy(inStream, bzipOutput, new byte[4096]);
                }
            }
            finally
            {
                if (isStreamOwner)
                {
                    inStream.Close();
                }
            }
        }
    }
}
