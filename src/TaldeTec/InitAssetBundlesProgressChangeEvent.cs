/*
 * An event type that carries a float Value and a string ValueStr.
 */
namespace TaldeTec
{
    public class InitAssetBundlesProgressChangeEvent
    {
        public float Value { get; set; }
        public string ValueStr { get; set; }
    }
}
