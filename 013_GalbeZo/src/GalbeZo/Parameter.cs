/*
 * Holds one named value of a small set of types (int, string, double, bool, event, keyed list)
 * together with an optional default, an active flag, a force flag and the id of its last modifier.
 * It converts that state to and from a protobuf BaseMessage, whose single extension carries the
 * typed payload. Local writes through setValue, Copy or the composite methods store -1 as the
 * modifier and raise ValueChanged. For lists, setCompositeValue and clearCompositeValues only mark
 * a change, and commitCompositeValues raises the event. Parsing overwrites fields but raises no
 * event. Mutations and serialization share one lock object, while getValue, isActive and
 * getCompositeValue read without it.
 */
using System;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Proto;

namespace GalbeZo
{
    /// <summary>
    /// Serializeable class that contains value
    /// value type (also custom) needs to be registered with the typeDict
    /// </summary>
    public class Parameter
    {
        private string m_Name;
        private Object m_Value;
        private Object m_DefaultValue;
        /// <summary>
        /// True only when the default's runtime type is something other than plain Object, so a
        /// bare new Object() stands for having no default.
        /// </summary>
        private bool m_HasDefault;
        private bool m_Active;
        /// <summary>
        /// m_HasActive and m_HasForce are set only by Copy and fillMembersFromMessage, recording
        /// whether the last parsed message carried those fields; the constructors leave them false.
        /// </summary>
        private bool m_HasActive;
        /// <summary>
        /// -1 marks a local change: the constructors, setValue and the composite methods store it,
        /// and only the LastModifier setter, Copy or a parsed message store another id.
        /// </summary>
        private int m_LastModifier;
        private bool m_Force;
        private bool m_HasForce;
        /// <summary>
        /// Set when list entries are changed or cleared, and reset by commitCompositeValues, which
        /// is what finally raises ValueChanged.
        /// </summary>
        private bool m_CompositeHasChanged;
        /// <summary>
        /// Guards mutations, serialization and event raising; Monitor locks are reentrant, so Copy
        /// and the setters can call triggerValueChanged while already holding it.
        /// </summary>
        private object m_Lock = new object();

        //! Constructor
        private Parameter(String a_name, Object a_value, Object a_defaultValue)
        {
            m_Name = a_name;
            m_Value = a_value;
            m_DefaultValue = a_defaultValue;
            // For example, the typed public constructors pass new Object() as the default, so
            // m_HasDefault is false; a default such as 1.0 is a double and makes it true.
            m_HasDefault = (m_DefaultValue.GetType() != typeof(Object));
            m_LastModifier = -1;
            m_CompositeHasChanged = false;
            // Force and both Has flags keep their false field defaults, since only a parsed
            // message can say those fields were present.
            m_Active = true;
        }

        /// <summary>
        /// Every typed public constructor funnels through here with a plain Object as default, so
        /// none of them starts with a default.
        /// </summary>
        private Parameter(String a_name, Object a_value)
            : this(a_name, a_value, new Object())
        {
            return;
        }

        //! Constructor for list
        public Parameter(String a_name, ListType a_value)
            : this(a_name, (Object)a_value)
        {
            return;
        }

		//! Constructor for int 
        public Parameter(String a_name, int a_value)
            : this(a_name, (Object)a_value)
        {
            return;
        }

        //! Constructor for string 
		public Parameter(String a_name, String a_value)
            : this(a_name, (Object)a_value)
        {
            return;
        }

		//! Constructor for double 
        public Parameter(String a_name, double a_value)
            : this(a_name, (Object)a_value)
        {
            return;
        }

		//! Constructor for bool 
        public Parameter(String a_name, bool a_value)
            : this(a_name, (Object)a_value)
        {
            return;
        }

        //! Empty parameter constructor
        public Parameter()
            : this("", new Object(), new Object())
        {
            // An empty name and a plain Object value make getType report UNKNOWN_TYPE, so
            // serializeToByteArray throws until a typed value is set or parsed in.
            return;
        }

