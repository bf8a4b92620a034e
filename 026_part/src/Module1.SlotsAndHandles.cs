internal partial class Module1
{
    /// <summary>
    /// Reads the 32-bit pointer stored in the second word of self, four bytes past its start. jca,
    /// jcb and jcc below read the same slot from their own wrapper types.
    /// </summary>
    internal static unsafe ggcl.akr* jbz(std.wt* self)
    {
        return (ggcl.akr*)*(int*)((byte*)self + 4);
    }

    internal static unsafe std.akv* jca(std.wu* self)
    {
        return (std.akv*)*(int*)((byte*)self + 4);
    }

    internal static unsafe Aid.Algorithm* jcb(std.wx* self)
    {
        return (Aid.Algorithm*)*(int*)((byte*)self + 4);
    }

    internal static unsafe ggcl.detail.awh* jcc(std.xk* self)
    {
        return (ggcl.detail.awh*)*(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Counts the elements of the list's inner buffer. The buffer object sits behind the pointer at
    /// offset 12; its words at +12 and +16 are the first and last element addresses. Their byte
    /// difference is shifted right by 2, which divides by a 4-byte element size: first 1000 and
    /// last 1012 give 12 &gt;&gt; 2 = 3.
    /// </summary>
    internal static unsafe uint jet(NetParamLib.ParameterList* self)
    {
        std.bbq* ptr = (std.bbq*)*(int*)((byte*)self + 12);
        return (uint)(*(int*)((byte*)ptr + 16) - *(int*)((byte*)ptr + 12) >> 2);
    }

    /// <summary>
    /// Frees the GCHandle whose integer value is held in the mediator's first word. It then zeroes
    /// that word so the mediator no longer refers to a freed handle, and a second free cannot reach
    /// the same handle.
    /// </summary>
    internal static unsafe void jev(NetParamLib.UnmanagedDelegateMediator* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Creates an empty normal GCHandle (target null) and keeps its integer value in the first word
    /// of self. A delegate is attached later through jfb, read through jfc, and the handle is
    /// released by jfa.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe bbp* jez(bbp* self)
    {
        System.Runtime.InteropServices.GCHandle t_PtrToStructureGCHandle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        System.IntPtr t_PtrToStructureIntPtr = (System.IntPtr)t_PtrToStructureGCHandle;
        *(int*)self = (int)t_PtrToStructureIntPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Releases the handle created by jez and clears the slot. After this, jfb and jfc must not be
    /// called until jez runs again.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void jfa(bbp* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle with the delegate. The handle keeps the delegate
    /// reachable for as long as native code holds self.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe bbp* jfb(bbp* self, NetDataLib.ByteArrayIndexDelegate t)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        System.Runtime.InteropServices.GCHandle r_GCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        r_GCHandle.Target = t;
        return self;
    }

    /// <summary>
    /// Returns the delegate currently held by the handle. This is null if jfb was never called
    /// after jez.
    /// </summary>
    internal static unsafe NetDataLib.ByteArrayIndexDelegate jfc(bbp* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        return (NetDataLib.ByteArrayIndexDelegate)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    /// <summary>
    /// Returns the element count of the buffer, computed as (last − first) &gt;&gt; 2 with first at
    /// +12 and last at +16. Equal addresses give 0.
    /// </summary>
    internal static unsafe uint jfd(std.bbq* self)
    {
        return (uint)(*(int*)((byte*)self + 16) - *(int*)((byte*)self + 12) >> 2);
    }

    /// <summary>
    /// Adds the first int to the long at offset 8 after truncating that long to 32 bits. For
    /// example, 100 and 20 give 120, and high bits of the long are dropped.
    /// </summary>
    internal static unsafe int jfe(std.et* self)
    {
        return *(int*)self + (int)*(long*)((byte*)self + 8);
    }

    internal static unsafe NetParamLib.UnmanagedDelegateMediator* jfq(NetParamLib.UnmanagedDelegateMediator* input)
    {
        return input;
    }

    /// <summary>
    /// Sends the message to the window handle stored at offset 32 of the CWnd. SendMessageA blocks
    /// until that window's procedure returns, and its result is passed back.
    /// </summary>
    internal static unsafe int jha(CWnd* self, uint message, uint wParam, int lParam)
    {
        return SendMessageA((HWND__*)*(int*)((byte*)self + 32), message, wParam, lParam);
    }

    internal static unsafe int jhb(CWnd* self, uint message, uint wParam, int lParam)
    {
        return SendMessageA((HWND__*)*(int*)((byte*)self + 32), message, wParam, lParam);
    }

    /// <summary>
    /// Same count as jet, (last − first) &gt;&gt; 2 of the buffer behind offset 12, but returned as
    /// a signed int.
    /// </summary>
    internal static unsafe int jhd(NetParamLib.ParameterList* self)
    {
        std.bbq* ptr = (std.bbq*)*(int*)((byte*)self + 12);
        return *(int*)((byte*)ptr + 16) - *(int*)((byte*)ptr + 12) >> 2;
    }

    /// <summary>
    /// Runs nvy on the object viewed as a std.cr and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe NetParamLib.EnumData* jhi(NetParamLib.EnumData* self)
    {
        nvy((std.cr*)self);
        return self;
    }

    /// <summary>
    /// The window's word at offset 88 holds a GCHandle to a ParameterManager. The lparam of the
    /// notification is handed to SetPendingParameterValue, and wparam is not read; 0 is always
    /// returned as the message result.
    /// </summary>
    internal static unsafe int jhl(j.NotifyWindow* self, uint wparam, int lparam)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)((byte*)self + 88));
        ((NetParamLib.ParameterManager)((System.Runtime.InteropServices.GCHandle)intPtr).Target).SetPendingParameterValue(lparam);
        return 0;
    }

    /// <summary>
    /// Same routing as jhl, but lparam goes to ResendPendingParameterValue.
    /// </summary>
    internal static unsafe int jhm(j.NotifyWindow* self, uint wparam, int lparam)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)((byte*)self + 88));
        ((NetParamLib.ParameterManager)((System.Runtime.InteropServices.GCHandle)intPtr).Target).ResendPendingParameterValue(lparam);
        return 0;
    }

    internal static unsafe int jhn(j.NotifyWindow* self, uint message, uint wParam, int lParam)
    {
        return nym((CWnd*)self, message, wParam, lParam);
    }

    internal static unsafe AFX_MSGMAP* jhp(j.NotifyWindow* self)
    {
        return jhq();
    }

    /// <summary>
    /// Takes ownership of the raw pointer by storing it in the holder's single word. jhs later
    /// deletes it unless jhu releases it first.
    /// </summary>
    internal static unsafe std.bdh* jhr(std.bdh* self, sbyte* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// Deletes whatever pointer the holder currently owns. The word itself is left unchanged.
    /// </summary>
    internal static unsafe void jhs(std.bdh* self)
    {
        delete((void*)*(int*)self);
    }

    internal static unsafe sbyte* jht(std.bdh* self)
    {
        return (sbyte*)*(int*)self;
    }

    /// <summary>
    /// Hands the owned pointer back to the caller and zeroes the slot. Ownership moves out, so a
    /// later jhs no longer frees this pointer.
    /// </summary>
    internal static unsafe sbyte* jhu(std.bdh* self)
    {
        sbyte* n = (sbyte*)*(int*)self;
        *(int*)self = 0;
        return n;
    }

    /// <summary>
    /// Pins a normal GCHandle to the ParameterManager and stores its integer value in the first
    /// word. jhx reads it back, and jhw must free it or the manager stays reachable.
    /// </summary>
    internal static unsafe bdi* jhv(bdi* self, NetParamLib.ParameterManager t)
    {
        System.Runtime.InteropServices.GCHandle t_PtrToStructureGCHandle = System.Runtime.InteropServices.GCHandle.Alloc(t);
        System.IntPtr t_PtrToStructureIntPtr = (System.IntPtr)t_PtrToStructureGCHandle;
        *(int*)self = (int)t_PtrToStructureIntPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the manager handle and zeroes the slot so it is not freed twice.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void jhw(bdi* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)self = 0;
    }

    internal static unsafe NetParamLib.ParameterManager jhx(bdi* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)self);
        return (NetParamLib.ParameterManager)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    /// <summary>
    /// Reads the instance handle kept at offset 8 of the current module state.
    /// </summary>
    internal static unsafe HINSTANCE__* AfxGetInstanceHandle()
    {
        return (HINSTANCE__*)*(int*)((byte*)AfxGetModuleState() + 8);
    }

    /// <summary>
    /// Null-tolerant accessor for the window handle at offset 32: a null CWnd yields a null handle
    /// instead of a bad read.
    /// </summary>
    internal static unsafe HWND__* jje(CWnd* self)
    {
        HWND__* window;
        if (self == null)
        {
            window = null;
        }
        else
        {
            window = (HWND__*)*(int*)((byte*)self + 32);
        }
        return window;
    }

    /// <summary>
    /// Returns the exception-pointers record kept at offset 12 of the exception object.
    /// </summary>
    internal static unsafe _EXCEPTION_POINTERS* jjf(CSeException* self)
    {
        return (_EXCEPTION_POINTERS*)*(int*)((byte*)self + 12);
    }

    /// <summary>
    /// Appends one line to ExceptionLog.txt, a path relative to the process's current directory.
    /// The writer is opened in append mode, so the file is created if absent and never truncated.
    /// Each line reads long date, a space, long time, a colon and then the message, which is
    /// converted from a null-terminated byte string.
    /// </summary>
    internal static unsafe void jjw(CDumpHandleApp* self, sbyte* msg)
    {
        string ms;
        System.IO.StreamWriter log;
        ms = new string(msg);
        log = new System.IO.StreamWriter(
            "ExceptionLog.txt", true);
        log.WriteLine("{0} {1}:{2}",
            System.DateTime.Now.ToLongDateString(),
            System.DateTime.Now.ToLongTimeString(), ms);
        log.Close();
    }

    /// <summary>
    /// Stores the mode as an int in the word at offset 4. jkb reads a mode from a different object
    /// and offset.
    /// </summary>
    internal static unsafe void jjz(ModeManager* self, ManikinMode manikinMode_)
    {
        *(int*)((byte*)self + 4) = (int)manikinMode_;
    }

    internal static unsafe ManikinMode jkb(EulerApp* self)
    {
        return (ManikinMode)(*(int*)((byte*)self + 264));
    }

    /// <summary>
    /// Move assignment: takes h's handle, clears h, and stores the handle in self. Clearing h first
    /// leaves only self owning the handle. Any handle self held before is overwritten without being
    /// closed here.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe ATL.CHandle* jnp(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* realHandle = (void*)*(int*)h;
        *(int*)h = 0;
        *(int*)self = (int)realHandle;
        return self;
    }

    /// <summary>
    /// Attaches a raw handle by overwriting the stored word.
    /// </summary>
    internal static unsafe void jnq(ATL.CHandle* self, void* h)
    {
        *(int*)self = (int)h;
    }

    /// <summary>
    /// Detaches the handle: returns it and zeroes the slot, so ownership passes to the caller.
    /// </summary>
    internal static unsafe void* jnr(ATL.CHandle* self)
    {
        void* realHandle = (void*)*(int*)self;
        *(int*)self = 0;
        return realHandle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* jnt(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    internal static unsafe void jnv()
    {
        _atexit_m(&jnw);
    }

    /// <summary>
    /// Move assignment for the key wrapper. The key's handle moves into self, both words of the
    /// source are cleared, and self's second word is zeroed as well.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe ATL.CRegKey* jnx(ATL.CRegKey* self, ATL.CRegKey* key)
    {
        HKEY__* realHkey = (HKEY__*)*(int*)key;
        *(int*)key = 0;
        *(int*)((byte*)key + 4) = 0;
        *(int*)self = (int)realHkey;
        *(int*)((byte*)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Detaches the key handle, clearing both words, and gives the handle to the caller.
    /// </summary>
    internal static unsafe HKEY__* jny(ATL.CRegKey* self)
    {
        HKEY__* hkey = (HKEY__*)*(int*)self;
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        return hkey;
    }

    /// <summary>
    /// Attaches a key handle and zeroes the second word alongside it.
    /// </summary>
    internal static unsafe void jnz(ATL.CRegKey* self, HKEY__* hKey)
    {
        *(int*)self = (int)hKey;
        *(int*)((byte*)self + 4) = 0;
    }

    /// <summary>
    /// Passes the flag byte at offset 575, as a bool, to mse together with the result of mrq(). It
    /// then returns the separate flag byte at offset 534.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool joa(OptionsManager* self)
    {
        mse(mrq(), *((byte*)self + 575) != 0);
        return *((byte*)self + 534) != 0;
    }

    /// <summary>
    /// Hands p to nwi along with the embedded std.cr at offset 1248. jod and joe do the same for
    /// the members at 1276 and 1824.
    /// </summary>
    internal static unsafe void joc(SimTestManager* self, std.cr* p)
    {
        nwi((std.cr*)((byte*)self + 1248), p);
    }

    internal static unsafe void jod(SimTestManager* self, std.cr* l)
    {
        nwi((std.cr*)((byte*)self + 1276), l);
    }

    internal static unsafe void joe(SimTestManager* self, std.cr* folder)
    {
        nwi((std.cr*)((byte*)self + 1824), folder);
    }

    /// <summary>
    /// Sets the bool byte at offset 1693; jog sets the neighbouring byte at 1692.
    /// </summary>
    internal static unsafe void jof(SimTestManager* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v)
    {
        *(bool*)((byte*)self + 1693) = v;
    }

    internal static unsafe void jog(SimTestManager* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool v)
    {
        *(bool*)((byte*)self + 1692) = v;
    }

    /// <summary>
    /// Returns the address of the member embedded at offset 4, not a copy.
    /// </summary>
    internal static unsafe std.ado* joh(DrugListManager* self)
    {
        return (std.ado*)((byte*)self + 4);
    }

    internal static unsafe AFX_MSGMAP* joi(EulerApp* self)
    {
        return joj();
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool joy()
    {
        return dvp;
    }

    /// <summary>
    /// Both this method and jpj forward to the object returned by ogl(); self is not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool jpi(EulerApp* self, HWND__* window, std.dt* @string)
    {
        return ogm(ogl(), window, @string);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool jpj(EulerApp* self, HWND__* window)
    {
        return ogk(ogl(), window);
    }

    /// <summary>
    /// Forwards to ofn on the dialog viewed as a CDialog; jpn does the same for the about dialog.
    /// </summary>
    internal static unsafe void jpl(CrashDialog* self)
    {
        ofn((CDialog*)self);
    }

    internal static unsafe void jpn(AboutDialog* self)
    {
        ofn((CDialog*)self);
    }

    /// <summary>
    /// Advances a typed-sequence matcher by one key and returns true only when the whole of text
    /// has just been matched. index is the caller's progress, kept between calls. For text "abc"
    /// starting at 0, the keys a, b, c move index to 1 and 2, then 3 reaches the length, so index
    /// resets to 0 and true is returned. On a mismatch the key is compared with the first
    /// character, so "aab" still matches: the second a restarts at index 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool jpp(sbyte key, ATL.br* text, int* index)
    {
        if (ogc((ATL.dl*)text, *index) == key)
        {
            (*index) = (*index) + 1;
            // Completion check: once index reaches the text length, it is reset so the next key
            // starts a fresh match.
            if ((*index) >= oeq((ATL.dl*)text))
            {
                *index = 0;
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // A mismatching key may itself begin a new attempt. It counts as a full match at once
            // for a one-character text, and otherwise leaves index at 1.
            if (ogc((ATL.dl*)text, 0) == key)
            {
                if (oeq((ATL.dl*)text) == 1)
                {
                    *index = 0;
                    return true;
                }
                else
                {
                    *index = 1;
                    return false;
                }
            }
            else
            {
                *index = 0;
                return false;
            }
        }
    }

    /// <summary>
    /// Routes the MFC exception and message to jjp on the object viewed as a CDumpHandleApp.
    /// </summary>
    internal static unsafe int jpv(EulerApp* self, CException* e, tagMSG* pMsg)
    {
        return jjp((CDumpHandleApp*)self, e, pMsg);
    }

    /// <summary>
    /// Always returns true and produces no sound; type is not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool messageBeep(int type)
    {
        return true;
    }

    /// <summary>
    /// Stores the Signal0 pointer in the first word of the wrapper.
    /// </summary>
    internal static unsafe std.ob* jpx(std.ob* self, Signal0* _Ptr)
    {
        *(int*)self = (int)_Ptr;
        return self;
    }

    internal static unsafe void jqc(std.big* self)
    {
        delete((void*)(*(int*)self));
    }

    internal static unsafe void jqd(std.bik* self)
    {
        delete((void*)(*(int*)self));
    }

    /// <summary>
    /// Assignment copies nothing and just returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.bhz* jqe(std.bhz* self, std.bhz* other)
    {
        return self;
    }

    /// <summary>
    /// Builds a begin iterator. The result's first word receives the container's first word, and
    /// its second word receives the first-element pointer at +12. The result is zeroed before the
    /// check so it is empty if _invalid_parameter_noinfo is reached. The check requires first ≤
    /// last (+16).
    /// </summary>
    internal static unsafe std.bgj* jqf(std.bhv* self, std.bgj* result)
    {
        Scripting.ActionVariable* _First_ptr = (Scripting.ActionVariable*)*(int*)((byte*)self + 12);
        *(int*)result = 0;
        if ((uint)_First_ptr > (uint)*(int*)((byte*)self + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *((int*)self);
        *(int*)((byte*)result + 4) = (int)_First_ptr;
        return result;
    }

    /// <summary>
    /// Builds an end iterator the same way as jqf, pointing at the last pointer at +16 after the
    /// same first ≤ last check.
    /// </summary>
    internal static unsafe std.bgj* jqg(std.bhv* self, std.bgj* result)
    {
        Scripting.ActionVariable* _Last_ptr = (Scripting.ActionVariable*)*(int*)((byte*)self + 16);
        *(int*)result = 0;
        if ((uint)*(int*)((byte*)self + 12) > (uint)_Last_ptr)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *((int*)self);
        *(int*)((byte*)result + 4) = (int)_Last_ptr;
        return result;
    }

    /// <summary>
    /// Element count, computed as the byte span divided by the 184-byte element size. A span of 368
    /// bytes gives 2.
    /// </summary>
    internal static unsafe uint jqh(std.bhv* self)
    {
        return (uint)((*(int*)((byte*)self + 16) - *(int*)((byte*)self + 12)) / 184);
    }

    /// <summary>
    /// Prepares storage for _Capacity elements. The first, last and end words at +12, +16 and +20
    /// are cleared first, so they stay empty if the call returns early. Zero returns false without
    /// allocating. Requests above the limit that jqv also reports go to jqx. Otherwise first and
    /// last both point at the new block and end at first + capacity × 184, so a capacity of 2
    /// places end 368 bytes in.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool jqi(std.bhv* self, uint _Capacity)
    {
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        if ((23342213 < _Capacity))
        {
            jqx();
        }
        Scripting.ActionVariable* _Ptr = jra((std.bid*)((byte*)self + 8), _Capacity);
        *(int*)((byte*)self + 12) = (int)_Ptr;
        *(int*)((byte*)self + 16) = (int)_Ptr;
        *(int*)((byte*)self + 20) = (int)_Capacity * 184 + (int)_Ptr;
        return true;
    }

    /// <summary>
    /// Tears the buffer down. Each element from first to last, stepped 184 bytes at a time, is
    /// destroyed with jss; the block is deleted and all three pointers are zeroed. A null first
    /// skips both steps but still zeroes the words.
    /// </summary>
    internal static unsafe void jqj(std.bhv* self)
    {
        Scripting.ActionVariable* _Ptr = (Scripting.ActionVariable*)*(int*)((byte*)self + 12);
        if (_Ptr != null)
        {
            Scripting.ActionVariable* _Last = (Scripting.ActionVariable*)*(int*)((byte*)self + 16);
            Scripting.ActionVariable* i = _Ptr;
            if (i != _Last)
            {
                do
                {
                    jss(i);
                    i = (Scripting.ActionVariable*)(((byte*)i) + 184);
                }
                while (i != _Last);
            }
            delete((void*)*(int*)((byte*)self + 12));
        }
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
    }

    internal static unsafe std.big* jqk(std.big* self, std.bid* _Al)
    {
        void* raw = @new(4);
        std._Aux_cont* ret;
        bool done = false;
        try
        {
            if (raw != null)
            {
                *(int*)raw = (int)self;
                ret = (std._Aux_cont*)raw;
            }
            else
            {
                ret = null;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)raw, raw);
            }
        }
        *(int*)self = (int)ret;
        return self;
    }

    /// <summary>
    /// Deletes the auxiliary block referenced by the first word.
    /// </summary>
    internal static unsafe void jql(std.biv* self)
    {
        delete((void*)(*(int*)self));
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.bid* jqm(std.bid* self, std.bid* other)
    {
        return self;
    }

    /// <summary>
    /// Begin iterator for the TestVariable buffer, with the same layout and first ≤ last check as
    /// jqf.
    /// </summary>
    internal static unsafe std.bgk* jqn(std.bhw* self, std.bgk* result)
    {
        Scripting.TestVariable* _First_ptr = (Scripting.TestVariable*)*(int*)((byte*)self + 12);
        *(int*)result = 0;
        if ((uint)_First_ptr > (uint)*(int*)((byte*)self + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *((int*)self);
        *(int*)((byte*)result + 4) = (int)_First_ptr;
        return result;
    }

    /// <summary>
    /// End iterator for the TestVariable buffer, mirroring jqg.
    /// </summary>
    internal static unsafe std.bgk* jqo(std.bhw* self, std.bgk* result)
    {
        Scripting.TestVariable* _Last_ptr = (Scripting.TestVariable*)*(int*)((byte*)self + 16);
        *(int*)result = 0;
        if ((uint)*(int*)((byte*)self + 12) > (uint)_Last_ptr)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = *((int*)self);
        *(int*)((byte*)result + 4) = (int)_Last_ptr;
        return result;
    }

    /// <summary>
    /// Element count using the 112-byte TestVariable size; a span of 224 bytes gives 2.
    /// </summary>
    internal static unsafe uint jqp(std.bhw* self)
    {
        return (uint)((*(int*)((byte*)self + 16) - *(int*)((byte*)self + 12)) / 112);
    }

    /// <summary>
    /// Same as jqi for 112-byte elements. The limit check matches the value returned by jrb and
    /// jrp, and out-of-range requests go to jrd.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool jqq(std.bhw* self, uint _Capacity)
    {
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        if ((38347922 < _Capacity))
        {
            jrd();
        }
        Scripting.TestVariable* _Ptr = jrg((std.bih*)((byte*)self + 8), _Capacity);
        *(int*)((byte*)self + 12) = (int)_Ptr;
        *(int*)((byte*)self + 16) = (int)_Ptr;
        *(int*)((byte*)self + 20) = (int)_Capacity * 112 + (int)_Ptr;
        return true;
    }

    /// <summary>
    /// Destroys the range first to last through jry using the allocator at +8, deletes the block
    /// and zeroes the three pointers.
    /// </summary>
    internal static unsafe void jqr(std.bhw* self)
    {
        Scripting.TestVariable* _Ptr = (Scripting.TestVariable*)*(int*)((byte*)self + 12);
        if (_Ptr != null)
        {
            std._Nonscalar_ptr_iterator_tag _Tag;
            jry(_Ptr, (Scripting.TestVariable*)*(int*)((byte*)self + 16), (std.bih*)((byte*)self + 8), _Tag);
            delete((void*)*(int*)((byte*)self + 12));
        }
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
    }

    /// <summary>
    /// Same aux-block setup as jqk for the TestVariable container.
    /// </summary>
    internal static unsafe std.bik* jqs(std.bik* self, std.bih* _Al)
    {
        void* raw = @new(4);
        std._Aux_cont* ret;
        bool done = false;
        try
        {
            if (raw != null)
            {
                *(int*)raw = (int)self;
                ret = (std._Aux_cont*)raw;
            }
            else
            {
                ret = null;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)raw, raw);
            }
        }
        *(int*)self = (int)ret;
        return self;
    }

    internal static unsafe void jqt(std.biw* self)
    {
        delete((void*)(*(int*)self));
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.bih* jqu(std.bih* self, std.bih* other)
    {
        return self;
    }

    /// <summary>
    /// Maximum element count of the ActionVariable buffer. It equals the limit that jqi enforces,
    /// and jro returns the same value.
    /// </summary>
    internal static unsafe uint jqv(std.bhv* self)
    {
        return 23342213;
    }

    /// <summary>
    /// Destroys each element of [_First, _Last) in 184-byte steps. An empty range does nothing;
    /// memory is not freed here.
    /// </summary>
    internal static unsafe void jqw(std.bhv* self, Scripting.ActionVariable* _First, Scripting.ActionVariable* _Last)
    {
        if ((_First != _Last))
        {
            Scripting.ActionVariable* i = _First;
            do
            {
                jss(i);
                i = (Scripting.ActionVariable*)(((byte*)i) + 184);
            }
            while (i != _Last);
        }
    }

    /// <summary>
    /// Same aux-block setup as jqk.
    /// </summary>
    internal static unsafe std.biv* jqy(std.biv* self, std.bid* _Al)
    {
        void* raw = @new(4);
        std._Aux_cont* ret;
        bool done = false;
        try
        {
            if (raw != null)
            {
                *(int*)raw = (int)self;
                ret = (std._Aux_cont*)raw;
            }
            else
            {
                ret = null;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)raw, raw);
            }
        }
        *(int*)self = (int)ret;
        return self;
    }

    /// <summary>
    /// Frees storage previously returned for ActionVariable elements; no element destructors run
    /// here.
    /// </summary>
    internal static unsafe void jqz(std.bid* self, Scripting.ActionVariable* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe uint jrb(std.bhw* self)
    {
        return 38347922;
    }

    /// <summary>
    /// Destroys the TestVariable range through the tagged jry overload with the allocator at +8.
    /// </summary>
    internal static unsafe void jrc(std.bhw* self, Scripting.TestVariable* _First, Scripting.TestVariable* _Last)
    {
        std._Nonscalar_ptr_iterator_tag _Tag;
        jry(_First, _Last, (std.bih*)((byte*)self + 8), _Tag);
    }

    internal static unsafe std.biw* jre(std.biw* self, std.bih* _Al)
    {
        void* raw = @new(4);
        std._Aux_cont* ret;
        bool done = false;
        try
        {
            if (raw != null)
            {
                *(int*)raw = (int)self;
                ret = (std._Aux_cont*)raw;
            }
            else
            {
                ret = null;
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)raw, raw);
            }
        }
        *(int*)self = (int)ret;
        return self;
    }

    internal static unsafe void jrf(std.bih* self, Scripting.TestVariable* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Builds a checked iterator over _Ptr. The vector must be non-null and _Ptr must lie within
    /// its [first, last] (+12, +16), otherwise _invalid_parameter_noinfo is called. The result
    /// holds the vector's first word and the pointer.
    /// </summary>
    internal static unsafe std.bgj* jrh(std.bgj* self, Scripting.ActionVariable* _Ptr, std._Container_base_aux* _Pvector)
    {
        *(int*)self = 0;
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)self = *((int*)_Pvector);
        *(int*)((byte*)self + 4) = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// TestVariable form of jrh, with the same range rule.
    /// </summary>
    internal static unsafe std.bgk* jri(std.bgk* self, Scripting.TestVariable* _Ptr, std._Container_base_aux* _Pvector)
    {
        *(int*)self = 0;
        if (_Pvector == null || (uint)*(int*)((byte*)_Pvector + 12) > (uint)_Ptr || (uint)_Ptr > (uint)*(int*)((byte*)_Pvector + 16))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)self = *((int*)_Pvector);
        *(int*)((byte*)self + 4) = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// Initialises the single-word object as empty by zeroing its first word; jrl, jrm and jrn do
    /// the same for their types.
    /// </summary>
    internal static unsafe std.bjh* jrk(std.bjh* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.bji* jrl(std.bji* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.bjl* jrm(std.bjl* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.bjm* jrn(std.bjm* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe uint jro(std.bid* self)
    {
        return 23342213;
    }

    internal static unsafe uint jrp(std.bih* self)
    {
        return 38347922;
    }

    /// <summary>
    /// Forwards to jsb with false.
    /// </summary>
    internal static unsafe void jrs(std.ob* lhs)
    {
        jsb(lhs, false);
    }

    /// <summary>
    /// Destroys each ActionVariable in [_First, _Last), advancing 184 bytes per element; the
    /// allocator is not used.
    /// </summary>
    internal static unsafe void jrv(Scripting.ActionVariable* _First, Scripting.ActionVariable* _Last, std.bid* _Al)
    {
        if ((_First != _Last))
        {
            Scripting.ActionVariable* _Ptr = _First;
            do
            {
                jss(_Ptr);
                _Ptr = (Scripting.ActionVariable*)(((byte*)_Ptr) + 184);
            }
            while (_Ptr != _Last);
        }
    }

    internal static unsafe std.qk* jrw(std.qk* self, std.bid* allocator)
    {
        return self;
    }

    /// <summary>
    /// Forwards to the jry overload that takes an iterator tag; the tag carries no data.
    /// </summary>
    internal static unsafe void jry(Scripting.TestVariable* _First, Scripting.TestVariable* _Last, std.bih* _Al)
    {
        std._Nonscalar_ptr_iterator_tag _Tag;
        jry(_First, _Last, _Al, _Tag);
    }

    internal static unsafe std.qk* jrz(std.qk* self, std.bih* allocator)
    {
        return self;
    }

    /// <summary>
    /// Returns a tag object whose type alone matters; jsf, jsj and jsm do the same.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag jse(Scripting.ActionVariable** first, Scripting.ActionVariable** second)
    {
        std._Nonscalar_ptr_iterator_tag ret;
        return ret;
    }

    /// <summary>
    /// Tagged form of jrv, moving _First itself through the range until it reaches _Last.
    /// </summary>
    internal static unsafe void jrv(Scripting.ActionVariable* _First, Scripting.ActionVariable* _Last, std.bid* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if ((_First != _Last))
        {
            do
            {
                jss(_First);
                _First = (Scripting.ActionVariable*)(((byte*)_First) + 184);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag jsf(Scripting.TestVariable** first, Scripting.TestVariable** second)
    {
        std._Nonscalar_ptr_iterator_tag ret;
        return ret;
    }

    /// <summary>
    /// Destroys one element in place through jss without freeing its memory; jsh does the same for
    /// TestVariable through jst.
    /// </summary>
    internal static unsafe void jsg(std.bid* self, Scripting.ActionVariable* _Ptr)
    {
        jss(_Ptr);
    }

    internal static unsafe void jsh(std.bih* self, Scripting.TestVariable* _Ptr)
    {
        jst(_Ptr);
    }

    /// <summary>
    /// Unwraps a checked iterator to the raw element pointer in its second word.
    /// </summary>
    internal static unsafe Scripting.ActionVariable* jsi(std.bgj* _It)
    {
        return (Scripting.ActionVariable*)*(int*)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag jsj(std.bgj* self, Scripting.ActionVariable** ptr)
    {
        std._Nonscalar_ptr_iterator_tag ret;
        return ret;
    }

    internal static unsafe Scripting.TestVariable* jsl(std.bgk* _It)
    {
        return (Scripting.TestVariable*)*(int*)((byte*)_It + 4);
    }

    internal static unsafe std._Nonscalar_ptr_iterator_tag jsm(std.bgk* self, Scripting.TestVariable** ptr)
    {
        std._Nonscalar_ptr_iterator_tag ret;
        return ret;
    }

    internal static unsafe void jso(Scripting.ActionVariable* _Ptr)
    {
        jss(_Ptr);
    }

    internal static unsafe void jsp(Scripting.TestVariable* _Ptr)
    {
        jst(_Ptr);
    }

    /// <summary>
    /// Runs the element destructor, then frees the memory only when bit 0 of flags is set. Flags 1
    /// gives destroy and free; 0 gives destroy only. self is returned either way.
    /// </summary>
    internal static unsafe void* jsq(Scripting.ActionVariable* self, uint flags)
    {
        jss(self);
        if (((flags & 1) != 0))
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void* jsr(Scripting.TestVariable* self, uint flags)
    {
        jst(self);
        if (((flags & 1) != 0))
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Copy-constructs _Val into the memory at _Ptr through jta; a null _Ptr skips construction. If
    /// jta throws, done stays false and the finally frees that memory before the exception
    /// continues.
    /// </summary>
    internal static unsafe void jsu(std.bid* self, Scripting.ActionVariable* _Ptr, Scripting.ActionVariable* _Val)
    {
        Scripting.ActionVariable* _Ptr_Copy = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                jta(_Ptr, _Val);
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)_Ptr_Copy, _Ptr);
            }
        }
    }

    /// <summary>
    /// TestVariable form of jsu, using jtb for the copy.
    /// </summary>
    internal static unsafe void jsv(std.bih* self, Scripting.TestVariable* _Ptr, Scripting.TestVariable* _Val)
    {
        Scripting.TestVariable* _Ptr_Copy = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                jtb(_Ptr, _Val);
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)_Ptr_Copy, _Ptr);
            }
        }
    }

    /// <summary>
    /// Unwraps the iterator's raw pointer; the tag argument only selects this overload.
    /// </summary>
    internal static unsafe Scripting.ActionVariable* jsw(std.bgj* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return (Scripting.ActionVariable*)*(int*)((byte*)_It + 4);
    }

    internal static unsafe Scripting.TestVariable* jsx(std.bgk* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return (Scripting.TestVariable*)*(int*)((byte*)_It + 4);
    }

    /// <summary>
    /// Same guarded copy-construction as jsu, without an allocator argument.
    /// </summary>
    internal static unsafe void jsy(Scripting.ActionVariable* _Ptr, Scripting.ActionVariable* _Val)
    {
        Scripting.ActionVariable* _Ptr_Copy = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                jta(_Ptr, _Val);
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)_Ptr_Copy, _Ptr);
            }
        }
    }

    internal static unsafe void jsz(Scripting.TestVariable* _Ptr, Scripting.TestVariable* _Val)
    {
        Scripting.TestVariable* _Ptr_Copy = _Ptr;
        bool done = false;
        try
        {
            if (_Ptr != null)
            {
                jtb(_Ptr, _Val);
            }
            done = true;
        }
        finally
        {
            if (!done)
            {
                delete((void*)_Ptr_Copy, _Ptr);
            }
        }
    }

    /// <summary>
    /// Dereference helper that returns the element pointer held in the iterator's second word.
    /// </summary>
    internal static unsafe Scripting.ActionVariable* jtc(std.bgj* self)
    {
        return (Scripting.ActionVariable*)*(int*)((byte*)self + 4);
    }

    internal static unsafe Scripting.TestVariable* jtd(std.bgk* self)
    {
        return (Scripting.TestVariable*)*(int*)((byte*)self + 4);
    }

    /// <summary>
    /// Looks up a top-level window by class and title with FindWindowA and wraps the handle through
    /// nyl.
    /// </summary>
    internal static unsafe CWnd* jte(sbyte* lpszClassName, sbyte* lpszWindowName)
    {
        return nyl(FindWindowA(lpszClassName, lpszWindowName));
    }

    internal static unsafe int MessageBox(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType)
    {
        return MessageBoxA(hWnd, lpText, lpCaption, uType);
    }

    internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr)
    {
        return osw(_Str, _SubStr);
    }

    /// <summary>
    /// Finds the module holding the named resource, then loads the cursor from it.
    /// </summary>
    internal static unsafe HICON__* jth(CWinApp* self, sbyte* lpszResourceName)
    {
        return LoadCursorA(AfxFindResourceHandle(lpszResourceName, 12), lpszResourceName);
    }

    /// <summary>
    /// Truncates the ID to 16 bits and passes it as an integer resource identifier to both the
    /// resource lookup and LoadIconA.
    /// </summary>
    internal static unsafe HICON__* jti(CWinApp* self, uint nIDResource)
    {
        ushort resource = (ushort)nIDResource;
        return LoadIconA(AfxFindResourceHandle(resource, 14), resource);
    }

    /// <summary>
    /// Deletes the Win32 critical section in place and always reports 0.
    /// </summary>
    internal static unsafe int jtj(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    internal static unsafe ATL.IAtlStringMgr* jtk()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// Stores the holder pointer as the wrapper's only word; jwm later frees the holder.
    /// </summary>
    internal static unsafe ManagedXML.XmlNodeWrapper* jwb(ManagedXML.XmlNodeWrapper* self, ManagedXML.Holder* holder)
    {
        *(int*)self = (int)holder;
        return self;
    }

    internal static unsafe ManagedXML.XmlNodeListWrapper* jwc(ManagedXML.XmlNodeListWrapper* self, ManagedXML.NodeListHolder* holder)
    {
        *(int*)self = (int)holder;
        return self;
    }

    internal static unsafe void jwg(utf8.invalid_utf16* self)
    {
        nwe((std.exception*)self);
    }

    /// <summary>
    /// Returns the managed object held by the GCHandle at offset 4 of the holder.
    /// </summary>
    internal static unsafe object jwh(ManagedXML.NodeHolder* self)
    {
        nint intPtr = new System.IntPtr((void*)*(int*)((byte*)self + 4));
        return ((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    /// <summary>
    /// Replaces the handle's target. obj is cast to XmlNode first, so a non-null object of any
    /// other type throws InvalidCastException and leaves the target unchanged.
    /// </summary>
    internal static unsafe void jwi(ManagedXML.NodeHolder* self, object obj)
    {
        System.Xml.XmlNode t = (System.Xml.XmlNode)obj;
        nint intPtr = new System.IntPtr((void*)*(int*)((byte*)self + 4));
        System.Runtime.InteropServices.GCHandle r_GCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        r_GCHandle.Target = t;
    }

    /// <summary>
    /// Releases the wrapper's holder: frees its GCHandle, zeroes the handle word, then deletes the
    /// holder. A null holder is skipped.
    /// </summary>
    internal static unsafe void jwm(ManagedXML.XmlNodeWrapper* self)
    {
        ManagedXML.NodeHolder* holder = (ManagedXML.NodeHolder*)*(int*)self;
        if (holder != null)
        {
            int* gcHandle = (int*)((byte*)holder + 4);
            nint intPtr = new System.IntPtr((void*)*gcHandle);
            ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
            *gcHandle = 0;
            delete((void*)holder);
        }
    }

    /// <summary>
    /// Holder destructor. It frees and clears the GCHandle and deletes self only when bit 0 of
    /// flags is set, returning self in both cases.
    /// </summary>
    internal static unsafe void* jwn(ManagedXML.NodeHolder* self, uint flags)
    {
        int* gcHandle = (int*)((byte*)self + 4);
        nint intPtr = new System.IntPtr((void*)*gcHandle);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *gcHandle = 0;
        if (((flags & 1) != 0))
        {
            delete((void*)self);
        }
        return (void*)self;
    }
}
