namespace galrinix
{
    // A main image is read and held as an image rect is (_rect, _image).
    internal class CMainImage : CImage
    {
    }
}
