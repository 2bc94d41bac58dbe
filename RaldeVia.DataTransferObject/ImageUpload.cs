/*
 * Carries one image as path, base64 text, file name and type id.
 */
using System.IO;

namespace RaldeVia.DataTransferObject
{
    public class ImageUpload
    {
        public string Path { set; get; }
        public string base64 { set; get; }
        public string FileName { set; get; }
        public int ImageTypeId { set; get; }
    }
}
