using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Talvavio
{
    /// <summary>
    /// Vyřizuje vykreslování na vzdálený displej
    /// </summary>
    public class RemoteDisplayDraw : NotifyChangedBase
    {
        public static Color TalvavioButtonBackgroundColorBright = Color.FromRgb(204, 204, 204);
        public static Color TalvavioButtonBackgroundColorDark = Color.FromRgb(51, 51, 51);
        public static Color TalvavioBackgroundColorBright = Color.FromRgb(225, 225, 225);
        public static Color TalvavioBackgroundColorDark = Color.FromRgb(72, 72, 72);
        public static Color TalvavioWarningTextColor = Color.FromRgb(127, 134, 138);
        public static Color TalvavioWarningBackgroundColor = Color.FromRgb(155, 36, 35);
        public static Color TalvavioTextColorBright = Color.FromRgb(0, 0, 0);
        public static Color TalvavioTextColorDark = Color.FromRgb(255, 255, 255);
        public static Color TalvavioWhiteBackgroundColorBright = Color.FromRgb(255, 255, 255);
        public static Color TalvavioWhiteBackgroundColorDark = Color.FromRgb(0, 0, 0);
        
        const int TalvavioButtonBackgroundColorDarkInt = 51;
        const int TalvavioBackgroundColorDarkInt = 72;
        const int TalvavioTextColorDarkInt = 255;
        const int TalvavioWhiteBackgroundColorDarkInt = 0;

        /// <summary>
        /// Šířka bitové mapy
        /// </summary>
        public const ushort bitmapWidth = 320;
        /// <summary>
        /// Výška bitové mapy
        /// </summary>
        public const ushort bitmapHeight = 240;
        /// <summary>
        /// Zvětšení bitové mapy
        /// </summary>
        public const ushort bitmapScale = 1;
        /// <summary>
        /// Počet pixelů v jednom bajtu bitové mapy
        /// </summary>
        public const ushort bitmapPixelsPerByte = 8;
        /// <summary>
        /// Velikost kopírovacího pole pro celou bitovou mapu
        /// </summary>
        public const ushort bitmapSize = bitmapWidth / bitmapPixelsPerByte * bitmapHeight;
        /// <summary>
        /// Šířka bitové mapy ve sloupcích
        /// </summary>
        public const ushort bitmapStride = bitmapWidth/8;
        /// <summary>
        /// Horizontální DPI bitové mapy
        /// </summary>
        public const ushort bitmapDpiX = 96;
        /// <summary>
        /// Vertikální DPI bitové mapy
        /// </summary>
        public const ushort bitmapDpiY = 96;

        /// <summary>
        /// Bitmapa zobrazovaná uživateli
        /// </summary>
        WriteableBitmap bitmap = new WriteableBitmap(bitmapWidth, bitmapHeight, bitmapDpiX, bitmapDpiY, PixelFormats.BlackWhite, BitmapPalettes.BlackAndWhite);
        /// <summary>
        /// Bitmapa, na které se vše vykresluje
        /// </summary>
        public WriteableBitmap BitmapInternal = new WriteableBitmap(bitmapWidth, bitmapHeight, bitmapDpiX, bitmapDpiY, PixelFormats.BlackWhite, BitmapPalettes.BlackAndWhite);

        /// <summary>
        /// Bitmapa pixelů, která se zobrazuje uživateli
        /// </summary>
        public WriteableBitmap Bitmap
        {
            get { return bitmap; }
            set { SetProperty(ref bitmap, value); }
        }
        /// <summary>
        /// Počítadlo změněného počtu pixelů
        /// </summary>
        public int WritePixelCountInternal = 0;

        /// <summary>
        /// Vykresluje celou bitmap znovu a zobrazuje ji
        /// </summary>
        public void DrawBitmap()
        {
            // 320 / 8 = 40 bytes per row, times 240 rows, is 9600 bytes. Drawing goes to
            // BitmapInternal, and the shown bitmap changes only here.
            byte[] pixels = new byte[bitmapSize];
            BitmapInternal.CopyPixels(pixels, bitmapStride, 0);
            Bitmap.WritePixels(new Int32Rect(0, 0, bitmapWidth, bitmapHeight), pixels, bitmapStride, 0, 0);
            
            for(int i=0; i<pixels.Length; i++)
            {
                // 255 sets all eight bits, which is white in BlackWhite. Drawing clears bits to
                // black, so the next frame starts from blank.
                pixels[i] = TalvavioTextColorDarkInt;
            }
            BitmapInternal.WritePixels(new Int32Rect(0, 0, bitmapWidth, bitmapHeight), pixels, bitmapStride, 0, 0);
        }
        /// <summary>
        /// Vykreslí jeden bod na souřadnici x, y
        /// </summary>
        /// <param name="x">Souřadnice pixelu na ose x</param>
        /// <param name="y">Souřadnice pixelu na ose y</param>
        private void WritePixel(int x, int y)
        {
            // With a 1x1 rectangle only the first bit of the zero byte is used, so one pixel turns
            // black.
            byte[] pixels = new byte[] { 0 };
            Int32Rect portion = new Int32Rect(0, 0, 1, 1);
            BitmapInternal.WritePixels(portion, pixels, 2, x, y);
        }
        /// <summary>
        /// Vykreslí několik bodů na souřadnice
        /// </summary>
        private void WritePixels(int rectangleX, int rectangleY, int width, int height, Array array, int stride, int destinationX, int destinationY)
        {
            Int32Rect portion = new Int32Rect(rectangleX, rectangleY, width, height);
            BitmapInternal.WritePixels(portion, array, stride, destinationX, destinationY);
        }

        /// <summary>
        /// Vykreslí částečný invertovaný obdélník, ohraničený danýcmi body
        /// </summary>
        /// <param name="x1">První bod na ose x</param>
        /// <param name="y1">První bod na ose y</param>
        /// <param name="x2">Druhý bod na ose x</param>
        /// <param name="y2">Druhý bod na ose y</param>
        private void InvertRectPartial(int x1, int y1, int x2, int y2)
        {
            // Both corners are inclusive. Reversed corners draw nothing, and this also covers an
            // empty string in DrawString.
            if (x2 < x1 || y2 < y1)
                return;
            // celá šířka obdélníku
            int width = x2 - x1 + 1;
            // celá výška obdélníku
            int height = y2 - y1 + 1;
            // výška obdélníku zaokrouhlená na násobek osmi
            int scanlineStride = (height + 7) / 8 * 8;
            // celá část šířky obdélníku
            int realWidth = (width + 7) / 8 * 8;
            // počet celých bajtů celé šířky obdélníku
            int realStride = realWidth / 8;
            // celkový počet řádků obdélníku v bajtech
            int arraySize = (realWidth * scanlineStride + 8 - 1) / 8;

            // The height is rounded up to 8 rows and the width to whole bytes. Example: x 3..12
            // and y 0..4 give width 10, realStride 2 and a 16-byte buffer, although 10 bytes are
            // used.
            byte[] buffer = new byte[arraySize];

            Int32Rect rectangle = new Int32Rect(x1, y1, width, height);
            BitmapInternal.CopyPixels(rectangle, buffer, realStride, 0);
            
            // Padding bits beyond the width get flipped too, but they are not written back because
            // the rectangle keeps the real width.
            for (int i = 0; i < arraySize; i++)
                buffer[i] = (byte)(buffer[i] ^ TalvavioTextColorDarkInt);

            // The source rectangle now refers to the buffer, and the target position is passed
            // separately as x1, y1.
            rectangle.X = rectangle.Y = 0;

            BitmapInternal.WritePixels(rectangle, buffer, realStride, x1, y1);
        }

        /// <summary>
        /// Konstruktor, převrácení pořadí bitů a inverze dat fontů a vyčištění bitmapy
        /// </summary>
        public RemoteDisplayDraw()
        {
            // The static font tables are changed in place. Each byte's bit order is reversed, then
            // the whole value is complemented, so 0x0180 becomes 0x8001 and then 0x7FFE. A second
            // instance would flip the tables back.
            for (int i = 0; i < CieFonts.FontDef16.Count(); i++)
            {
                CieFonts.FontDef16[i] = (ushort)~(Common.ReverseBits((byte)(CieFonts.FontDef16[i] / 256)) * 256 + Common.ReverseBits((byte)CieFonts.FontDef16[i]));
            }
            for (int i = 0; i < CieFonts.FontDef22.Count(); i++)
            {
                CieFonts.FontDef22[i] = (ushort)~(Common.ReverseBits((byte)(CieFonts.FontDef22[i] / 256)) * 256 + Common.ReverseBits((byte)CieFonts.FontDef22[i]));
            }
            // A new bitmap starts all black. The first call clears the internal bitmap to white,
            // and the second shows that white frame.
            DrawBitmap();
            DrawBitmap();
        }

        /// <summary>
        /// Vykreslení invertovaného obdélníku
        /// </summary>
        /// <param name="x1">První bod na ose x</param>
        /// <param name="y1">První bod na ose y</param>
        /// <param name="x2">Druhý bod na ose x</param>
        /// <param name="y2">Druhý bod na ose y</param>
        public void InvertRect(int x1, int y1, int x2, int y2)
        {
            InvertRectPartial(x1, y1, x2, y2);
        }

        /// <summary>
        /// Vykresli znak na posunutém místě
        /// </summary>
        /// <param name="character">znak</param>
        /// <param name="destinationX">cíl v bitmapě na ose x</param>
        /// <param name="destinationY">cíl v bitmapě na ose y</param>
        /// <returns>Byl vykreslen</returns>
        public bool DrawChar(byte character, ref int destinationX, ref int destinationY, byte font)
        {
            // Font 0 is 22 rows high and font 1 is 16 rows high. The width comes from the size
            // table indexed by the character code.
            int height = (byte)(22 - (font * 6));
            int width = (font != 0) ? CieFonts.FontSize16[character] : CieFonts.FontSize22[character];
            
            // Code 13 moves to the left edge of the next line, with a one-row gap.
            if(character == 13)
            {
                // enter
                destinationX = 0;
                destinationY = (byte)(destinationY + height + 1);
                return true;
            }

            // A glyph must fit completely. A false result makes DrawString stop at this character.
            if (destinationX + width > bitmapWidth || destinationY + height > bitmapHeight)
            {
                // out of screen
                return false;
            }
            
            Array fontArray = (font != 0) ? CieFonts.FontDef16 : CieFonts.FontDef22; // font 0 == big, font else small
            // Glyphs are stacked vertically, one ushort per row with a stride of 2 bytes, so glyph
            // n starts at row height * n and is at most 16 pixels wide.
            WritePixels(0, height * character, width, height, fontArray, 2, destinationX, destinationY);

            // One empty column is left between characters.
            destinationX = (ushort)(destinationX + width + 1);

            return true;
        }
        
        /// <summary>
        /// Vykreslí text na bitovou mapu
        /// </summary>
        public void DrawString(byte[] text, int destinationX, int destinationY, byte font, ushort inversed)
        {
            int startX = destinationX;
            int startY = destinationY;
            for (int i = 0; i < text.Length; i++)
            {
                // A zero byte ends the text, even if the array is longer.
                if (text.ElementAt(i) == 0)
                {
                    break;
                }
                else if (!DrawChar(text.ElementAt(i), ref destinationX, ref destinationY, font))
                {
                    break;
                }
            }
            if (inversed > 0)
            {
                int height = (byte)(22 - (font * 6));
                // The inverted area includes the trailing gap column, up to the right edge. Two
                // 5-pixel characters from x 0 leave destinationX at 12, so columns 0..11 are inverted.
                InvertRectPartial(startX, startY, Math.Min(destinationX - 1, bitmapWidth - 1), destinationY + height - 1);
            }
        }

        /// <summary>
        /// Vykreslí čáru mezi dvěma body
        /// </summary>
        /// <param name="x1">Souřadnice počátečního pixelu na ose x</param>
        /// <param name="y1">Souřadnice počátečního pixelu na ose y</param>
        /// <param name="x2">Souřadnice koncového pixelu na ose x</param>
        /// <param name="y2">Souřadnice koncového pixelu na ose y</param>
        public void DrawLine(int x1, int y1, int x2, int y2)
        {
            int x, deltaX, y, deltaY, stepX, stepY, fraction;

            if (x1 < x2)
            {
                stepX = 1;
                deltaX = x2 - x1;
            }
            else
            {
                stepX = -1;
                deltaX = x1 - x2;
            }

            if (y1 < y2)
            {
                stepY = 1;
                deltaY = y2 - y1;
            }
            else
            {
                stepY = -1;
                deltaY = y1 - y2;
            }

            // The slope is kept in fixed point, scaled by 1000. For (0,0)-(10,5), fraction is 500
            // and y = 500 * x / 1000, with integer division truncating.
            if (deltaX > deltaY)
            {
                // The sign is applied after the division, so truncation works on the magnitude.
                fraction = 1000 * deltaY / deltaX * stepX * stepY;
                // This turns y1 into the intercept at x = 0, so each point comes from the absolute
                // x.
                y1 -= (fraction * x1 / 1000);
                for (x = x1; x != x2; x += stepX)
                {
                    y = y1 + ((fraction * x) / 1000);
                    DrawPixel(x, y);
                }
            }
            else
            {
                // A single point, with both deltas zero, has no slope.
                fraction = (deltaY == 0) ? 0 : 1000 * deltaX / deltaY * stepX * stepY;
                x1 -= (fraction * y1 / 1000);
                for (y = y1; y != y2; y += stepY)
                {
                    x = x1 + ((fraction * y) / 1000);
                    DrawPixel(x, y);
                }
            }

            // The loops stop before the end point, so it is drawn here.
            DrawPixel(x2, y2);
        }

        /// <summary>
        /// Vykreslí jeden pixel na pozici x, y
        /// </summary>
        public void DrawPixel(int destinationX, int destinationY)
        {
            if (destinationX >= bitmapWidth)
                return;

            if (destinationY >= bitmapHeight)
                return;

            WritePixel(destinationX, destinationY);
        }

        /// <summary>
        /// Vykreslí svislý posuvník
        /// </summary>
        public void DrawScrollbar(int railStart, int railEnd, int carStart, int carEnd)
        {
            byte[] railData = new byte[] { 0xEA, 0xD5 };
            byte[] carData = new byte[] { 0xDE, 0xC0 };
            // The pattern byte is stored in a ushort, and its low byte comes first in memory on
            // little-endian, which gives one 8-pixel byte per row.
            ushort[] pixel = new ushort[] { carData[0] };
            for (int y = railStart; y <= railEnd; y++)
            {
                if (y < carStart || y > carEnd)
                {
                    // Rail rows alternate between two patterns by row parity. The first and last
                    // rows of the car use a separate pattern.
                    pixel[0] = railData[(y + 1) % 2];
                }
                else if (y == carStart || y == carEnd)
                {
                    pixel[0] = carData[1];
                }
                else
                {
                    pixel[0] = carData[0];
                }
                // Each row is written to the rightmost 8 columns, 312..319.
                WritePixels(0, 0, 8, 1, pixel, 2, bitmapWidth - 8, y);
            }
        }
    }
}
