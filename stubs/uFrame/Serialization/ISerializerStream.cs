// Replaces uFrame's part Kernel.Serialization (the stream): the interface view models read and write through.
using System.Collections.Generic;

namespace uFrame.Kernel.Serialization
{
    public interface ISerializerStream
    {
        /// <summary>When set, view models also read and write their collections.</summary>
        bool DeepSerialize { get; set; }

        void SerializeString(string name, string value);
        string DeserializeString(string name);
        void SerializeInt(string name, int value);
        int DeserializeInt(string name);
        void SerializeBool(string name, bool value);
        bool DeserializeBool(string name);
        void SerializeFloat(string name, float value);
        float DeserializeFloat(string name);
        void SerializeArray<T>(string name, IEnumerable<T> items);
        IEnumerable<T> DeserializeObjectArray<T>(string name);
    }
}