        //! Method to copy this parameter from another
        public void Copy(Parameter copy)
        {
            // Only this instance's lock is taken and the source is read without its own lock.
            // Every state field is assigned, but the ValueChanged subscribers stay with this
            // instance; the event is then raised on this instance while still holding the lock.
            lock (m_Lock)
            {
                this.m_Name = copy.m_Name;
                this.m_Value = copy.m_Value;
                this.m_DefaultValue = copy.m_DefaultValue;
                this.m_HasDefault = copy.m_HasDefault;
                this.m_LastModifier = copy.m_LastModifier;
                this.m_CompositeHasChanged = copy.m_CompositeHasChanged;
                this.m_Active = copy.m_Active;
                this.m_HasActive = copy.m_HasActive;
                this.m_Force = copy.m_Force;
                this.m_HasForce = copy.m_HasForce;
                triggerValueChanged();
            }
        }

        //! Method to set value
        public void setValue(Object a_Value, Boolean a_Force = false)
        {
            lock (m_Lock)
            {
                // Leaves the default and its flag untouched. The new value's runtime type decides
                // getType, so passing, say, a long makes the parameter UNKNOWN_TYPE and
                // serialization then throws.
                m_Value = a_Value;
                m_Force = a_Force;
                m_LastModifier = -1;
                triggerValueChanged();
            }
        }

        //! Method to set value with optional defaultvalue
        public void setValue(Object a_Value, Object a_DefaultValue, Boolean a_Force = false)
        {
            lock (m_Lock)
            {
                m_Value = a_Value;
                m_DefaultValue = a_DefaultValue;
                // Recomputed from the new default, so passing a plain new Object() clears the
                // default flag.
                m_HasDefault = (m_DefaultValue.GetType() != typeof(Object));
                m_Force = a_Force;
                m_LastModifier = -1;
                triggerValueChanged();
            }
        }

        //! Method to get value
        public Object getValue()
        {
            // Returns the stored object itself, read without the lock.
            return m_Value;
        }

        //! Method to determine whether the value is active
        public bool isActive()
        {
            // Active starts true and changes only through Copy or a parsed message that carries
            // the Active field.
            return m_Active;
        }

        public String Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// The getter reads without the lock; the setter lets a caller record a modifier id,
        /// replacing the -1 that local writes store.
        /// </summary>
        public int LastModifier
        {
            get
            {
                return m_LastModifier;
            }
            set
            {
                lock (m_Lock)
                {
                    m_LastModifier = value;
                }
            }
        }

