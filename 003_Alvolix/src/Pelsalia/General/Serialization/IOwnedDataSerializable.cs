/*
 * Contract for objects that write and restore their own data, given a caller-supplied context.
 */
namespace Pelsalia.General.Serialization {
    public interface IOwnedDataSerializable {
        void SerializeOwnedData(SerializationWriter writer, object context);
        void DeserializeOwnedData(SerializationReader reader, object context);
    }
}
