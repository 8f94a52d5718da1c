/*
 * Splits a CircularBuffer's byte stream into packets with a two-state machine, writing each packet
 * into one shared MemoryStream without decoding its content. A header gives the 15-bit packet
 * length, which counts the header itself, and the body follows once that many more bytes are
 * buffered. After Parse returns true, the stream is positioned at 0 with its length set to the
 * whole packet, and Parse reads nothing more until GetPacket has been called.
 */
using System;
using System.IO;

namespace ETModel
{
	public class PacketParser
	{
		private readonly CircularBuffer buffer;
		private int packetSize;
		private ParserState state;
		public MemoryStream memoryStream;

        private bool isOK;

		public PacketParser(CircularBuffer buffer, MemoryStream memoryStream)
		{
			this.buffer = buffer;
			this.memoryStream = memoryStream;
		}

		public bool Parse()
		{
		    if (this.isOK)
		    {
		        return true;
		    }
		    
		    bool finish = false;
			while (!finish)
			{
				switch (this.state)
				{
                    case ParserState.PacketSize:
                        if (this.buffer.Length < Packet.MessageHeadSize)
                        {
                            finish = true;
                        }
                        else
                        {
                            this.buffer.Read(this.memoryStream.GetBuffer(), 0, Packet.MessageHeadSize);
                            //按字节组装成数据
                            byte[] aTemp = this.memoryStream.GetBuffer();
                            this.packetSize = (ushort)(((aTemp[1] & 0x7f) << 8) + aTemp[0]);

                            // Sizes outside [MessageHeadSize, MAX_MSG_LEN] throw; the header bytes
                            // are already consumed at this point.
                            if (this.packetSize > Packet.MAX_MSG_LEN || this.packetSize < Packet.MessageHeadSize)
                            {
                                throw new Exception($"recv packet size error: {this.packetSize}");
                            }
                            // No finish here: the loop goes on to the body case in the same call.
                            this.state = ParserState.PacketBody;
                        }
		                break;
                    case ParserState.PacketBody:
                        int sizeNeedRead = this.packetSize-Packet.MessageHeadSize;
                        if (this.buffer.Length < sizeNeedRead)
                        {
                            finish = true;
                        }
                        else
                        {
                            this.memoryStream.Seek(Packet.MessageHeadSize, SeekOrigin.Begin);
                            this.memoryStream.SetLength(this.packetSize);

                            
                            this.buffer.Read(this.memoryStream.GetBuffer(), Packet.MessageHeadSize, sizeNeedRead);
                            // Rewinding to 0 makes readers see the header as well as the body.
                            this.memoryStream.Seek(0, SeekOrigin.Begin);
                            this.memoryStream.SetLength(this.packetSize);

                            this.isOK = true;
                            this.state = ParserState.PacketSize;
                            finish = true;
                        }
		                break;
					}
			}

		    return isOK;
		}

		public MemoryStream GetPacket()
		{
		    this.isOK = false;
            // The same stream is overwritten by the next successful Parse, so its content must be
            // used first.
            return this.memoryStream;
		}
	}
}