        //! Method for serializing this parameter to byte array
        public void serializeToByteArray(ref byte[] bytes)
        {
            // Writes the name, modifier, active and force fields, then one typed extension chosen
            // by getType; the default value and the Has flags are not written. The result replaces
            // the caller's array reference.
            lock (m_Lock)
            {
                var builder = BaseMessage.CreateBuilder();
                builder.SetValueName(m_Name);
                builder.SetLastModifier(m_LastModifier);
                builder.SetActive(m_Active);
                builder.SetForce(m_Force);
                // getType matches the exact runtime type, so a value whose type is not in typeDict
                // falls to the default branch and throws.
                switch (getType())
                {
                    case ParameterType_t.STRINGVALUE_TYPE:
                        {
                            var stringBuilder = StringMessage.CreateBuilder();
                            // The cast cannot fail here, because getType matched the value's exact
                            // runtime type.
                            stringBuilder.SetData((String)m_Value);
                            var stringMessage = stringBuilder.Build();
                            // Each typed branch wraps the value in its own message and attaches it
                            // as the only extension, so a BaseMessage built here carries exactly
                            // one payload.
                            builder.SetExtension(Proto.StringMessage.StringMessageExt, stringMessage);
                            break;
                        }
                    case ParameterType_t.BOOLVALUE_TYPE:
                        {
                            var boolBuilder = BoolMessage.CreateBuilder();
                            boolBuilder.SetData((bool)m_Value);
                            var boolMessage = boolBuilder.Build();
                            builder.SetExtension(Proto.BoolMessage.BoolMessageExt, boolMessage);
                            break;
                        }
                    case ParameterType_t.DOUBLEVALUE_TYPE:
                        {
                            var doubleBuilder = DoubleMessage.CreateBuilder();
                            doubleBuilder.SetData((double)m_Value);
                            var doubleMessage = doubleBuilder.Build();
                            builder.SetExtension(Proto.DoubleMessage.DoubleMessageExt, doubleMessage);
                            break;
                        }
                    case ParameterType_t.EVENT_TYPE:
                        {
                            var eventBuilder = EventMessage.CreateBuilder();
                            eventBuilder.SetData(true); // an EventType value holds no data: sending it is the event
                            var eventMessage = eventBuilder.Build();
                            builder.SetExtension(Proto.EventMessage.EventMessageExt, eventMessage);
                            break;
                        }
                    case ParameterType_t.INT32VALUE_TYPE:
                        {
                            var int32Builder = Int32Message.CreateBuilder();
                            int32Builder.SetData((int)m_Value);
                            var int32Message = int32Builder.Build();
                            builder.SetExtension(Proto.Int32Message.Int32MessageExt, int32Message);
                            break;
                        }
                    case ParameterType_t.LISTVALUE_TYPE:
                        {
                            var listMessageBuilder = ListMessage.CreateBuilder();
                            // Each entry becomes a named ValueData, and the inner switch picks its
                            // data field by TypeCode.
                            foreach (KeyValuePair<String, object> entry in (ListType)m_Value)
                            {
                                var dataBuilder = ValueData.CreateBuilder();
                                dataBuilder.SetName(entry.Key);
                                // An entry of any other type, such as a long or a nested list,
                                // matches no case and is written with only its name, which parses
                                // back as a plain object.
                                switch (Type.GetTypeCode(entry.Value.GetType()))
                                {
                                    case TypeCode.Boolean:
                                        dataBuilder.SetBoolData((bool)entry.Value);
                                        break;
                                    case TypeCode.Double:
                                        dataBuilder.SetDoubleData((double)entry.Value);
                                        break;
                                    case TypeCode.Int32:
                                        dataBuilder.SetInt32Data((int)entry.Value);
                                        break;
                                    case TypeCode.String:
                                        dataBuilder.SetStringData((string)entry.Value);
                                        break;
                                   }
                                var data = dataBuilder.Build();
                                listMessageBuilder.AddData(data);
                            }
                            var listMessage = listMessageBuilder.Build();
                            builder.SetExtension(Proto.ListMessage.ListMessageExt, listMessage);
                            break;
                        }
                    default:
                        throw new NotImplementedException("Serialization of type is not implemented (yet). Type=" + getType().ToString());

                }
                var message = builder.Build();

                bytes = message.ToByteArray();
            }
        }

        //! Method for parsing this parameter from byte array
        public void parseFromByteArray(byte[] bytes)
        {
            lock (m_Lock)
            {
                // A fresh registry with all six payload extensions is built on each call; protobuf
                // recognises only registered extensions, so an unregistered one would fail
                // HasExtension and the value would stay as it was.
                ExtensionRegistry extensions = ExtensionRegistry.CreateInstance();
                Proto.BoolMessage.RegisterAllExtensions(extensions);
                Proto.DoubleMessage.RegisterAllExtensions(extensions);
                Proto.EventMessage.RegisterAllExtensions(extensions);
                Proto.Int32Message.RegisterAllExtensions(extensions);
                Proto.ListMessage.RegisterAllExtensions(extensions);
                Proto.StringMessage.RegisterAllExtensions(extensions);

                // Nothing is assigned before fillMembersFromMessage, so an exception from parsing
                // or Build leaves this parameter unchanged.
                BaseMessage message = BaseMessage.CreateBuilder().MergeFrom(bytes, extensions).Build();

                fillMembersFromMessage(ref message); 
            }
        }

