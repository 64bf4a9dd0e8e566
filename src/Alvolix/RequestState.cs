/*
 * Bundles one HTTP download's request, response, response stream, 32768-byte read buffer and
 * output file for asynchronous use.
 */
using System.IO;
using System.Net;

namespace Alvolix
{
    /// <summary>
    /// Used for asynchrononous downloads, currently not used.
    /// </summary>
    public class RequestState
    {
        const int BUFFER_SIZE = 32768;
        public FileStream requestData;
        public byte[] BufferRead;
        public HttpWebRequest request;
        public HttpWebResponse response;
        public Stream streamResponse;

        /// <summary>
        /// Creating an instance creates or truncates the file at filePath immediately.
        /// </summary>
        public RequestState(string filePath)
        {
            BufferRead = new byte[BUFFER_SIZE];
            requestData = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            request = null;
            streamResponse = null;
        }
    }
}
