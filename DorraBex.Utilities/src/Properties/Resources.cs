namespace DorraBex.Utilities.Properties
{
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// The pictures the screens share. The artwork is not part of the program, so each one is a
    /// blank (transparent) placeholder of the right kind.
    /// </summary>
    public static class Resources
    {
        private static Icon applicationIcon;
        private static Bitmap horizontalLogo;

        /// <summary>
        /// The windows' icon, 16 by 16.
        /// </summary>
        public static Icon ApplicationIcon
        {
            get { return applicationIcon ?? (applicationIcon = CreateBlankIcon(16)); }
        }

        /// <summary>
        /// The logo in the form headers.
        /// </summary>
        public static Bitmap HorizontalLogo
        {
            get { return horizontalLogo ?? (horizontalLogo = new Bitmap(1, 1)); }
        }

        /// <summary>
        /// An .ico image of one size-by-size 32-bit transparent picture.
        /// </summary>
        private static Icon CreateBlankIcon(int size)
        {
            int pixelBytes = size * size * 4;
            int maskBytes = size * ((size + 31) / 32 * 4);
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // ICONDIR: reserved, type 1 (icon), one image.
            writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
            // ICONDIRENTRY: width, height, colours, reserved, planes, bits, size, offset.
            writer.Write((byte)size); writer.Write((byte)size); writer.Write((byte)0); writer.Write((byte)0);
            writer.Write((short)1); writer.Write((short)32);
            writer.Write(40 + pixelBytes + maskBytes); writer.Write(6 + 16);
            // BITMAPINFOHEADER; the height counts the picture and its mask.
            writer.Write(40); writer.Write(size); writer.Write(size * 2);
            writer.Write((short)1); writer.Write((short)32);
            writer.Write(0); writer.Write(pixelBytes + maskBytes); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
            // All pixels transparent; every mask bit set.
            writer.Write(new byte[pixelBytes]);
            for (int i = 0; i < maskBytes; i++)
            {
                writer.Write((byte)0xFF);
            }
            writer.Flush();
            stream.Position = 0;
            return new Icon(stream);
        }
    }
}
