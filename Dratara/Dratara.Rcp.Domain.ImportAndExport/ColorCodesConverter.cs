namespace Dratara.Rcp.Domain.ImportAndExport
{
    public static class ColorCodesConverter
    {
        /// <summary>
        /// Converts a 16-bit colour (5 bits red, 6 bits green, 5 bits blue, from the high bit down)
        /// to an opaque 32-bit ARGB value. Each channel is widened by repeating its high bits, so
        /// 0xF800 (-2048) gives pure red 0xFFFF0000 and -1 gives white.
        /// </summary>
        public static int ConvertToARGB(short rcpColor)
        {
            var value = (ushort)rcpColor;
            var red = (value >> 11) & 0x1F;
            var green = (value >> 5) & 0x3F;
            var blue = value & 0x1F;
            red = (red << 3) | (red >> 2);
            green = (green << 2) | (green >> 4);
            blue = (blue << 3) | (blue >> 2);
            return unchecked((int)0xFF000000) | (red << 16) | (green << 8) | blue;
        }
    }
}
