/*
 * Forwards native instructor-software calls to the managed ClientWarningManager singleton, the C
 * runtime time functions and the Win32 ANSI file functions, and reads status, zip-entry and
 * debrief data at fixed byte offsets. Most of the remaining code supports checked doubly linked
 * lists and trees: a list keeps its head node pointer at offset 20 and its count at 24, each node
 * keeps its next and previous links at offsets 0 and 4 and its payload at 8, and each iterator
 * keeps its node pointer at offset 4. Iterator operations first check that the iterator is
 * attached to a container and, where it matters, not at the head, and report misuse through
 * _invalid_parameter_noinfo. Clearing relinks the head to itself and zeroes the count before the
 * detached nodes are destroyed and freed. Addresses are stored in 32-bit int fields, so every
 * offset assumes 4-byte pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Reads the status from offset 56. The setter mnk writes offset 52, so the two do not touch
    /// the same field.
    /// </summary>
    internal static unsafe Status mnf(Active.aaw* self) => (Status)(*(int*)((nint)self + 56));

    internal static unsafe void mnh(Active.aaw* self)
    {
    }

    internal static unsafe aax* mni(Active.aaw* self) => (aax*)((nint)self + 4);

    internal static unsafe aax* mnj(Active.aaw* self) => (aax*)((nint)self + 28);

    /// <summary>
    /// Swaps in a new status and reports the change to both aax members: the one at offset 4
    /// receives the old value and the one at offset 28 receives the new value. For example, going
    /// from status A to B calls mnz(+4, A) and then mnz(+28, B).
    /// </summary>
    internal static unsafe void mnk(Active.aaw* self, Status value)
    {
        // The old value has to be captured before the store, because the write overwrites it.
        var old = (Status)(*(int*)((nint)self + 52));
        *(int*)((nint)self + 52) = (int)value;
        mnz((aax*)((nint)self + 4), old);
        mnz((aax*)((nint)self + 28), (Status)(*(int*)((nint)self + 52)));
    }

    /// <summary>
    /// Fills the caller's iterator from the container. The iterator's first word gets the
    /// container's first word, and its second word gets the word at offset 24. The same pointer is
    /// returned so the call can be chained.
    /// </summary>
    internal static unsafe std.ajg.iterator* mnw(std.ajg* self, std.ajg.iterator* iterator)
    {
        *(int*)((nint)iterator + 4) = *(int*)((nint)self + 24);
        *(int*)iterator = *(int*)self;
        return iterator;
    }

    /// <summary>
    /// Advances the iterator in place through mop and returns it, which gives pre-increment
    /// behaviour.
    /// </summary>
    internal static unsafe std.ajg.const_iterator* moa(std.ajg.const_iterator* self)
    {
        mop(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mob(std.ajg.const_iterator* self, std.ajg.const_iterator* _Right)
    {
        uint _Mycont = (uint)(*(int*)self);
        if (_Mycont == 0 || _Mycont != (uint)(*(int*)_Right))
            _invalid_parameter_noinfo();
        return *(int*)((nint)self + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Frees the block whose address is stored in the object's first word. mog, moh, moi and mom
    /// follow the same pattern for their own container types.
    /// </summary>
    internal static unsafe void moe(std.cdo* self)
    {
        delete((void*)*(int*)self);
    }

    internal static unsafe void mog(std.cdp* self)
    {
        delete((void*)*(int*)self);
    }

    internal static unsafe void moh(std.anq* self) { delete((void*)*(int*)self); }

    internal static unsafe void moi(std.anr* self)
    {
        delete((void*)*(int*)self);
    }

    internal static unsafe void mom(std.cdq* self)
    {
        delete((void*)*(int*)self);
    }

    internal static unsafe std.ask* mon(std.ask* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ask* mon(std.ask* self, std.ask* other)
    {
        return self;
    }

    internal static unsafe void moy(std.cds* self, std.anq._Node** _Ptr)
    {
    }

    /// <summary>
    /// Erases a tree recursively. For each node whose flag byte at offset 21 is zero, the subtree
    /// linked at offset 8 is erased first, then the walk moves to the node linked at offset 0 and
    /// the node it just left is freed. The loop ends on the first node whose flag byte is nonzero,
    /// so that node is never freed.
    /// </summary>
    internal static unsafe void mpc(std.ajg* self, std.anq._Node* _Rootnode)
    {
        std.anq._Node* _Node;
        _Node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
            do
            {
                mpc(self, *(std.anq._Node**)((nint)_Node + 8));
                // The next link must be read before the delete below, because it lives inside the
                // node being freed.
                _Node = *(std.anq._Node**)_Node;
                delete ((void*)_Rootnode);
                _Rootnode = _Node;
            } while (*(sbyte*)((nint)_Node + 21) == 0);
    }

    /// <summary>
    /// Allocates a 4-byte block that records the container's address and stores the block's address
    /// in the container's first word, so the container and the block point at each other. If the
    /// allocation returns null, the first word becomes zero.
    /// </summary>
    internal static unsafe std.anq* mpd(std.anq* self, std.qu* _Parg, std.ask* _Al)
    {
        std._Aux_cont* _Ptr;
        std.qu _Arg = *_Parg;
        void* _Pnode = @new(4u);
        std._Aux_cont* _Allocated = (std._Aux_cont*)_Pnode;
        try
        {
            if (_Pnode != null)
            {
                *((int*)_Pnode) = (int)self;
                _Ptr = ((std._Aux_cont*)_Pnode);
            }
            else
                _Ptr = null;
        }
        catch
        {
            delete((void*)_Allocated, _Pnode);
            throw;
        }
        *((int*)self) = (int)_Ptr;
        return self;
    }

    internal static unsafe void mpe(std.asr* self, std.anq._Node* _Ptr)
    {
    }

    internal static unsafe void mpf(std.cds* self, std.anq._Node** _Ptr, std.anq._Node** _Val)
    {
        if (_Ptr != null)
            *_Ptr = *_Val;
    }

    /// <summary>
    /// Same back-pointer setup as mpd, but the argument is taken by value.
    /// </summary>
    internal static unsafe std.anr* mpg(std.anr* self, std.qu _Parg, std.ask* _Al)
    {
        std._Aux_cont* _Ptr;
        void* _Pnode = @new(4u);
        std._Aux_cont* _Allocated = (std._Aux_cont*)_Pnode;
        try
        {
            if (_Pnode != null)
            {
                *((int*)_Pnode) = (int)self;
                _Ptr = ((std._Aux_cont*)_Pnode);
            }
            else
                _Ptr = null;
        }
        catch
        {
            delete((void*)_Allocated, _Pnode);
            throw;
        }
        *((int*)self) = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// Same back-pointer setup again, this time taking only the allocator.
    /// </summary>
    internal static unsafe std.cdq* mph(std.cdq* self, std.ask* _Al)
    {
        std._Aux_cont* _Ptr;
        void* _Pnode = @new(4u);
        std._Aux_cont* _Allocated = (std._Aux_cont*)_Pnode;
        try
        {
            if (_Pnode != null)
            {
                *((int*)_Pnode) = (int)self;
                _Ptr = ((std._Aux_cont*)_Pnode);
            }
            else
                _Ptr = null;
        }
        catch
        {
            delete((void*)_Allocated, _Pnode);
            throw;
        }
        *((int*)self) = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// Destroying a node-pointer slot needs no work, so this body is empty.
    /// </summary>
    internal static unsafe void mpk(std.anq._Node** _Ptr)
    {
    }

    internal static unsafe std.cds* mpl(std.cds* self, std.ask* allocator)
    {
        return self;
    }

    internal static unsafe std.asr* mpm(std.asr* self, std.ask* allocator)
    {
        return self;
    }

    internal static unsafe void mpn(std.anq._Node* _Ptr)
    {
    }

    /// <summary>
    /// Copies the pointer stored in _Val into the slot at _Ptr. A null slot address is skipped
    /// without error.
    /// </summary>
    internal static unsafe void mpo(std.anq._Node** _Ptr, std.anq._Node** _Val)
    {
        if (_Ptr != null)
            *_Ptr = *_Val;
    }

    internal static unsafe std.qk* mpp(std.qk* self, std.ask* allocator)
    {
        return self;
    }

    internal static unsafe CryptoAdapterWrapper* mqd(CryptoAdapterWrapper* self)
    {
        return self;
    }

    /// <summary>
    /// Each of these wrappers ignores self. It converts the null-terminated 8-bit message to a
    /// managed string and passes it to the process-wide ClientWarningManager.
    /// </summary>
    internal static unsafe void mrw(ClientWarningManager* self, sbyte* aMsg)
    {
        NetDataLib.ClientWarningManager.get().reportError(new string(aMsg));
    }

    /// <summary>
    /// Initializes the shared warning manager in server or client mode, depending on bIsServer.
    /// </summary>
    internal static unsafe void mrz(ClientWarningManager* self, [MarshalAs(UnmanagedType.U1)] bool bIsServer)
    {
        NetDataLib.ClientWarningManager.get().initialize(bIsServer);
    }

    internal static unsafe void msa(ClientWarningManager* self, sbyte* aMsg)
    {
        NetDataLib.ClientWarningManager.get().reportTrace(new string(aMsg));
    }

    internal static unsafe void msb(ClientWarningManager* self, sbyte* aMsg)
    {
        NetDataLib.ClientWarningManager.get().reportException(new string(aMsg));
    }

    /// <summary>
    /// Converts all four text arguments to managed strings and reports the warning with its id and
    /// priority. aSource does not reach the managed call.
    /// </summary>
    internal static unsafe void msc(ClientWarningManager* self, ClientWarningManager.warning_enum aWarningId, sbyte* aParameters, sbyte* aTargetSite, sbyte* aStackTrace, sbyte* aDestination, ClientWarningManager.source_enum aSource, ClientWarningManager.prio_enum aPrio)
    {
        NetDataLib.ClientWarningManager.get().reportWarning(aWarningId, new string(aParameters), new string(aTargetSite), new string(aStackTrace), new string(aDestination), aPrio);
    }

    /// <summary>
    /// Same conversion as msc, but the warning goes through reportThreadedWarning.
    /// </summary>
    internal static unsafe void msd(ClientWarningManager* self, ClientWarningManager.warning_enum aWarningId, sbyte* aParameters, sbyte* aTargetSite, sbyte* aStackTrace, sbyte* aDestination, ClientWarningManager.source_enum aSource, ClientWarningManager.prio_enum aPrio)
    {
        NetDataLib.ClientWarningManager.get().reportThreadedWarning(aWarningId, new string(aParameters), new string(aTargetSite), new string(aStackTrace), new string(aDestination), aPrio);
    }

    /// <summary>
    /// This overload passes no priority, so the managed reportWarning falls back to its own
    /// default.
    /// </summary>
    internal static unsafe void msc(ClientWarningManager* self, ClientWarningManager.warning_enum aWarningId, sbyte* aParameters, sbyte* aTargetSite, sbyte* aStackTrace, sbyte* aDestination)
    {
        NetDataLib.ClientWarningManager.get().reportWarning(aWarningId, new string(aParameters), new string(aTargetSite), new string(aStackTrace), new string(aDestination));
    }

    /// <summary>
    /// Converts a 64-bit time value to UTC broken-down time through the C runtime. The runtime
    /// returns 0 on success and an error code otherwise.
    /// </summary>
    internal static unsafe int msf(tm* _Tm, long* _Time)
    {
        int result = _gmtime64_s(_Tm, _Time);
        return result;
    }

    /// <summary>
    /// Same as msf, but converts to the local time zone.
    /// </summary>
    internal static unsafe int msh(tm* _Tm, long* _Time)
    {
        int result = _localtime64_s(_Tm, _Time);
        return result;
    }

    /// <summary>
    /// Returns the current time in seconds. If _Time is not null, the value is also stored there.
    /// </summary>
    internal static unsafe long msi(long* _Time)
    {
        long result = _time64(_Time);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool mtt(MultiPlayerManager* self)
    {
        bool result;
        result = *(byte*)((nint)self + 29) != 0;
        return result;
    }

    /// <summary>
    /// Handles the signal member at offset 7208 with mxp first and then gol, always in that order.
    /// </summary>
    internal static unsafe void mxm(MasterManager* self)
    {
        mxp((MasterManager*)((nint)self + 7208));
        gol((SignalBase*)((nint)self + 7208));
    }

    /// <summary>
    /// Stores the offset between the given value and the current time as a 64-bit field. For
    /// example, a value of 1000 taken when the time is 400 stores 600. A value of zero leaves the
    /// field unchanged.
    /// </summary>
    internal static unsafe void myl(MasterManager* self, int value)
    {
        if (value != 0)
            *(long*)((nint)self + 7192) = value - msi(null);
    }

    internal static unsafe void myu(cgt* self)
    {
        mfn((ayr*)self);
    }

    internal static unsafe void myv(cgu* self)
    {
        mfk((sl*)self);
    }

    internal static unsafe int CreateDirectory(sbyte* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        int result = CreateDirectoryA(lpPathName, lpSecurityAttributes);
        return result;
    }

    internal static unsafe int CopyFile(sbyte* lpExistingFileName, sbyte* lpNewFileName, int bFailIfExists)
    {
        int result = CopyFileA(lpExistingFileName, lpNewFileName, bFailIfExists);
        return result;
    }

    internal static unsafe int MoveFile(sbyte* lpExistingFileName, sbyte* lpNewFileName)
    {
        int result = MoveFileA(lpExistingFileName, lpNewFileName);
        return result;
    }

    /// <summary>
    /// Returns the larger of two unsigned values. When they are equal, y is returned, which has the
    /// same value.
    /// </summary>
    internal static uint nae(uint x, uint y)
    {
        uint result = x > y ? x : y;
        return result;
    }

    /// <summary>
    /// Counts the archive's entries in the header vector at offset 308. When bOnlyFiles is set,
    /// headers for which oor returns true are left out. For example, 5 headers of which 2 make oor
    /// true gives 3.
    /// </summary>
    internal static unsafe int ndr(CZipArchive* self, [MarshalAs(UnmanagedType.U1)] bool bOnlyFiles)
    {
        int count = ngq((abu*)((nint)self + 308));
        if (bOnlyFiles)
        {
            int fileCount = 0;
            for (int index = 0; index < count; index++)
            {
                // ngr checks the bounds of each index. The loop stays below count, so the check
                // always passes here.
                if (!oor(*ngr((std.abv*)((nint)self + 308), (uint)index)))
                {
                    fileCount++;
                }
            }

            count = fileCount;
        }
        return count;
    }

    /// <summary>
    /// Same two-step handling as mxm, for the signal member at offset 9136.
    /// </summary>
    internal static unsafe void ndw(DebriefFileManager* self)
    {
        ndx((DebriefFileManager*)((nint)self + 9136));
        gol((SignalBase*)((nint)self + 9136));
    }

    /// <summary>
    /// Resets the ten debrief counters or fields by passing zero to each of their setters.
    /// </summary>
    internal static unsafe void nex(DebriefFileManager* self)
    {
        ned(self, 0);
        nef(self, 0);
        neh(self, 0);
        nej(self, 0);
        nel(self, 0);
        nen(self, 0);
        nep(self, 0);
        ner(self, 0);
        net(self, 0);
        nev(self, 0);
    }

    /// <summary>
    /// Adds up seven of the getters. nez then adds the static extraNumber to this total.
    /// </summary>
    internal static unsafe int ney(DebriefFileManager* self)
    {
        int result = nec(self) + neg(self) + nem(self) + neo(self) + neq(self) + nes(self) + neu(self);
        return result;
    }

    internal static unsafe int nez(DebriefFileManager* self)
    {
        int result = ney(self) + extraNumber;
        return result;
    }

    /// <summary>
    /// Empties the list member at offset 8788 with ngp, which destroys and frees every element.
    /// </summary>
    internal static unsafe void nff(DebriefFileManager* self)
    {
        ngp((std.chv*)((nint)self + 8788));
    }

    [SpecialName]
    internal static unsafe std.yx* hmd(std.yx* self, std.yx* other)
    {
        hrm((std.vw*)self, (std.vw*)other);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ngi(ATL.br* str1, ATL.br* str2)
    {
        bool result;
        result = nyb(str1, nxl((ATL.dl*)str2)) != 0;
        return result;
    }

    /// <summary>
    /// Builds the begin iterator: the head's next link points at the first element, or back at the
    /// head itself when the list is empty.
    /// </summary>
    internal static unsafe std.chv.chx* ngl(std.chv* self, std.chv.chx* iterator)
    {
        nhc(iterator, *nhr(*(std.ciz._Node**)((nint)self + 20)), self);
        std.chv.chx* result = iterator;
        return result;
    }

    /// <summary>
    /// Builds the end iterator, which always points at the head node.
    /// </summary>
    internal static unsafe std.chv.chx* ngm(std.chv* self, std.chv.chx* iterator)
    {
        nhc(iterator, *(std.ciz._Node**)((nint)self + 20), self);
        std.chv.chx* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns the element count kept at offset 24.
    /// </summary>
    internal static unsafe uint ngn(std.chv* self)
    {
        uint result = (uint)(*(int*)((nint)self + 24));
        return result;
    }

    /// <summary>
    /// Clears the list. The head's links are first reset to point at itself and the count set to
    /// zero, so the list already reads as empty. Only then is the old chain walked from the former
    /// first node until it loops back to the head. On an empty list the first node is the head
    /// itself, so the loop does not run.
    /// </summary>
    internal static unsafe void ngp(std.chv* self)
    {
        std.ciz._Node* node = *nhr(*(std.ciz._Node**)((nint)self + 20));
        *nhr(*(std.ciz._Node**)((nint)self + 20)) = *(std.ciz._Node**)((nint)self + 20);
        *nhs(*(std.ciz._Node**)((nint)self + 20)) = *(std.ciz._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
        std.ciz._Node* next;
        for (; node != *(std.ciz._Node**)((nint)self + 20); node = next)
        {
            // Each node's next link is read before the node is destroyed and freed.
            next = *nhr(node);
            // nhy only destroys the payload. nhx then releases the node's memory.
            nhy((std.cjb*)((nint)self + 8), node);
            nhx((std.cjb*)((nint)self + 8), node, 1u);
        }
    }

    internal static unsafe int ngq(abu* self)
    {
        int result = (int)nhz((std.abv*)self);
        return result;
    }

    /// <summary>
    /// Returns the address of element _Pos in the vector whose begin pointer is at offset 12. An
    /// index at or past the count raises _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe CZipFileHeader** ngr(std.abv* self, uint _Pos)
    {
        if (_Pos >= nhz(self))
        {
            _invalid_parameter_noinfo();
        }

        CZipFileHeader** result = *(CZipFileHeader***)((nint)self + 12) + _Pos;
        return result;
    }

    /// <summary>
    /// Begin and end iterators for the DebriefSection list. They follow the same head-node scheme
    /// as ngl and ngm.
    /// </summary>
    internal static unsafe std.chy.cia* ngv(std.chy* self, std.chy.cia* iterator)
    {
        ngy(iterator, *nia(*(std.cja._Node**)((nint)self + 20)), self);
        std.chy.cia* result = iterator;
        return result;
    }

    internal static unsafe std.chy.cia* ngw(std.chy* self, std.chy.cia* iterator)
    {
        ngy(iterator, *(std.cja._Node**)((nint)self + 20), self);
        std.chy.cia* result = iterator;
        return result;
    }

    /// <summary>
    /// Default-constructs the iterator so it is detached and has no node.
    /// </summary>
    internal static unsafe std.chy.cia* ngy(std.chy.cia* self)
    {
        nih((std.chy.chz*)self);
        return self;
    }

    /// <summary>
    /// Dereferences through nii, which checks the iterator before returning the DebriefSection
    /// stored in its node.
    /// </summary>
    internal static unsafe DebriefSection* ngz(std.chy.cia* self)
    {
        DebriefSection* result = nii((std.chy.chz*)self);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nhb(std.chy.chz* self, std.chy.chz* _Right)
    {
        int result = nij(self, _Right) ? 0 : 1;
        return (byte)result != 0;
    }

    internal static unsafe std.chv.chx* nhc(std.chv.chx* self)
    {
        nik((std.chv.chw*)self);
        return self;
    }

    internal static unsafe std.cr* nhd(std.chv.chx* self)
    {
        std.cr* result = nil((std.chv.chw*)self);
        return result;
    }

    /// <summary>
    /// Inequality for the other list's iterators, the negation of nim.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nhf(std.chv.chw* self, std.chv.chw* _Right)
    {
        int result = nim(self, _Right) ? 0 : 1;
        return (byte)result != 0;
    }

    internal static unsafe std.adw* nhg(std.vw.iterator* self)
    {
        std.adw* result = hxk(self);
        return result;
    }

    internal static unsafe std.vw.iterator* nhh(std.vw.iterator* self)
    {
        idy((std.vw.const_iterator*)self);
        std.vw.iterator* result = self;
        return result;
    }

    /// <summary>
    /// These destructors forward, one level per call, down to hsx for one list type and nif for the
    /// other.
    /// </summary>
    internal static unsafe void nhi(std.ciq* self)
    {
        nhk((std.cix*)self);
    }

    internal static unsafe void nhj(std.ciw* self)
    {
        nhl((std.ciy*)self);
    }

    internal static unsafe void nhk(std.cix* self)
    {
        nhm((std.ciz*)self);
    }

    internal static unsafe void nhl(std.ciy* self)
    {
        nhn((std.cja*)self);
    }

    internal static unsafe void nhm(std.ciz* self)
    {
        hsx((std.ajj*)self);
    }
    internal static unsafe void nhn(std.cja* self)
    {
        nif((std.cjc*)self);
    }

    /// <summary>
    /// Copies the iterator stored at offset 20 into the caller's buffer through hrs.
    /// </summary>
    internal static unsafe std.aif* nho(std.vw* self, std.aif* iterator)
    {
        hrs(iterator, (std.aif*)((nint)self + 20));
        std.aif* result = iterator;
        return result;
    }

    internal static unsafe std.mb* nhp(std.vw* self, std.mb* value)
    {
        std.mb* result = value;
        return result;
    }

    /// <summary>
    /// Copies the tree's root from _Right, using self's head node at offset 24, and copies
    /// hyt(_Right) to offset 28. When hyn reports a nonzero flag for the copied root, both extreme
    /// pointers are set to the head node. Otherwise they are computed from the root through iik and
    /// iij.
    /// </summary>
    internal static unsafe void nhq(std.vw* self, std.vw* _Right)
    {
        *(int*)ifr(self) = nhq(self, *(int*)ifr(_Right), *(int*)((nint)self + 24));
        *(int*)((nint)self + 28) = (int)hyt(_Right);
        if (*hyn(*(int*)ifr(self)) != 0)
        {
            *(int*)ifp(self) = *(int*)((nint)self + 24);
            *(int*)hyy(self) = *(int*)((nint)self + 24);
        }
        else
        {
            *(int*)ifp(self) = iik(*(int*)ifr(self));
            *(int*)hyy(self) = iij(*(int*)ifr(self));
        }
    }

    /// <summary>
    /// A node's next link sits at offset 0, so the node address itself serves as the link's
    /// address.
    /// </summary>
    internal static unsafe std.ciz._Node** nhr(std.ciz._Node* _Pnode)
    {
        std.ciz._Node** result = (std.ciz._Node**)_Pnode;
        return result;
    }

    /// <summary>
    /// The previous link sits at offset 4.
    /// </summary>
    internal static unsafe std.ciz._Node** nhs(std.ciz._Node* _Pnode)
    {
        std.ciz._Node** result = (std.ciz._Node**)((nint)_Pnode + 4);
        return result;
    }

    internal static unsafe std.chv.chw* ngl(std.chv* self, std.chv.chw* iterator)
    {
        nik(iterator, *nhr(*(std.ciz._Node**)((nint)self + 20)), self);
        std.chv.chw* result = iterator;
        return result;
    }

    internal static unsafe std.chv.chw* ngm(std.chv* self, std.chv.chw* iterator)
    {
        nik(iterator, *(std.ciz._Node**)((nint)self + 20), self);
        std.chv.chw* result = iterator;
        return result;
    }

    /// <summary>
    /// Tears the list down completely. ngp runs first because it needs the head's links to walk the
    /// nodes. Then the head's two link slots are destroyed, the head is freed, and the head pointer
    /// is zeroed.
    /// </summary>
    internal static unsafe void nhv(std.chv* self)
    {
        ngp(self);
        niw((std.cjf*)((nint)self + 12), nhr(*(std.ciz._Node**)((nint)self + 20)));
        niw((std.cjf*)((nint)self + 12), nhs(*(std.ciz._Node**)((nint)self + 20)));
        nhx((std.cjb*)((nint)self + 8), *(std.ciz._Node**)((nint)self + 20), 1u);
        *(int*)((nint)self + 20) = 0;
    }

    /// <summary>
    /// Frees the node's memory. The count argument is not consulted.
    /// </summary>
    internal static unsafe void nhx(std.cjb* self, std.ciz._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Destroys the node's payload only. The flag value 0 passed to nkj keeps the memory allocated.
    /// </summary>
    internal static unsafe void nhy(std.cjb* self, std.ciz._Node* _Ptr)
    {
        njv(_Ptr);
    }

    /// <summary>
    /// The element count is the byte distance between the end and begin pointers (offsets 16 and
    /// 12), shifted right by 2 for 4-byte elements. For example, 0x1000 to 0x1010 gives 4.
    /// </summary>
    internal static unsafe uint nhz(std.abv* self)
    {
        uint result = (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 2);
        return result;
    }

    internal static unsafe std.cja._Node** nia(std.cja._Node* _Pnode)
    {
        std.cja._Node** result = (std.cja._Node**)_Pnode;
        return result;
    }

    internal static unsafe std.chy.chz* ngv(std.chy* self, std.chy.chz* iterator)
    {
        nih(iterator, *nia(*(std.cja._Node**)((nint)self + 20)), self);
        std.chy.chz* result = iterator;
        return result;
    }

    internal static unsafe std.chy.chz* ngw(std.chy* self, std.chy.chz* iterator)
    {
        nih(iterator, *(std.cja._Node**)((nint)self + 20), self);
        std.chy.chz* result = iterator;
        return result;
    }

    /// <summary>
    /// Same teardown order as nhv, for the DebriefSection list.
    /// </summary>
    internal static unsafe void nid(std.chy* self)
    {
        niz(self);
        njf((std.cjh*)((nint)self + 12), nia(*(std.cja._Node**)((nint)self + 20)));
        njf((std.cjh*)((nint)self + 12), nix(*(std.cja._Node**)((nint)self + 20)));
        njc((std.cjg*)((nint)self + 8), *(std.cja._Node**)((nint)self + 20), 1u);
        *(int*)((nint)self + 20) = 0;
    }

    internal static unsafe std.cir* nig(std.cir* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.cir* nig(std.cir* self, std.cir* other)
    {
        return self;
    }

    internal static unsafe std.chy.cia* ngy(std.chy.cia* self, std.cja._Node* _Pnode, std.chy* _Plist)
    {
        nih((std.chy.chz*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Pre-increment: steps the iterator through njg and returns it.
    /// </summary>
    internal static unsafe std.chy.cia* nha(std.chy.cia* self)
    {
        njg((std.chy.chz*)self);
        std.chy.cia* result = self;
        return result;
    }

    /// <summary>
    /// The iterator starts detached, with a zero node pointer.
    /// </summary>
    internal static unsafe std.chy.chz* nih(std.chy.chz* self)
    {
        nin((std.cjd*)self);
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Dereference is valid only for an iterator attached to a container that is not positioned on
    /// the container's head node, whose address got's container holds at offset 20. The payload
    /// starts at offset 8 of the node.
    /// </summary>
    internal static unsafe DebriefSection* nii(std.chy.chz* self)
    {
        if (!gov((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)self + 4) == *(int*)((nint)got((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        DebriefSection* result = niy(*(std.cja._Node**)((nint)self + 4));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nij(std.chy.chz* self, std.chy.chz* _Right)
    {
        if (!gov((std._Iterator_base_aux*)self) || !gou((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4) ? 1 : 0;
        return (byte)result != 0;
    }

    internal static unsafe std.chv.chx* nhc(std.chv.chx* self, std.ciz._Node* _Pnode, std.chv* _Plist)
    {
        nik((std.chv.chw*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.chv.chx* nhe(std.chv.chx* self)
    {
        nji((std.chv.chw*)self);
        std.chv.chx* result = self;
        return result;
    }

    /// <summary>
    /// Same detached-iterator construction as nih, for the other list.
    /// </summary>
    internal static unsafe std.chv.chw* nik(std.chv.chw* self)
    {
        nio((std.aro*)self);
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Same checks as nii, but returns the payload of the other element type.
    /// </summary>
    internal static unsafe std.cr* nil(std.chv.chw* self)
    {
        if (!gov((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)self + 4) == *(int*)((nint)got((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        std.cr* result = nir(*(std.ciz._Node**)((nint)self + 4));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool nim(std.chv.chw* self, std.chv.chw* _Right)
    {
        if (!gov((std._Iterator_base_aux*)self) || !gou((std._Iterator_base_aux*)self, (std._Iterator_base_aux*)_Right))
        {
            _invalid_parameter_noinfo();
        }
        int result = *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4) ? 1 : 0;
        return (byte)result != 0;
    }

    internal static unsafe std.cjd* nin(std.cjd* self)
    {
        nip((std.cje*)self);
        return self;
    }

    internal static unsafe std.aro* nio(std.aro* self)
    {
        niq((std.arw*)self);
        return self;
    }

    internal static unsafe std.cje* nip(std.cje* self)
    {
        gor((std._Iterator_base_aux*)self);
        return self;
    }

    internal static unsafe std.arw* niq(std.arw* self)
    {
        gor((std._Iterator_base_aux*)self);
        return self;
    }

    /// <summary>
    /// A node's payload starts at offset 8, just after the two 4-byte links.
    /// </summary>
    internal static unsafe std.cr* nir(std.ciz._Node* _Pnode)
    {
        std.cr* result = (std.cr*)((nint)_Pnode + 8);
        return result;
    }

    /// <summary>
    /// Allocates storage for _Count nodes through njx.
    /// </summary>
    internal static unsafe std.ciz._Node* niu(std.cjb* self, uint _Count)
    {
        std.ciz._Node* result = njx(_Count, 0);
        return result;
    }

    /// <summary>
    /// Placement-constructs a node-pointer slot at _Ptr from _Val, via njy.
    /// </summary>
    internal static unsafe void niv(std.cjf* self, std.ciz._Node** _Ptr, std.ciz._Node** _Val)
    {
        njy(_Ptr, _Val);
    }

    internal static unsafe void niw(std.cjf* self, std.ciz._Node** _Ptr)
    {
        njz(_Ptr);
    }

    internal static unsafe std.cja._Node** nix(std.cja._Node* _Pnode)
    {
        std.cja._Node** result = (std.cja._Node**)((nint)_Pnode + 4);
        return result;
    }

    internal static unsafe DebriefSection* niy(std.cja._Node* _Pnode)
    {
        DebriefSection* result = (DebriefSection*)((nint)_Pnode + 8);
        return result;
    }

    /// <summary>
    /// Clears the DebriefSection list, following the same order and reasoning as ngp.
    /// </summary>
    internal static unsafe void niz(std.chy* self)
    {
        std.cja._Node* node = *nia(*(std.cja._Node**)((nint)self + 20));
        *nia(*(std.cja._Node**)((nint)self + 20)) = *(std.cja._Node**)((nint)self + 20);
        *nix(*(std.cja._Node**)((nint)self + 20)) = *(std.cja._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
        std.cja._Node* next;
        for (; node != *(std.cja._Node**)((nint)self + 20); node = next)
        {
            next = *nia(node);
            njp((std.cjg*)((nint)self + 8), node);
            njc((std.cjg*)((nint)self + 8), node, 1u);
        }
    }

    internal static unsafe void njc(std.cjg* self, std.cja._Node* _Ptr, uint count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Allocates storage for _Count nodes through nkb.
    /// </summary>
    internal static unsafe std.cja._Node* njd(std.cjg* self, uint _Count)
    {
        std.cja._Node* result = nkb(_Count, 0);
        return result;
    }

    internal static unsafe void nje(std.cjh* self, std.cja._Node** _Ptr, std.cja._Node** _Val)
    {
        nkc(_Ptr, _Val);
    }

    internal static unsafe void njf(std.cjh* self, std.cja._Node** _Ptr)
    {
        nkd(_Ptr);
    }

    /// <summary>
    /// Attaches the iterator to _Plist at _Pnode. The node pointer is stored first. A null list
    /// then raises _invalid_parameter_noinfo before gos links the iterator to its container.
    /// </summary>
    internal static unsafe std.chy.chz* nih(std.chy.chz* self, std.cja._Node* _Pnode, std.chy* _Plist)
    {
        nin((std.cjd*)self);
        *(std.cja._Node**)((nint)self + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        gos((std._Iterator_base_aux*)self, (std._Container_base_aux*)_Plist);
        return self;
    }

    /// <summary>
    /// Pre-increment checks that the iterator is attached and not already on the head, then follows
    /// the node's next link. Incrementing from the last element therefore reaches the head, which
    /// is the end position.
    /// </summary>
    internal static unsafe std.chy.chz* njg(std.chy.chz* self)
    {
        if (!gov((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)self + 4) == *(int*)((nint)got((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *(std.cja._Node**)((nint)self + 4) = *nia(*(std.cja._Node**)((nint)self + 4));
        std.chy.chz* result = self;
        return result;
    }

    internal static unsafe std.cja._Node* njh(std.chy.chz* self)
    {
        std.cja._Node* result = *(std.cja._Node**)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Attaches an iterator of the other list type in the same way as nih.
    /// </summary>
    internal static unsafe std.chv.chw* nik(std.chv.chw* self, std.ciz._Node* _Pnode, std.chv* _Plist)
    {
        nio((std.aro*)self);
        *(std.ciz._Node**)((nint)self + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        gos((std._Iterator_base_aux*)self, (std._Container_base_aux*)_Plist);
        return self;
    }

    /// <summary>
    /// Same checked increment as njg, for the other list type.
    /// </summary>
    internal static unsafe std.chv.chw* nji(std.chv.chw* self)
    {
        if (!gov((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((nint)self + 4) == *(int*)((nint)got((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        *(std.ciz._Node**)((nint)self + 4) = *nhr(*(std.ciz._Node**)((nint)self + 4));
        std.chv.chw* result = self;
        return result;
    }

    internal static unsafe std.ciz._Node* njj(std.chv.chw* self)
    {
        std.ciz._Node* result = *(std.ciz._Node**)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Maximum size, taken from the allocator at offset 16.
    /// </summary>
    internal static unsafe uint njk(std.chv* self)
    {
        uint result = ifh((std.ael*)((nint)self + 16));
        return result;
    }

    internal static unsafe uint njm(std.chy* self)
    {
        uint result = njr((std.cir*)((nint)self + 16));
        return result;
    }

    internal static unsafe void njo(std.cir* self, DebriefSection* _Ptr, DebriefSection* _Val)
    {
        nkg(_Ptr, _Val);
    }

    internal static unsafe void njp(std.cjg* self, std.cja._Node* _Ptr)
    {
        nkh(_Ptr);
    }

    /// <summary>
    /// Always returns 268435455, because zero is always less than maxCount.
    /// </summary>
    internal static unsafe uint njr(std.cir* self)
    {
        uint maxCount = 268435455u;
        uint result = 0u < maxCount ? maxCount : 1u;
        return result;
    }

    internal static unsafe void njv(std.ciz._Node* _Ptr)
    {
        nkj(_Ptr, 0u);
    }

    internal static unsafe std.cjf* njw(std.cjf* self, std.ael* allocator)
    {
        return self;
    }

    /// <summary>
    /// Placement new on _Ptr constructs the slot in place and copies the pointer from _Val. The
    /// local slot variable has no effect outside the method.
    /// </summary>
    internal static unsafe void njy(std.ciz._Node** _Ptr, std.ciz._Node** _Val)
    {
        void* memory;
        std.ciz._Node** slot = (std.ciz._Node**)(memory = @new(4u, (void*)_Ptr));
        if (slot != null)
        {
            *slot = *_Val;
            slot = (std.ciz._Node**)memory;
        }
        else
        {
            slot = null;
        }
    }

    internal static unsafe void njz(std.ciz._Node** _Ptr)
    {
    }

    internal static unsafe std.cjh* nka(std.cjh* self, std.cir* allocator)
    {
        return self;
    }

    internal static unsafe void nkc(std.cja._Node** _Ptr, std.cja._Node** _Val)
    {
        void* memory;
        std.cja._Node** slot = (std.cja._Node**)(memory = @new(4u, (void*)_Ptr));
        if (slot != null)
        {
            *slot = *_Val;
            slot = (std.cja._Node**)memory;
        }
        else
        {
            slot = null;
        }
    }

    internal static unsafe void nkd(std.cja._Node** _Ptr)
    {
    }

    internal static unsafe std.cjb* nke(std.cjb* self, std.ael* allocator)
    {
        return self;
    }

    internal static unsafe std.cjg* nkf(std.cjg* self, std.cir* allocator)
    {
        return self;
    }

    internal static unsafe void nkh(std.cja._Node* _Ptr)
    {
    }

    internal static unsafe std.qk* nki(std.qk* self, std.cir* allocator)
    {
        return self;
    }

    /// <summary>
    /// Destroys the node's payload and frees the node only when bit 0 of flags is set. The node
    /// address is returned either way.
    /// </summary>
    internal static unsafe void* nkj(std.ciz._Node* node, uint flags)
    {
        nkk(node);
        if ((flags & 1u) != 0u)
            delete ((void*)node);
        return node;
    }

    internal static unsafe void nkk(std.ciz._Node* node)
    {
        nvz((std.cr*)((nint)node + 8));
    }

    /// <summary>
    /// Both overloads return the tag unchanged, which marks these list iterators as bidirectional.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* nkl(std.bidirectional_iterator_tag* tag, std.chv.chw* iterator)
    {
        std.bidirectional_iterator_tag* result = tag;
        return result;
    }

    internal static unsafe std.bidirectional_iterator_tag* nkn(std.bidirectional_iterator_tag* tag, std.chy.chz* iterator)
    {
        std.bidirectional_iterator_tag* result = tag;
        return result;
    }

    /// <summary>
    /// Pre-decrement moves along the previous link first and only then checks the result. Stepping
    /// back from the first element lands on the head, which raises _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.chy.chz* nks(std.chy.chz* self)
    {
        if (!gov((std._Iterator_base_aux*)self))
        {
            _invalid_parameter_noinfo();
        }
        *(std.cja._Node**)((nint)self + 4) = *nix(*(std.cja._Node**)((nint)self + 4));
        if (*(int*)((nint)self + 4) == *(int*)((nint)got((std._Iterator_base_aux*)self) + 20))
        {
            _invalid_parameter_noinfo();
        }
        std.chy.chz* result = self;
        return result;
    }
}
