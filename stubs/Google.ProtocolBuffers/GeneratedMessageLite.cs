// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): the base class
// of the generated messages.
using System.Collections.Generic;
using System.IO;

namespace Google.ProtocolBuffers
{
    public abstract class GeneratedMessageLite<TMessage, TBuilder> : IMessageLite
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
    {
        public abstract TMessage DefaultInstanceForType { get; }
        protected abstract TMessage ThisMessage { get; }
        public abstract bool IsInitialized { get; }
        public abstract int SerializedSize { get; }
        public abstract void WriteTo(ICodedOutputStream output);
        public abstract void PrintTo(TextWriter writer);
        public abstract TBuilder ToBuilder();
        public abstract TBuilder CreateBuilderForType();

        IBuilderLite IMessageLite.WeakCreateBuilderForType()
        {
            return CreateBuilderForType();
        }

        public byte[] ToByteArray()
        {
            byte[] result = new byte[SerializedSize];
            CodedOutputStream output = CodedOutputStream.CreateInstance(result);
            WriteTo(output);
            output.Flush();
            return result;
        }

        protected static void PrintField(string name, bool hasValue, object value, TextWriter writer)
        {
            if (hasValue)
            {
                PrintField(name, new object[] { value }, writer);
            }
        }

        protected static void PrintField<T>(string name, IList<T> value, TextWriter writer)
        {
            foreach (T element in value)
            {
                IMessageLite message = element as IMessageLite;
                if (message != null)
                {
                    writer.WriteLine("{0} {{", name);
                    message.PrintTo(writer);
                    writer.WriteLine("}");
                }
                else
                {
                    writer.WriteLine("{0}: {1}", name, element is string ? "\"" + element + "\"" : (object)element);
                }
            }
        }
    }
}
