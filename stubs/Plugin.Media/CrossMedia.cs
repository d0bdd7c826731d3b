// Stand-in for Xam.Plugin.Media (not served here), the device camera. The camera is there when the
// setting ZENTAREN_CAMARA names an existing image file; the photo taken is that file's bytes.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static Camara Current { get; } = new Camara();
    }

    public class Camara
    {
        static string Imagen => Environment.GetEnvironmentVariable("ZENTAREN_CAMARA");

        public bool IsCameraAvailable => !string.IsNullOrEmpty(Imagen) && File.Exists(Imagen);

        public bool IsTakePhotoSupported => IsCameraAvailable;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            if (!IsCameraAvailable)
            {
                throw new NotSupportedException("No camera available.");
            }
            // The options are ignored, so SaveToAlbum stores nothing, unlike the plugin, which
            // also saves the photo to the gallery when it is set.
            return Task.FromResult(new MediaFile(File.ReadAllBytes(Imagen)));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public bool SaveToAlbum { get; set; }
    }

    public class MediaFile : IDisposable
    {
        readonly byte[] foto;

        public MediaFile(byte[] foto)
        {
            this.foto = foto;
        }

        public Stream GetStream()
        {
            return new MemoryStream(foto, false);
        }

        /// <summary>
        /// Gives the photo's bytes as they are, where the plugin first turns the image upright.
        /// </summary>
        public Stream GetStreamWithImageRotatedForExternalStorage()
        {
            return GetStream();
        }

        public void Dispose()
        {
        }
    }
}
