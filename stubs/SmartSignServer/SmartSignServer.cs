// Stand-in for the SmartSign server, which signs documents with the smart card it holds. Started
// by hand on this machine:
//     mono SmartSignServer.exe PORT CERTIFICATE.p12 PASSWORD [CHANNEL]
// The PKCS#12 certificate stands for the card. It listens on the loopback address and signs each
// received PDF with an invisible signature; started with a channel name, it refuses any other.
// Protocol (stubs/native/SmartSignClient.c): the channel line, the document's length (8 bytes,
// big-endian) and the document; the answer is a status byte (0 signed, 1 refused, 2 failed), the
// length and the signed document. A connection closed before the channel line is a probe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PDFSignDll;

namespace SmartSignServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: SmartSignServer.exe PORT CERTIFICATE.p12 PASSWORD [CHANNEL]");
                return 2;
            }
            X509Certificate2 certificate = new X509Certificate2(args[1], args[2], X509KeyStorageFlags.Exportable);
            string channel = args.Length > 3 ? args[3] : "";
            TcpListener listener = new TcpListener(IPAddress.Loopback, Convert.ToInt32(args[0]));
            listener.Start();
            Console.WriteLine("SmartSign server listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    try
                    {
                        Serve(stream, certificate, channel);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex.Message);
                    }
                }
            }
        }

        private static void Serve(Stream stream, X509Certificate2 certificate, string channel)
        {
            List<byte> line = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                line.Add((byte)b);
            if (b < 0)
                return;
            string requested = Encoding.UTF8.GetString(line.ToArray());
            byte[] document = ReadExactly(stream, (int)ToLength(ReadExactly(stream, 8)));
            byte status = 1;
            byte[] signed = new byte[0];
            if (requested.Length == 0 || channel.Length == 0 || requested == channel)
            {
                try
                {
                    PDFSign sign = new PDFSign();
                    sign.LoadPDFDocument(document);
                    sign.DigitalSignatureCertificate = certificate;
                    signed = sign.ApplyDigitalSignature();
                    status = 0;
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("signing failed: " + ex.Message);
                    status = 2;
                }
            }
            Console.WriteLine("channel '" + requested + "': " + (status == 0 ? "signed" : status == 1 ? "refused" : "failed"));
            byte[] head = new byte[9];
            head[0] = status;
            for (int i = 0; i < 8; i++)
                head[1 + i] = (byte)((long)signed.Length >> (56 - 8 * i));
            stream.Write(head, 0, head.Length);
            stream.Write(signed, 0, signed.Length);
        }

        private static long ToLength(byte[] bytes)
        {
            long length = 0;
            foreach (byte b in bytes)
                length = length << 8 | b;
            return length;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0)
                    throw new EndOfStreamException();
            return buffer;
        }
    }
}
