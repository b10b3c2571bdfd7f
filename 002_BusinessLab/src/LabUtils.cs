/*
 * Turns a byte array of image data into a standalone Bitmap.
 */
using DAO;
using System;
using System.Drawing;
using System.IO;

namespace BusinessLab
{
    public class LabUtils
    {
        public static Bitmap ConverteByteParaImagem(byte[] arquivo)
        {
            try
            {
                using (MemoryStream m = new MemoryStream(arquivo))
                {
                    using (System.Drawing.Image i = System.Drawing.Image.FromStream(m))
                    {
                        // Copying into a new Bitmap lets the result outlive the stream and Image
                        // disposed here, which Image.FromStream otherwise needs kept open.
                        Bitmap wImgEN = new Bitmap(i);

                        return wImgEN;

                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
