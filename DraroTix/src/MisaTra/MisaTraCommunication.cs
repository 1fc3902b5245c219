/*
 * Frames UTF-16 strings on a stream with a two-byte big-endian length prefix, so the reading end
 * of a pipe takes exactly one message at a time. It also defines the pipe name and fixed message
 * strings.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Pipes;

namespace MisaTra
{
    class MisaTraCommunication
    {
        public MisaTraCommunication() { }
        public class StreamString
        {
            private Stream ioStream;
            private UnicodeEncoding streamEncoding;

            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new UnicodeEncoding();
            }
            public string ReadString()
            {
                //Get Length
                int byte1 = ioStream.ReadByte();
                int byte2 = ioStream.ReadByte();

                // ReadByte returns -1 at end of stream, so a closed pipe is caught before an
                // incomplete length is used.
                if (byte1 < 0 || byte2 < 0)
                {
                    // stream closesd before we could read the message length
                    throw new EndOfStreamException("Pipe closed before the message length was received.");
                }

                // High byte first: bytes 0x01 and 0x2C give 300 bytes, which decode to 150 UTF-16
                // characters.
                int len = byte1 * 256 + byte2;
                var inBuffer = new byte[len];
                var offset = 0;
                // Read may return fewer bytes than asked for, so the loop keeps reading until the
                // whole message has arrived.
                while (offset < len)
                {
                    int bytesRead = ioStream.Read(inBuffer, offset, len - offset);
                    if (bytesRead == 0) // Pipe Closed;
                    {
                        throw new System.IO.EndOfStreamException("Pipe closed before the complete message was received.");
                    }
                    offset += bytesRead;
                }
                return streamEncoding.GetString(inBuffer);
            }

            public int WriteString(string outString)
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                // The prefix can hold at most 65535, so longer encodings are cut to that many
                // bytes.
                if (len > UInt16.MaxValue)
                {
                    len = (int)UInt16.MaxValue;
                }
                ioStream.WriteByte((byte)(len / 256));
                ioStream.WriteByte((byte)(len & 255));
                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();

                return outBuffer.Length + 2;
            }

        }

        public static readonly string PIPE_NAME = "MisaTraPipe";
        public static readonly string SUCCESS = "Success";
        public static readonly string PROGRESS = "Progress";
        public static readonly string DOWNLOAD_PROGRESS_PREFIX = "DownloadProgress:";
    }
}
