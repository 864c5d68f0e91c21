/*
 * Scales an image read from a stream so that its longest side is at most MaxSideSize, keeping the
 * aspect ratio, and saves the result to a path in the source's own format.
 */
using System;

public static class ThaoTacVoiAnh
{
    public static void ResizeFromStream(String ImageSavePath, int MaxSideSize, System.IO.Stream Buffer)
    {

        int newWidth;
        int newHeight;

        System.Drawing.Image fullSizeImg = System.Drawing.Image.FromStream(Buffer);
        System.Drawing.Imaging.ImageFormat thisFormat = fullSizeImg.RawFormat;


        int sourceWidth = fullSizeImg.Width;
        int sourceHeight = fullSizeImg.Height;

        int longestSide = sourceWidth >= sourceHeight ? sourceWidth : sourceHeight;

        //Resize here only if MaxSideSize < nativesize
        if (longestSide > MaxSideSize)
        {
            // Example: 1600x1200 with MaxSideSize 800 gives a factor of 0.5 and an 800x600 result;
            // Convert.ToInt32 rounds halves to even.
            double percent = (double)MaxSideSize / longestSide;

            newWidth = Convert.ToInt32(percent * sourceWidth);
            newHeight = Convert.ToInt32(percent * sourceHeight);
        }
        //No resize
        else
        {
            newWidth = sourceWidth;
            newHeight = sourceHeight;
        }


        //Resize large image and save
        System.Drawing.Bitmap newImage = null;
        try
        {
            newImage = new System.Drawing.Bitmap(fullSizeImg, newWidth, newHeight);

            newImage.Save(ImageSavePath, thisFormat);
        }
        finally
        {
            // Both images are disposed even when saving fails. The input stream is left open for
            // the caller to close.
            fullSizeImg.Dispose();
            if (newImage != null)
                newImage.Dispose();
        }
    }
}
