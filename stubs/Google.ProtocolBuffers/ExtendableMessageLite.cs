// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): messages and
// builders that carry extensions (message-typed extensions only, the kind the callers declare).
using System.Collections.Generic;
using System.IO;

namespace Google.ProtocolBuffers
{
    public abstract class ExtendableMessageLite<TMessage, TBuilder> : GeneratedMessageLite<TMessage, TBuilder>
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
    {
        /// <summary>The extensions set, by field number.</summary>
        internal readonly SortedDictionary<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>> extensions =
            new SortedDictionary<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>>();

        public bool HasExtension<TExtension>(GeneratedExtensionLite<TMessage, TExtension> extension)
        {
            return extensions.ContainsKey(extension.Number);
        }

        public TExtension GetExtension<TExtension>(GeneratedExtensionLite<TMessage, TExtension> extension)
        {
            KeyValuePair<IGeneratedExtensionLite, IMessageLite> entry;
            if (extensions.TryGetValue(extension.Number, out entry))
            {
                return (TExtension)entry.Value;
            }
            return extension.DefaultValue;
        }

        protected bool ExtensionsAreInitialized
        {
            get
            {
                foreach (KeyValuePair<IGeneratedExtensionLite, IMessageLite> entry in extensions.Values)
                {
                    if (!entry.Value.IsInitialized) return false;
                }
                return true;
            }
        }

        protected int ExtensionsSerializedSize
        {
            get
            {
                int size = 0;
                foreach (KeyValuePair<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>> entry in extensions)
                {
                    size += CodedOutputStream.ComputeMessageSize(entry.Key, entry.Value.Value);
                }
                return size;
            }
        }

        protected ExtensionWriter CreateExtensionWriter(ExtendableMessageLite<TMessage, TBuilder> message)
        {
            return new ExtensionWriter(message);
        }

        public override void PrintTo(TextWriter writer)
        {
            foreach (KeyValuePair<IGeneratedExtensionLite, IMessageLite> entry in extensions.Values)
            {
                PrintField(entry.Key.Name, true, entry.Value, writer);
            }
        }

        public override bool Equals(object obj)
        {
            ExtendableMessageLite<TMessage, TBuilder> other = obj as ExtendableMessageLite<TMessage, TBuilder>;
            if (other == null || other.extensions.Count != extensions.Count) return false;
            foreach (KeyValuePair<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>> entry in extensions)
            {
                KeyValuePair<IGeneratedExtensionLite, IMessageLite> otherEntry;
                if (!other.extensions.TryGetValue(entry.Key, out otherEntry) || !entry.Value.Value.Equals(otherEntry.Value)) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            foreach (KeyValuePair<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>> entry in extensions)
            {
                hash ^= entry.Key ^ entry.Value.Value.GetHashCode();
            }
            return hash;
        }

        /// <summary>Writes the extensions in field number order, interleaved with the fields.</summary>
        public sealed class ExtensionWriter
        {
            private readonly IEnumerator<KeyValuePair<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>>> iterator;
            private bool hasNext;

            internal ExtensionWriter(ExtendableMessageLite<TMessage, TBuilder> message)
            {
                iterator = message.extensions.GetEnumerator();
                hasNext = iterator.MoveNext();
            }

            public void WriteUntil(int end, ICodedOutputStream output)
            {
                while (hasNext && iterator.Current.Key < end)
                {
                    KeyValuePair<IGeneratedExtensionLite, IMessageLite> entry = iterator.Current.Value;
                    output.WriteMessage(iterator.Current.Key, entry.Key.Name, entry.Value);
                    hasNext = iterator.MoveNext();
                }
            }
        }
    }

    public abstract class ExtendableBuilderLite<TMessage, TBuilder> : GeneratedBuilderLite<TMessage, TBuilder>
        where TMessage : ExtendableMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
    {
        public TBuilder SetExtension<TExtension>(GeneratedExtensionLite<TMessage, TExtension> extension, TExtension value)
        {
            ThrowHelper.ThrowIfNull(value, "value");
            MessageBeingBuilt.extensions[extension.Number] =
                new KeyValuePair<IGeneratedExtensionLite, IMessageLite>(extension, (IMessageLite)value);
            return ThisBuilder;
        }

        protected void MergeExtensionFields(ExtendableMessageLite<TMessage, TBuilder> other)
        {
            TMessage message = MessageBeingBuilt;
            foreach (KeyValuePair<int, KeyValuePair<IGeneratedExtensionLite, IMessageLite>> entry in other.extensions)
            {
                message.extensions[entry.Key] = entry.Value;
            }
        }

        /// <summary>Reads an extension that the registry knows for this message type; skips any other field.</summary>
        protected override bool ParseUnknownField(ICodedInputStream input, ExtensionRegistry extensionRegistry, uint tag, string fieldName)
        {
            int number = (int)(tag >> 3);
            IGeneratedExtensionLite extension = extensionRegistry.Find(DefaultInstanceForType, number);
            if (extension == null || (tag & 7) != 2)
            {
                return base.ParseUnknownField(input, extensionRegistry, tag, fieldName);
            }
            IBuilderLite builder = extension.MessageDefaultInstance.WeakCreateBuilderForType();
            input.ReadMessage(builder, extensionRegistry);
            MessageBeingBuilt.extensions[number] =
                new KeyValuePair<IGeneratedExtensionLite, IMessageLite>(extension, builder.WeakBuildPartial());
            return true;
        }
    }
}
