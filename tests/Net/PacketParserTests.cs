/*
 * Feeds byte sequences into a CircularBuffer and checks that PacketParser and JYPacketParser cut
 * them into packets by the header's length. Neither parser returns anything until a packet is
 * complete. Each Parse that returns true is followed by one GetPacket, so packets come out one at
 * a time.
 */
using System.IO;
using System.Linq;
using ETModel;
using Xunit;

namespace Hall.Tests.Net
{
	/// <summary>The legacy binary framing: 4-byte header (15-bit length including the header, main id, sub id), then the body.</summary>
	public class PacketParserTests
	{
		/// <summary>
		/// One whole packet, the first 8 bytes, followed by a second packet that is one byte short,
		/// as the assertions below show.
		/// </summary>
		private static readonly byte[] Two = { 0x08, 0x00, 0x12, 0xFA, 1, 2, 3, 4, 0x06, 0x80, 0x12, 0x36, 9 };

		[Fact]
		public void PacketParserWaitsForTheWholeBodyAndGivesOnePacketAtATime()
		{
			var buffer = new CircularBuffer();
			var parser = new PacketParser(buffer, new MemoryStream(new byte[1024], 0, 1024, true, true));
			buffer.Write(Two, 0, 13);

			Assert.True(parser.Parse());
			Assert.Equal(Two.Take(8), parser.GetPacket().ToArray());
			// The second packet is incomplete, so Parse reports false and keeps its bytes until
			// the missing one arrives.
			Assert.False(parser.Parse());
			buffer.Write(new byte[] { 10 }, 0, 1);
			Assert.True(parser.Parse());
			Assert.Equal(new byte[] { 0x06, 0x80, 0x12, 0x36, 9, 10 }, parser.GetPacket().ToArray());
		}

		[Fact]
		public void JYPacketParserDecodesTheBodyIntoAMessageItem()
		{
			var buffer = new CircularBuffer();
			var parser = new JYPacketParser(buffer, new byte[1024]);
			// Bodies are XORed with 123 while headers stay plain; the second packet is given
			// length 5, so it is complete.
			byte[] data = Two.Take(8).Select((b, i) => i < 4 ? b : (byte)(b ^ 123)).Concat(new byte[] { 0x05, 0x00, 0x12, 0x36, 9 ^ 123 }).ToArray();
			buffer.Write(data, 0, data.Length);

			Assert.True(parser.Parse());
			MessageItem item = parser.GetPacket();
			// The opcode joins the header's main and sub ids, 0x12 and 0xFA; msgBytes holds the
			// whole packet with its body decoded back.
			Assert.Equal(0x12FA, item.opcode);
			Assert.Equal(Two.Take(8), item.msgBytes);
			Assert.True(parser.Parse());
			item = parser.GetPacket();
			Assert.Equal(0x1236, item.opcode);
			Assert.Equal(new byte[] { 0x05, 0x00, 0x12, 0x36, 9 }, item.msgBytes);
			Assert.Equal(0, buffer.Length);

			// a packet in two reads: the header waits for its body, and the packet after it follows
			buffer.Write(data, 0, 7);
			// Seven of the first packet's eight bytes: no packet yet.
			Assert.False(parser.Parse());
			buffer.Write(data, 7, data.Length - 7);
			Assert.True(parser.Parse());
			item = parser.GetPacket();
			Assert.Equal(0x12FA, item.opcode);
			Assert.Equal(Two.Take(8), item.msgBytes);
			Assert.True(parser.Parse());
			Assert.Equal(0x1236, parser.GetPacket().opcode);
			Assert.Equal(0, buffer.Length);
		}
	}
}
