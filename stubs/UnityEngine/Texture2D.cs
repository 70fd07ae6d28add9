// Stand-in for the Unity engine (not rebuilt here): Texture2D. It keeps no pixels: LoadImage reads a PNG's size and
// keeps its bytes, EncodeToPNG gives them back or, for a new texture, encodes a blank (transparent) PNG of its size.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public int width, height;
		public FilterMode filterMode = FilterMode.Bilinear;
		byte[] png;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes a PNG (its width and height from the IHDR chunk); false for anything else.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G' || data[12] != 'I' || data[13] != 'H') return false;
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			png = (byte[])data.Clone();
			return true;
		}

		public byte[] EncodeToPNG() => png != null ? (byte[])png.Clone() : BlankPng(width, height);

		static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

		/// <summary>An 8-bit RGBA PNG of the size, every pixel transparent black.</summary>
		static byte[] BlankPng(int w, int h)
		{
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + 4 * w]; // filter byte 0 (none), then the row's pixels
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			Put(header, 0, w);
			Put(header, 4, h);
			header[8] = 8; // bit depth
			header[9] = 6; // colour type RGBA
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Put(byte[] b, int i, int v)
		{
			b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v;
		}

		/// <summary>Length, type, data and the CRC-32 of type and data.</summary>
		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			Put(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			Put(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
