/*
 * Contract for objects identified by a string and read from or written to ISerializerStream.
 */
namespace uFrame.Kernel.Serialization
{
	public interface IUFSerializable
	{
		string Identifier { get; }

		void Write(ISerializerStream stream);

		void Read(ISerializerStream stream);
	}
}
