/*
 * Connects native-layout structures to managed objects, and reads or writes fields at fixed byte
 * offsets. XML documents, parsers, node lists, nodes and enumerators are each held through a
 * GCHandle whose value sits in a 32-bit word of a small holder. Construct allocates an empty
 * handle, Assign or a wrapper constructor sets its target, Get casts the target back, and Destroy
 * or Delete frees the handle and zeroes the word. A wrapper points to a heap holder, so destroying
 * the wrapper also deletes that holder. The remaining members are fixed-offset accessors for
 * playback, ECG, battery, manikin and status data, plus network-component entry points that return
 * fixed values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using ManagedXML;

internal partial class Module1
{
	/// <summary>
	/// Unlike the other holders, a NodeHolder keeps its handle word four bytes in rather than at
	/// offset 0, so this frees the handle found at holder+4 and zeroes that word. The holder's own
	/// memory is left to the caller.
	/// </summary>
	internal unsafe static void DestroyNodeHolder(NodeHolder* holder)
	{
		bnk* nodeHandle = (bnk*)((byte*)holder + 4);
		IntPtr handlePtr = new IntPtr(*(int*)nodeHandle);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)nodeHandle = 0;
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value in the holder's first word.
	/// The target is set later, and the handle keeps that target reachable until a Destroy or
	/// Delete call frees it.
	/// </summary>
	internal unsafe static NodeListHolder* ConstructNodeListHolder(NodeListHolder* holder)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)holder = (int)gcHandlePtr.ToPointer();
		return holder;
	}

	/// <summary>
	/// A wrapper's first word points to a heap holder, and a null pointer there makes the call do
	/// nothing. Otherwise the handle is freed before the holder memory is deleted, because the
	/// handle value lives inside that memory.
	/// </summary>
	internal unsafe static void DestroyXmlNodeListWrapper(XmlNodeListWrapper* wrapper)
	{
		NodeListHolder* ptr = (NodeListHolder*)*(int*)wrapper;
		if (ptr != null)
		{
			IntPtr handlePtr = new IntPtr(*(int*)ptr);
			GCHandle gcHandle = (GCHandle)handlePtr;
			gcHandle.Free();
			*(int*)ptr = 0;
			delete(ptr);
		}
	}

	/// <summary>
	/// Frees the handle and zeroes the word in every case. Bit 0 of flags alone decides whether the
	/// holder's memory is also deleted. The holder pointer is returned either way, so with the bit
	/// set the result must not be dereferenced.
	/// </summary>
	internal unsafe static void* DeleteNodeListHolder(NodeListHolder* holder, uint flags)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
		if ((flags & 1u) != 0u)
		{
			delete(holder);
		}
		return holder;
	}

	/// <summary>
	/// Frees the handle but keeps the holder memory, which stays with whoever allocated it.
	/// </summary>
	internal unsafe static void DestroyNodeListHolder(NodeListHolder* holder)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Builds a heap enumerator over the XmlNodeList held by the wrapper. A 4-byte EnumeratorHolder
	/// gets an empty handle, and the list's GetEnumerator result becomes that handle's target. A
	/// second 4-byte block stores the holder pointer and is returned. DestroyNodeListEnumerator
	/// later frees the handle and the holder, but not that outer block.
	/// </summary>
	internal unsafe static bng* CreateNodeListEnumerator(XmlNodeListWrapper* wrapper)
	{
		EnumeratorHolder* ptr = (EnumeratorHolder*)@new(4u);
		EnumeratorHolder* ptr2;
		bool flag = false;
		// flag becomes true only after the handle is stored, so if GCHandle.Alloc throws, the
		// finally block deletes the raw holder memory before the exception leaves.
		try
		{
			if (ptr != null)
			{
				IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
				*(int*)ptr = (int)gcHandlePtr.ToPointer();
				ptr2 = ptr;
			}
			else
			{
				ptr2 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		// The wrapper's first word must point to a holder whose handle targets an XmlNodeList. A
		// target of any other type makes the cast throw InvalidCastException.
		bnj* ptr4 = (bnj*)*(int*)wrapper;
		IntPtr handlePtr = new IntPtr(*(int*)ptr4);
		GCHandle val = (GCHandle)handlePtr;
		XmlNodeList obj = (XmlNodeList)val.Target;
		// The enumerator is stored in the new holder's handle, which keeps it reachable between
		// native calls even though only raw pointers refer to it.
		IEnumerator target = obj.GetEnumerator();
		IntPtr handlePtr2 = new IntPtr(*(int*)ptr2);
		GCHandle gcHandle = (GCHandle)handlePtr2;
		gcHandle.Target = target;
		bng* ptr5 = (bng*)@new(4u);
		bool flag2 = false;
		bng* ptr6;
		// Uses the same guard pattern for the outer block: it is deleted in finally unless the
		// holder pointer was stored.
		try
		{
			if (ptr5 != null)
			{
				*(int*)ptr5 = (int)ptr2;
				ptr6 = ptr5;
			}
			else
			{
				ptr6 = null;
			}
			flag2 = true;
		}
		finally
		{
			if (!flag2)
			{
				delete(ptr5);
			}
		}
		return ptr6;
	}

	internal unsafe static EnumeratorHolder* ConstructEnumeratorHolder(EnumeratorHolder* holder)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)holder = (int)gcHandlePtr.ToPointer();
		return holder;
	}

	/// <summary>
	/// Creates a fresh, empty XmlDocument and links it to the wrapper. A new 4-byte DocumentHolder
	/// receives an empty handle, the document becomes that handle's target, and the holder's
	/// address goes into the wrapper's first word. Pair each call with DestroyXmlDocumentWrapper.
	/// </summary>
	internal unsafe static XmlDocumentWrapper* ConstructXmlDocumentWrapper(XmlDocumentWrapper* wrapper)
	{
		DocumentHolder* ptr = (DocumentHolder*)@new(4u);
		DocumentHolder* ptr2;
		bool flag = false;
		XmlDocument val;
		IntPtr handlePtr;
		// If handle allocation throws, flag stays false and finally deletes the holder memory. The
		// wrapper word is never written in that case.
		try
		{
			if (ptr != null)
			{
				IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
				*(int*)ptr = (int)gcHandlePtr.ToPointer();
				ptr2 = ptr;
			}
			else
			{
				ptr2 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		val = new XmlDocument();
		handlePtr = new IntPtr(*(int*)ptr2);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = val;
		*(int*)wrapper = (int)ptr2;
		return wrapper;
	}

	/// <summary>
	/// Works the same way as ConstructNodeListHolder, for documents: an empty handle whose target
	/// is set afterwards.
	/// </summary>
	internal unsafe static DocumentHolder* ConstructDocumentHolder(DocumentHolder* holder)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)holder = (int)gcHandlePtr.ToPointer();
		return holder;
	}

	/// <summary>
	/// A null holder pointer is skipped. Otherwise the handle is freed, so the XmlDocument is no
	/// longer kept alive by it, and the holder memory is deleted.
	/// </summary>
	internal unsafe static void DestroyXmlDocumentWrapper(XmlDocumentWrapper* wrapper)
	{
		DocumentHolder* ptr = (DocumentHolder*)*(int*)wrapper;
		if (ptr != null)
		{
			IntPtr handlePtr = new IntPtr(*(int*)ptr);
			GCHandle gcHandle = (GCHandle)handlePtr;
			gcHandle.Free();
			*(int*)ptr = 0;
			delete(ptr);
		}
	}

	/// <summary>
	/// Follows the same flag rule as DeleteNodeListHolder: with bit 0 set, the holder memory is
	/// also deleted.
	/// </summary>
	internal unsafe static void* DeleteDocumentHolder(DocumentHolder* holder, uint flags)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
		if ((flags & 1u) != 0u)
		{
			delete(holder);
		}
		return holder;
	}

	internal unsafe static void DestroyDocumentHolder(DocumentHolder* holder)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Follows the same pattern as ConstructXmlDocumentWrapper, with a new ManagedXMLParser as the
	/// handle target. DestroyManagedXmlParserWrapper undoes it.
	/// </summary>
	internal unsafe static ManagedXmlParserWrapper* ConstructManagedXmlParserWrapper(ManagedXmlParserWrapper* wrapper)
	{
		ParserHolder* ptr = (ParserHolder*)@new(4u);
		ParserHolder* ptr2;
		bool flag = false;
		ManagedXMLParser val;
		IntPtr handlePtr;
		try
		{
			if (ptr != null)
			{
				IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
				*(int*)ptr = (int)gcHandlePtr.ToPointer();
				ptr2 = ptr;
			}
			else
			{
				ptr2 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		val = new ManagedXMLParser();
		handlePtr = new IntPtr(*(int*)ptr2);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = val;
		*(int*)wrapper = (int)ptr2;
		return wrapper;
	}

	internal unsafe static ParserHolder* ConstructParserHolder(ParserHolder* holder)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)holder = (int)gcHandlePtr.ToPointer();
		return holder;
	}

	internal unsafe static void DestroyManagedXmlParserWrapper(ManagedXmlParserWrapper* wrapper)
	{
		ParserHolder* ptr = (ParserHolder*)*(int*)wrapper;
		if (ptr != null)
		{
			IntPtr handlePtr = new IntPtr(*(int*)ptr);
			GCHandle gcHandle = (GCHandle)handlePtr;
			gcHandle.Free();
			*(int*)ptr = 0;
			delete(ptr);
		}
	}

	/// <summary>
	/// Follows the same flag rule: the handle is freed whether or not bit 0 is set.
	/// </summary>
	internal unsafe static void* DeleteParserHolder(ParserHolder* holder, uint flags)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
		if ((flags & 1u) != 0u)
		{
			delete(holder);
		}
		return holder;
	}

	internal unsafe static void DestroyParserHolder(ParserHolder* holder)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Takes over an existing holder by storing its address in the enumerator's first word. No
	/// handle is allocated here, so the holder must already contain one, as
	/// CreateNodeListEnumerator provides.
	/// </summary>
	internal unsafe static bng* ConstructNodeListEnumerator(bng* enumerator, EnumeratorHolder* holder)
	{
		*(int*)enumerator = (int)holder;
		return enumerator;
	}

	/// <summary>
	/// Delegates to jys with the enumerator unchanged.
	/// </summary>
	internal unsafe static XmlNodeWrapper* GetEnumeratorCurrentNode(bng* enumerator)
	{
		return jys(enumerator);
	}

	/// <summary>
	/// The bnh, bni, bnj, bnk and bnl groups all follow one order. Construct stores an empty handle
	/// in the root's first word, Assign sets its target, Get reads it back with a cast, and Destroy
	/// frees it and zeroes the word. Assign and Get need Construct to have run first and Destroy
	/// not yet.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static bnh* ConstructParserHandle(bnh* root)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)gcHandlePtr.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestroyParserHandle(bnh* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Replaces the target of the existing handle instead of allocating a new one. Repeated
	/// assignments therefore reuse one handle, and the previous target is no longer held by it.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static bnh* AssignParserHandle(bnh* root, ManagedXMLParser t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = t;
		return root;
	}

	/// <summary>
	/// Returns null if nothing has been assigned yet. A target of another type makes the cast throw
	/// InvalidCastException.
	/// </summary>
	internal unsafe static ManagedXMLParser GetParserHandleTarget(bnh* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (ManagedXMLParser)gcHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static bni* ConstructEnumeratorHandle(bni* root)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)gcHandlePtr.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestroyEnumeratorHandle(bni* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static bni* AssignEnumeratorHandle(bni* root, IEnumerator t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = t;
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static bnj* ConstructNodeListHandle(bnj* root)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)gcHandlePtr.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestroyNodeListHandle(bnj* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static bnj* AssignNodeListHandle(bnj* root, XmlNodeList t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = t;
		return root;
	}

	internal unsafe static XmlNodeList GetNodeListHandleTarget(bnj* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (XmlNodeList)gcHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static bnk* ConstructNodeHandle(bnk* root)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)gcHandlePtr.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestroyNodeHandle(bnk* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static bnk* AssignNodeHandle(bnk* root, XmlNode t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = t;
		return root;
	}

	internal unsafe static XmlNode GetNodeHandleTarget(bnk* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (XmlNode)gcHandle.Target;
	}

	/// <summary>
	/// Behaves exactly like GetNodeHandleTarget.
	/// </summary>
	internal unsafe static XmlNode NodeHandleToNode(bnk* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (XmlNode)gcHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static bnl* ConstructDocumentHandle(bnl* root)
	{
		IntPtr gcHandlePtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)root = (int)gcHandlePtr.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	internal unsafe static void DestroyDocumentHandle(bnl* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static bnl* AssignDocumentHandle(bnl* root, XmlDocument t)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Target = t;
		return root;
	}

	internal unsafe static XmlDocument GetDocumentHandleTarget(bnl* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (XmlDocument)gcHandle.Target;
	}

	/// <summary>
	/// Mirrors DestroyXmlNodeListWrapper for enumerators: a null holder pointer means no work,
	/// otherwise the handle is freed and the holder deleted. The block passed in is not deleted.
	/// </summary>
	internal unsafe static void DestroyNodeListEnumerator(bng* enumerator)
	{
		EnumeratorHolder* ptr = (EnumeratorHolder*)*(int*)enumerator;
		if (ptr != null)
		{
			IntPtr handlePtr = new IntPtr(*(int*)ptr);
			GCHandle gcHandle = (GCHandle)handlePtr;
			gcHandle.Free();
			*(int*)ptr = 0;
			delete(ptr);
		}
	}

	/// <summary>
	/// Stores only the container's address in the inserter's first word. InitBackInserter does the
	/// same.
	/// </summary>
	internal unsafe static std.bmq* ConstructBackInserter(std.bmq* inserter, std.cr* _Cont)
	{
		*(int*)inserter = (int)_Cont;
		return inserter;
	}

	internal unsafe static void* DeleteEnumeratorHolder(EnumeratorHolder* holder, uint flags)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
		if ((flags & 1u) != 0u)
		{
			delete(holder);
		}
		return holder;
	}

	internal unsafe static void DestroyEnumeratorHolder(EnumeratorHolder* holder)
	{
		IntPtr handlePtr = new IntPtr(*(int*)holder);
		GCHandle gcHandle = (GCHandle)handlePtr;
		gcHandle.Free();
		*(int*)holder = 0;
	}

	internal unsafe static IEnumerator GetEnumeratorHandleTarget(bni* root)
	{
		IntPtr handlePtr = new IntPtr(*(int*)root);
		GCHandle gcHandle = (GCHandle)handlePtr;
		return (IEnumerator)gcHandle.Target;
	}

	/// <summary>
	/// Checks the first words before comparing. Unless the iterator's first word is 4294967292, it
	/// must be nonzero and equal to the other iterator's first word, or _invalid_parameter_noinfo
	/// is called. The result compares only the second words: for example, 0x100 and 0x104 give true
	/// here and false in IteratorEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(std.wo* iterator, std.wo* _Right)
	{
		uint num = (uint)(*(int*)iterator);
		if (num != 4294967292u && (num == 0 || (int)num != *(int*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) != *(int*)((byte*)_Right + 4);
	}

	internal unsafe static std.bmq* InitBackInserter(std.bmq* inserter, std.cr* _Cont)
	{
		*(int*)inserter = (int)_Cont;
		return inserter;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqual(std.wo* iterator, std.wo* _Right)
	{
		uint num = (uint)(*(int*)iterator);
		if (num != 4294967292u && (num == 0 || (int)num != *(int*)_Right))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Keeps only the low 16 bits, so values above 65535 are cut; for example, 128512 becomes
	/// 62976.
	/// </summary>
	internal static ushort ToUtf16CodeUnit(uint oc)
	{
		return (ushort)oc;
	}

	/// <summary>
	/// Relies on unsigned wrap-around for the range test. cp - 55296 is at most 1023 only for 55296
	/// through 56319, the high-surrogate range. A smaller cp such as 100 wraps to a huge value and
	/// fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHighSurrogate(uint cp)
	{
		return cp - 55296u <= 1023u;
	}

	/// <summary>
	/// Applies the same wrap-around test to 56320 through 57343, the low-surrogate range.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLowSurrogate(uint cp)
	{
		return cp - 56320u <= 1023u;
	}

	/// <summary>
	/// Each assignment hands the stored container word and the single character value to nxs.
	/// </summary>
	internal unsafe static std.bmq* BackInserterAssign(std.bmq* inserter, sbyte* _Val)
	{
		nxs(*(int*)inserter, *_Val);
		return inserter;
	}

	/// <summary>
	/// Advancing returns the same inserter unchanged, since the inserter holds only the container
	/// address and no position.
	/// </summary>
	internal unsafe static std.bmq* BackInserterAdvance(std.bmq* inserter)
	{
		return inserter;
	}

	/// <summary>
	/// Writes only the first word (0), the byte at +4 (value) and the bytes at +40, +41 and +42 (0,
	/// 1, 1). All other bytes keep whatever the memory held before.
	/// </summary>
	internal unsafe static Multiplayer.Behavior* ConstructBehavior(Multiplayer.Behavior* behavior, [MarshalAs(UnmanagedType.U1)] bool value)
	{
		*(int*)behavior = 0;
		*(bool*)((byte*)behavior + 4) = value;
		*(sbyte*)((byte*)behavior + 40) = 0;
		*(sbyte*)((byte*)behavior + 41) = 1;
		*(sbyte*)((byte*)behavior + 42) = 1;
		return behavior;
	}

	internal unsafe static Signal0* GetEulerAppSignal(EulerApp* app)
	{
		return (Signal0*)*(int*)((byte*)app + 196);
	}

	/// <summary>
	/// Passes the word at offset 1088 of the frame to ojz.
	/// </summary>
	internal unsafe static void NotifyMainFrameChild(MainFrame* frame)
	{
		ojz(*(int*)((byte*)frame + 1088));
	}

	/// <summary>
	/// Adds one to the int at offset 36.
	/// </summary>
	internal unsafe static void IncrementAttributeCounter(Bitlib.AttributeManager* manager)
	{
		int* ptr = (int*)((byte*)manager + 36);
		*ptr = *ptr + 1;
	}

	/// <summary>
	/// Returns the address of the handler embedded at offset 32, without reading any memory.
	/// </summary>
	internal unsafe static PersonActionHandler* GetInlineStabActionHandler(InlineStabManager* manager)
	{
		return (PersonActionHandler*)((byte*)manager + 32);
	}

	/// <summary>
	/// Ignores the manager argument. This and the other Playback helpers all act on the object
	/// returned by PlaybackManagerRef.sGet().
	/// </summary>
	internal unsafe static void PlaybackLock(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().doLock();
	}

	internal unsafe static void PlaybackUnlock(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().doUnlock();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PlaybackIsLocked(SaveRestore.PlaybackManager* manager)
	{
		return SaveRestore.PlaybackManagerRef.sGet().isLocked();
	}

	internal unsafe static void PlaybackWaitForUnlock(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().waitForUnlock();
	}

	/// <summary>
	/// Lazily creates one 3344-byte PlaybackManager, initialised by kew, and caches it in egt so
	/// later calls return the same pointer. If kew throws, the memory is deleted and egt stays
	/// null, so the next call tries again. A null allocation also leaves egt null.
	/// </summary>
	internal unsafe static SaveRestore.PlaybackManager* GetPlaybackManagerInstance()
	{
		if (egt == null)
		{
			SaveRestore.PlaybackManager* ptr = (SaveRestore.PlaybackManager*)@new(3344u);
			SaveRestore.PlaybackManager* playbackManagerPtr;
			bool flag = false;
			try
			{
				if (ptr != null)
				{
					playbackManagerPtr = kew(ptr);
				}
				else
				{
					playbackManagerPtr = null;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					delete(ptr);
				}
			}
			egt = playbackManagerPtr;
		}
		return egt;
	}

	internal unsafe static void PlaybackStopRecording(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().stopRecording();
	}

	internal unsafe static void PlaybackStartRecording(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().startRecording();
	}

	internal unsafe static void PlaybackResumeRecording(SaveRestore.PlaybackManager* manager)
	{
		SaveRestore.PlaybackManagerRef.sGet().resumeRecording();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PlaybackIsPerformingPlayback(SaveRestore.PlaybackManager* manager)
	{
		return SaveRestore.PlaybackManagerRef.sGet().isPerformingPlayback();
	}

	/// <summary>
	/// Reinterprets the pointer only, with no check of the object's real type.
	/// </summary>
	internal unsafe static Active.DocEventBoolAction* ToDocEventBoolAction(Active.bow* action)
	{
		return (Active.DocEventBoolAction*)action;
	}

	/// <summary>
	/// Reads the box's first word as the handler pointer. GetBoxedActionHandlerValue does the same.
	/// </summary>
	internal unsafe static PersonActionHandler* GetBoxedActionHandler(std.box* box)
	{
		return (PersonActionHandler*)*(int*)box;
	}

	internal unsafe static void DestroyActiveState(Active.zt* state)
	{
	}

	/// <summary>
	/// The two parts sit at offsets 4 and 28 of the state, 24 bytes apart.
	/// </summary>
	internal unsafe static zu* GetActiveStateFirstPart(Active.zt* state)
	{
		return (zu*)((byte*)state + 4);
	}

	internal unsafe static zu* GetActiveStateSecondPart(Active.zt* state)
	{
		return (zu*)((byte*)state + 28);
	}

	internal unsafe static PersonActionHandler* GetBoxedActionHandlerValue(std.box* box)
	{
		return (PersonActionHandler*)*(int*)box;
	}

	/// <summary>
	/// Passes the manager, reinterpreted as std.cr*, to nvz.
	/// </summary>
	internal unsafe static void DestroyNetComponentManager(NetComponentManager* manager)
	{
		nvz((std.cr*)manager);
	}

	/// <summary>
	/// Ignores all arguments and returns null, so callers receive no parameter object.
	/// </summary>
	internal unsafe static NetParamLib.Parameter* NetComponentRegisterParameter(NetComponentManager* manager, sbyte* aHostName, sbyte* aParameterListName, sbyte* aParameterName, NetParamLib.ParameterType aParameterType, NetParamLib.SendBehavior aSendBehavior)
	{
		return null;
	}

	/// <summary>
	/// Returns 0 regardless of arguments. The send, status, count and other value getters below
	/// likewise return fixed values and change no state.
	/// </summary>
	internal unsafe static int NetComponentSetParameter(NetComponentManager* manager, sbyte* aHostName, sbyte* aParameterName, NetParamLib.ParameterType aParameterType, std.cr* aParameterValue)
	{
		return 0;
	}

	internal unsafe static int NetComponentSendParameter(NetComponentManager* manager, sbyte* aHostName, sbyte* aParameterName, NetParamLib.ParameterType aParameterType, std.cr* aParameterValue)
	{
		return 0;
	}

	internal unsafe static void NetComponentUnregisterParameter(NetComponentManager* manager, sbyte* aHostName, sbyte* aParameterName, NetParamLib.ParameterType aParameterType)
	{
	}

	internal unsafe static void NetComponentStartJob(NetComponentManager* manager, sbyte* aJobName)
	{
	}

	internal unsafe static void NetComponentReset(NetComponentManager* manager)
	{
	}

	internal unsafe static int NetComponentGetStatus(NetComponentManager* manager)
	{
		return 0;
	}

	internal unsafe static int NetComponentGetCount(NetComponentManager* manager)
	{
		return 0;
	}

	/// <summary>
	/// Reports every location as present.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetComponentHasLocation(NetComponentManager* manager, std.cr* id, std.cr* location)
	{
		return true;
	}

	internal unsafe static int NetComponentGetIntValue(NetComponentManager* manager, std.cr* id, std.cr* location)
	{
		return 0;
	}

	internal unsafe static double NetComponentGetDoubleValue(NetComponentManager* manager, std.cr* id, std.cr* location)
	{
		return 0.0;
	}

	internal unsafe static void NetComponentSetTrend(NetComponentManager* manager, int numId, int val1, int val2, int val3, int minutes, int trendshape)
	{
	}

	internal unsafe static void NetComponentSetEcg(NetComponentManager* manager, EcgAction* _curEcgData, EcgAction* _waitEcgData)
	{
	}

	/// <summary>
	/// Passes only the layout name to nvz and does not use the manager.
	/// </summary>
	internal unsafe static void NetComponentSetLayout(NetComponentManager* manager, std.cr* layoutName)
	{
		nvz(layoutName);
	}

	internal unsafe static int NetComponentGetLayoutCount(NetComponentManager* manager)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetComponentIsConnected(NetComponentManager* manager)
	{
		// Always returns false, as NetComponentIsReady does.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NetComponentIsReady(NetComponentManager* manager)
	{
		return false;
	}

	internal unsafe static double NetComponentGetParameterDouble(NetComponentManager* manager, sbyte* aParameterName)
	{
		return 0.0;
	}

	internal unsafe static int NetComponentSetParameterDouble(NetComponentManager* manager, sbyte* aParameterName, double val)
	{
		return 0;
	}

	internal unsafe static std.ael* ReturnSame(std.ael* value)
	{
		return value;
	}

	/// <summary>
	/// Forwards an ANSI path to the Win32 DeleteFileA call and returns its result unchanged:
	/// nonzero on success, zero on failure.
	/// </summary>
	internal unsafe static int DeleteFile(sbyte* lpFileName)
	{
		return DeleteFileA(lpFileName);
	}

	/// <summary>
	/// Calls gny with the word at offset 12 until that word equals the list's own address, so the
	/// loop ends only when gny's work makes it so. Afterwards the words at 12 and 16 are both set
	/// to the list address, the value the loop treats as its end.
	/// </summary>
	internal unsafe static void ClearConnectionList(ConnectionBaseList* list)
	{
		while (*(int*)((byte*)list + 12) != (int)list)
		{
			gny(*(int*)((byte*)list + 12));
		}
		*(int*)((byte*)list + 12) = (int)list;
		*(int*)((byte*)list + 16) = (int)list;
	}

	/// <summary>
	/// Clears the list embedded at offset 4 of the signal, the same way ClearConnectionList does.
	/// </summary>
	internal unsafe static void DisconnectAllSlots(SignalBase* signal)
	{
		ConnectionBaseList* list = (ConnectionBaseList*)((byte*)signal + 4);
		while (*(int*)((byte*)list + 12) != (int)list)
		{
			gny(*(int*)((byte*)list + 12));
		}
		*(int*)((byte*)list + 12) = (int)list;
		*(int*)((byte*)list + 16) = (int)list;
	}

	internal unsafe static void SetLogStreamFlags(LogStream* stream, int flags)
	{
		*(int*)((byte*)stream + 36) = flags;
	}

	internal unsafe static void DestroyEventInterface(Active.EventInterface* eventInterface)
	{
	}

	internal unsafe static void DestroyBoolInterface(Active.BoolInterface* boolInterface)
	{
	}

	/// <summary>
	/// Stores the value in the double at offset 184 and changes nothing else.
	/// </summary>
	internal unsafe static void SetLogLastValue(Active.Log* log, double lastval)
	{
		*(double*)((byte*)log + 184) = lastval;
	}

	/// <summary>
	/// Returns the fixed value 1000 regardless of any state.
	/// </summary>
	internal static int GetDefaultPeriod()
	{
		return 1000;
	}

	/// <summary>
	/// Packs a timestamp into the first word and a 16-bit value at +4. A byte argument only reaches
	/// 0 to 255, so IsEcgRecordTag is never true for records made by this overload; s = 200, for
	/// example, gives false.
	/// </summary>
	internal unsafe static ecg.Record* ConstructEcgRecord(ecg.Record* record, uint ts, byte s)
	{
		*(int*)record = (int)ts;
		*(short*)((byte*)record + 4) = s;
		return record;
	}

	/// <summary>
	/// Stores the tag's numeric value in the same 16-bit field. The record counts as a tag only if
	/// that value exceeds 255.
	/// </summary>
	internal unsafe static ecg.Record* ConstructEcgRecord(ecg.Record* record, uint ts, ecg.TAG_TYPE tag)
	{
		*(int*)record = (int)ts;
		*(short*)((byte*)record + 4) = (short)tag;
		return record;
	}

	internal unsafe static void DestroyEcgRecord(ecg.Record* record)
	{
	}

	/// <summary>
	/// Reads the 16-bit field unsigned, so values 256 through 65535 count as tags.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEcgRecordTag(ecg.Record* record)
	{
		return *(ushort*)((byte*)record + 4) > 255;
	}

	internal unsafe static uint GetEcgRecordTimestamp(ecg.Record* record)
	{
		return (uint)(*(int*)record);
	}

	/// <summary>
	/// Returns the field's address rather than a copy, so writes through it change the record.
	/// </summary>
	internal unsafe static ushort* GetEcgRecordValue(ecg.Record* record)
	{
		return (ushort*)((byte*)record + 4);
	}

	/// <summary>
	/// Reads byte 19705, the byte after the one SetManikinPrimaryFlag writes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetManikinSecondaryFlag(ManikinManager* manager)
	{
		return *((byte*)manager + 19705) != 0;
	}

	internal unsafe static void SetManikinPrimaryFlag(ManikinManager* manager, [MarshalAs(UnmanagedType.U1)] bool r)
	{
		*(bool*)((byte*)manager + 19704) = r;
	}

	/// <summary>
	/// Battery data lies in pairs of 32-bit fields, battery 0 first and battery 1 four bytes later;
	/// here at 6936 and 6940. Any battery number other than 0 or 1 returns -1, which a caller
	/// cannot tell apart from a stored -1.
	/// </summary>
	internal unsafe static int GetBatteryStatus(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6936);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6940);
		}
		return -1;
	}

	/// <summary>
	/// Uses the same pair layout at 6928 and 6932, so capacity sits just before status.
	/// </summary>
	internal unsafe static int GetBatteryCapacity(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6928);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6932);
		}
		return -1;
	}

	/// <summary>
	/// Voltage, current, time remaining, temperature, cycle count, health and state follow the same
	/// rule at 6944, 6952, 6960, 6968, 6976, 6984 and 6992, each with battery 1 four bytes later.
	/// </summary>
	internal unsafe static int GetBatteryVoltage(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6944);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6948);
		}
		return -1;
	}

	internal unsafe static int GetBatteryCurrent(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6952);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6956);
		}
		return -1;
	}

	internal unsafe static int GetBatteryTemperature(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6968);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6972);
		}
		return -1;
	}

	internal unsafe static int GetBatteryTimeRemaining(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6960);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6964);
		}
		return -1;
	}

	internal unsafe static int GetBatteryCycleCount(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6976);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6980);
		}
		return -1;
	}

	internal unsafe static int GetBatteryHealth(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6984);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6988);
		}
		return -1;
	}

	internal unsafe static int GetBatteryState(ManikinPowerManager* manager, int batteryNumber)
	{
		if (batteryNumber == 0)
		{
			return *(int*)((byte*)manager + 6992);
		}
		if (batteryNumber == 1)
		{
			return *(int*)((byte*)manager + 6996);
		}
		return -1;
	}

	/// <summary>
	/// Passes the address at offset 8 and the priority as an int to lal and returns its result.
	/// </summary>
	internal unsafe static aau* GetStatusesByPriority(StatusManager* manager, StatusManager.StatusPriorityEnum priority)
	{
		return lal((aat*)((byte*)manager + 8), (int)priority);
	}

	/// <summary>
	/// Returns an address inside the manager rather than a copy, so it stays valid only while the
	/// manager does.
	/// </summary>
	internal unsafe static PatientInfo* GetPatientInfo(SimManParserManager* manager)
	{
		return (PatientInfo*)((byte*)manager + 73424);
	}

	/// <summary>
	/// Reads byte 1428. The second flag reads byte 1536.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSoftManikinFirstFlag(SoftManikinManager* manager)
	{
		return *((byte*)manager + 1428) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool GetSoftManikinSecondFlag(SoftManikinManager* manager)
	{
		return *((byte*)manager + 1536) != 0;
	}

	/// <summary>
	/// Returns the address of the embedded string at offset 504, not a copy.
	/// </summary>
	internal unsafe static std.cr* GetOptionsString(OptionsManager* manager)
	{
		return (std.cr*)((byte*)manager + 504);
	}

	/// <summary>
	/// Unlike ecg.Record, this stores a full 32-bit data value after the timestamp, so no tag test
	/// applies.
	/// </summary>
	internal unsafe static ECGBuffer.ECGRecord* ConstructEcgBufferRecord(ECGBuffer.ECGRecord* record, uint timestamp, int data)
	{
		*(int*)record = (int)timestamp;
		*(int*)((byte*)record + 4) = data;
		return record;
	}
}
