using System.Linq;

namespace uFrame.Kernel.Serialization
{
    /// <summary>
    /// Implementations provider Load/Save, i.e. FileSerializerStorage
    /// </summary>
    public interface ISerializerStorage
    {
        /// <summary>
        /// Load Data from the storage into the Stream
        /// </summary>
        /// <param name="stream">Data will be loaded into this</param>
        void Load(ISerializerStream stream);

        /// <summary>
        /// Save data in stream to storage
        /// </summary>
        /// <param name="stream">Data to save</param>
        void Save(ISerializerStream stream);
    }
}
