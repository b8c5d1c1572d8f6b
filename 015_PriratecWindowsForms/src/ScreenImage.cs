/*
 * Captures a rectangle of a window's pixels into a new Bitmap through GDI. It takes device
 * contexts for the bitmap and for the whole window, block-copies from location in the window to
 * the bitmap's origin, then releases both contexts.
 */
using System;
using Priratec.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public sealed class ScreenImage
    {
        /// <summary>
        /// Passed as BitBlt's raster-operation argument.
        /// </summary>
        private static int SrcCopy = 13369376;

        public static Image GetScreenshot(IntPtr windowHandle, Point location, Size size)
        {
            Image screenshot = null;
            try
            {
                screenshot = new Bitmap(size.Width, size.Height);
            }
            catch
            {
                // If Bitmap rejects the size, for example 0 by 0, a 60 by 20 bitmap is used
                // instead, while the copy below still uses the requested size.
                screenshot = new Bitmap(60, 20);
            }
            using (Graphics graphics = Graphics.FromImage(screenshot))
            {
                // make the handle to the DC of the image.
                IntPtr screenshotHdc =
                    graphics.GetHdc();

                // using the window handle is required
                // when the target window is not the
                // active window
                IntPtr windowHdc = User32.GetWindowDC(
                    windowHandle);

                Gdi32.BitBlt(screenshotHdc, 0, 0,
                    size.Width, size.Height, windowHdc, location.X,
                    location.Y, SrcCopy);

                // A DC from GetWindowDC has to be returned with ReleaseDC. The Graphics HDC must
                // be released before the using block disposes the Graphics.
                User32.ReleaseDC(windowHandle, windowHdc);

                graphics.ReleaseHdc(screenshotHdc);
            }

            return screenshot;
        }
    }
}
