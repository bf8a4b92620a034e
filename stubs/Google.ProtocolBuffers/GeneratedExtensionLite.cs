// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): an extension
// field of a message, and the registry that parsing looks extensions up in.
using System;
using System.Collections.Generic;

namespace Google.ProtocolBuffers
{
    public class GeneratedExtensionLite<TContainingType, TExtensionType> : IGeneratedExtensionLite
        where TContainingType : IMessageLite
    {
        private readonly string name;
        private readonly TContainingType containingTypeDefaultInstance;
        private readonly TExtensionType defaultValue;
        private readonly IMessageLite messageDefaultInstance;
        private readonly int number;

        public GeneratedExtensionLite(string fullName, TContainingType containingTypeDefaultInstance, TExtensionType defaultValue,
            IMessageLite messageDefaultInstance, object enumTypeMap, int number, Descriptors.FieldType type)
        {
            if (type != Descriptors.FieldType.Message)
            {
                throw new NotSupportedException("Only message extensions are supported: " + fullName);
            }
            this.name = fullName;
            this.containingTypeDefaultInstance = containingTypeDefaultInstance;
            this.defaultValue = defaultValue;
            this.messageDefaultInstance = messageDefaultInstance;
            this.number = number;
        }

        public int Number { get { return number; } }
        public string Name { get { return name; } }
        public TExtensionType DefaultValue { get { return defaultValue; } }
        public IMessageLite ContainingType { get { return containingTypeDefaultInstance; } }
        public IMessageLite MessageDefaultInstance { get { return messageDefaultInstance; } }
    }

    public sealed class ExtensionRegistry
    {
        private static readonly ExtensionRegistry empty = new ExtensionRegistry(true);
        private readonly Dictionary<KeyValuePair<Type, int>, IGeneratedExtensionLite> extensions =
            new Dictionary<KeyValuePair<Type, int>, IGeneratedExtensionLite>();
        private readonly bool readOnly;

        private ExtensionRegistry(bool readOnly)
        {
            this.readOnly = readOnly;
        }

        public static ExtensionRegistry Empty { get { return empty; } }

        public static ExtensionRegistry CreateInstance()
        {
            return new ExtensionRegistry(false);
        }

        public void Add(IGeneratedExtensionLite extension)
        {
            if (readOnly)
            {
                throw new InvalidOperationException("The empty extension registry is read-only");
            }
            extensions[new KeyValuePair<Type, int>(extension.ContainingType.GetType(), extension.Number)] = extension;
        }

        internal IGeneratedExtensionLite Find(IMessageLite containingType, int number)
        {
            IGeneratedExtensionLite extension;
            extensions.TryGetValue(new KeyValuePair<Type, int>(containingType.GetType(), number), out extension);
            return extension;
        }
    }
}
