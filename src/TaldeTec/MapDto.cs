/*
 * Holds one map's pixel size, name, two scale values, two reference locations with their matching
 * reference pixels, and a center offset, as plain mutable data. Every public property reads and
 * writes its backing field directly, with no validation. The full constructor copies each argument
 * into the matching field. The parameterless constructor leaves the numbers at zero and the
 * strings at null, so callers that use it must set each needed property themselves.
 */
namespace TaldeTec
{
    public class MapDto
    {
        private int id;
        private float pixelWidth;
        private float pixelHeight;
        private string mapName;
        /// <summary>
        /// proportion and scaleCoef are stored as two independent floats, and nothing here derives
        /// either one from the other or from the pixel size.
        /// </summary>
        private float proportion;
        private float scaleCoef;

        /// <summary>
        /// The reference locations and reference pixels are kept as strings, and nothing here
        /// parses them or checks that both halves of a pair are set.
        /// </summary>
        private string referenceLoc1;
        private string referenceLoc2;

        private string referencePixel1;
        private string referencePixel2;

        private string deltaCenterPos;

        public MapDto() { }
        /// <summary>
        /// Many arguments share a type, so swapping two of them, such as referenceLoc1 and
        /// referencePixel1, still compiles but stores each value in the other's field.
        /// </summary>
        public MapDto(int id, float pixelWidth, float pixelHeight, string mapName
            , float proportion, float scaleCoef
            , string referenceLoc1, string referenceLoc2
            , string referencePixel1, string referencePixel2
            , string deltaCenterPos)
        {
            this.id = id;
            this.pixelWidth = pixelWidth;
            this.pixelHeight = pixelHeight;
            this.mapName = mapName;
            this.proportion = proportion;
            this.scaleCoef = scaleCoef;
            this.referenceLoc1 = referenceLoc1;
            this.referenceLoc2 = referenceLoc2;
            this.referencePixel1 = referencePixel1;
            this.referencePixel2 = referencePixel2;
            this.deltaCenterPos = deltaCenterPos;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public float PixelWidth
        {
            get { return pixelWidth; }
            set { pixelWidth = value; }
        }

        public float PixelHeight
        {
            get { return pixelHeight; }
            set { pixelHeight = value; }
        }

        public float Proportion
        {
            get { return proportion; }
            set { proportion = value; }
        }

        public float ScaleCoef
        {
            get { return scaleCoef; }
            set { scaleCoef = value; }
        }

        public string ReferenceLoc1
        {
            get { return referenceLoc1; }
            set { referenceLoc1 = value; }
        }

        public string ReferenceLoc2
        {
            get { return referenceLoc2; }
            set { referenceLoc2 = value; }
        }

        public string ReferencePixel1
        {
            get { return referencePixel1; }
            set { referencePixel1 = value; }
        }

        public string ReferencePixel2
        {
            get { return referencePixel2; }
            set { referencePixel2 = value; }
        }

        public string MapName
        {
            get { return mapName; }
            set { mapName = value; }
        }

        public string DeltaCenterPos
        {
            get { return deltaCenterPos; }
            set { deltaCenterPos = value; }
        }
    }
}
