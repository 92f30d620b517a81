/*
 * Two enums naming image file formats and resampling filters; the formats count up from 0 at
 * FIF_BMP, after FIF_UNKNOWN at -1.
 */
namespace AsyncTextureImport
{
    public enum FREE_IMAGE_FORMAT
    {
        FIF_UNKNOWN = -1,
        FIF_BMP,
        FIF_ICO,
        FIF_JPEG,
        FIF_JNG,
        FIF_KOALA,
        FIF_IFF,
        /// <summary>
        /// Set to 5 by hand, the same value as FIF_IFF, so both names are equal and FIF_MNG goes on
        /// at 6.
        /// </summary>
        FIF_LBM = 5,
        FIF_MNG,
        FIF_PBM,
        FIF_PBMRAW,
        FIF_PCD,
        FIF_PCX,
        FIF_PGM,
        FIF_PGMRAW,
        FIF_PNG,
        FIF_PPM,
        FIF_PPMRAW,
        FIF_RAS,
        FIF_TARGA,
        FIF_TIFF,
        FIF_WBMP,
        FIF_PSD,
        FIF_CUT,
        FIF_XBM,
        FIF_XPM
    }

    public enum FREE_IMAGE_FILTER
    {
        FILTER_BOX,
        FILTER_BICUBIC,
        FILTER_BILINEAR,
        FILTER_BSPLINE,
        FILTER_CATMULLROM,
        FILTER_LANCZOS3
    }
}
