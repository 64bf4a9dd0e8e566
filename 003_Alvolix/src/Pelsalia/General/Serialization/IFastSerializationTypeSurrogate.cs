/*
 * Contract for handlers that report which types they support, then write and rebuild values.
 */
using System;

namespace Pelsalia.General.Serialization {
    public interface IFastSerializationTypeSurrogate {
        bool SupportsType(Type type);
        void Serialize(SerializationWriter writer, object value);
        object Deserialize(SerializationReader reader, Type type);
    }
}
