/*
 * Loads cursors, icons, bitmaps and image strips from the manifest resources of whichever assembly
 * defines the given type, so the resource name must be the full manifest name. The public bitmap
 * and strip overloads all route into the two private loaders and differ only in a flag. When that
 * flag is set, the colour of one chosen pixel becomes transparent throughout the image. The strip
 * loader then cuts one wide bitmap into an ImageList of equally sized images.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
#endregion
namespace Priratec.Windows.Forms.Helpers
{
public static class CEmbedResourceHelper
	{
		/// <summary>
		/// The assembly searched is the one that defines assemblyType, not the calling assembly, so
		/// a type from the assembly holding the resource must be passed.
		/// </summary>
		public static Cursor LoadCursor(Type assemblyType, string cursorName)
		{
			Assembly executingAssembly = Assembly.GetAssembly(assemblyType);
			Stream cursorStream = executingAssembly.GetManifestResourceStream(cursorName);
			return new Cursor(cursorStream);
		}

        public static Icon LoadIcon(Type assemblyType, string iconName)
        {
            Assembly executingAssembly = Assembly.GetAssembly(assemblyType);
            Stream IconStream = executingAssembly.GetManifestResourceStream(iconName);
            return new Icon(IconStream);
        }

        /// <summary>
        /// The icon loaded at its stored size is only a source: it is disposed when the using block
        /// ends, and the returned Icon is a separate object built for iconSize.
        /// </summary>
        public static Icon LoadIcon(Type assemblyType, string iconName, Size iconSize)
        {
            using (Icon ico = LoadIcon(assemblyType, iconName))
            {
                return new Icon(ico, iconSize);
            }
        }

        /// <summary>
        /// Passing false means no pixel is made transparent, so the (0,0) point is ignored.
        /// </summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName)
        {
            return LoadBitmap(assemblyType, imageName, false, new Point(0, 0));
        }

        /// <summary>
        /// For example, Point(0,0) takes the top-left pixel's colour and makes every pixel of that
        /// colour transparent.
        /// </summary>
        public static Bitmap LoadBitmap(Type assemblyType, string imageName, Point transparentPixel)
        {
            return LoadBitmap(assemblyType, imageName, true, transparentPixel);
        }

        public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize)
        {
            return LoadBitmapStrip(assemblyType, imageName, imageSize, false, new Point(0, 0));
        }

        public static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, Point transparentPixel)
        {
            return LoadBitmapStrip(assemblyType, imageName, imageSize, true, transparentPixel);
        }

        /// <summary>
        /// transparentPixel must lie inside the bitmap, because GetPixel throws
        /// ArgumentOutOfRangeException for coordinates outside it.
        /// </summary>
        private static Bitmap LoadBitmap(Type assemblyType, string imageName, bool replaceTransparencyColor, Point transparentPixel)
        {
            Assembly executingAssembly = Assembly.GetAssembly(assemblyType);
            Stream imageStream = executingAssembly.GetManifestResourceStream(imageName);
            Bitmap imageBitmap = new Bitmap(imageStream);

            if (replaceTransparencyColor)
            {
                Color transparentColor = imageBitmap.GetPixel(transparentPixel.X, transparentPixel.Y);                
                imageBitmap.MakeTransparent(transparentColor);
            }

            return imageBitmap;
        }

        /// <summary>
        /// ImageSize is set before AddStrip because AddStrip slices the bitmap by that width; for
        /// example, a 64x16 strip with a 16x16 size yields four images.
        /// </summary>
        private static ImageList LoadBitmapStrip(Type assemblyType, string imageName, Size imageSize, bool replaceTransparencyColor, Point transparentPixel)
        {
            ImageList bitmapStrip = new ImageList();
            bitmapStrip.ImageSize = imageSize;

            Assembly executingAssembly = Assembly.GetAssembly(assemblyType);
            Stream imageStream = executingAssembly.GetManifestResourceStream(imageName);
            Bitmap imageBitmapStrip = new Bitmap(imageStream);

            // The transparent colour is applied to the whole strip before slicing, so every image
            // in the list shares it.
            if (replaceTransparencyColor)
            {
                Color transparentColor = imageBitmapStrip.GetPixel(transparentPixel.X, transparentPixel.Y);
                imageBitmapStrip.MakeTransparent(transparentColor);
            }

            bitmapStrip.Images.AddStrip(imageBitmapStrip);
            return bitmapStrip;
        }
    }
}
