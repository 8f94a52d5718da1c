/*
 * Pulls one message at a time out of a CircularBuffer. A fixed-size header goes into the shared
 * msgBuffer, giving a 15-bit length from bytes 0–1 and a type and sub-id from bytes 2–3. Once the
 * whole body has arrived, it is XORed with 123 and copied with the header into a new MessageItem.
 * After Parse returns true, it keeps returning true without reading until GetPacket clears the
 * flag and hands over the item.
 */
using System;

namespace ETModel
{
    public class JYPacketParser
    {
        private readonly CircularBuffer buffer;
        private readonly byte[] msgBuffer;
        private int packetSize;
        /// <summary>
        /// PacketSize expects a header next; PacketBody means a header sits in msgBuffer awaiting
        /// its body.
        /// </summary>
        private ParserState state;

        private bool isOK;
        private MessageItem msgItem;
        public JYPacketParser(CircularBuffer buffer, byte[] msgBuffer)
        {
            this.buffer = buffer;
            this.msgBuffer = msgBuffer;
        }

       public bool Parse()
        {
            if(isOK)
            {
                return true;
            }
            bool finish = false;
            // Every branch below sets finish, so each call makes a single pass, though a header
            // and its body can both be taken in that one pass.
            while(!finish)
            {
                if(this.buffer.Length <= 0)
                {
                    Log.Warning("Data Empty");
                    finish = true;
                }
                else if (this.state == ParserState.PacketSize && this.buffer.Length < Packet.MessageHeadSize)
                {
                    Log.Warning($"Data Not Enough, [{this.buffer.FirstIndex}, {this.buffer.LastIndex}), len={this.buffer.Length}");
                    finish = true;
                }
                else
                {
                    // A header read earlier stays in msgBuffer while its body is still coming in.
                    if (this.state == ParserState.PacketSize)
                    {
                        this.buffer.Read(msgBuffer, 0, Packet.MessageHeadSize);
                        // Byte 0 is the low byte and the top bit of byte 1 is dropped: 0x10, 0x81
                        // gives (0x01 << 8) + 0x10 = 272.
                        this.packetSize = (ushort)(((msgBuffer[1] & 0x7f) << 8) + msgBuffer[0]);
                        this.state = ParserState.PacketBody;
                    }
                    ushort tmepMsgLen = (ushort)this.packetSize;
                    byte MsgType = this.msgBuffer[2];
                    byte MsgWord = this.msgBuffer[3];
                    int index = Packet.MessageHeadSize;
                    if(tmepMsgLen > Packet.MAX_MSG_LEN)
                    {
                        Log.Error($"Invalid MsgHeadSize ! (0x{tmepMsgLen:X4} > {Packet.MAX_MSG_LEN}, index=0) <TASK:GETMSGINFO:GIVEUP>");
                        // The oversized header has already been consumed, so the parser goes back
                        // to expecting a fresh header.
                        this.state = ParserState.PacketSize;
                        finish = true;
                    }
                    else if(tmepMsgLen - index > this.buffer.Length)
                    {
                        // State stays PacketBody, so the next call reuses the stored header
                        // instead of reading a new one.
                        Log.Warning("Data Not Enough, expact-->" + tmepMsgLen + ", actually-->" + this.buffer.Length);
                        finish = true;
                    }
                    else
                    {
                        this.buffer.Read(this.msgBuffer, index, tmepMsgLen - index);
                        // Starting at 4 leaves the header bytes unchanged. The bound is the length
                        // given in the header, which counts the header bytes too.
                        for (int i = index; i < tmepMsgLen; i++)
                        {
                            this.msgBuffer[i] = (byte)(this.msgBuffer[i] ^ 123);//解密
                        }
                        //注意： 这里是小端，0-1 长度，2 x ， 3 x 
                        var msgStrBuffer = new byte[tmepMsgLen];
                        Array.Copy(this.msgBuffer, 0, msgStrBuffer, 0, tmepMsgLen);
                        msgItem = new MessageItem(MsgType, MsgWord, msgStrBuffer);

                        this.state = ParserState.PacketSize;
                        isOK = true;
                        finish = true;
                    }

                }
            }

            return isOK;
        }

        public MessageItem GetPacket()
        {
            // Clearing the flag lets the next Parse call read another message.
            isOK = false;
            Log.Debug(string.Format("GetPacket: 0x{0:X2}_0x{1:x2}", msgItem.idMain, msgItem.idSub));

            return msgItem;
        }
    }
}
