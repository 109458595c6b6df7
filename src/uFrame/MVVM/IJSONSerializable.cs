/*
 * Contract for objects that convert themselves to a JSON string and fill themselves back in from
 * one.
 */
namespace uFrame.MVVM
{
    public interface IJSonSerializable
    {
        string Serialize();
        void Deserialize(string json);
    }
}