        //! Method for filling the content from a parsed message
        public void fillMembersFromMessage(ref BaseMessage baseMessage)
        {
            lock (m_Lock)
            {
                // Overwrites fields from the message without raising ValueChanged. Active and
                // force keep their earlier values when the message lacks them, and the Has flags
                // record which case applied.
                m_Name = baseMessage.ValueName;

                m_HasActive = baseMessage.HasActive;
                if (baseMessage.HasActive) m_Active = baseMessage.Active;

                // Taken as sent, replacing whatever id was stored, including a local -1.
                m_LastModifier = baseMessage.LastModifier;

                m_HasForce = baseMessage.HasForce;
                if (baseMessage.HasForce) m_Force = baseMessage.Force;


                // Extensions are tested in this fixed order and the first one present wins; if
                // none is present, the value, default and default flag stay as they were.
                if (baseMessage.HasExtension(Proto.StringMessage.StringMessageExt))
                {
                    var stringMessage = baseMessage.GetExtension(Proto.StringMessage.StringMessageExt);

                    m_Value = stringMessage.Data;
                    m_HasDefault = stringMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = stringMessage.Default;

                }
                else if (baseMessage.HasExtension(Proto.BoolMessage.BoolMessageExt))
                {
                    var boolMessage = baseMessage.GetExtension(Proto.BoolMessage.BoolMessageExt);

                    m_Value = boolMessage.Data;
                    m_HasDefault = boolMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = boolMessage.Default;

                }
                else if (baseMessage.HasExtension(Proto.DoubleMessage.DoubleMessageExt))
                {
                    var doubleMessage = baseMessage.GetExtension(Proto.DoubleMessage.DoubleMessageExt);

                    m_Value = doubleMessage.Data;
                    m_HasDefault = doubleMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = doubleMessage.Default;

                }
                else if (baseMessage.HasExtension(Proto.EventMessage.EventMessageExt))
                {
                    // Unlike the other typed branches, the event and list branches leave
                    // m_HasDefault and the default untouched.
                    var eventMessage = baseMessage.GetExtension(Proto.EventMessage.EventMessageExt);

                    m_Value = new EventType(); // an event holds no value: the message's arrival is the event
                }
                else if (baseMessage.HasExtension(Proto.Int32Message.Int32MessageExt))
                {
                    var int32Message = baseMessage.GetExtension(Proto.Int32Message.Int32MessageExt);

                    m_Value = int32Message.Data;
                    m_HasDefault = int32Message.HasDefault;
                    if (m_HasDefault) m_DefaultValue = int32Message.Default;

                }  
                else if (baseMessage.HasExtension(Proto.ListMessage.ListMessageExt))
                {
                    var listMessage = baseMessage.GetExtension(Proto.ListMessage.ListMessageExt);

                    // A new list is built rather than updating the current one, so entries missing
                    // from the message disappear; m_CompositeHasChanged is not touched.
                    ListType valueList = new ListType();

                    int count = listMessage.DataCount;
                    for (int i = 0; i < count; i++)
                    {
                        // An item with none of the four data fields keeps this plain object as its
                        // value.
                        object obj = new object();
                        var item = listMessage.GetData(i);
                        if (item.HasStringData)
                        {
                            obj = item.StringData; 
                        }
                        else if (item.HasBoolData)
                        {
                            obj = item.BoolData;
                        }
                        else if (item.HasDoubleData)
                        {
                            obj = item.DoubleData;
                        }
                        else if (item.HasInt32Data)
                        {
                            obj = item.Int32Data;
                        }

                        valueList.GetOrAdd(item.Name, obj);
                    }  

                    m_Value = valueList;
                }
            }
        }

