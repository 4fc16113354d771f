/*
 * Reads one 25-byte frame from a serial port and checks it before decoding a card from it. Each
 * call first sets the port to 9600 baud, 8 data bits, one stop bit and no parity, and opens the
 * port if it is closed. The frame must start with the bytes FF FF FF 55 and end with a checksum
 * byte. On success the bit count comes from byte 11 and the card value from bytes 16 to 23.
 */
using System;
using System.IO.Ports;

namespace Wiegand_Monitor
{
    class ClassReader
    {
        public static bool ReadCard(SerialPort port, ref int bits, ref ulong data, ref int byteToRead)
        {
            if (port == null)
            {
                byteToRead = 0;
                return false;
            }
            Byte[] dataBuff = new Byte[25];
            Byte[] sHeader = new Byte[] { 0xFF, 0xFF, 0xFF, 0x55 };

            try
            {
                port.BaudRate = 9600;
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Parity = Parity.None;
                if (!port.IsOpen)
                    port.Open();

                byteToRead = port.BytesToRead;
                // When fewer than 25 bytes are waiting, they stay in the buffer so a later call
                // can read the whole frame.
                if (byteToRead > 0 && byteToRead < 25)
                    return false;
                // get the first byte data, check data valid or not
                if (byteToRead < 25)
                    return false;
                port.Read(dataBuff, 0, 25);
                for (int i = 0; i < 4; ++i)
                    if (dataBuff[i] != sHeader[i])
                    {
                        // A bad header clears the input buffer, so the next call does not start
                        // from the middle of a frame.
                        port.DiscardInBuffer();
                        return false;
                    }
                // The sum of bytes 4 to 23 is kept in 16 bits, and only its low 8 bits must equal
                // byte 24. For example, a sum of 0x1234 needs byte 24 to be 0x34.
                ushort checksum = 0;
                for (int i = 4; i < 24; ++i)
                    checksum += dataBuff[i];
                if ((checksum & 0xFF) != dataBuff[24])
                {
                    port.DiscardInBuffer();
                    return false;
                }
                // A count above 64 is rejected because the card value is held in a 64-bit integer.
                if (dataBuff[11] > 64)
                    return false;
                bits = dataBuff[11];
                data = 0;
                for (int i = 16; i < 24; ++i)
                {
                    // Byte 16 ends up as the most significant byte. For example, if bytes 16 to 21
                    // are zero and bytes 22 and 23 are 03 and 01, data is 0x0301.
                    data = (data << 8) | dataBuff[i];
                }

                return true;
            }
            catch
            {
                // Any exception closes the port, so the next call opens it again.
                if (port.IsOpen)
                    port.Close();
                return false;
            }

        }
    }
}