        //! Method for getting parameter type
        private static Dictionary<Type, ParameterType_t> typeDict = new Dictionary<Type, ParameterType_t>()
        {
            {typeof(int), ParameterType_t.INT32VALUE_TYPE},
            {typeof(string), ParameterType_t.STRINGVALUE_TYPE},
            {typeof(bool), ParameterType_t.BOOLVALUE_TYPE},
            {typeof(EventType), ParameterType_t.EVENT_TYPE},
            {typeof(ListType), ParameterType_t.LISTVALUE_TYPE},
            {typeof(double), ParameterType_t.DOUBLEVALUE_TYPE},
            {typeof(Object), ParameterType_t.UNKNOWN_TYPE}
        };

        /// <summary>
        /// Looks up the exact runtime type of the value in typeDict, so subclasses and unlisted
        /// types such as long or float map to UNKNOWN_TYPE, as does a plain Object. For example,
        /// new Parameter("n", 5) gives INT32VALUE_TYPE. A null value throws here, since GetType is
        /// called on it.
        /// </summary>
        public ParameterType_t getType()
        {
            ParameterType_t parameterType;
            if (typeDict.TryGetValue(m_Value.GetType(), out parameterType))
            {
                return parameterType;
            }
            else
            {
                return ParameterType_t.UNKNOWN_TYPE;
            }
        }

        //! Method for getting composite value
        public Object getCompositeValue(String name)
        {
            // Returns a plain Object, not null, when the parameter is not a list; the lookup runs
            // without the lock and follows the list indexer's own rule for a missing name.
            Object a_Value = new Object();

            if (getType() == ParameterType_t.LISTVALUE_TYPE)
            {
                a_Value = ((ListType)m_Value)[name];
            }
            return a_Value;
        }

        //! Method for setting composite value
        public void setCompositeValue(String name, Object compositeValue)
        {
            lock (m_Lock)
            {
                // The modifier is reset before the type check, so a call that throws still leaves
                // the parameter marked as locally modified.
                m_LastModifier = -1;

                if (getType() != ParameterType_t.LISTVALUE_TYPE)
                {
                    throw new ArgumentException("Can't set composite value of non-composite parameter:" + m_Name + " Comp.name:" + name);
                }
                else
                {
                    ((ListType)m_Value)[name] = compositeValue;
                    // No event is raised here; callers batch entry changes and call
                    // commitCompositeValues once to notify.
                    m_CompositeHasChanged = true;
                }
            }

        }

        //! Method for clearing composite values
        public void clearCompositeValues()
        {
            lock (m_Lock)
            {
                m_LastModifier = -1;

                if (getType() != ParameterType_t.LISTVALUE_TYPE)
                {
                    throw new ArgumentException("Can't set composite value of non-composite parameter:" + m_Name);
                }
                else
                {
                    // Clearing an already empty list is not a change, so a following commit raises
                    // nothing.
                    if (!((ListType)m_Value).IsEmpty)
                    {
                        ((ListType)m_Value).Clear();
                        m_CompositeHasChanged = true;
                    }
                }
            }

        }

        //! Method for commiting composite values. 
        public void commitCompositeValues()
        {
            lock (m_Lock)
            {
                // Only a pending change raises ValueChanged. The flag is reset before the event,
                // so a handler that calls commit again does not fire it twice.
                if (m_CompositeHasChanged)
                {
                    m_CompositeHasChanged = false;
                    m_LastModifier = -1;
                    triggerValueChanged();
                }
            }
        }

        //! Method that returns true if a (composite) parameter has changed
        public bool CompositeHasChanged
        {  
            get
            {
                return m_CompositeHasChanged;
            }
        }

        // Create an event delegate
        public delegate void ValueChangedHandler(Object sender, EventArgs e);
        // Create an event
        public event ValueChangedHandler ValueChanged;

        public void triggerValueChanged()
        {
            // Handlers run synchronously with this parameter as sender and EventArgs.Empty while
            // its lock is held, so another thread that locks the parameter waits until every
            // handler returns.
            lock (m_Lock)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
